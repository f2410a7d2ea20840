/*
 * Opens the tutorial panel and pauses time unless the win menu is showing. Both panels are found
 * under Canvas with transform.Find, which also finds inactive children.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialopen : MonoBehaviour
{
    GameObject tutorialmenu;
    GameObject winmenu;
    void Start()
    {
        tutorialmenu = GameObject.Find("Canvas").transform.Find("tutorial").gameObject;
        winmenu = GameObject.Find("Canvas").transform.Find("winmenu").gameObject;
    }

    void Update()
    {
    }
    public void open()
    {
        if(!winmenu.active)
        {
            tutorialmenu.SetActive(true);
            Time.timeScale = 0;
        }
    }
}
