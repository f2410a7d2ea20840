/*
 * Shows a rewarded video ad on request and records a finished viewing in the "adpotion"
 * PlayerPrefs flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ad : MonoBehaviour
{

	const string adid = "YOUR_GAME_ID";
	

	// Use this for initialization
	void Start ()
	{
		
		Advertisement.Initialize (adid, false);
	}



	public void adshow ()
	{
		// The ad is offered only while the flag is 0; once it is 1, adshow does nothing.
		if (Advertisement.IsReady ("rewardedVideo")&& PlayerPrefs.GetInt("adpotion")==0) {
			var option = new ShowOptions { resultCallback = reward };

			Advertisement.Show ("rewardedVideo", option);

		}
	}

	void reward (ShowResult result)
	{
		
		// Skipped or failed views leave the flag at 0, so adshow can offer the ad again.
		if (result == ShowResult.Finished) {
			PlayerPrefs.SetInt ("adpotion", 1);
		}
	}
}
