/*
 * Runs the first-launch prompt. It waits two frames before the language picker can be closed, then
 * loads the tutorial scene for the stored language or hides the prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class first : MonoBehaviour {

    /// <summary>
    /// Counts Update calls up to 2 and stops there, so quitlanguage ignores clicks until two frames
    /// have passed.
    /// </summary>
    int framecount = 0;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (framecount < 2) framecount++;
	}
    public void quitlanguage()
    {
        if(framecount == 2)
        {
            GameObject.Find("first").transform.Find("Text").gameObject.SetActive(true);
            GameObject.Find("firstlanguage").SetActive(false);
        }
    }
    public void yes()
    {
        // Language 0 loads the English tutorial and 1 the Korean one; any other value loads
        // nothing.
        if (PlayerPrefs.GetInt("language") == 0)
        {
            SceneManager.LoadScene("tutorialenglish");
        }
        if (PlayerPrefs.GetInt("language") == 1)
        {
            SceneManager.LoadScene("tutorialkorean");
        }
    }
    public void no()
    {
        GameObject.Find("first").SetActive(false);
    }
}
