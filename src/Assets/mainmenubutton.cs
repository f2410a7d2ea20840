/*
 * Handles the main menu buttons and the option menu, which store their choices as PlayerPrefs
 * integers. "optionattack", "optionrolling" and "optionother" take 0 or 1, "optionmove" takes 0 to
 * 3, and "music" toggles between 0 and 1. Most scene-changing buttons are ignored until framecount
 * reaches 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenubutton : MonoBehaviour
{
    GameObject canvas;
    /// <summary>
    /// Counts Update calls up to 2 and then stops, so the gated buttons work once Update has run
    /// twice and keep working after that.
    /// </summary>
    int framecount = 0;
    GameObject musicmark;
    // Start is called before the first frame update
    void Start()
    {

        // The path is walked with Transform.Find, so the "x" mark can be reached while optionmenu
        // is hidden; Canvas itself must be active for GameObject.Find.
        musicmark =GameObject.Find("Canvas").transform.Find("optionmenu").transform.Find("musicbutton").transform.Find("x").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if(framecount<2)
        {
            framecount++;
        }
    }

    public void hunt()//버튼클릭
    {
        if(framecount==2)
        {
            SceneManager.LoadScene("huntlist");
        }
    }
    public void stat()//능력치
    {
        if (framecount == 2)
        {
            SceneManager.LoadScene("stat");
        }
    }
    public void item()
    {
        if (framecount == 2)
        {
            SceneManager.LoadScene("item");
        }
    }

    /// <summary>
    /// Shows the option menu and syncs the "x" mark with the stored music value. A value other than
    /// 0 or 1 leaves the mark as it was.
    /// </summary>
    public void option()//옵션버튼누르고, 메인메뉴에서
    {//옵션메뉴 켜짐
        if (framecount == 2)
        {
            canvas = GameObject.Find("Canvas");
            canvas.transform.Find("optionmenu").gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("music") == 0)
            {
                musicmark.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("music") == 1)
            {
                musicmark.SetActive(true);
            }
        }
    }

    public void quit()//종료버튼누르면
    {
        if (framecount == 2)
        {

            Application.Quit();
        }
    }

    public void optionbuttonattack()//옵션들어간상태에서 버튼버튼치고, 버튼으로
    {//버튼
        PlayerPrefs.SetInt("optionattack", 0);
    }

    public void optionjoyattack()//옵션들어간상태에서 버튼버튼치고, 조이스틱
    {//조이스틱
        PlayerPrefs.SetInt("optionattack", 1);
    }

    /// <summary>
    /// Flips "music" between 0 and 1 and updates the mark with it. A missing key reads as 0, so the
    /// first click sets 1.
    /// </summary>
    public void optionmusicbutton()//옵션들어간상태에서 음악버튼 누르면
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
            musicmark.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("music") == 1)
        {
            PlayerPrefs.SetInt("music", 0);
            musicmark.SetActive(false);
        }

    }


    public void optionback()//옵션들어간상태에서 뒤로가기누르면
    {//옵션메뉴사라짐
        canvas = GameObject.Find("Canvas");
        canvas.transform.Find("optionmenu").gameObject.SetActive(false);
    }
    /// <summary>
    /// Picks the tutorial scene by "language", 0 for English and 1 for Korean; any other value
    /// loads nothing.
    /// </summary>
    public void tutorial()//튜토리얼버튼클릭
    {
        if (framecount == 2)
        {
            if (PlayerPrefs.GetInt("language") == 0)
            {
                SceneManager.LoadScene("tutorialenglish");
            }
            if (PlayerPrefs.GetInt("language") == 1)
            {
                SceneManager.LoadScene("tutorialkorean");
            }
        }
    }

    /// <summary>
    /// Unlike hunt and the other gated buttons, this loads at once without waiting on framecount.
    /// </summary>
    public void creditbutton()
    {
        SceneManager.LoadScene("credit");
    }

    public void rollingclick()
    {
        PlayerPrefs.SetInt("optionrolling",1);
    }
    public void rollingdown()
    {
        PlayerPrefs.SetInt("optionrolling", 0);
    }
    public void otherclick()
    {
        PlayerPrefs.SetInt("optionother",1);
    }
    public void otherdown()
    {
        PlayerPrefs.SetInt("optionother",0);
    }

    public void movefirst()
    {
        PlayerPrefs.SetInt("optionmove",0);
    }
    public void moveup()
    {
        PlayerPrefs.SetInt("optionmove",1);
    }
    public void moveright()
    {
        PlayerPrefs.SetInt("optionmove",2);
    }
    public void moverightup()
    {
        PlayerPrefs.SetInt("optionmove",3);
    }
}
