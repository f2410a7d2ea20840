/*
 * Handles the pause menu buttons. Resume goes through gamemanager, restart reloads the current
 * scene, the music button toggles mute and saves it under "music" (1 means muted and shows the x
 * mark), and quit saves and returns to the "main" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menubutton : MonoBehaviour {

    gamemanager gamemanager;
    GameObject x;
	// Use this for initialization
	void Start () {
		gamemanager = GameObject.Find("Gamemanager").GetComponent<gamemanager>();
        x = GameObject.Find("Canvas").transform.Find("menu").transform.Find("music button").transform.Find("x").gameObject;

        // At start, the x mark is set to match the saved music state.
        if (PlayerPrefs.GetInt("music") == 0) x.SetActive(false);
        else if (PlayerPrefs.GetInt("music") == 1) x.SetActive(true);

    }

	// Update is called once per frame
	void Update () {
		
	}
    public void resume()
    {
        gamemanager.resume();
    }
    public void restart()
    {
        Application.LoadLevel(Application.loadedLevel);
        // The pause menu set Time.timeScale to 0, so it is set back to 1 here.
        Time.timeScale = 1;
    }
    public void music()
    {
        // Values other than 0 or 1 make the button do nothing.
        if(PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
            x.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().mute = true;
        }
        else if (PlayerPrefs.GetInt("music") == 1)
        {
            PlayerPrefs.SetInt("music", 0);
            x.SetActive(false);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().mute = false;
        }
    }
    public void quit()
    {
        PlayerPrefs.Save();
        SceneManager.LoadScene("main");
    }
}
