/*
 * Tracks whether a player-tagged collider is inside this trigger: entering or staying sets on, and
 * leaving clears it. With several such colliders, the first exit clears on even while others
 * remain.
 */
using UnityEngine;

public class trigger : MonoBehaviour
{
    public bool on;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "player")
        {
            on = true;
        }
    }
    public void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "player")
        {
            on = true;
        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "player")
        {
            on = false;
        }
    }
}
