/*
 * Base component for a boss with one weapon. Start finds the player, the weapon's enemyhitpoint,
 * the body's enemy hp, the canvas, the camera and the front and back triggers, and it must run
 * before the other members, which all use those references. The public setters only change flags
 * and values that a subclass's Update reads each frame to turn, move and arm the boss. winend
 * pauses the game, stores the reward in PlayerPrefs and shows the win menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class boss : MonoBehaviour
{
    public string weapenname;
    public string bodyname;
    public string bossname;
    public Animation ani;
    public GameObject player;
    public float attackcool;
    public bool canlook;
    public GameObject canvas;
    public enemyhitpoint weapen;
    public int lookspeed;
    public trigger front;
    public trigger back;
    public bool lookr;
    public bool lookl;
    public enemy hpscr;
    public float maxhp;
    public bool attackmove;
    public float attackmovespeed;
    public bool paze;
    public new camera camera;
    [HideInInspector]
    public bool life = true;
    public float damagedd = 1;
    public void Start()
    {
        player = GameObject.Find("player");
        ani = GetComponent<Animation>();
        weapen = GameObject.Find(weapenname).GetComponent<enemyhitpoint>();
        hpscr = GameObject.Find(bodyname).GetComponent<enemy>();
        // maxhp keeps the body's hp as read at Start, so later checks compare against the starting
        // value rather than the current one.
        maxhp = hpscr.hp;
        canvas = GameObject.Find("Canvas");
        camera = GameObject.Find("camera").GetComponent<camera>();
        front = transform.Find("front").GetComponent<trigger>();
        back = transform.Find("back").GetComponent<trigger>();
        GameObject.Find("enemy hpbar").transform.Find("Text").GetComponent<Text>().text = bossname;
    }
    void Update()
    {
        
    }

    public void Lookat2d(int speed)
    {
        var dir = player.transform.position - transform.position;
        dir.Normalize();
        // Atan2 gives the player's bearing in degrees from +x, and adding 90 turns local down
        // toward it: a player due right gives 0 + 90 = 90, and a 90° turn maps (0,-1) onto (1,0),
        // which is why movement elsewhere uses local down.
        float target = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        float tar = target + 90;
        // RotateTowards caps each frame's turn at speed × deltaTime degrees, so speed 100 at 0.02
        // s per frame turns at most 2°.
        transform.rotation = Quaternion.RotateTowards(
                transform.rotation, Quaternion.Euler(0, 0, tar),
                speed * Time.deltaTime);
    }
    public void attackcooltime(float cool)
    {
        attackcool = cool;
    }
    public void lookcan(int lspeed)
    {
        canlook = true;
        lookspeed = lspeed;
    }
    public void lookcant()
    {
        canlook = false;
    }
    public void Canattack(int damage)
    {
        // The damage is scaled by damagedd and truncated by the int cast: damagedd 1.5 and damage
        // 25 give 37.5, stored as 37.
        weapen.damage = (int)(damagedd * damage);
        weapen.canattack = true;
    }
    public void Cantattack()
    {
        weapen.canattack = false;
    }
    public void redon(int damage)
    {
        weapen.damage = (int)(damagedd * damage);
        weapen.redattack = true;
    }
    public void redoff()
    {
        weapen.redattack = false;
    }
    public void lookright(int lspeed)
    {
        lookspeed = lspeed;
        lookr = true;
    }
    public void lookrightoff()
    {
        lookr = false;
    }
    public void lookleft(int lspeed)
    {
        lookspeed = lspeed;
        lookl = true;
    }
    public void lookleftoff()
    {
        lookl = false;
    }
    public void attackmoveon(float speed)
    {
        attackmove = true;
        attackmovespeed = speed;
    }
    public void attackmoveoff()
    {
        attackmove = false;
    }

    public void camerashake(float time)
    {
        camera.shaketime = time;
    }
    public void sound(string name)
    {
        transform.Find("sound").transform.Find(name).GetComponent<AudioSource>().Play();
    }
    public void winend()
    {
        winner winscr = canvas.transform.Find("winmenu").GetComponent<winner>();
        Time.timeScale = 0;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first win with a level above 0
        // takes this branch, paying full Gold and storing the level as the new record for
        // bossname.
        if (winscr.level > PlayerPrefs.GetInt(bossname)){
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + winscr.Gold);
            PlayerPrefs.SetInt(bossname, winscr.level);
            winscr.gameObject.transform.Find("Gold").GetComponent<Text>().text = winscr.Gold + "G + " + winscr.soul;
        }
        else if(winscr.level <= PlayerPrefs.GetInt(bossname))
        {
            // A win at or below the stored level pays a third of the Gold with integer division,
            // so 100 gives 33.
            PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + winscr.Gold/3);
            winscr.gameObject.transform.Find("Gold").GetComponent<Text>().text =(winscr.Gold/3) + "G + " + winscr.soul;
        }
        PlayerPrefs.SetInt(winscr.soul, PlayerPrefs.GetInt(winscr.soul) + 1);
        if (winscr.swordorpotion1)        {PlayerPrefs.SetInt("canmakesword"+ winscr.unlock1,1);        }
        else { PlayerPrefs.SetInt("canmakepotion" + winscr.unlock1, 1); }
        if (winscr.swordorpotion2){ PlayerPrefs.SetInt("canmakesword" + winscr.unlock2, 1); }
        else { PlayerPrefs.SetInt("canmakepotion" + winscr.unlock2, 1); }

        canvas.transform.Find("winmenu").gameObject.SetActive(true);
        PlayerPrefs.Save();
    }
    public void damage()
    {

    }
}
