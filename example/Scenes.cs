// Unity's part for the game's scripts (Unity is not here): the objects of the scenes under the names the scripts look up,
// with the values the Inspector would set, the clips and events the animations would hold, and prefabs under an inactive parent.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the per-scene builders and the helpers they share. SceneManager.build calls a builder by
/// name when Engine.Frame loads that scene, and BossTests adds its own entries to the same
/// dictionary.
/// </summary>
public static class Scenes
{
    // Builders by scene name; a host may add its own.
    public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        ["main"] = MainMenu,
        ["huntlist"] = Huntlist,
        ["orc1"] = () => Stage(Orc),
    };

    // A fresh profile in the main scene after its first frame, the profile's changes, then the scene asked for after its own first frame.
    public static void Start(string scene = "main", Action profile = null)
    {
        // Reset removes every object and resets the time scale, the quit flag, the pending scene
        // and the ad state. DeleteAll then empties the prefs held in memory, reading the file
        // first if nothing was loaded yet, so earlier saved values do not carry into the new
        // profile.
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // A name with no builder loads as an empty scene instead of failing.
        SceneManager.build = name => { if (builders.TryGetValue(name, out Action build)) build(); };
        // "main" alone gives one pass. Any other name gives two: Start("orc1") loads main and runs
        // its first frame, then loads orc1 and runs its first frame.
        foreach (string name in scene == "main" ? new[] { scene } : new[] { "main", scene })
        {
            // The profile runs after main's first frame and before the next scene is asked for, so
            // its PlayerPrefs changes are in place when that scene's scripts wake.
            if (name != "main") profile?.Invoke();
            // LoadScene only records the name. The following Frame removes the old objects, calls
            // the builder, then wakes, starts and updates the new scripts once.
            SceneManager.LoadScene(name);
            Engine.Frame();
        }
    }

    /// <summary>
    /// Creates a named object, optionally as a child at the parent's origin with no rotation of its
    /// own. The active flag is applied last. A child of an inactive parent stays out of
    /// Engine.Frame's wake, start and update passes, which only take objects active in the
    /// hierarchy.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var g = new GameObject(name);
        if (parent != null)
        {
            g.transform.parent = parent.transform;
            g.transform.localPosition = new Vector3(0, 0, 0);
            g.transform.localRotation = Quaternion.identity;
        }
        if (tag != null) g.tag = tag;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The setter runs right after AddComponent, inside this call and before any later Frame, so
    /// Inspector-like values are already set. Returning the component lets calls nest, as with the
    /// enemy hpbar Slider.
    /// </summary>
    public static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
    {
        T c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Finds the object by name, then the component. It is used with names each stage builds once,
    /// such as "player", "camera" and "attackbutton".
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // A clip: its length and events as (time, function, parameter).
    public static AnimationClip Clip(float length, params (float time, string function, object parameter)[] events)
    {
        // Each event's parameter goes to the field of its runtime type, and null leaves all three
        // at their defaults. So (0.1f, "attackmoveon", 2f) sets floatParameter to 2, and (0f,
        // "lookcan", 200) sets intParameter to 200.
        var clip = new AnimationClip { length = length };
        foreach (var (time, function, parameter) in events)
        {
            var e = new AnimationEvent { time = time, functionName = function };
            if (parameter is int i) e.intParameter = i;
            if (parameter is float f) e.floatParameter = f;
            if (parameter is string s) e.stringParameter = s;
            clip.AddEvent(e);
        }
        return clip;
    }

    /// <summary>
    /// The source sits on a child named after the sound, which the tests reach as
    /// transform.Find("sound").Find(name). Its clip has only a length.
    /// </summary>
    public static AudioSource Sound(GameObject parent, string name, float length) =>
        Add<AudioSource>(Obj(name, parent), a => a.clip = new AudioClip { length = length });

    public static GameObject Text(string name, GameObject parent, bool active = true)
    {
        GameObject g = Obj(name, parent, active);
        Add<Text>(g);
        return g;
    }

    static void MainMenu()
    {
        GameObject canvas = Obj("Canvas");
        // The first panel and the option menu start inactive, so Engine.Frame skips their scripts
        // while they are off. This includes firstlanguage, which is active itself but sits under
        // first.
        GameObject first = Obj("first", canvas, false);
        Add<first>(first);
        Text("Text", first, false);
        Add<language>(Obj("firstlanguage", first));
        GameObject option = Obj("optionmenu", canvas, false);
        Obj("x", Obj("musicbutton", option));
        // firstplayerprefs sits outside the Canvas and mainmenubutton on an active object, so both
        // run from the first frame.
        Add<firstplayerprefs>(Obj("firstplayerprefs"));
        Add<mainmenubutton>(Obj("mainmenu", canvas));
    }

    static void Huntlist()
    {
        GameObject canvas = Obj("Canvas");
        // The hunt list has one entry, "orc". Its easy and hard buttons each carry an Image and a
        // Text child, and listbutton sits on the entry beside them.
        GameObject orc = Obj("orc", canvas);
        foreach (string button in new[] { "easy", "hard" })
        {
            GameObject b = Obj(button, orc);
            Add<Image>(b);
            Text("Text", b);
        }
        Add<listbutton>(orc, l => { l.stage = "orc"; l.easyneed = "orc"; l.hardneed = "orc"; l.hardneedlevel = 1; });
    }

    // The stage's inactive holder of prefabs.
    public static GameObject prefabs;

    // What every stage holds, then the enemy that the given builder makes.
    public static void Stage(Action enemy)
    {
        GameObject canvas = Obj("Canvas");
        // All the touch buttons start inactive. Only the move joystick below starts active, so
        // Fight.Step can press it from the first frame.
        foreach (string name in new[] { "attackbutton", "attackbutton down", "specialattackbutton", "specialattackbutton down" })
            Add<attackbutton>(Obj(name, canvas, false));
        foreach (string name in new[] { "rollingButton", "rollingButton down" }) Add<rollingbutton>(Obj(name, canvas, false));
        foreach (string name in new[] { "lockonbutton", "lockonbutton down", "potionbutton", "potionbutton down" })
            Add<potionbutton>(Obj(name, canvas, false));
        GameObject attackjoy = Obj("attackbackground", canvas, false);
        // The attack joystick's stick is its own child and is passed to the script through the
        // setter.
        Add<attackbackground>(attackjoy, a => a.stick = Obj("stick", attackjoy).transform);
        GameObject menu = Obj("menu", canvas, false);
        Add<menubutton>(menu);
        Obj("x", Obj("music button", menu));
        // losemenu holds no script.
        Obj("losemenu", canvas, false);
        GameObject win = Obj("winmenu", canvas, false);
        Add<winner>(win, w => { w.stage = "orc"; w.level = 1; w.Gold = 1000; w.swordorpotion1 = true; w.unlock1 = 1; w.unlock2 = 1; w.soul = "lowsoul"; });
        Text("Gold", win);
        GameObject joy = Obj("movebackground", canvas);
        // The move joystick uses its own transform as back and a child as stick. Fight.Step
        // presses it at points 100 units from this transform.
        Add<movebackground>(joy, m => { m.stick = Obj("stick", joy).transform; m.back = joy.transform; });
        Add<Slider>(Obj("player hpbar", canvas));
        Add<Slider>(Obj("player staminabar", canvas));
        Text("potiontext", canvas);
        // The enemy hpbar's Text child is where EachBossStarts... expects the boss name.
        Text("Text", Add<Slider>(Obj("enemy hpbar", canvas)).gameObject);

        // The player stands at (0, -8) and Enemy puts the boss at (0, 8), so the two start 16
        // units apart.
        GameObject player = Obj("player", tag: "player");
        player.transform.position = new Vector3(0, -8, 0);
        Add<player>(player);
        Add<Collider2D>(player);
        Add<Animation>(player, a =>
        {
            // For each suffix "1" and "2", six clips are added (attack, zzi, rolling, potion,
            // damage and die), twelve in all.
            foreach (string n in new[] { "1", "2" })
            {
                // Only the last attack event differs between the two sets: attack1 and zzi1 end at
                // 0.45 s with attack1false, attack2 and zzi2 with attack1true.
                string next = n == "1" ? "attack1false" : "attack1true";
                foreach (string attack in new[] { "attack", "zzi" })
                    a.AddClip(Clip(0.5f, (0.1f, "attackmoveon", 2f), (0.15f, "attackcan", null), (0.3f, "attackmoveoff", null), (0.45f, next, null)), attack + n);
                a.AddClip(Clip(0.5f, (0f, "muzukon", null), (0.4f, "muzukoff", null)), "rolling" + n);
                a.AddClip(Clip(1f, (0.1f, "potionon", null), (0.6f, "heal", null), (0.9f, "potionoff", null)), "potion" + n);
                a.AddClip(Clip(0.5f), "damage" + n);
                a.AddClip(Clip(1f, (0.2f, "diemoveon", null), (0.6f, "diemoveoff", null), (1f, "lose", null)), "die" + n);
            }
        });
        Obj("out hand", player);
        Obj("in hand", player);
        // The 0.3 s "blood cut" sound on player/sound that ThePlayerReels... expects to be playing
        // after a hit.
        Sound(Obj("sound", player), "blood cut", 0.3f);

        GameObject camera = Obj("camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Add<camera>(camera);
        Add<AudioSource>(Obj("Main Camera", camera), a => a.clip = new AudioClip { length = 100 });

        // Kept in the static field so builders that run later, such as BossTests' Moai and Bullet,
        // can put their own prefabs under it. Being inactive, nothing under it is woken or
        // updated.
        prefabs = Obj("prefabs", active: false);
        GameObject sword = Obj("sword0", prefabs);
        Add<Collider2D>(sword);
        sword.tag = "sword";
        Add<sword>(sword, s =>
        {
            s.sworddamage = 20; s.swordstamina = 10; s.swordspecialstamina = 25; s.swordspeed = 1.25f;
            // The special attacks follow the player's attack clips: they differ only in their
            // final event.
            s.specialattack1 = Clip(0.8f, (0.2f, "attackcandamage", 2f), (0.75f, "attack1false", null));
            s.specialattack2 = Clip(0.8f, (0.2f, "attackcandamage", 2f), (0.75f, "attack1true", null));
        });
        GameObject potion = Obj("potion0", prefabs);
        Add<potion>(potion, p => { p.secondheal = 10; p.second = 3; p.speed = 2; });
        // The gamemanager gets one-element arrays, so index 0 is the only sword and the only
        // potion.
        Add<gamemanager>(Obj("Gamemanager"), g => { g.sword = new[] { sword }; g.potion = new[] { potion }; });
        // The enemy builder runs last, after prefabs exists and every shared object is in place.
        enemy();
    }

    // The enemy of a stage: the boss's object with its triggers, sounds, lock-on mark, weapons and body.
    public static GameObject Enemy(float hp, string body, params string[] weapons)
    {
        GameObject enemy = Obj("enemy");
        enemy.transform.position = new Vector3(0, 8, 0);
        // The Animation starts with no clips. Orc or BossTests.Make adds them to the returned
        // object.
        Add<Animation>(enemy);
        // Fight.Touch and BossTests.Next send these two triggers Stay or Exit to place the player
        // in front or behind.
        Add<trigger>(Obj("front", enemy));
        Add<trigger>(Obj("back", enemy));
        Sound(Obj("sound", enemy), "cut", 0.2f);
        Obj("lockon", enemy, false);
        // Each weapon name becomes a child with enemyhitpoint and a collider. An empty list gives
        // an enemy without weapons.
        foreach (string weapon in weapons)
        {
            GameObject w = Obj(weapon, enemy);
            Add<enemyhitpoint>(w);
            Add<Collider2D>(w);
        }
        // The body is the object tagged "enemy" and carries the hp.
        GameObject b = Obj(body, enemy, tag: "enemy");
        Add<enemy>(b, e => e.hp = hp);
        Add<Collider2D>(b);
        return enemy;
    }

    // A swing of a boss: turns, arms its weapon with the damage, disarms it and sets its cooldown.
    static AnimationClip Swing(int damage, string arm = "Canattack", string disarm = "Cantattack") =>
        Clip(1.2f, (0f, "lookcan", 200), (0.4f, "lookcant", null), (0.5f, arm, damage), (0.6f, "camerashake", 0.2f), (0.8f, disarm, null), (1.2f, "attackcooltime", 1f));

    static void Orc()
    {
        // Orc with 300 hp. The body and weapon names are passed to the orc script at the end.
        GameObject enemy = Enemy(300, "orc body", "orc weapon");
        Animation a = enemy.GetComponent<Animation>();
        a.AddClip(Clip(1f), "orc start");
        a.AddClip(Clip(1f, (0f, "camerashake", 0.5f)), "orc 2paze");
        a.AddClip(Clip(1f, (1f, "winend", null)), "orc die");
        foreach (string move in new[] { "orc swing1", "orc blow", "orc zzi", "orc back swing1", "orc blow2", "orc zzi turn" })
            a.AddClip(Swing(move.EndsWith("2") ? 20 : 15), move);
        // "orc swing blow" arms with redon and disarms with redoff, for 25.
        a.AddClip(Swing(25, "redon", "redoff"), "orc swing blow");
        // These names match the children made by Enemy, which Fight.Step finds through them.
        Add<orc>(enemy, o => { o.weapenname = "orc weapon"; o.bodyname = "orc body"; o.bossname = "orc"; });
    }
}

// The player's part in a fight and what Unity's physics would send.
public static class Fight
{
    // Holds the stick toward the boss while far, taps attack when near, sends the touches of this frame, and runs it.
    public static void Step(float seconds = 1 / 60f, float reach = 3f)
    {
        // Everything is looked up again each step, so a new scene after Scenes.Start is followed.
        // The enemy must carry a boss script for its names.
        GameObject player = GameObject.Find("player"), enemy = GameObject.Find("enemy");
        var boss = enemy.GetComponent<boss>();
        GameObject body = GameObject.Find(boss.bodyname), weapon = GameObject.Find(boss.weapenname);
        // The conversion to Vector2 drops z.
        Vector2 way = body.transform.position - player.transform.position;
        var joy = Scenes.Find<movebackground>("movebackground");
        // With the default reach of 3 the joystick is pushed while the player is more than 2.4
        // units away. At 5 units it is pressed 100 units from its centre toward the body; at 2
        // units it is released and attack is tapped.
        if (way.magnitude > reach * 0.8f)
            joy.OnPointDown(new PointerEventData { position = (Vector2)joy.transform.position + way.normalized * 100 });
        else
        {
            joy.OnPointEixt(null);
            Scenes.Find<attackbutton>("attackbutton").attack();
        }
        // Between 2.4 and 3 units the player still walks, but near is already true, so hits can
        // land. The touches go before the frame so that frame's updates see them.
        Touch(player, body, weapon, enemy, way.magnitude < reach);
        Engine.Frame(seconds);
    }

    // While a hit window is open and the two are within reach, the trigger messages both ways; and the boss's front and back triggers.
    static void Touch(GameObject player, GameObject body, GameObject weapon, GameObject enemy, bool near)
    {
        var playerCollider = player.GetComponent<Collider2D>();
        sword sword = player.GetComponentInChildren<sword>();
        // The sword under the player hits the body only when near and while its window is open.
        if (near && sword.canattack) sword.gameObject.SendMessage("OnTriggerEnter2D", body.GetComponent<Collider2D>());
        var hit = weapon.GetComponent<enemyhitpoint>();
        // The boss's weapon hits the player when near and either of its flags is set.
        if (near && (hit.canattack || hit.redattack)) weapon.SendMessage("OnTriggerEnter2D", playerCollider);
        // The player's offset in the enemy's own frame. For an unrotated enemy at (0, 8) and the
        // player at (0, 4), this gives (0, -4, 0).
        Vector3 local = Quaternion.Inverse(enemy.transform.rotation) * (player.transform.position - enemy.transform.position);
        bool close = local.magnitude < 6;
        // In that example the player is close and local y is below 0, so front gets Stay and back
        // gets Exit. Each trigger gets exactly one message per step, and beyond 6 units both get
        // Exit.
        enemy.transform.Find("front").gameObject.SendMessage(close && local.y < 0 ? "OnTriggerStay2D" : "OnTriggerExit2D", playerCollider);
        enemy.transform.Find("back").gameObject.SendMessage(close && local.y >= 0 ? "OnTriggerStay2D" : "OnTriggerExit2D", playerCollider);
    }
}
