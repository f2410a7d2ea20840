/*
 * Applies an enemy weapon's damage to the player while that enemy is animating. canattack and
 * redattack each arm a single hit and are cleared when it lands; redattack skips the muzuk check.
 * Enter, stay, exit and childtrigger, which child colliders call, all run the same two checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemyhitpoint : MonoBehaviour
{

    
    Animation ani;

    public int damage;
	public bool canattack;
	public bool redattack;

	player player;
    AudioSource hit;
	// Use this for initialization
	void Start ()
	{
		
		// The animation looked up belongs to the object named "enemy", not to this hitbox, so hits
		// land only while that enemy's animation plays.
		ani = GameObject.Find("enemy").GetComponent<Animation>();
		
		player = GameObject.Find("player").GetComponent<player>();
        // Hits are held back while the player's "blood cut" sound plays, which spaces out
        // back-to-back hits.
        hit = player.gameObject.transform.Find("sound").transform.Find("blood cut").GetComponent<AudioSource>();

    }

	
	void Update ()
	{

	}

	
    void OnTriggerStay2D (Collider2D other)
	{

       

        // Vulnerability is read from the player cached in Start, while hp is reduced through the
        // colliding object's own player component.
        if (ani.isPlaying==true&&other.tag == "player" &&canattack&&!player.muzuk&&!player.playerani.IsPlaying("damage1")&&!player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
        {
        
            other.GetComponent<player>().hp -= damage;
			// Clearing the flag at once keeps stay callbacks on later physics steps from repeating
			// the hit until the flag is set again.
			canattack=false;
            player.damage();
          


        }
		// Same as the check above but without the muzuk condition, so this hit lands even when
		// muzuk is set.
		if (ani.isPlaying==true&&other.tag == "player" &&redattack&&!player.playerani.IsPlaying("damage1") && !player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
		{
        

            other.GetComponent<player>().hp -= damage;
			redattack=false;
            player.damage();
            

        }
	

    }
    void OnTriggerEnter2D(Collider2D other)
    {

       

        if (ani.isPlaying == true && other.tag == "player" && canattack && !player.muzuk&&!player.playerani.IsPlaying("damage1") && !player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
        {
          

            other.GetComponent<player>().hp -= damage;
            canattack = false;

            player.damage();
           

        }
        if (ani.isPlaying == true && other.tag == "player" && redattack && !player.playerani.IsPlaying("damage1") && !player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
        {
          

            other.GetComponent<player>().hp -= damage;
            redattack = false;

            player.damage();
           


        }


    }
	void OnTriggerExit2D(Collider2D other)
    {

       

        if (ani.isPlaying == true && other.tag == "player" && canattack && !player.muzuk&&!player.playerani.IsPlaying("damage1") && !player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
        {
          

            other.GetComponent<player>().hp -= damage;
            canattack = false;

            player.damage();
           

        }
        if (ani.isPlaying == true && other.tag == "player" && redattack && !player.playerani.IsPlaying("damage1") && !player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
        {
          

            other.GetComponent<player>().hp -= damage;
            redattack = false;

            player.damage();
           


        }


    }

	/// <summary>
	/// Called by chlidtrigger; a hit through any child clears the same shared flag, so one arming
	/// never hits twice across colliders.
	/// </summary>
	public void childtrigger(Collider2D other){

       if (ani.isPlaying == true && other.tag == "player" && canattack && !player.muzuk&&!player.playerani.IsPlaying("damage1") && !player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
        {
         

            other.GetComponent<player>().hp -= damage;
            canattack = false;

            player.damage();
           

        }
        if (ani.isPlaying == true && other.tag == "player" && redattack && !player.playerani.IsPlaying("damage1") && !player.playerani.IsPlaying("damage2")&&!hit.isPlaying)
        {
          

            other.GetComponent<player>().hp -= damage;
            redattack = false;

            player.damage();
            

        }

    }
}
