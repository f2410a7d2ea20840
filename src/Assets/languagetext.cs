using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text is set only in Start, so a language change shows once this object is created again. Any
/// other stored value leaves the text as authored.
/// </summary>
public class languagetext : MonoBehaviour
{
    public string english;
    public string korean;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("language")==0)
        {
             GetComponent<Text>().text = english; 
        }
        if (PlayerPrefs.GetInt("language") == 1)
        {
            GetComponent<Text>().text = korean;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
