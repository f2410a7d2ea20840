/*
 * When the scene starts, writes one int key and one float key set in the Inspector, each only if
 * its flag is on, then optionally deletes all prefs. Because the delete runs last, alldel also
 * erases the values just written.
 */
using UnityEngine;

public class playerprefmanager : MonoBehaviour
{
    public float statspeed;
    public float stathp;
    public float statdamage;
    public float statstamina;
    public int swordupgrade0;
    public int gearsword;
    public int gearpotion;
    public int potionupgrade0;
    public int getsword1;
    public bool setit;
    public string seti;
    public int setint;
    public bool setft;
    public string setf;
    public float setfloat;
    public bool alldel;
    void awake()
    {

    }
    void Start()
    {
        if(setit)
        {
            PlayerPrefs.SetInt(seti,setint);
        }
        if(setft)
        {
            PlayerPrefs.SetFloat(setf,setfloat);
        }
        if(alldel)
        {
            PlayerPrefs.DeleteAll();
        }
    }

    
    void Update()
    {
        
    }
}
