using UnityEngine;

/// <summary>
/// Only holds the public sword and potion skin arrays.
/// </summary>
public class itemmanager : MonoBehaviour {
    public GameObject[] swordskin;
    public GameObject[] potionskin;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
