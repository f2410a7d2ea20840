/*
 * Forwards UI button presses to the attack and specialattack methods of the player component found
 * on the "player" object at start.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class attackbutton : MonoBehaviour
{
  
    player player;

  

	void Start ()
	{
       
        player=GameObject.Find("player").GetComponent<player>();

       

    }


	void Update ()
	{

      
    }
    public void attack()
    {
        player.attack();
    }
    public void specialattack()
    {
        player.specialattack();
    }
	
}
