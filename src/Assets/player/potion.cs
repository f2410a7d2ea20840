/*
 * Holds one potion's data; player's potiongear fills in finalheal and amount and reads the other
 * fields.
 */
using UnityEngine;

public class potion : MonoBehaviour
{
    public int secondheal;
    public float finalheal;
    public int second;
    public float speed;
    public int amount;
    public int code;
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
}
