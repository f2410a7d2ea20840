/*
 * Shows a saved PlayerPrefs value on the attached Text as basictext followed by the number.
 * inttruefloatfalse picks int or float, and handred multiplies by 100, e.g. a float of 1.2 shows
 * as 120. Start and Update run the same code, so the label follows pref changes every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerpreftext : MonoBehaviour
{
    public string basictext;
    public string playerprefname;
    public bool update;
    public bool inttruefloatfalse;
    public bool handred;
    void Start()
    {
        if(inttruefloatfalse)
        {
            if(handred)
            {
                // A missing key reads as 0, so the label then shows basictext followed by 0.
                GetComponent<Text>().text = basictext+(PlayerPrefs.GetInt(playerprefname)*100).ToString();
            }
            if(!handred)
            {
                GetComponent<Text>().text = basictext+PlayerPrefs.GetInt(playerprefname).ToString();
            }
        }
        if(!inttruefloatfalse)
        {
            if(handred)
            {
                // A float times 100 can still print a fraction, e.g. 1.333 shows as 133.3.
                GetComponent<Text>().text = basictext+(PlayerPrefs.GetFloat(playerprefname)*100).ToString();
            }
            if(!handred)
            {
                GetComponent<Text>().text = basictext+PlayerPrefs.GetFloat(playerprefname).ToString();
            }
        }

    }

    void Update()
    {
        if(inttruefloatfalse)
        {
            if(handred)
            {
                GetComponent<Text>().text = basictext+(PlayerPrefs.GetInt(playerprefname)*100).ToString();
            }
            if(!handred)
            {
                GetComponent<Text>().text = basictext+PlayerPrefs.GetInt(playerprefname).ToString();
            }
        }
        if(!inttruefloatfalse)
        {
            if(handred)
            {
                GetComponent<Text>().text = basictext+(PlayerPrefs.GetFloat(playerprefname)*100).ToString();
            }
            if(!handred)
            {
                GetComponent<Text>().text = basictext+PlayerPrefs.GetFloat(playerprefname).ToString();
            }
        }
    }
}
