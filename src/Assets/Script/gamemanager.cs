/*
 * Sets up the battle scene and runs its pause and end menus. Awake shows the control buttons
 * chosen by the saved options and resets time to run. Update watches for Escape and picks a menu
 * from the player's and enemy's life flags: pause, loss or win. Opening a menu sets Time.timeScale
 * to 0, and resume sets it back to 1. The win path also pays out gold, souls and crafting unlocks
 * into PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gamemanager : MonoBehaviour
{
    public GameObject[] sword;
    public GameObject[] potion;

    GameObject menu;
    GameObject canvas;
    player player;
    camera camera;
    void Awake()
    {
        camera = GameObject.Find("camera").GetComponent<camera>();
        canvas = GameObject.Find("Canvas");
        player = GameObject.Find("player").GetComponent<player>();

        // Each option key picks one of two button layouts. A value other than 0 or 1 leaves those
        // buttons hidden.
        if (PlayerPrefs.GetInt("optionattack") == 0)
            canvas.transform.Find("attackbutton").gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("optionattack") == 1)
            canvas.transform.Find("attackbackground").gameObject.SetActive(true);

        if (PlayerPrefs.GetInt("optionrolling") == 0)
            canvas.transform.Find("rollingButton down").gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("optionrolling") == 1)
            canvas.transform.Find("rollingButton").gameObject.SetActive(true);

        // A value of 0 uses the "down" variants of the four action buttons, and 1 uses the plain
        // ones.
        if (PlayerPrefs.GetInt("optionother") == 0)
        {
            canvas.transform.Find("attackbutton down").gameObject.SetActive(true);
            canvas.transform.Find("lockonbutton down").gameObject.SetActive(true);
            canvas.transform.Find("specialattackbutton down").gameObject.SetActive(true);
            canvas.transform.Find("potionbutton down").gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("optionother") == 1)
        {
            canvas.transform.Find("attackbutton").gameObject.SetActive(true);
            canvas.transform.Find("lockonbutton").gameObject.SetActive(true);
            canvas.transform.Find("specialattackbutton").gameObject.SetActive(true);
            canvas.transform.Find("potionbutton").gameObject.SetActive(true);
        }

        menu = canvas.transform.Find("menu").gameObject;
        // Time.timeScale is global and persists across scene loads, so a scene entered from a
        // paused menu would otherwise stay frozen.
        Time.timeScale = 1;
    }
    void Start()
    {

    }

    void Update()
    {
        // Clearing camera.shaketime before freezing time stops any shake that is in progress.
        if (player.life == true && player.enemylife == true && Input.GetKeyDown(KeyCode.Escape))
        { //esc
            camera.shaketime = 0;
            Time.timeScale = 0;
            menu.SetActive(true);
        }
        if (player.life == false && player.enemylife == true && Input.GetKeyDown(KeyCode.Escape))
        { //esc
            camera.shaketime = 0;
            Time.timeScale = 0;
            canvas.transform.Find("losemenu").gameObject.SetActive(true);
        }
        // The activeSelf check stops the reward from being granted again if Escape is pressed
        // while the win menu is already open.
        if (player.enemylife == false && player.life == true && Input.GetKeyDown(KeyCode.Escape) && !canvas.transform.Find("winmenu").gameObject.activeSelf)
        { //esc
            camera.shaketime = 0;
            winner winmenu = canvas.transform.Find("winmenu").GetComponent<winner>();
            Time.timeScale = 0;
            // A new best level pays full gold and records that level. For example, level 3 against
            // a stored 2 pays all of Gold and stores 3. Replaying at or below the stored level
            // pays Gold / 3 with integer division, so 100 becomes 33.
            if (winmenu.level > PlayerPrefs.GetInt(winmenu.stage))
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + winmenu.Gold);
                PlayerPrefs.SetInt(winmenu.stage, winmenu.level);
                winmenu.gameObject.transform.Find("Gold").GetComponent<Text>().text = winmenu.Gold + "G + " + winmenu.soul;
            }
            else if (winmenu.level <= PlayerPrefs.GetInt(winmenu.stage))
            {
                PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + winmenu.Gold / 3);
                winmenu.gameObject.transform.Find("Gold").GetComponent<Text>().text = winmenu.Gold / 3 + "G + " + winmenu.soul;
            }
            // Every win adds one to the soul counter and unlocks two recipes. Each flag chooses
            // whether its unlock is a sword or a potion.
            PlayerPrefs.SetInt(winmenu.soul, PlayerPrefs.GetInt(winmenu.soul) + 1);
            if (winmenu.swordorpotion1 == true) PlayerPrefs.SetInt("canmakesword" + winmenu.unlock1, 1);
            else PlayerPrefs.SetInt("canmakepotion" + winmenu.unlock1, 1);
            if (winmenu.swordorpotion2 == true) PlayerPrefs.SetInt("canmakesword" + winmenu.unlock2, 1);
            else PlayerPrefs.SetInt("canmakepotion" + winmenu.unlock2, 1);

            canvas.transform.Find("winmenu").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Only the pause menu is hidden here. The loss and win menus are left as they are.
    /// </summary>
    public void resume()
    {
        Time.timeScale = 1;
        menu.SetActive(false);
    }
    /// <summary>
    /// Save writes PlayerPrefs to disk before the application exits.
    /// </summary>
    public void quit()
    {
        PlayerPrefs.Save();
        Application.Quit();
    }
}
