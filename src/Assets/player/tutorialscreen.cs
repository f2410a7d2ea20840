/*
 * Pages through tutorial sprites while time is paused. Start shows the first page and sets
 * timeScale to 0. next and back step one page between 0 and 16, and quit hides the panel and
 * restores time. screenset needs at least 17 entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorialscreen : MonoBehaviour
{
    Image screen;
    public Sprite[] screenset;
    int nowscreen;
    void Start()
    {
        screen = transform.Find("tutorial screen").GetComponent<Image>();
        screen.sprite = screenset[nowscreen];
        Time.timeScale = 0;
    }

    void Update()
    {
        
    }
    public void next()
    {
        if(nowscreen<16)
        {
            nowscreen++;
        screen.sprite = screenset[nowscreen];
        }
    }
    public void back()
    {
        if(nowscreen>0)
        {
            nowscreen--;
        screen.sprite = screenset[nowscreen];
        }
    }
    public void quit()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}
