/*
 * Holds stage and reward values set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class winner : MonoBehaviour
{
    public string stage;
    public int level;
    public int Gold;
    public bool swordorpotion1;
    public int unlock1;
    public bool swordorpotion2;
    public int unlock2;
    public string soul;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
