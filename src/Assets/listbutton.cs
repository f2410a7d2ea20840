/*
 * Starts a hunt stage in easy or hard form. Each form unlocks only when the PlayerPrefs integer
 * named by easyneed or hardneed has reached its set level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class listbutton : MonoBehaviour
{
    // Start is called before the first frame update
    public string stage;
    public string easyneed;
    public int easyneedlevel;
    public string hardneed;
    public int hardneedlevel;
    GameObject easybutton;
    GameObject hardbutton;
    Text easytext;
    Text hardtext;
    void Start()
    {
        easybutton= transform.Find("easy").gameObject;
        hardbutton=transform.Find("hard").gameObject;
        easytext = easybutton.transform.Find("Text").GetComponent<Text>();
        hardtext = hardbutton.transform.Find("Text").GetComponent<Text>();
        // A locked button is dimmed to half alpha but stays clickable; the click handlers repeat
        // the check, so nothing loads.
        if (PlayerPrefs.GetInt(easyneed) < easyneedlevel)
        {
            easybutton.GetComponent<Image>().color = new Vector4(140f/255f, 117f/255f, 81f/255f, 0.5f);
            easytext.color = new Vector4(50f/255f, 50f / 255f, 50f / 255f, 0.5f);
        }
        if (PlayerPrefs.GetInt(hardneed) < hardneedlevel)
        {
            hardbutton.GetComponent<Image>().color = new Vector4(140f/ 255f, 117f / 255f, 81f / 255f, 0.5f);
            hardtext.color = new Vector4(50f / 255f, 50f / 255f, 50f / 255f, 0.5f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads the scene named stage plus "1" for easy or "2" for hard, so a stage of "cave" opens
    /// "cave1".
    /// </summary>
    public void easystage()
    {
        if(PlayerPrefs.GetInt(easyneed) >= easyneedlevel)
        SceneManager.LoadScene(stage+"1");
    }
    public void hardstage()
    {
        if (PlayerPrefs.GetInt(hardneed) >= hardneedlevel)
            SceneManager.LoadScene(stage + "2");
    }
    public void Quit()
    {
        SceneManager.LoadScene("main");
    }
}
