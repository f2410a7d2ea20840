/*
 * Drives every boss script through stages built by Scenes and checks what each one does. The
 * static constructor adds one builder per entry of bosses to Scenes.builders; each builder runs
 * Scenes.Stage with Make or a boss-specific builder, and that builder gives the enemy the boss's
 * clips and script. Each test calls Scenes.Start first, so it gets a new scene and an empty
 * profile. It then drives the boss through triggers (Next), through animation-event names sent
 * with SendMessage, or through the body's hp, and reads the results from weapons, hp, clips,
 * sounds and transforms. The helper properties look objects up again on every use, so they follow
 * whichever stage was built last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests
{
    // A boss of the tests' stages: its clips (after the prefix) and the moves it may choose, and whether it walks at the player.
    public record Boss(Action build, string prefix, string paze, float pazehp, string front1, string back1, string front2, bool walks = true);

    /// <summary>
    /// Each key is both a theory row and a scene name. The clip lists are separated by '|'. An
    /// empty back1 means that no move is expected from behind, and a null paze leaves out the phase
    /// check. For example, the orc with prefix "orc " expects "orc swing1", "orc blow" or "orc zzi"
    /// from the front. This "orc" stage is built by Make&lt;orc&gt; and is a different scene from
    /// Scenes' own "orc1". Goblin and tutorial each pass one extra clip name to Make.
    /// </summary>
    static readonly Dictionary<string, Boss> bosses = new Dictionary<string, Boss>
    {
        ["orc"] = new Boss(() => Make<orc>("orc"), "orc ", "2paze", 1500, "swing1|blow|zzi", "back swing1", "swing1|blow2|zzi turn|swing blow"),
        ["ogong"] = new Boss(() => Make<ogong>("ogong"), "ogong ", "2paze", 1500, "swing1|swing2|zzi1|spin", "", "garorunback|swing2|zzi1|spin|swing zzi"),
        ["goblin"] = new Boss(() => Make<goblinswordmaster>("goblin", "damage"), "goblin ", "2paze", 1500, "swing1|swing2|backgorugi zzi|zzi1", "", "swing2|swing3|backgorugi zzi|zzi1|short run swing"),
        ["gorilla"] = new Boss(() => Make<longarmgorilla>("gorilla"), "gorilla ", "2paze", 1500, "swing1|swing fast1|hug1|blow1", "backswing",
            "swing1|swing2|swing zzi|swing fast1|swing fast2|hug1|hug blow|blow1"),
        ["golem"] = new Boss(Golem, "golem ", "2paze", 1500, "swing1|fire1|back", "", "rightshotfire|fire1|swing2|back"),
        ["moai"] = new Boss(Moai, "moai ", "2paze", 1500, "shot1", "shot1", "shot2|zzi1|hug1|swing1|hug2", false),
        ["dokkaebi"] = new Boss(() => Make<scorpiondokkaebi>("dokkaebi"), "dokkaebi ", "2paze", 1500, "swing1|swing2|tail1|blow1", "back1", "swing1|swing2|tail2|blow2|swingfast1"),
        ["darklord"] = new Boss(Darklord, "darklord ", "2paze", 1500, "swing1|swing2|swing3|zzi1|fire1|shot1", "backswing|shot1", "swing12|swing22|swing32|zzi2|fire1|shot2"),
        ["tutorial"] = new Boss(() => Make<tutorial>("tutorial", "swing2"), "tutorial ", null, 0, "swing1", "swing1", null, false),
        ["bossscript"] = new Boss(() => Make<bossscript>(""), "", "2paze", 1250, "swing1", "back swing1", "swing1"),
        ["doublebossscript"] = new Boss(() => Make<doublebossscript>(""), "", "2paze", 1250, "swing1", "back swing1", "swing1"),
    };

    /// <summary>
    /// xUnit's MemberData reads this property and makes one theory case per boss key.
    /// </summary>
    public static IEnumerable<object[]> Names => bosses.Keys.Select(k => new object[] { k });

    static BossTests()
    {
        // Each iteration captures its own boss, so every scene name builds the stage with its own
        // boss. A name that is already present, such as one added by the host, is overwritten.
        foreach (var (name, boss) in bosses) Scenes.builders[name] = () => Scenes.Stage(boss.build);
    }

    // The enemy with the boss's script, its clips (half a second each, no events) and one weapon, or a right and a left one for a double boss.
    static GameObject Make<T>(string prefix, params string[] more) where T : Component, new()
    {
        // The record is found by its trimmed prefix, so "orc " matches "orc". The empty prefix
        // matches both script bosses, and First returns the bossscript entry, whose clip lists are
        // the same as doublebossscript's.
        Boss data = bosses.Values.First(b => b.prefix.Trim() == prefix);
        // A script type derived from boss gets a single weapon. Any other type, such as doubleboss
        // scripts, gets a right and a left weapon.
        bool single = typeof(boss).IsAssignableFrom(typeof(T));
        // The body starts with 3000 hp, so the phase hp of 1500 or 1250 is a drop that the theory
        // sets directly.
        GameObject enemy = Scenes.Enemy(3000, "body", single ? new[] { "weapon" } : new[] { "right weapon", "left weapon" });
        // Clip names are the prefix, a space and the clip, for example "golem fire1". With the
        // empty prefix the bare name is used. Each clip lasts 0.5 s and has no events, so a chosen
        // move ends after half a second.
        foreach (string clip in AllClips(data).Concat(more)) enemy.GetComponent<Animation>().AddClip(Scenes.Clip(0.5f), (prefix == "" ? "" : prefix + " ") + clip);
        // Dynamic lets one piece of code set fields on either kind of script without a shared
        // type. A field name the script lacks throws a binder exception when the scene is built.
        dynamic script = Scenes.Add<T>(enemy);
        script.bodyname = "body";
        // For example "orc boss". The theory expects this text on the enemy hpbar's Text.
        script.bossname = prefix + " boss";
        if (single) script.weapenname = "weapon";
        else { script.rightweapenname = "right weapon"; script.leftweapenname = "left weapon"; }
        return enemy;
    }

    static void Golem()
    {
        GameObject enemy = Make<magicgolem>("golem");
        // These four root objects are found by name. TheGolemFiresFromItsBodyAndItsArm moves
        // "right fire" and turns "golem right arm" before firing.
        foreach (string name in new[] { "left fire", "right fire", "golem left hand", "golem right arm" }) Scenes.Obj(name);
        Scenes.Sound(enemy.transform.Find("sound").gameObject, "lazer", 0.5f);
        magicgolem golem = enemy.GetComponent<magicgolem>();
        // Both bullet prefabs carry zero speed and damage. The golem test still expects speed 30
        // or 80 and damage 20 on the clones, so those values are set when firing.
        golem.leftbullet = Bullet("left bullet", 0, 0);
        golem.rightbullet = Bullet("right bullet", 0, 0);
    }

    static void Moai()
    {
        GameObject enemy = Make<infestmoai>("moai");
        Scenes.Sound(enemy.transform.Find("sound").gameObject, "fire", 0.5f);
        // The zombie prefab sits under the stage's inactive prefabs holder, so it gets no frames
        // until a copy is made. Its tag is what TheMoaiSummons counts.
        GameObject zombie = Scenes.Obj("zombie", Scenes.prefabs, tag: "small enemy");
        Scenes.Add<Collider2D>(zombie);
        Animation ani = Scenes.Add<Animation>(zombie);
        ani.AddClip(Scenes.Clip(0.3f), "zombie start");
        // The attack clip arms the zombie with 10 at 0.1 s and disarms it at 0.4 s. The zombie
        // test waits 0.15 s to land inside that window.
        ani.AddClip(Scenes.Clip(0.5f, (0.1f, "Canattack", 10), (0.4f, "Cantattack", null)), "zombie attack");
        ani.AddClip(Scenes.Clip(0.3f), "zombie damage");
        // The die event fires at 0.3 s. After that the zombie test expects the object to be gone
        // within 0.4 s.
        ani.AddClip(Scenes.Clip(0.3f, (0.3f, "die", null)), "zombie die");
        AudioSource sound = Scenes.Sound(zombie, "hurt", 0.2f);
        // A monster with 30 hp that uses this Animation and the "hurt" sound. The zombie test
        // takes it to 10 with one sword hit of 20.
        Scenes.Add<monster>(zombie, m => { m.monstername = "zombie"; m.hp = 30; m.ani = ani; m.damagesound = sound; });
        infestmoai moai = enemy.GetComponent<infestmoai>();
        moai.moaibullet = Bullet("moai bullet", 0, 0);
        moai.shottrans = Scenes.Obj("shot", enemy);
        moai.zombie = zombie;
    }

    static void Darklord()
    {
        GameObject enemy = Make<darklord>("darklord");
        darklord lord = enemy.GetComponent<darklord>();
        // The dark bullet has speed 10 and damage 20, and the big bullet speed 20 and damage 40.
        // The bullet test relies on the big one's 20 and 40: 10 units in 0.5 s, and 100 down to 60
        // hp.
        lord.darkbullet = Bullet("dark bullet", 10, 20);
        lord.bigbullet = Bullet("big bullet", 20, 40);
        // Children of the enemy that the darklord test moves and turns before firing from them.
        lord.shottrans = Scenes.Obj("shot", enemy);
        lord.rightfirezone = Scenes.Obj("right fire zone", enemy);
        lord.rightfirer = Scenes.Obj("right firer", enemy);
    }

    // A bullet prefab, flying along its own down at the speed for 2 seconds.
    static GameObject Bullet(string name, float speed, float damage)
    {
        // The "bullet" tag is how the moai and darklord tests find the copies.
        GameObject bullet = Scenes.Obj(name, Scenes.prefabs, tag: "bullet");
        // A time of 2 means the flight test expects the bullet gone after 2.1 s but present at 0.5
        // s.
        Scenes.Add<bullet>(bullet, b => { b.speed = speed; b.damage = damage; b.time = 2; b.rotate = new Vector3(0, -1, 0); });
        return bullet;
    }

    static GameObject Enemy => GameObject.Find("enemy");
    static Animation Ani => Enemy.GetComponent<Animation>();
    static player Player => Scenes.Find<player>("player");
    static Collider2D PlayerCollider => Player.GetComponent<Collider2D>();
    /// <summary>
    /// The four weapon names are tried in this order and only those found are kept. Weapons[0] is
    /// the single weapon, or the right hand of a double boss, and Weapons[1] the left hand.
    /// </summary>
    static enemyhitpoint[] Weapons => new[] { "weapon", "orc weapon", "right weapon", "left weapon" }.Select(GameObject.Find).Where(g => g).Select(g => g.GetComponent<enemyhitpoint>()).ToArray();
    /// <summary>
    /// The distance is measured in x and y only.
    /// </summary>
    static float Distance => Vector2.Distance(Enemy.transform.position, Player.transform.position);

    // The boss's next move with the player on one side: frames run until it plays a clip, and its name, or "nothing".
    static string Next(Boss boss, string trigger = "front")
    {
        // Stopping first makes isPlaying false, so the run below ends only when the boss starts a
        // new clip.
        Ani.Stop();
        foreach (string side in new[] { "front", "back" })
            Enemy.transform.Find(side).gameObject.SendMessage(side == trigger ? "OnTriggerStay2D" : "OnTriggerExit2D", PlayerCollider);
        // Up to 60 frames of 1/60 s. If no clip starts, the answer is "nothing".
        if (!Engine.Run(1, () => Ani.isPlaying)) return "nothing";
        // Returns the first listed clip whose prefixed name is playing. This throws if the playing
        // clip is not among the boss's clips.
        return AllClips(boss).First(c => Ani.IsPlaying(boss.prefix + c));
    }

    /// <summary>
    /// For the orc this yields start, die, 2paze, swing1, blow, zzi, back swing1, blow2, zzi turn
    /// and swing blow. The null entries of tutorial, the empty back1 of ogong and the repeated
    /// swing1 drop out.
    /// </summary>
    static string[] AllClips(Boss boss) => new[] { "start", "die", boss.paze, boss.front1, boss.back1, boss.front2 }
        .Where(c => c != null).SelectMany(c => c.Split('|')).Where(c => c != "").Distinct().ToArray();

    [Theory]
    [MemberData(nameof(Names))]
    public void EachBossStartsWalksAttacksChangesPhaseAndDies(string name)
    {
        Boss boss = bosses[name];
        // This builds main, then this boss's stage, so its scripts have already had their first
        // frame.
        Scenes.Start(name);
        Assert.True(Ani.IsPlaying(boss.prefix + "start"));
        // Whichever boss script the enemy carries, its bossname must be on the enemy hpbar label.
        Assert.Equal(Enemy.GetComponent<boss>()?.bossname ?? Enemy.GetComponent<doubleboss>().bossname, GameObject.Find("enemy hpbar").transform.Find("Text").GetComponent<Text>().text);
        // This waits up to a second for the start clip to end.
        Engine.Run(1, () => !Ani.isPlaying);
        float far = Distance;
        Engine.Frame();
        // One frame must bring the boss closer exactly when walks is true. For the moai and
        // tutorial the distance must not shrink.
        Assert.Equal(boss.walks, Distance < far);
        // The player is put 2 units along the enemy's local down, which is the front side in the
        // sense Fight.Touch uses (local y < 0).
        Player.transform.position = Enemy.transform.position + Enemy.transform.rotation * new Vector3(0, -2, 0);
        Assert.Contains(Next(boss), boss.front1.Split('|'));
        // From behind, a boss with an empty back1 must choose no clip within a second.
        Assert.Contains(Next(boss, "back"), boss.back1 == "" ? new[] { "nothing" } : boss.back1.Split('|'));
        dynamic script = Enemy.GetComponent<boss>() ?? (object)Enemy.GetComponent<doubleboss>();
        if (boss.paze != null)
        {
            Ani.Stop();
            // Setting the body hp to the phase value (1500 of 3000, or 1250 for the script bosses)
            // must start the phase clip within a second. After that the front moves come from
            // front2.
            GameObject.Find("body").GetComponent<enemy>().hp = boss.pazehp;
            Assert.True(Engine.Run(1, () => Ani.IsPlaying(boss.prefix + boss.paze)));
            Assert.Contains(Next(boss), boss.front2.Split('|'));
        }
        script.canlook = true;
        script.attackmove = true;
        // Looking, moving and every weapon flag are switched on so that the death check below can
        // see them cleared.
        foreach (enemyhitpoint weapon in Weapons) weapon.canattack = weapon.redattack = true;
        GameObject.Find("body").GetComponent<enemy>().hp = 0;
        // A single frame at 0 hp must start the die clip and clear the look and move flags and
        // every weapon's flags.
        Engine.Frame();
        Assert.True(Ani.IsPlaying(boss.prefix + "die"));
        Assert.False(script.canlook || script.attackmove);
        Assert.All(Weapons, w => Assert.False(w.canattack || w.redattack));
    }

    [Fact]
    public void ABossesEventsArmItsWeaponTurnMoveShakeAndSound()
    {
        foreach (string name in new[] { "orc1", "goblin" })
        {
            Scenes.Start(name);
            dynamic boss = Enemy.GetComponent<boss>();
            // With damagedd 1.5, the later redon 10 leaves damage at 15 (10 × 1.5), replacing the
            // value from Canattack 20. Both canattack and redattack stay set.
            boss.damagedd = 1.5f;
            enemyhitpoint weapon = Weapons[0];
            Enemy.SendMessage("Canattack", 20);
            Enemy.SendMessage("redon", 10);
            Assert.Equal((15, true, true), (weapon.damage, weapon.canattack, weapon.redattack));
            Enemy.SendMessage("Cantattack");
            Enemy.SendMessage("redoff");
            Assert.False(weapon.canattack || weapon.redattack);
            // The expected values after half a second match turning 90 × 0.5 = 45 degrees
            // clockwise (z 315) and moving 6 × 0.5 = 3 units. They also match a cooldown of 2 that
            // has run down by 0.5 to about 1.5.
            Enemy.SendMessage("lookright", 90);
            Enemy.SendMessage("attackmoveon", 6f);
            Enemy.SendMessage("camerashake", 0.3f);
            Enemy.SendMessage("sound", "cut");
            Enemy.SendMessage("attackcooltime", 2f);
            // The shake time is read straight after the message, before any frame runs.
            Assert.Equal(0.3f, Scenes.Find<camera>("camera").shaketime);
            Assert.True(Enemy.transform.Find("sound").Find("cut").GetComponent<AudioSource>().isPlaying);
            Ani.Play(name == "goblin" ? "goblin start" : "orc start");
            Vector3 from = Enemy.transform.position;
            Engine.Run(0.5f);
            Assert.Equal(315f, Enemy.transform.eulerAngles.z, 0);
            Assert.InRange(Vector2.Distance(from, Enemy.transform.position), 2.5f, 3.5f);
            Assert.InRange((float)boss.attackcool, 1f, 1.6f);
            Enemy.SendMessage("lookrightoff");
            Enemy.SendMessage("attackmoveoff");
            Enemy.SendMessage("lookcan", 100);
            Assert.True(boss.canlook);
            Enemy.SendMessage("lookcant");
            // lookcant must clear lookr and attackmove as well as canlook, since lookrightoff and
            // attackmoveoff came before it.
            Assert.False(boss.lookr || boss.attackmove || boss.canlook);
        }
    }

    [Fact]
    public void ADoubleBossesEventsArmEachHand()
    {
        Scenes.Start("dokkaebi");
        // With damagedd 2, rightCanattack 10 gives the right hand 20 and leftredon 5 gives the
        // left hand 10. Each message changes only its own hand's flag.
        Enemy.GetComponent<doubleboss>().damagedd = 2;
        enemyhitpoint right = Weapons[0], left = Weapons[1];
        Enemy.SendMessage("rightCanattack", 10);
        Enemy.SendMessage("leftredon", 5);
        Assert.Equal((20, true, false), (right.damage, right.canattack, right.redattack));
        Assert.Equal((10, false, true), (left.damage, left.canattack, left.redattack));
        // The combined names must both change canlook and disarm one hand: lookcan sets it, and
        // lookcant clears it while arming.
        Enemy.SendMessage("lookcanrightcantattack", 90);
        Enemy.SendMessage("lookcanleftredoff", 90);
        Assert.False(right.canattack || left.redattack);
        Assert.True(Enemy.GetComponent<doubleboss>().canlook);
        Enemy.SendMessage("lookcantrightredon");
        Enemy.SendMessage("lookcantleftcanattack");
        Assert.True(right.redattack && left.canattack);
        Assert.False(Enemy.GetComponent<doubleboss>().canlook);
        Enemy.SendMessage("rightredoff");
        Enemy.SendMessage("leftCantattack");
        Assert.False(right.redattack || left.canattack);
    }

    /// <summary>
    /// Sends the weapon the player's collider as if the two had just begun to overlap.
    /// </summary>
    static void Touch(GameObject weapon) => weapon.SendMessage("OnTriggerEnter2D", PlayerCollider);

    [Fact]
    public void AnArmedWeaponHitsThePlayerOnce()
    {
        Scenes.Start("orc1");
        GameObject weapon = GameObject.Find("orc weapon");
        // This touch comes before any arming and must not hurt the player.
        Touch(weapon);
        Ani.Play("orc start");
        Enemy.SendMessage("Canattack", 15);
        Touch(weapon);
        // Two touches while armed must cost only 15 once (100 to 85). The weapon must disarm
        // itself and play damage1.
        Touch(weapon);
        Assert.Equal(85f, Player.hp);
        Assert.True(Player.playerani.IsPlaying("damage1"));
        Assert.False(weapon.GetComponent<enemyhitpoint>().canattack);
    }

    [Fact]
    public void ADodgeEscapesANormalAttackButNotARedOne()
    {
        Scenes.Start("orc1");
        GameObject weapon = GameObject.Find("orc weapon");
        Ani.Play("orc start");
        Player.gameObject.SendMessage("muzukon");
        Enemy.SendMessage("Canattack", 15);
        // While muzukon holds, a normal armed weapon must not hurt on Stay.
        weapon.SendMessage("OnTriggerStay2D", PlayerCollider);
        Assert.Equal(100f, Player.hp);
        Enemy.SendMessage("redon", 20);
        // A red attack must hurt even through the dodge and on Exit: 100 to 80.
        weapon.SendMessage("OnTriggerExit2D", PlayerCollider);
        Assert.Equal(80f, Player.hp);
        Enemy.SendMessage("redon", 20);
        Touch(weapon);
        Engine.Run(0.4f);
        // A touch 0.4 s after a red hit must not hurt again. One at 0.6 s must take another 20, to
        // 60.
        Touch(weapon);
        Assert.Equal(80f, Player.hp);
        Engine.Run(0.2f);
        Touch(weapon);
        Assert.Equal(60f, Player.hp);
    }

    [Fact]
    public void AChildOfAWeaponAndAPlusWeaponHitForIt()
    {
        Scenes.Start("orc1");
        Ani.Play("orc start");
        GameObject child = Scenes.Obj("blade", GameObject.Find("orc weapon"));
        // The child trigger is pointed at the orc weapon. A touch on the child must cost the
        // player the weapon's 15.
        Scenes.Add<chlidtrigger>(child, c => c.parentstirigger = Weapons[0]);
        Enemy.SendMessage("Canattack", 15);
        Touch(child);
        Assert.Equal(85f, Player.hp);
        enemyplushitpoint plus = Scenes.Add<enemyplushitpoint>(Scenes.Obj("plus", Enemy));
        // Waits 0.6 s after that hit, the gap after which the dodge test expects a second hit to
        // land.
        Engine.Run(0.6f);
        plus.canattack = true;
        plus.damage = 5;
        Player.gameObject.SendMessage("muzukon");
        Touch(plus.gameObject);
        // During the dodge the plus weapon's normal attack must do nothing. Adding redattack must
        // take its 5.
        Assert.Equal(85f, Player.hp);
        plus.redattack = true;
        Touch(plus.gameObject);
        Assert.Equal(80f, Player.hp);
    }

    [Fact]
    public void ThePlayerReelsFromAHitUnlessDyingOrInSuperArmour()
    {
        Scenes.Start("orc1");
        Scenes.Find<attackbutton>("attackbutton").attack();
        // At 0.15 s into attack1 the clip's attackcan event has fired. A hit then must stop the
        // sword's window, play damage1, shake for 0.4 and play "blood cut".
        Engine.Run(0.15f);
        Player.damage();
        Assert.True(Player.playerani.IsPlaying("damage1"));
        Assert.False(Player.GetComponentInChildren<sword>().canattack);
        Assert.Equal(0.4f, Scenes.Find<camera>("camera").shaketime);
        Assert.True(Player.transform.Find("sound").Find("blood cut").GetComponent<AudioSource>().isPlaying);
        Engine.Run(1);
        Player.gameObject.SendMessage("superarmeron");
        Player.attack();
        Player.damage();
        // In super armour a hit must not replace the attack clip.
        Assert.True(Player.playerani.IsPlaying("attack1"));
        Player.playerani.Play("die1");
        Player.gameObject.SendMessage("superarmeroff");
        Player.damage();
        // A hit must not interrupt the die clip, even after super armour is off.
        Assert.True(Player.playerani.IsPlaying("die1"));
    }

    [Fact]
    public void TheGoblinFlinchesWhenHitUnlessInSuperArmour()
    {
        Scenes.Start("goblin");
        enemy body = GameObject.Find("body").GetComponent<enemy>();
        Engine.Run(1, () => !Ani.isPlaying);
        Enemy.SendMessage("superarmeron");
        body.hp -= 10;
        Engine.Frame();
        // A 10 hp drop in super armour must not play the damage clip, and the same drop without it
        // must.
        Assert.False(Ani.IsPlaying("goblin damage"));
        Enemy.SendMessage("superarmeroff");
        body.hp -= 10;
        Engine.Frame();
        Assert.True(Ani.IsPlaying("goblin damage"));
        Enemy.SendMessage("superarmeron");
        Enemy.SendMessage("lookleft", 90);
        body.hp = 0;
        Engine.Frame();
        float turned = Enemy.transform.eulerAngles.z;
        Engine.Run(0.3f);
        Assert.True(Ani.IsPlaying("goblin die"));
        // Once the goblin is dying, the earlier lookleft must no longer turn it, so its angle
        // stays where the frame at 0 hp left it.
        Assert.Equal(turned, Enemy.transform.eulerAngles.z);
    }

    static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

    [Fact]
    public void TheGolemFiresFromItsBodyAndItsArm()
    {
        Scenes.Start("golem");
        Enemy.GetComponent<magicgolem>().damagedd = 2;
        Enemy.SendMessage("bodyfire", 10f);
        bullet body = GameObject.Find("left bullet(Clone)").GetComponent<bullet>();
        // With damagedd 2 and a parameter of 10, the body shot is expected at speed 30 with damage
        // 20 (10 × 2) and a time of 5, starting at the enemy's position.
        Assert.Equal((30f, 20f, 5f), (body.speed, body.damage, body.time));
        Assert.Equal((Vector2)Enemy.transform.position, (Vector2)body.transform.position);
        GameObject.Find("right fire").transform.position = new Vector3(4, 5, 0);
        GameObject.Find("golem right arm").transform.eulerAngles = new Vector3(0, 0, 90);
        Enemy.SendMessage("rightfire", 10f);
        bullet arm = GameObject.Find("right bullet(Clone)").GetComponent<bullet>();
        // The arm shot must start at "right fire", turned like "golem right arm" (90), with speed
        // 80 and the same damage of 20.
        Assert.Equal((80f, 20f, new Vector2(4, 5), 90f), (arm.speed, arm.damage, (Vector2)arm.transform.position, arm.transform.eulerAngles.z));
        Assert.True(Enemy.transform.Find("sound").Find("lazer").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheMoaiAndTheDarkLordFireTheirBullets()
    {
        Scenes.Start("moai");
        Enemy.GetComponent<infestmoai>().damagedd = 2;
        Enemy.SendMessage("bodyfire");
        bullet shot = Tagged("bullet")[0].GetComponent<bullet>();
        // The moai's body shot is expected with damage 60, speed 30 and time 3, and with the
        // "fire" sound playing.
        Assert.Equal((30f, 60f, 3f), (shot.speed, shot.damage, shot.time));
        Assert.True(Enemy.transform.Find("sound").Find("fire").GetComponent<AudioSource>().isPlaying);
        Scenes.Start("darklord");
        Enemy.SendMessage("bodyfire");
        // The darklord's body fire must give twelve bullets 30 degrees apart, 0 through 330 after
        // rounding.
        Assert.Equal(Enumerable.Range(0, 12).Select(i => i * 30f), Tagged("bullet").Select(b => (float)Math.Round(b.transform.eulerAngles.z)).OrderBy(z => z));
        GameObject.Find("right fire zone").transform.position = new Vector3(1, 2, 0);
        GameObject.Find("right firer").transform.eulerAngles = new Vector3(0, 0, 45);
        Enemy.SendMessage("rightfire");
        GameObject big = GameObject.Find("big bullet(Clone)");
        // The big bullet must start at the right fire zone and be turned like the right firer, 45
        // degrees.
        Assert.Equal((new Vector2(1, 2), 45f), ((Vector2)big.transform.position, (float)Math.Round(big.transform.eulerAngles.z)));
    }

    [Fact]
    public void ABulletFliesExpiresAndHitsThePlayerOnceOutsideADodge()
    {
        Scenes.Start("darklord");
        Enemy.SendMessage("rightfire");
        GameObject big = GameObject.Find("big bullet(Clone)");
        // Turned 90 degrees, the bullet's own down (0, -1) points along +x. At speed 20 for 0.5 s
        // that is 10 units in x.
        big.transform.eulerAngles = new Vector3(0, 0, 90);
        Vector3 from = big.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(10f, big.transform.position.x - from.x, 3);
        // After 2.1 s in all, past its time of 2, the bullet must be gone.
        Engine.Run(1.6f);
        Assert.False(big);
        Enemy.SendMessage("rightfire");
        big = GameObject.Find("big bullet(Clone)");
        Player.gameObject.SendMessage("muzukon");
        big.SendMessage("OnTriggerEnter2D", PlayerCollider);
        // An enter during the dodge must leave the bullet alive. A stay after the dodge must
        // remove it and cost 40, from 100 to 60.
        Assert.True(big);
        Player.gameObject.SendMessage("muzukoff");
        big.SendMessage("OnTriggerStay2D", PlayerCollider);
        Assert.False(big);
        Assert.Equal(60f, Player.hp);
        Assert.True(Player.playerani.IsPlaying("damage1"));
    }

    [Fact]
    public void TheMoaiSummonsUpToFiveZombiesAndTheyDieWithIt()
    {
        Scenes.Start("moai");
        // Seven summons must leave exactly five zombies.
        for (int i = 0; i < 7; i++) Enemy.SendMessage("summer");
        GameObject[] zombies = Tagged("small enemy");
        Assert.Equal(5, zombies.Length);
        // Each zombie is expected at an x that is a multiple of 3 within ±30, with z at 10.
        Assert.All(zombies, z => Assert.True(Math.Abs(z.transform.position.x) <= 30 && z.transform.position.x % 3 == 0 && z.transform.position.z == 10));
        GameObject.Find("body").GetComponent<enemy>().hp = 0;
        Engine.Frame();
        // One frame after the body reaches 0 hp every zombie must be gone.
        Assert.Empty(Tagged("small enemy"));
    }

    [Fact]
    public void AZombieWalksAttacksTakesHitsAndDies()
    {
        Scenes.Start("moai");
        Enemy.SendMessage("summer");
        GameObject zombie = Tagged("small enemy")[0];
        Animation ani = zombie.GetComponent<Animation>();
        // The zombie is placed 10 units above the player and unrotated. Its first frame must start
        // "zombie start".
        zombie.transform.position = Player.transform.position + new Vector3(0, 10, 0);
        zombie.transform.eulerAngles = new Vector3(0, 0, 0);
        Engine.Frame();
        Assert.True(ani.IsPlaying("zombie start"));
        Engine.Run(1, () => !ani.isPlaying);
        Engine.Frame();
        // One frame after the start clip ends, the zombie must have moved within 10 units of the
        // player.
        Assert.True(Vector2.Distance(zombie.transform.position, Player.transform.position) < 10);
        zombie.transform.position = Player.transform.position + new Vector3(0, 2, 0);
        Engine.Run(1, () => ani.IsPlaying("zombie attack"));
        Engine.Run(0.15f);
        // At 0.15 s the attack clip's 0.1 s Canattack 10 has fired, so a touch takes the player
        // from 100 to 90.
        zombie.SendMessage("OnTriggerEnter2D", PlayerCollider);
        Assert.Equal(90f, Player.hp);
        Engine.Run(1);
        sword sword = Player.GetComponentInChildren<sword>();
        // A child tagged "weapenchild" under the sword, with its own collider. The second hit
        // comes through it.
        GameObject blade = Scenes.Obj("blade", sword.gameObject, tag: "weapenchild");
        Scenes.Add<Collider2D>(blade);
        Player.attack();
        Engine.Run(0.15f);
        zombie.SendMessage("OnTriggerEnter2D", sword.GetComponent<Collider2D>());
        // One sword hit of 20 (sworddamage from Scenes.Stage) takes the zombie from 30 to 10. It
        // must play the damage clip and the "hurt" sound.
        Assert.Equal(10f, zombie.GetComponent<monster>().hp);
        Assert.True(ani.IsPlaying("zombie damage"));
        Assert.True(zombie.transform.Find("hurt").GetComponent<AudioSource>().isPlaying);
        Engine.Run(1);
        Player.attack();
        Engine.Run(0.15f);
        zombie.SendMessage("OnTriggerEnter2D", blade.GetComponent<Collider2D>());
        Assert.True(ani.IsPlaying("zombie die"));
        Engine.Run(0.4f);
        // The blade's hit drops the zombie below zero and starts its die clip. About 0.1 s after
        // the clip's 0.3 s die event, the zombie must be gone.
        Assert.False(zombie);
    }
}
