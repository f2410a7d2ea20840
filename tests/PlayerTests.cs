/*
 * Exercises the player in the orc1 stage through the on-screen controls. It checks which buttons
 * the options show, and how stats and gear set hp, stamina, sword damage and potions. It also
 * checks how the move stick, attacks, rolls, potions, lock-on, sword hits and camera behave over
 * time. The tests call button methods or send pointer messages to the joystick objects, advance
 * frames with Engine.Run, then read the player's transform, stamina, hp and animations. Finish
 * waits until the player's animation stops, so the next action starts from idle.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    static player Player => Scenes.Find<player>("player");
    static Animation Ani => Player.playerani;
    static Transform Canvas => GameObject.Find("Canvas").transform;
    static sword Sword => Player.GetComponentInChildren<sword>();
    static GameObject Body => GameObject.Find("orc body");
    /// <summary>
    /// A joystick's rest point is its own object's position, so presses are given as offsets from
    /// it.
    /// </summary>
    static Vector2 Rest(string joystick) => GameObject.Find(joystick).transform.position;
    static void Press(string joystick, float x, float y) =>
        GameObject.Find(joystick).SendMessage("OnPointDown", new PointerEventData { position = Rest(joystick) + new Vector2(x, y) });
    static void Attack() => Scenes.Find<attackbutton>("attackbutton").attack();
    /// <summary>
    /// Waits up to three seconds for the current animation to end, so the next action is not
    /// blocked by it.
    /// </summary>
    static void Finish() => Engine.Run(3, () => !Ani.isPlaying);

    [Fact]
    public void TheOptionsPickTheControlsOfAStage()
    {
        // Lists which of the named control objects are active, in the order given.
        string[] Shown() => Array.FindAll(new[] { "attackbutton", "attackbackground", "rollingButton", "rollingButton down", "attackbutton down",
            "lockonbutton", "lockonbutton down", "specialattackbutton", "specialattackbutton down", "potionbutton", "potionbutton down" },
            n => Canvas.Find(n).gameObject.activeSelf);
        Scenes.Start("orc1");
        // With every option at 0 the stage shows the plain attack button and the "down" variants
        // of rolling, lock-on, special attack and potion, and time runs.
        Assert.Equal(new[] { "attackbutton", "rollingButton down", "attackbutton down", "lockonbutton down", "specialattackbutton down", "potionbutton down" }, Shown());
        Assert.Equal(1, Time.timeScale);
        Scenes.Start("orc1", () => { PlayerPrefs.SetInt("optionattack", 1); PlayerPrefs.SetInt("optionrolling", 1); PlayerPrefs.SetInt("optionother", 1); });
        // Setting the attack, rolling and other options to 1 swaps these for the attack joystick
        // and the buttons without "down".
        Assert.Equal(new[] { "attackbutton", "attackbackground", "rollingButton", "lockonbutton", "specialattackbutton", "potionbutton" }, Shown());
    }

    [Fact]
    public void ThePlayerIsEquippedFromTheStatsAndTheGear()
    {
        Scenes.Start("orc1", () =>
        {
            PlayerPrefs.SetFloat("stathp", 1.5f); PlayerPrefs.SetFloat("statstamina", 2); PlayerPrefs.SetFloat("statspeed", 1.2f); PlayerPrefs.SetFloat("statdamage", 1.1f);
            PlayerPrefs.SetInt("swordupgrade0", 2); PlayerPrefs.SetInt("potionupgrade0", 1); PlayerPrefs.SetInt("adpotion", 1);
        });
        // Stats scale a base of 100: stathp 1.5 gives 150 hp and statstamina 2 gives 200 stamina,
        // while speed is copied as set.
        Assert.Equal((150f, 200f, 1.2f), (Player.hp, Player.stamina, Player.speed));
        Assert.Equal(150f, GameObject.Find("player hpbar").GetComponent<Slider>().maxValue);
        Assert.Equal(200f, GameObject.Find("player staminabar").GetComponent<Slider>().maxValue);
        Assert.Same(GameObject.Find("out hand").transform, Sword.transform.parent);
        Assert.Equal("sword", Sword.name);
        // Sword upgrade 2 with statdamage 1.1 gives 30.8 damage, that is 28 × 1.1.
        Assert.Equal(30.8f, Sword.finaldamage, 3);
        Assert.Equal(1.25f, Ani["zzi2"].speed);
        potion potion = Player.transform.Find("in hand").Find("potion").GetComponent<potion>();
        Assert.False(potion.gameObject.activeSelf);
        // The potion starts hidden in the in hand slot; the count of 5 includes the banked ad
        // potion, which is spent, so adpotion returns to 0.
        Assert.Equal((5, 12f), (potion.amount, potion.finalheal));
        Assert.Equal(2f, Ani["potion1"].speed);
        Assert.Equal("5", GameObject.Find("potiontext").GetComponent<Text>().text);
        Assert.Equal(0, PlayerPrefs.GetInt("adpotion"));
    }

    [Fact]
    public void TheStickMovesAndTurnsThePlayerWhileHeld()
    {
        Scenes.Start("orc1");
        Vector2 start = Player.transform.position;
        Press("movebackground", 300, 0);
        // A press 300 units to the right puts the stick only 160 units from rest, so its travel is
        // clamped to that radius.
        Assert.Equal(Rest("movebackground") + new Vector2(160, 0), (Vector2)Scenes.Find<movebackground>("movebackground").stick.position);
        Engine.Run(1);
        // Held for one second, the player moves 6 units right and faces 270 degrees around z.
        Assert.Equal(6f, Player.transform.position.x - start.x, 1);
        Assert.Equal(270f, Player.transform.eulerAngles.z, 1);
        GameObject.Find("movebackground").SendMessage("OnPointEixt", new PointerEventData());
        // Leaving the stick returns it to rest and stops the player.
        Assert.Equal(Rest("movebackground"), (Vector2)Scenes.Find<movebackground>("movebackground").stick.position);
        Vector2 stopped = Player.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(stopped, (Vector2)Player.transform.position);
    }

    [Fact]
    public void TheMoveOptionShiftsTheStick()
    {
        // Options 1, 2 and 3 shift the move stick's rest up, right, or up and right, by 30 units.
        foreach (var (option, x, y) in new[] { (1, 0f, 30f), (2, 30f, 0f), (3, 30f, 30f) })
        {
            Scenes.Start("orc1", () => PlayerPrefs.SetInt("optionmove", option));
            Assert.Equal(new Vector2(x, y), Rest("movebackground"));
        }
    }

    [Fact]
    public void AttacksAlternateAndCostStamina()
    {
        Scenes.Start("orc1");
        Attack();
        Assert.True(Ani.IsPlaying("attack1"));
        // An attack costs 10 stamina; a second press during attack1 is ignored and costs nothing.
        Assert.Equal(90f, Player.stamina);
        Attack();
        Assert.Equal(90f, Player.stamina);
        Finish();
        Attack();
        // The next attack after attack1 finishes plays attack2.
        Assert.True(Ani.IsPlaying("attack2"));
        Finish();
        Scenes.Find<attackbutton>("specialattackbutton down").specialattack();
        Assert.True(Ani.IsPlaying("specialattack1"));
        // The special attack brings stamina to about 55, compared to the nearest whole unit.
        Assert.Equal(55f, Player.stamina, 0);
        Finish();
        Player.stamina = 0;
        Player.stacool = 5;
        // With no stamina and a cooldown running, the attack does not start.
        Attack();
        Assert.False(Ani.isPlaying);
    }

    [Fact]
    public void TheAttackStickTurnsThePlayerOrAttacksTowardIt()
    {
        Scenes.Start("orc1", () => PlayerPrefs.SetInt("optionattack", 1));
        // A 50-unit push only turns the player to face right (270 degrees); the 150-unit push to
        // the left turns him to 90 degrees and starts attack1.
        Press("attackbackground", 50, 0);
        Engine.Frame();
        Assert.Equal(270f, Player.transform.eulerAngles.z, 1);
        Assert.False(Ani.isPlaying);
        Press("attackbackground", -150, 0);
        Engine.Frame();
        Assert.Equal(90f, Player.transform.eulerAngles.z, 1);
        Assert.True(Ani.IsPlaying("attack1"));
    }

    [Fact]
    public void RollingCostsStaminaMovesAlongTheStickAndPausesTheStamina()
    {
        Scenes.Start("orc1");
        Vector2 start = Player.transform.position;
        Press("movebackground", 0, -100);
        Scenes.Find<rollingbutton>("rollingButton down").rolling();
        // Releasing the stick just after the roll starts does not change its direction: the roll
        // still covers 6 units downward along the earlier pull.
        GameObject.Find("movebackground").SendMessage("OnPointEixt", new PointerEventData());
        Assert.True(Ani.IsPlaying("rolling1"));
        // The roll costs 15 stamina, and none comes back during the 0.65 s the roll lasts.
        Assert.Equal(85f, Player.stamina);
        Engine.Run(0.65f);
        Assert.Equal(-6f, Player.transform.position.y - start.y, 1);
        Assert.Equal(85f, Player.stamina);
        Engine.Run(0.25f);
        // In the next 0.25 s stamina climbs back into the 94 to 97 range.
        Assert.InRange(Player.stamina, 94f, 97f);
        Player.stamina = 10;
        // Rolling at 10 stamina sets stacool to 1.6.
        Player.rolling();
        Assert.Equal(1.6f, Player.stacool);
    }

    [Fact]
    public void AnAttackDuringARollsEndIsPlayedWhenItEnds()
    {
        Scenes.Start("orc1");
        Player.rolling();
        // An attack pressed 0.47 s into the roll is held and played as zzi1 once the roll ends.
        Engine.Run(0.47f);
        Attack();
        Engine.Run(0.1f);
        Assert.True(Ani.IsPlaying("zzi1"));
        Finish();
        Player.rolling();
        Finish();
        // An attack pressed after the roll has fully finished starts zzi2.
        Attack();
        Assert.True(Ani.IsPlaying("zzi2"));
    }

    [Fact]
    public void APotionHealsOverTimeUpToTheMaximum()
    {
        Scenes.Start("orc1");
        Player.hp = 50;
        // Drinking starts potion1; the bottle shows in the hand after 0.2 s and the count drops
        // from 3 to 2 by 0.3 s.
        Scenes.Find<potionbutton>("potionbutton down").potion();
        Assert.True(Ani.IsPlaying("potion1"));
        Engine.Run(0.2f);
        Assert.True(Player.transform.Find("in hand").Find("potion").gameObject.activeSelf);
        Engine.Run(0.1f);
        Assert.Equal("2", Player.potiontext.text);
        Engine.Run(3);
        // Over the next 3 s hp climbs from 50 to 80, so one potion heals 30 here, spread over
        // time.
        Assert.Equal(80f, Player.hp, 0);
        Player.hp = 95;
        Player.potiondrink();
        Engine.Run(4);
        // From 95, a potion's healing stops at the maximum of 100.
        Assert.Equal(100f, Player.hp);
        Player.potiondrink();
        Engine.Run(1);
        Assert.Equal("0", Player.potiontext.text);
        Player.potiondrink();
        // With the count at 0, drinking plays no animation.
        Assert.False(Ani.isPlaying);
    }

    [Fact]
    public void LockOnMarksTheEnemyAndFacesIt()
    {
        Scenes.Start("orc1");
        // The "lockonbutton down" object carries a potionbutton component whose lockon() shows the
        // marker on the enemy.
        Scenes.Find<potionbutton>("lockonbutton down").lockon();
        Assert.True(GameObject.Find("enemy").transform.Find("lockon").gameObject.activeSelf);
        // Standing 8 units to the enemy's right, the player is turned each frame to face it (90
        // degrees), and an attack turns him back after a manual reset.
        Player.transform.position = GameObject.Find("enemy").transform.position + new Vector3(8, 0, 0);
        Engine.Frame();
        Assert.Equal(90f, Player.transform.eulerAngles.z, 0);
        Player.transform.eulerAngles = new Vector3(0, 0, 0);
        Attack();
        Assert.Equal(90f, Player.transform.eulerAngles.z, 0);
        // Calling lockonbutton on the player again turns lock-on off and hides the marker.
        Player.lockonbutton();
        Assert.False(GameObject.Find("enemy").transform.Find("lockon").gameObject.activeSelf);
    }

    [Fact]
    public void TheSwordHitsTheBossOnceAWindow()
    {
        Scenes.Start("orc1");
        var collider = Body.GetComponent<Collider2D>();
        // A hit outside an attack does no damage, so hp stays at 300.
        Sword.gameObject.SendMessage("OnTriggerEnter2D", collider);
        Assert.Equal(300f, Body.GetComponent<enemy>().hp);
        Attack();
        Engine.Run(0.15f);
        // 0.15 s into attack1 the sword's hit window is open, and Stay followed by Exit lands a
        // single hit of 20.
        Sword.gameObject.SendMessage("OnTriggerStay2D", collider);
        Sword.gameObject.SendMessage("OnTriggerExit2D", collider);
        Assert.Equal(280f, Body.GetComponent<enemy>().hp);
        Assert.True(GameObject.Find("enemy").transform.Find("sound").Find("cut").GetComponent<AudioSource>().isPlaying);
        Engine.Frame();
        // The enemy hp bar catches up one frame later.
        Assert.Equal(280f, GameObject.Find("enemy hpbar").GetComponent<Slider>().value);
        Finish();
        Player.specialattack();
        Engine.Run(0.2f);
        Sword.gameObject.SendMessage("OnTriggerEnter2D", collider);
        // The special attack hits for 40, twice a normal attack here, and leaves the enemy alive.
        Assert.Equal(240f, Body.GetComponent<enemy>().hp);
        Assert.True(Player.enemylife);
    }

    [Fact]
    public void TheSwordsChildHitsForItAndTheLastHitEndsTheEnemysLife()
    {
        Scenes.Start("orc1");
        // The child needs the weapenchild tag and a link to its parent sword, through which it
        // deals the sword's damage.
        GameObject child = Scenes.Obj("blade", Sword.gameObject, tag: "weapenchild");
        Scenes.Add<weapenchild>(child, w => w.parentstirigger = Sword);
        Body.GetComponent<enemy>().hp = 20;
        Attack();
        Engine.Run(0.15f);
        child.SendMessage("OnTriggerEnter2D", Body.GetComponent<Collider2D>());
        // A 20-point hit on 20 hp brings the enemy to 0 and clears enemylife.
        Assert.Equal(0f, Body.GetComponent<enemy>().hp);
        Assert.False(Player.enemylife);
    }

    [Fact]
    public void TheCameraFollowsShakesAndMutesTheMusic()
    {
        Scenes.Start("orc1", () => PlayerPrefs.SetInt("music", 1));
        Transform camera = GameObject.Find("camera").transform, main = camera.Find("Main Camera");
        // Music 1 mutes the main camera's AudioSource.
        Assert.True(main.GetComponent<AudioSource>().mute);
        Player.transform.position = new Vector3(3, 4, 0);
        Scenes.Find<camera>("camera").shaketime = 0.5f;
        Engine.Frame();
        // The camera rig moves to the player's x and y and keeps z at -10, while the shake moves
        // the inner Main Camera's local position.
        Assert.Equal(new Vector3(3, 4, -10), camera.position);
        Assert.NotEqual(new Vector3(0, 0, 0), main.localPosition);
        Engine.Run(0.6f);
        // After 0.6 s, past the 0.5 s shake time, the inner camera is back at the rig's origin.
        Assert.Equal(new Vector3(0, 0, 0), main.localPosition);
    }
}
