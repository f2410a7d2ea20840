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

    public static IEnumerable<object[]> Names => bosses.Keys.Select(k => new object[] { k });

    static BossTests()
    {
        foreach (var (name, boss) in bosses) Scenes.builders[name] = () => Scenes.Stage(boss.build);
    }

    // The enemy with the boss's script, its clips (half a second each, no events) and one weapon, or a right and a left one for a double boss.
    static GameObject Make<T>(string prefix, params string[] more) where T : Component, new()
    {
        Boss data = bosses.Values.First(b => b.prefix.Trim() == prefix);
        bool single = typeof(boss).IsAssignableFrom(typeof(T));
        GameObject enemy = Scenes.Enemy(3000, "body", single ? new[] { "weapon" } : new[] { "right weapon", "left weapon" });
        foreach (string clip in AllClips(data).Concat(more)) enemy.GetComponent<Animation>().AddClip(Scenes.Clip(0.5f), (prefix == "" ? "" : prefix + " ") + clip);
        dynamic script = Scenes.Add<T>(enemy);
        script.bodyname = "body";
        script.bossname = prefix + " boss";
        if (single) script.weapenname = "weapon";
        else { script.rightweapenname = "right weapon"; script.leftweapenname = "left weapon"; }
        return enemy;
    }

    static void Golem()
    {
        GameObject enemy = Make<magicgolem>("golem");
        foreach (string name in new[] { "left fire", "right fire", "golem left hand", "golem right arm" }) Scenes.Obj(name);
        Scenes.Sound(enemy.transform.Find("sound").gameObject, "lazer", 0.5f);
        magicgolem golem = enemy.GetComponent<magicgolem>();
        golem.leftbullet = Bullet("left bullet", 0, 0);
        golem.rightbullet = Bullet("right bullet", 0, 0);
    }

    static void Moai()
    {
        GameObject enemy = Make<infestmoai>("moai");
        Scenes.Sound(enemy.transform.Find("sound").gameObject, "fire", 0.5f);
        GameObject zombie = Scenes.Obj("zombie", GameObject.Find("prefabs"), tag: "small enemy");
        Scenes.Add<Collider2D>(zombie);
        Animation ani = Scenes.Add<Animation>(zombie);
        ani.AddClip(Scenes.Clip(0.3f), "zombie start");
        ani.AddClip(Scenes.Clip(0.5f, (0.1f, "Canattack", 10), (0.4f, "Cantattack", null)), "zombie attack");
        ani.AddClip(Scenes.Clip(0.3f), "zombie damage");
        ani.AddClip(Scenes.Clip(0.3f, (0.3f, "die", null)), "zombie die");
        AudioSource sound = Scenes.Sound(zombie, "hurt", 0.2f);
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
        lord.darkbullet = Bullet("dark bullet", 10, 20);
        lord.bigbullet = Bullet("big bullet", 20, 40);
        lord.shottrans = Scenes.Obj("shot", enemy);
        lord.rightfirezone = Scenes.Obj("right fire zone", enemy);
        lord.rightfirer = Scenes.Obj("right firer", enemy);
    }

    // A bullet prefab, flying along its own down at the speed for 2 seconds.
    static GameObject Bullet(string name, float speed, float damage)
    {
        GameObject bullet = Scenes.Obj(name, GameObject.Find("prefabs"));
        Scenes.Add<bullet>(bullet, b => { b.speed = speed; b.damage = damage; b.time = 2; b.rotate = new Vector3(0, -1, 0); });
        return bullet;
    }

    static GameObject Enemy => GameObject.Find("enemy");
    static Animation Ani => Enemy.GetComponent<Animation>();
    static player Player => Scenes.Find<player>("player");
    static Collider2D PlayerCollider => Player.GetComponent<Collider2D>();
    static enemyhitpoint[] Weapons => new[] { "weapon", "right weapon", "left weapon" }.Select(GameObject.Find).Where(g => g).Select(g => g.GetComponent<enemyhitpoint>()).ToArray();
    static float Distance => Vector2.Distance(Enemy.transform.position, Player.transform.position);

    // The boss's next move with the player on one side: frames run until it plays a clip, and its name, or "nothing".
    static string Next(Boss boss, string trigger = "front")
    {
        Ani.Stop();
        foreach (string side in new[] { "front", "back" })
            Enemy.transform.Find(side).gameObject.SendMessage(side == trigger ? "OnTriggerStay2D" : "OnTriggerExit2D", PlayerCollider);
        if (!Engine.Run(1, () => Ani.isPlaying)) return "nothing";
        return AllClips(boss).First(c => Ani.IsPlaying(boss.prefix + c));
    }

    static string[] AllClips(Boss boss) => new[] { "start", "die", boss.paze, boss.front1, boss.back1, boss.front2 }
        .Where(c => c != null).SelectMany(c => c.Split('|')).Where(c => c != "").Distinct().ToArray();

    [Theory]
    [MemberData(nameof(Names))]
    public void EachBossStartsWalksAttacksChangesPhaseAndDies(string name)
    {
        Boss boss = bosses[name];
        Scenes.Start(name);
        Assert.True(Ani.IsPlaying(boss.prefix + "start"));
        Assert.Equal(Enemy.GetComponent<boss>()?.bossname ?? Enemy.GetComponent<doubleboss>().bossname, GameObject.Find("enemy hpbar").transform.Find("Text").GetComponent<Text>().text);
        Engine.Run(1, () => !Ani.isPlaying);
        float far = Distance;
        Engine.Frame();
        Assert.Equal(boss.walks, Distance < far);
        Player.transform.position = Enemy.transform.position + Enemy.transform.rotation * new Vector3(0, -2, 0);
        Assert.Contains(Next(boss), boss.front1.Split('|'));
        Assert.Contains(Next(boss, "back"), boss.back1 == "" ? new[] { "nothing" } : boss.back1.Split('|'));
        dynamic script = Enemy.GetComponent<boss>() ?? (object)Enemy.GetComponent<doubleboss>();
        if (boss.paze != null)
        {
            Ani.Stop();
            GameObject.Find("body").GetComponent<enemy>().hp = boss.pazehp;
            Assert.True(Engine.Run(1, () => Ani.IsPlaying(boss.prefix + boss.paze)));
            Assert.Contains(Next(boss), boss.front2.Split('|'));
        }
        script.canlook = true;
        script.attackmove = true;
        foreach (enemyhitpoint weapon in Weapons) weapon.canattack = weapon.redattack = true;
        GameObject.Find("body").GetComponent<enemy>().hp = 0;
        Engine.Frame();
        Assert.True(Ani.IsPlaying(boss.prefix + "die"));
        Assert.False(script.canlook || script.attackmove);
        Assert.All(Weapons, w => Assert.False(w.canattack || w.redattack));
    }
}
