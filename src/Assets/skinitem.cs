using UnityEngine;

/// <summary>
/// Stat block for one item. sworddamage and heal are base values that are shown scaled by the
/// upgrade multiplier.
/// </summary>
public class skinitem : MonoBehaviour
{
    public float sworddamage;
    public float swordstamina;
    public float swordspeed;
    public float size;
    public string skill;
    public float heal;
    public float healtime;
    public float drinkspeed;
    public int code;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
