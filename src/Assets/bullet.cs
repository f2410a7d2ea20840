/*
 * Moves a projectile each frame, destroys it when its lifetime runs out, and on touching a player
 * who can be hit subtracts damage from hp, calls damage() and destroys itself.
 */
using UnityEngine;


public class bullet : MonoBehaviour
  
{
    
    public Vector3 rotate;

    public float speed;
    public float damage;
    public float time;

	void Start ()
	{
		
	}

	
	void Update ()
	{

        // Translation is in local space, so rotate is relative to the bullet's own rotation; speed
        // is in units per second through Time.deltaTime.
        transform.Translate(rotate * speed * Time.deltaTime, Space.Self);

       
        time -= Time.deltaTime;
        
        if (time <= 0)
        {
            Destroy(this.gameObject); 
        }
    }

  
   
	void OnTriggerEnter2D (Collider2D other)
	{
       

        // The hit counts only if the player's muzuk flag is false and neither damage animation is
        // playing, so a player already in a hit reaction is not hit again.
        if (other.tag == "player"&&!other.GetComponent<player>().muzuk&&!other.GetComponent<player>().playerani.IsPlaying("damage1")&&!other.GetComponent<player>().playerani.IsPlaying("damage2"))
        {
           
            other.GetComponent<player>().hp -= damage;
            other.GetComponent<player>().damage();
            
            Destroy(this.gameObject); 
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
       

        if (other.tag == "player" && !other.GetComponent<player>().muzuk && !other.GetComponent<player>().playerani.IsPlaying("damage1") && !other.GetComponent<player>().playerani.IsPlaying("damage2"))
        {
          
            other.GetComponent<player>().hp -= damage;
            other.GetComponent<player>().damage();

            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Enter, stay and exit run the same check, so the hit lands on whichever callback first finds
    /// the player open to it.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
       

        if (other.tag == "player" && !other.GetComponent<player>().muzuk && !other.GetComponent<player>().playerani.IsPlaying("damage1") && !other.GetComponent<player>().playerani.IsPlaying("damage2"))
        {
         
            other.GetComponent<player>().hp -= damage;
            other.GetComponent<player>().damage();

            Destroy(this.gameObject);
        }
    }
} 
