using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class credit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Moves up one unit per frame, so scroll speed follows frame rate.
        transform.Translate(new Vector3(0, 1, 0));
    }
}
