/*
 * Forwards a UI button press to the player's rolling method; the player is found by name at Start.
 */
using UnityEngine;

public class rollingbutton : MonoBehaviour
{
    player player;
    void Start()
    {
        player = GameObject.Find("player").GetComponent<player>();
    }

    void Update()
    {
        
    }
    public void rolling()
    {
        player.rolling();
    }
}
