/*
 * Chooses the illustration from two saved progress keys. It uses the dark sprite when "infest
 * moai" is at least 1 and "dark lord" is 0, and the orc sprite in the listed other cases. If
 * neither condition holds, the Image keeps its current sprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class ilustchange : MonoBehaviour {

    Image ilustscreen;
    public Sprite orcilust;
    public Sprite darkilust;
	// Use this for initialization
	void Start () {
        ilustscreen = GetComponent<Image>();
        if (PlayerPrefs.GetInt("infest moai") == 0 || PlayerPrefs.GetInt("dark lord") == 1 || PlayerPrefs.GetInt("dark lord") == 2) ilustscreen.sprite = orcilust;
        if (PlayerPrefs.GetInt("infest moai") >= 1 && PlayerPrefs.GetInt("dark lord") == 0) ilustscreen.sprite = darkilust;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
