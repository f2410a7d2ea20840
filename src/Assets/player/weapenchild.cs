/*
 * Passes every trigger contact on a child collider to the parent sword's childtrigger. A weapon
 * with several colliders therefore shares one hit window and one damage value.
 */
using UnityEngine;

public class weapenchild : MonoBehaviour
{
    public sword parentstirigger;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    void OnTriggerStay2D(Collider2D other)
    {
        parentstirigger.childtrigger(other);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        parentstirigger.childtrigger(other);
    }
    void OnTriggerExit2D(Collider2D other)
    {
        parentstirigger.childtrigger(other);
    }
}
