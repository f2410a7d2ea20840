/*
 * Forwards UI button presses to the object named player: drinking a potion and toggling lock-on.
 */
using UnityEngine;

public class potionbutton : MonoBehaviour
{
    player player;
    void Start()
    {
        player = GameObject.Find("player").GetComponent<player>();
    }

    void Update()
    {
        
    }
    public void potion()
    {
        player.potiondrink();
    }
    public void lockon()
    {
        player.lockonbutton();
    }
}
