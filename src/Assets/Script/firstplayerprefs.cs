/*
 * Seeds default saved data the first time it runs, while the "first" key still reads 0. It sets
 * base stats of 10 and stat multipliers of 1, marks sword 0 and potion 0 as owned and craftable,
 * and sets the stat cost to 100.
 */
using UnityEngine;

public class firstplayerprefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("first") == 0)
        {
            PlayerPrefs.SetInt("DMG", 10);
            PlayerPrefs.SetInt("HP",10);
            PlayerPrefs.SetInt("STM", 10);
            PlayerPrefs.SetInt("SPD", 10);
            PlayerPrefs.SetFloat("statdamage", 1f);
            PlayerPrefs.SetFloat("stathp", 1f);
            PlayerPrefs.SetFloat("statstamina", 1f);
            PlayerPrefs.SetFloat("statspeed", 1f);

            PlayerPrefs.SetInt("getsword" + "0", 1);
            PlayerPrefs.SetInt("getpotion" + "0", 1);
            PlayerPrefs.SetInt("canmakesword" + "0", 1);
            PlayerPrefs.SetInt("canmakepotion" + "0", 1);
            
            PlayerPrefs.SetInt("statcost", 100);
            // The flag is set before the first-run prompt is shown, so this block and the prompt
            // happen only once per save.
            PlayerPrefs.SetInt("first", 1);
            GameObject.Find("Canvas").transform.Find("first").gameObject.SetActive(true);
        }
    }

	// Update is called once per frame
	void Update () {
		
	}
}
