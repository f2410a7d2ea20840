/*
 * Drives the player character each frame from two on-screen sticks and button calls. Start reads
 * stats from PlayerPrefs, finds UI and scene objects by name, and instantiates the equipped sword
 * and potion from the game manager's lists. Update then ticks the heal, stamina and gurugi timers,
 * regenerates stamina, checks for death, moves and turns the player, and starts attack clips. Most
 * actions wait until no Animation clip is playing, so each clip finishes before the next begins,
 * and attack1 picks which clip of each numbered pair plays. Rolling opens a short window in which
 * attacks play the zzi clips, and presses late in a roll queue one follow-up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class player : MonoBehaviour {
    public float speed;
    public float hp;
    public float stamina;
    /// <summary>
    /// Seconds left before stamina may regenerate; Update counts it down, and rolling and
    /// stacoolset set it.
    /// </summary>
    public float stacool;
    /// <summary>
    /// Stick direction saved when a roll starts; Update moves along it for the whole rolling clip,
    /// so steering mid-roll does not bend the path.
    /// </summary>
    private Vector2 rollingrotate;
    private GameObject canvas;
    private movebackground joy;
    private attackbackground attackjoy;
    /// <summary>
    /// Chooses the clip set: true plays the ...1 clips and false the ...2 clips of each pair.
    /// attack1true and attack1false flip it and also disarm the sword.
    /// </summary>
    private bool attack1=true;
    public Animation playerani;
    private sword sword;
    public Vector2 damagerotate;
    /// <summary>
    /// Cleared the first time hp reaches zero, so the death branch in Update runs only once.
    /// </summary>
    public bool life=true;
    public bool muzuk;
    private Slider hpbar;
    private Slider staminabar;
    private GameObject outhand;
    private GameObject inhand;
    private gamemanager manager;
    private GameObject potionobj;
    private camera camera;
    private potion potions;
    /// <summary>
    /// Seconds of potion healing left; while it is positive Update adds finalheal hp per second,
    /// and heal extends it.
    /// </summary>
    private float healcool;
    public bool enemylife = true;
    private bool diemove;
    public Text potiontext;
    private bool attackmove;
    private float attackmovespeed;
    /// <summary>
    /// Window opened by a roll (0.85 s). While it is positive, attacks play zzi clips instead of
    /// attack clips, and in option 0 the move stick no longer turns the player.
    /// </summary>
    private float gurugiattackcool;
    /// <summary>
    /// Queued follow-ups, set when attack or specialattack is pressed during a roll in the window's
    /// last 0.4 s. Update fires them after the roll and drops them once the timer falls to 0.1 s.
    /// </summary>
    private bool gurugiattack;
    private bool gurugispecialattack;
    private string lastsound = "swing1";
    private bool lockon;
    private GameObject enemy;
    /// <summary>
    /// Sword damage saved at equip time and written back into sword.finaldamage before each swing,
    /// so attackcandamage multipliers do not build on each other.
    /// </summary>
    private float basicdamage;
    /// <summary>
    /// While true, damage still plays the hit sound but skips the whole hit reaction.
    /// </summary>
    private bool superarmer;
    /// <summary>
    /// hp and stamina must be set before the sliders copy them as maxima, and the potion must be
    /// equipped before potiontext reads its amount. Stats scale a base of 100, e.g. stathp 1.5
    /// gives 150 hp. An unset key reads as 0.
    /// </summary>
    void Start() {
        canvas = GameObject.Find("Canvas");
        camera=GameObject.Find("camera").GetComponent<camera>();
        joy = GameObject.Find("movebackground").GetComponent<movebackground>();
        attackjoy = canvas.transform.Find("attackbackground").GetComponent<attackbackground>();
        playerani = GetComponent<Animation>();
        speed = PlayerPrefs.GetFloat("statspeed");
        hp = 100*PlayerPrefs.GetFloat("stathp");
        stamina = 100*PlayerPrefs.GetFloat("statstamina");
        hpbar = GameObject.Find("player hpbar").GetComponent<Slider>();
        staminabar = GameObject.Find("player staminabar").GetComponent<Slider>();
        outhand = GameObject.Find("out hand");
        inhand = GameObject.Find("in hand");
        manager = GameObject.Find("Gamemanager").GetComponent<gamemanager>();
        hpbar.maxValue = hp;
        staminabar.maxValue = stamina;
        // The saved gear index selects the sword prefab; Weapengear also sets sword, basicdamage
        // and the attack clip speeds.
        Weapengear(manager.sword[PlayerPrefs.GetInt("gearsword")]);
        enemy = GameObject.Find("enemy");
        potiongear(manager.potion[PlayerPrefs.GetInt("gearpotion")]);
        potiontext=GameObject.Find("potiontext").GetComponent<Text>();
        potiontext.text = potions.amount.ToString();
    }
    void Update() {
        // Healing runs while healcool lasts and is capped at the bar's maximum, e.g. finalheal 10
        // for 3 s gives up to 30 hp.
        if(healcool>0) {
            if(hp<hpbar.maxValue) {
                hp += potions.finalheal*Time.deltaTime;
                if(hp>hpbar.maxValue) {
                    hp = hpbar.maxValue;
                }
            }
            healcool -= Time.deltaTime;
        }
        if(stacool>0) {
            stacool-=Time.deltaTime;
        }
        if(gurugiattackcool > 0)
        {
            gurugiattackcool -= Time.deltaTime;
        }
        // Stamina refills at 50 per second only when idle and after stacool runs out. Any negative
        // stamina left by a costly action is first reset to 0, so a debt below zero is forgiven.
        if(!playerani.isPlaying&&stamina < staminabar.maxValue && stacool <= 0) {
            if(stamina<0) { stamina = 0; }
            stamina += 50*Time.deltaTime;
            if(stamina>staminabar.maxValue) {
                stamina = staminabar.maxValue;
            }
        }
        // Drinking a potion is the one playing clip during which stamina still refills.
        if(playerani.IsPlaying("potion1")||playerani.IsPlaying("potion2")) {
            if(stamina < staminabar.maxValue && stacool <= 0) {
                if(stamina<0) { stamina = 0; }
                stamina += 50*Time.deltaTime;
                if(stamina>staminabar.maxValue) {
                    stamina = staminabar.maxValue;
                }
            }
        }
        hpbar.value = hp;
        staminabar.value = stamina;
        // Death stops the current clip, disarms the sword, hides the potion and shrinks any
        // weapenchild to zero size. It then plays the die clip that matches the current attack1
        // side.
        if(hp<=0 && life) {
            life = false;
            playerani.Stop();
            sword.canattack = false;
            muzuk = false;
            attackmove = false;
            potionoff();
            healcool = 0;
            if(sword.transform.GetComponentInChildren<weapenchild>()) {
                sword.transform.GetComponentInChildren<weapenchild>().transform.localScale = new Vector3(0,0,1);
            }
            if(attack1) {
                playerani.Play("die1");
            }
            if(!attack1) {
                playerani.Play("die2");
            }
        }
        // Moves only when idle, at speed times 6 units per second scaled by joy.rotate.
        if(joy.moving&&!playerani.isPlaying) {
            transform.Translate(joy.rotate*Time.deltaTime*speed*6, Space.World);
        }
        // In option 0 the move stick also turns the player, at up to 540 degrees per second.
        // -atan2(x, y) points the sprite's up axis along the stick, e.g. stick right (1,0) gives
        // -90 degrees.
        if(PlayerPrefs.GetInt("optionattack") == 0 && joy.moving && !playerani.isPlaying&&gurugiattackcool<=0 && !lockon) {//내가 회전
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg), 540*Time.deltaTime);
        }
        if(lockon) {
            if(!playerani.isPlaying) {
                Lookat2d();
            }
        }
        // In option 1 the attack stick aims and fires. A drag from 20 up to 100 only turns the
        // player; 100 or more turns and swings, playing zzi clips instead of attack clips while
        // gurugiattackcool is positive.
        if(PlayerPrefs.GetInt("optionattack") == 1) {//공격키가 회전
            if(attackjoy.touch && !playerani.isPlaying && attackjoy.dis < 100 && attackjoy.dis >= 20) {
                transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(attackjoy.rotate.x, attackjoy.rotate.y) * Mathf.Rad2Deg);
            }
            if(gurugiattackcool <= 0) {
                if(attackjoy.touch&&!playerani.isPlaying&&attackjoy.dis>=100&&attack1&&stamina>0) {
                    transform.eulerAngles = new Vector3(0,0,-Mathf.Atan2(attackjoy.rotate.x, attackjoy.rotate.y)*Mathf.Rad2Deg);
                    playerani.Play("attack1");
                    stamina-=sword.swordstamina;
                }
                if(attackjoy.touch&&!playerani.isPlaying&&attackjoy.dis>=100&&!attack1&&stamina>0&&gurugiattackcool<=0) {
                    transform.eulerAngles = new Vector3(0,0,-Mathf.Atan2(attackjoy.rotate.x, attackjoy.rotate.y)*Mathf.Rad2Deg);
                    playerani.Play("attack2");
                    stamina-=sword.swordstamina;
                }
            }
            if(gurugiattackcool > 0)
            {
                if(attackjoy.touch&&!playerani.isPlaying&&attackjoy.dis>=100&&attack1&&stamina>0) {
                    transform.eulerAngles = new Vector3(0,0,-Mathf.Atan2(attackjoy.rotate.x, attackjoy.rotate.y)*Mathf.Rad2Deg);
                    playerani.Play("zzi1");
                    stamina-=sword.swordstamina;
                }
                if(attackjoy.touch&&!playerani.isPlaying&&attackjoy.dis>=100&&!attack1&&stamina>0) {
                    transform.eulerAngles = new Vector3(0,0,-Mathf.Atan2(attackjoy.rotate.x, attackjoy.rotate.y)*Mathf.Rad2Deg);
                    playerani.Play("zzi2");
                    stamina-=sword.swordstamina;
                }
            }
        }
        // Below 0.1 s the queued follow-ups are dropped, so they fire only inside the window.
        if(gurugiattackcool <= 0.1f)
        {
            gurugiattack = false;
            gurugispecialattack = false;
        }
        // A queued follow-up plays on the first idle frame after the roll, aimed along the move
        // stick or at the locked enemy. It is then cleared so it plays once.
        if(gurugiattack && gurugiattackcool>0.1f)
        {
            if(!playerani.isPlaying && attack1 && stamina > 0)
            {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("zzi1");
                stamina -= sword.swordstamina;
                gurugiattack = false;
            }
            if(!playerani.isPlaying && !attack1 && stamina > 0)
            {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("zzi2");
                stamina -= sword.swordstamina;
                gurugiattack = false;
            }
        }
        // Same as the block above for the special clips, which cost swordspecialstamina.
        if(gurugispecialattack && gurugiattackcool > 0.1f)
        {
            if(!playerani.isPlaying && attack1 && stamina > 0)
            {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("specialattack1");
                stamina -= sword.swordspecialstamina;
                gurugispecialattack = false;
            }
            if(!playerani.isPlaying && !attack1 && stamina > 0)
            {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("specialattack2");
                stamina -= sword.swordspecialstamina;
                gurugispecialattack = false;
            }
        }
        // During attackmove the player slides along its own up axis at attackmovespeed times
        // swordspeed per second.
        if(attackmove) {
            transform.Translate(new Vector2(0,1)*Time.deltaTime*attackmovespeed*sword.swordspeed, Space.Self);
        }
        // A roll moves 12 units per second along the saved direction, whatever the speed stat is.
        if(playerani.IsPlaying("rolling1")||playerani.IsPlaying("rolling2")) {
            transform.Translate(rollingrotate*Time.deltaTime*12, Space.World);
        }
        // Hit and death knockback: the player moves back 4 units per second against its facing.
        if(playerani.IsPlaying("damage1")||playerani.IsPlaying("damage2")||diemove) {
            transform.Translate(new Vector2(0,-1)*Time.deltaTime*4, Space.Self);
        }
    }
    /// <summary>
    /// Button attack. Outside the roll window it plays attack1 or attack2. Inside the window it
    /// plays zzi1 or zzi2 when idle, and a press during a roll in the last 0.4 s queues a normal
    /// follow-up that replaces any queued special. Stamina only needs to be above zero, so a swing
    /// can leave it negative.
    /// </summary>
    public void attack() {
        if(gurugiattackcool <= 0)
        {
            if(!playerani.isPlaying&&attack1&&stamina>0) {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("attack1");
                stamina-=sword.swordstamina;
            }
            if(!playerani.isPlaying&&!attack1&&stamina>0) {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("attack2");
                stamina-=sword.swordstamina;
            }
        }
        if(gurugiattackcool > 0)
        {
            if(gurugiattackcool < 0.4f)
            {
                if(playerani.IsPlaying("rolling1") || playerani.IsPlaying("rolling2"))
                {
                    gurugiattack = true;
                    gurugispecialattack = false;
                }
            }
            if(!playerani.isPlaying && attack1 && stamina > 0)
            {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("zzi1");
                stamina -= sword.swordstamina;
            }
            if(!playerani.isPlaying && !attack1 && stamina > 0)
            {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("zzi2");
                stamina -= sword.swordstamina;
            }
        }
    }
    /// <summary>
    /// Plays a special clip whenever the player is idle with stamina, with no window check. If
    /// pressed during a roll with under 0.4 s of the window left, it queues a special follow-up and
    /// cancels a queued normal one.
    /// </summary>
    public void specialattack() {
        
            if(!playerani.isPlaying&&attack1&&stamina>0) {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("specialattack1");
                stamina-=sword.swordspecialstamina;
            }
            if(!playerani.isPlaying&&!attack1&&stamina>0) {
                if(!lockon) {
                    transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                }
                if(lockon) {
                    Lookat2d();
                }
                playerani.Play("specialattack2");
                stamina-=sword.swordspecialstamina;
            }
        if(gurugiattackcool < 0.4f)
        {
            if(playerani.IsPlaying("rolling1") || playerani.IsPlaying("rolling2"))
            {
                gurugispecialattack = true;
                gurugiattack = false;
            }
        }
    }
    /// <summary>
    /// Switches to the ...1 clips, closes any hit window and restores the sword's base damage.
    /// </summary>
    void attack1true() {
        attack1 = true;
        sword.canattack=false;
        sword.finaldamage = basicdamage;
        
    }
    void attack1false() {
        attack1 = false;
        sword.canattack=false;
        sword.finaldamage = basicdamage;
    }
    void attackcan() {
        sword.canattack = true;
    }
    /// <summary>
    /// Opens a hit window with damage scaled by the factor. Because it multiplies in place, it
    /// depends on a prior reset to basicdamage: base 20 with factor 1.5 gives 30, and a second call
    /// without a reset gives 45.
    /// </summary>
    void attackcandamage(float damage) {
        sword.canattack=true;
        sword.finaldamage = sword.finaldamage*damage;
    }
    /// <summary>
    /// Costs 15 stamina but only needs stamina above zero. A roll that empties stamina delays
    /// regeneration 1.6 s instead of 0.7 s, e.g. 10 becomes -5, so stacool is 1.6. The roll also
    /// opens the 0.85 s window.
    /// </summary>
    public void rolling() {
        if(stamina>0) {
            if(attack1&&!playerani.isPlaying) {
                transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                playerani.Play("rolling1");
                rollingrotate =joy.rotate;
                stamina-=15;
                if(stamina <= 0)
                {
                    stacool = 1.6f;
                }
                else
                {
                    stacool = 0.7f;
                }
                gurugiattackcool = 0.85f;
            }
            else if(!attack1&&!playerani.isPlaying) {
                transform.eulerAngles = new Vector3(0, 0, -Mathf.Atan2(joy.rotate.x, joy.rotate.y) * Mathf.Rad2Deg);
                playerani.Play("rolling2");
                rollingrotate =joy.rotate;
                stamina-=15;
                if(stamina <= 0)
                {
                    stacool = 1.6f;
                }
                else
                {
                    stacool = 0.7f;
                }
                gurugiattackcool = 0.85f;
            }
        }
    }
    /// <summary>
    /// Only plays the drinking clip; heal is what spends a potion and starts the healing.
    /// </summary>
    public void potiondrink() {
        if(potions.amount>0) {
            if(attack1&&!playerani.isPlaying) {
                playerani.Play("potion1");
            }
            else if(!attack1&&!playerani.isPlaying) {
                playerani.Play("potion2");
            }
        }
    }
    /// <summary>
    /// Hit reaction only; hp is not changed here. The sound always plays. Unless the player is
    /// dying or superarmer is set, it keeps at least 0.4 s of camera shake, cancels every attack
    /// state and queued follow-up, resets sword damage, and plays the damage clip that Update turns
    /// into knockback.
    /// </summary>
    public void damage() {
        sound("blood cut");
        if(!playerani.IsPlaying("die1")&&!playerani.IsPlaying("die2") && !superarmer) {
            if(camera.shaketime<0.4f) {
                camera.shaketime = 0.4f;
            }
            playerani.Stop();
            gurugiattack = false;
            gurugispecialattack = false;
            gurugiattackcool = 0;
            sword.canattack = false;
            muzuk = false;
            attackmove = false;
            potionoff();
            sword.finaldamage = basicdamage;
            if(sword.transform.GetComponentInChildren<weapenchild>()) {
                sword.transform.GetComponentInChildren<weapenchild>().transform.localScale = new Vector3(0,0,1);
            }
            if(attack1) {
                playerani.Play("damage1");
            }
            if(!attack1) {
                playerani.Play("damage2");
            }
        }
    }

    /// <summary>
    /// Toggles lock-on and the enemy's lockon marker together. The marker flips from its own state,
    /// so the two stay in step only if they start in step.
    /// </summary>
    public void lockonbutton() {
        lockon = !lockon;
        GameObject lockobj = enemy.transform.Find("lockon").gameObject;
        lockobj.SetActive(!lockobj.active);
    }
    /// <summary>
    /// atan2 gives the angle from the +x axis; subtracting 90 converts it to the up-axis facing
    /// used elsewhere, e.g. an enemy straight to the right gives -90.
    /// </summary>
    private void Lookat2d() {
        Vector3 dir = enemy.transform.position - this.transform.position;
        dir.Normalize();
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        float adjustedAngle = angle - 90f;
        this.transform.eulerAngles = new Vector3(0, 0, adjustedAngle);
    }
    /// <summary>
    /// Zeroes camera shake, freezes time with timeScale 0 and shows the lose menu.
    /// </summary>
    void lose() {
        camera.shaketime=0;
        Time.timeScale=0;
        canvas.transform.Find("losemenu").gameObject.SetActive(true);
    }
    void attackmoveon(float speed) {
        attackmove =true;
        attackmovespeed = speed;
    }
    void attackmoveoff() {attackmove=false; }
    void diemoveon() { diemove =true; }
    void diemoveoff() { diemove=false; }
    void muzukon() { muzuk=true; }
    void muzukoff() { muzuk=false; }
    void potionon() { potionobj.SetActive(true); }
    void potionoff() { potionobj.SetActive(false); }
    void superarmeron() { 
        superarmer = true;
    }
    void superarmeroff()
    { 
        superarmer= false;
    }
    /// <summary>
    /// Holds back regeneration for 1 s when stamina is empty, otherwise for 0.1 s.
    /// </summary>
    void stacoolset() {
        if(stamina<=0) { stacool =1; }
        else { stacool = 0.1f; }
    }
    /// <summary>
    /// Spends one potion and adds potions.second seconds of healing on top of any time left, e.g. 1
    /// s left plus second 3 gives 4 s.
    /// </summary>
    void heal() {
        if(healcool<=0) { healcool = potions.second; }
        else { healcool+= potions.second; }
        potions.amount -= 1;
        potiontext.text = potions.amount.ToString();
    }
    /// <summary>
    /// Looks up the named AudioSource under the sound child on every call; lastsound keeps the last
    /// name played.
    /// </summary>
    void sound(string name) {
        transform.Find("sound").transform.Find(name).GetComponent<AudioSource>().Play();
        lastsound = name;
    }
    void swordsound(string name) {
        sword.gameObject.transform.Find(name).GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Instantiates the sword under the out hand and fits it in place. Its Awake runs during
    /// Instantiate, so its finaldamage is ready to save as basicdamage. The attack and zzi clips
    /// are sped up by swordspeed, and the sword's special clips are added under fixed names.
    /// </summary>
    void Weapengear(GameObject weapen) {
        GameObject newWeapen = GameObject.Instantiate(weapen);
        newWeapen.name = "sword";
        newWeapen.transform.parent=outhand.transform;
        sword = newWeapen.GetComponent<sword>();
        newWeapen.transform.localScale = new Vector3(1,1,1);
        newWeapen.transform.localPosition = new Vector3(0,0,1);
        newWeapen.transform.localEulerAngles = new Vector3(0,0,-21.1f);
        playerani["attack1"].speed=newWeapen.GetComponent<sword>().swordspeed;
        playerani["attack2"].speed=newWeapen.GetComponent<sword>().swordspeed;
        playerani["zzi1"].speed=newWeapen.GetComponent<sword>().swordspeed;
        playerani["zzi2"].speed = newWeapen.GetComponent<sword>().swordspeed;
        playerani.AddClip(sword.specialattack1, "specialattack1");
        playerani.AddClip(sword.specialattack2, "specialattack2");
        basicdamage = sword.finaldamage;
    }
    /// <summary>
    /// Each upgrade level adds 20% heal per second and one potion over the base 3, e.g. level 2
    /// gives secondheal times 1.4 and 5 potions. A saved adpotion flag adds one more and is then
    /// cleared, so it counts only once. The potion starts hidden until potionon.
    /// </summary>
    void potiongear(GameObject potiongear) {
        GameObject newPotion = GameObject.Instantiate(potiongear);
        newPotion.name = "potion";
        newPotion.transform.parent=inhand.transform;
        potions=newPotion.GetComponent<potion>();
        newPotion.transform.localScale = new Vector3(1,1,1);
        newPotion.transform.localPosition = new Vector3(0,0,1);
        potionobj = newPotion;
        potionobj.SetActive(false);
        potions.finalheal = potions.secondheal*(1+PlayerPrefs.GetInt("potionupgrade"+potions.code)*0.2f);
        potions.amount = 3+PlayerPrefs.GetInt("potionupgrade"+potions.code);
        if(PlayerPrefs.GetInt("adpotion") == 1)
        {
            potions.amount++;
            PlayerPrefs.SetInt("adpotion",0);
        }
        playerani["potion1"].speed=newPotion.GetComponent<potion>().speed;
        playerani["potion2"].speed=newPotion.GetComponent<potion>().speed;
    }
}
