/*
 * Mirrors hp onto the "enemy hpbar" slider each frame, with the slider's maximum fixed at the hp
 * present at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemy : MonoBehaviour
{

    public float hp;
    Slider hpbar;
	void Start ()
	{
        hpbar = GameObject.Find("enemy hpbar").GetComponent<Slider>();

        hpbar.maxValue = hp;
    }

	
	void Update ()
	{
        hpbar.value = hp;
	}
}
