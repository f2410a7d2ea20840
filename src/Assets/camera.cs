/*
 * Keeps this rig centred on the player at z -10, shakes the child Main Camera around its rest
 * position while shaketime is positive, and mutes that camera's music if the "music" preference is
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class camera : MonoBehaviour
{

    GameObject player;
    Transform tran;

    public float shaketime;
    GameObject maincamera;
	Vector3 basicpositon;

    AudioSource music;

    	void Start ()
	{
        player = GameObject.Find("player");
        tran = GetComponent<Transform>();
		maincamera=transform.Find("Main Camera").gameObject;
		basicpositon=maincamera.transform.localPosition;
        music = transform.Find("Main Camera").GetComponent<AudioSource>();

        if (PlayerPrefs.GetInt("music") == 1)
        {
            music.mute = true;
        }
    }
	void Update ()
	{
        


       tran.position = new Vector3(player.transform.position.x, player.transform.position.y,-10);

		
		
		
		
		if (shaketime <= 0) {
			maincamera.transform.localPosition = basicpositon;
		}
		if (shaketime > 0) {
			// Shake amplitude equals the remaining shaketime, so a shake of 0.5 starts with up to
			// 0.5 units of offset and shrinks to nothing in 0.5 seconds.
			maincamera.transform.localPosition = basicpositon + Random.insideUnitSphere * shaketime;
			shaketime -= Time.deltaTime;
		}
	}
}
