using UnityEngine;
using UnityEngine.SceneManagement;

public class language : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }



    /// <summary>
    /// Value 0 selects English. It is read by languagetext and by the tutorial button.
    /// </summary>
    public void english()//게임종료되기전까지 켜져있는언어
    {
        PlayerPrefs.SetInt("language",0);
    }
    public void korean()
    {
        // Value 1 selects Korean.
        PlayerPrefs.SetInt("language",1);
    }
}
