/*
 * Holds the equipped weapon's stats and handles its hits. Awake finds the player and the enemy's
 * cut sound and sets finaldamage to base damage times (1 + 0.2 per saved upgrade level) times the
 * damage stat, e.g. 10 at level 2 with statdamage 1.5 gives 21. The player opens a hit window by
 * setting canattack. The first enemy-tagged trigger contact then subtracts finaldamage, closes the
 * window, sets player.enemylife false at zero hp and plays the sound. The contact can come from
 * Enter, Stay, Exit or a weapenchild.
 */
using UnityEngine;

public class sword : MonoBehaviour
{
    public float sworddamage;
    public float swordstamina;
    public float swordspecialstamina;
    public float swordspeed;
    public int code;
    public AnimationClip specialattack1;
    public AnimationClip specialattack2;
    public float upgradeplus;
    public float finaldamage;
    public bool canattack;
    public player player;
    public Animation ani;
    public AudioSource enemysound;

    void Awake()
    {
        player = GameObject.Find("player").GetComponent<player>();
        ani = player.GetComponent<Animation>();
        upgradeplus = 1+PlayerPrefs.GetInt("swordupgrade"+code)*0.2f;
        finaldamage = sworddamage*upgradeplus*PlayerPrefs.GetFloat("statdamage");
        enemysound = GameObject.Find("enemy").transform.Find("sound").gameObject.transform.Find("cut").GetComponent<AudioSource>();
    }

    void Update()
    {
    }
    void OnTriggerStay2D(Collider2D other) {
        if (other.tag=="enemy"&&canattack) {
            other.GetComponent<enemy>().hp -= finaldamage;
            // Clearing the flag at once means later callbacks in the same swing, such as Stay
            // after Enter, deal no more damage.
            canattack = false;
            if(other.GetComponent<enemy>().hp<=0) {
                player.enemylife=false;
            }
            enemysound.Play();
        }
    }
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag=="enemy"&&canattack) {
            other.GetComponent<enemy>().hp -= finaldamage;
            canattack = false;
            if(other.GetComponent<enemy>().hp<=0) {
                player.enemylife=false;
            }
            enemysound.Play();
        }
    }
    void OnTriggerExit2D(Collider2D other) {
        if (other.tag=="enemy"&&canattack) {
            other.GetComponent<enemy>().hp -= finaldamage;
            canattack = false;
            if(other.GetComponent<enemy>().hp<=0) {
                player.enemylife=false;
            }
            enemysound.Play();
        }
    }
    public void childtrigger(Collider2D other) {
        if (other.tag=="enemy"&&canattack) {
            other.GetComponent<enemy>().hp -= finaldamage;
            canattack = false;
            if(other.GetComponent<enemy>().hp<=0) {
                player.enemylife=false;
            }
            enemysound.Play();
        }
    }
}
