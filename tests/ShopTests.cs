/*
 * Tests the stat shop and the item shop through PlayerPrefs. Each test builds a scene by key with
 * Scenes.Start, presses buttons by calling their handler methods directly, then checks saved gold,
 * stats, multipliers, upgrade levels, on-screen texts and whether a button's AudioSource is
 * playing. The static constructor registers both scene builders before any test runs. The helpers
 * find buttons and texts by object name, so those names must match the ones ItemScene creates.
 * Scene changes and later colour refreshes are checked only after Engine.Frame advances a frame.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static ShopTests()
    {
        // Registers the builders that Scenes.Start looks up by key. The stat scene puts the
        // statbutton on the "stat buttons" object, and the tests later read an AudioSource from
        // that same object.
        Scenes.builders["stat"] = () => Scenes.Sound(Scenes.Obj("Canvas"), "stat buttons", 0.2f).gameObject.AddComponent<statbutton>();
        Scenes.builders["item"] = ItemScene;
    }

    // The item scene: the list of items, the chosen item's picture and information, the buttons and the upgrade screen.
    static void ItemScene()
    {
        GameObject canvas = Scenes.Obj("Canvas");
        // Holds the current and next values and the gold and soul costs, under the exact names
        // that Value reads.
        GameObject upgrade = Scenes.Obj("upgradescreen", canvas, false);
        Scenes.Obj("upgradeskin", upgrade);
        foreach (string name in new[] { "now", "nowvalue", "next", "nextvalue", "upgradeGold", "upgrade1soul", "upgrade2soul", "upgrade3soul" })
            Scenes.Text(name, upgrade);
        GameObject info = Scenes.Obj("item information", canvas);
        foreach (string name in new[] { "attack", "size", "speed", "stamina", "heal", "healtime", "drinkspeed", "skill" })
            Scenes.Text(name + " value", info);
        Scenes.Add<skinscreen>(Scenes.Obj("skin", canvas));
        foreach (string name in new[] { "upgrade button", "gear button", "make button" })
            Scenes.Add<itemmanagerbutton>(Scenes.Sound(canvas, name, 0.2f).gameObject);
        // Each entry is object name, item code and whether it is a sword. sword1 and potion1 share
        // code 1, so item code alone does not tell the two lists apart.
        foreach (var (name, code, isSword) in new[] { ("sword0", 0, true), ("sword1", 1, true), ("potion1", 1, false) })
        {
            GameObject button = Scenes.Obj(name, canvas);
            Scenes.Text("Text", button);
            GameObject item = Scenes.Obj("item", button);
            Scenes.Add<Image>(item);
            // Sword damage is 20 + 10 * code, so sword0 has 20 and sword1 has 30. The upgrade
            // tests build their expected numbers from these bases.
            Scenes.Add<skinitem>(item, s => { s.sworddamage = 20 + 10 * code; s.swordspeed = 1; s.swordstamina = 10; s.size = 3; s.skill = "none"; s.heal = 10; s.healtime = 3; s.drinkspeed = 1; s.code = code; });
            Scenes.Add<itembutton>(button, b => { b.itemcode = code; b.swordtruepotionfalse = isSword; });
        }
    }

    static void Tap(System.Action<statbutton> tap) => tap(Scenes.Find<statbutton>("stat buttons"));
    static itemmanagerbutton Button(string name) => Scenes.Find<itemmanagerbutton>(name);
    /// <summary>
    /// GameObject.Find skips inactive objects, so this helper can only read texts that are active
    /// at that moment.
    /// </summary>
    static string Value(string name) => GameObject.Find(name).GetComponent<Text>().text;
    /// <summary>
    /// Reached through the canvas's transform.Find because GameObject.Find cannot return the
    /// upgrade screen while it is inactive.
    /// </summary>
    static Transform Upgrade => GameObject.Find("Canvas").transform.Find("upgradescreen");

    [Fact]
    public void AStatPointCostsGoldAndRaisesTheStatAndItsMultiplier()
    {
        Scenes.Start("stat");
        // A point costs the current statcost, which starts at 100. 250 - 100 leaves 150 after the
        // first point, and statcost then rises to 150.
        PlayerPrefs.SetInt("Gold", 250);
        Tap(s => s.DMGbutton());
        Assert.Equal(150, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(11, PlayerPrefs.GetInt("DMG"));
        Assert.Equal(1, PlayerPrefs.GetInt("allstat"));
        Assert.Equal(1.02f, PlayerPrefs.GetFloat("statdamage"), 4);
        Assert.Equal(150, PlayerPrefs.GetInt("statcost"));
        Assert.True(Scenes.Find<AudioSource>("stat buttons").isPlaying);
        // The second point costs 150, so gold drops to exactly 0. This shows the cost is shared
        // across all stats and rises by 50 per point bought.
        Tap(s => s.SPDbutton());
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(1.01f, PlayerPrefs.GetFloat("statspeed"), 4);
        Assert.Equal(200, PlayerPrefs.GetInt("statcost"));
    }

    [Fact]
    public void EachStatButtonRaisesItsOwnStat()
    {
        Scenes.Start("stat");
        PlayerPrefs.SetInt("Gold", 10000);
        Tap(s => s.HPbutton());
        Tap(s => s.STMbutton());
        Assert.Equal(11, PlayerPrefs.GetInt("HP"));
        Assert.Equal(1.02f, PlayerPrefs.GetFloat("stathp"), 4);
        Assert.Equal(11, PlayerPrefs.GetInt("STM"));
        Assert.Equal(1.02f, PlayerPrefs.GetFloat("statstamina"), 4);
        Assert.Equal(10, PlayerPrefs.GetInt("DMG"));
        Assert.Equal(2, PlayerPrefs.GetInt("allstat"));
    }

    [Fact]
    public void TheMultipliersGrowMoreSlowlyPast40And70()
    {
        Scenes.Start("stat");
        PlayerPrefs.SetInt("Gold", 100000);
        (string stat, int from, string multiplier, float expected, System.Action<statbutton> tap)[] steps =
        {
            ("DMG", 40, "statdamage", 1.61f, s => s.DMGbutton()), ("DMG", 70, "statdamage", 1.905f, s => s.DMGbutton()),
            ("SPD", 40, "statspeed", 1.305f, s => s.SPDbutton()), ("SPD", 70, "statspeed", 1.4525f, s => s.SPDbutton()),
        };
        // The steps run in order in one scene, so statcost keeps rising between them. The 100000
        // gold covers 100 + 150 + 200 + 250. Each step sets the stat just below a threshold before
        // tapping.
        foreach (var (stat, from, multiplier, expected, tap) in steps)
        {
            PlayerPrefs.SetInt(stat, from);
            Tap(tap);
            Assert.Equal(expected, PlayerPrefs.GetFloat(multiplier), 4);
        }
    }

    [Fact]
    public void AStatPointIsRefusedWithTooLittleGoldOrAt100()
    {
        Scenes.Start("stat");
        // 99 is one short of the starting cost of 100, so HP stays at 10.
        PlayerPrefs.SetInt("Gold", 99);
        Tap(s => s.HPbutton());
        Assert.Equal(10, PlayerPrefs.GetInt("HP"));
        PlayerPrefs.SetInt("Gold", 1000);
        // At 100 the point is refused even with enough gold. Gold stays the same and no sound
        // plays.
        PlayerPrefs.SetInt("STM", 100);
        Tap(s => s.STMbutton());
        Assert.Equal(100, PlayerPrefs.GetInt("STM"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Gold"));
        Assert.False(Scenes.Find<AudioSource>("stat buttons").isPlaying);
    }

    [Fact]
    public void QuittingAShopSavesAndGoesToTheMainMenu()
    {
        Scenes.Start("stat");
        File.Delete("playerprefs.txt");
        Tap(s => s.Quit());
        // The scene switch is only visible after a frame has run.
        Engine.Frame();
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        // The save file has one tab-separated line per pref: name, type, value. statcost is still
        // 100 because nothing was bought.
        Assert.Contains("statcost\tint\t100", File.ReadAllLines("playerprefs.txt"));
        Scenes.Start("item");
        Button("gear button").Quit();
        Engine.Frame();
        Assert.Equal("main", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheItemListColoursOwnedCraftableAndLockedItems()
    {
        // The recipe is set through Start's callback, before the scene is built. The later
        // getsword1 change only shows in the colour after a frame.
        Scenes.Start("item", () => PlayerPrefs.SetInt("canmakesword1", 1));
        Color Skin(string item) => GameObject.Find(item).transform.Find("item").GetComponent<Image>().color;
        // Owned items are opaque white, craftable items are half-transparent white, and locked
        // items are black. sword0 counts as owned without any getsword0 pref.
        Assert.Equal(new Color(1, 1, 1, 1), Skin("sword0"));
        Assert.Equal(new Color(1, 1, 1, 0.5f), Skin("sword1"));
        Assert.Equal(new Color(0, 0, 0, 1), Skin("potion1"));
        PlayerPrefs.SetInt("getsword1", 1);
        Engine.Frame();
        Assert.Equal(new Color(1, 1, 1, 1), Skin("sword1"));
    }

    [Fact]
    public void ChoosingAnItemShowsItsPictureAndInformation()
    {
        Scenes.Start("item");
        PlayerPrefs.SetInt("swordupgrade1", 2);
        Scenes.Find<itembutton>("sword0").itembuttonclick();
        GameObject first = GameObject.Find("selectitem");
        Scenes.Find<itembutton>("sword1").itembuttonclick();
        // A destroyed Unity object compares as false, so choosing sword1 removed the picture that
        // sword0 had placed.
        Assert.False(first);
        Assert.Same(GameObject.Find("skin").transform, GameObject.Find("selectitem").transform.parent);
        Assert.Equal(1, PlayerPrefs.GetInt("select item"));
        Assert.Equal(1, PlayerPrefs.GetInt("swordorpotion"));
        // Each upgrade level adds 20% of the base: 30 * (1 + 0.2 * 2) = 42 at level 2. The potion
        // below gives 10 * 1.2 = 12 at level 1.
        Assert.Equal("42", Value("attack value"));
        Assert.Equal("3", Value("size value"));
        Assert.Equal("none", Value("skill value"));
        PlayerPrefs.SetInt("potionupgrade1", 1);
        Scenes.Find<itembutton>("potion1").itembuttonclick();
        Assert.Equal(0, PlayerPrefs.GetInt("swordorpotion"));
        Assert.Equal("12", Value("heal value"));
        Upgrade.gameObject.SetActive(true);
        // While the upgrade screen is open, choosing another item is ignored, so swordorpotion
        // stays 0 from the potion.
        Scenes.Find<itembutton>("sword0").itembuttonclick();
        Assert.Equal(0, PlayerPrefs.GetInt("swordorpotion"));
    }

    static void Choose(string item) => Scenes.Find<itembutton>(item).itembuttonclick();

    [Fact]
    public void GearEquipsAnOwnedItemOnly()
    {
        Scenes.Start("item", () => PlayerPrefs.SetInt("getpotion1", 1));
        // With nothing chosen yet, the click does nothing. It only has to not throw.
        Button("gear button").gearbuttonclick();
        Choose("sword1");
        // sword1 is not owned, so nothing is equipped and no sound plays.
        Button("gear button").gearbuttonclick();
        Assert.Equal(0, PlayerPrefs.GetInt("gearsword"));
        Assert.False(Scenes.Find<AudioSource>("gear button").isPlaying);
        Choose("potion1");
        Button("gear button").gearbuttonclick();
        Assert.Equal(1, PlayerPrefs.GetInt("gearpotion"));
        Assert.True(Scenes.Find<AudioSource>("gear button").isPlaying);
    }

    [Fact]
    public void MakingCosts3000GoldAndNeedsTheRecipe()
    {
        Scenes.Start("item", () => PlayerPrefs.SetInt("Gold", 5000));
        // Pressed before any item is chosen, so nothing is made or charged.
        Button("make button").makebuttonclick();
        Choose("sword1");
        // Without canmakesword1 the recipe is missing, so the sword is not made even with 5000
        // gold.
        Button("make button").makebuttonclick();
        Assert.Equal(0, PlayerPrefs.GetInt("getsword1"));
        PlayerPrefs.SetInt("canmakesword1", 1);
        Button("make button").makebuttonclick();
        Assert.Equal(1, PlayerPrefs.GetInt("getsword1"));
        Assert.Equal(2000, PlayerPrefs.GetInt("Gold"));
        // The sword is already owned, so a second make charges nothing.
        Button("make button").makebuttonclick();
        Assert.Equal(2000, PlayerPrefs.GetInt("Gold"));
        PlayerPrefs.SetInt("canmakepotion1", 1);
        Choose("potion1");
        // 2000 gold is below the 3000 price, so the potion is not made even with its recipe.
        Button("make button").makebuttonclick();
        Assert.Equal(0, PlayerPrefs.GetInt("getpotion1"));
    }

    [Fact]
    public void TheUpgradeScreenShowsTheNextLevelAndItsCost()
    {
        Scenes.Start("item");
        Button("upgrade button").upgradebuttonclick();
        Assert.False(Upgrade.gameObject.activeSelf);
        Choose("sword0");
        Button("upgrade button").upgradebuttonclick();
        Assert.True(Upgrade.gameObject.activeSelf);
        Assert.NotNull(Upgrade.Find("upgradeskin").Find("upgradeselectitem"));
        // At level 0, sword0 shows damage 20 and the next level shows 24 (20 * 1.2). That level
        // costs 3000 gold and no souls.
        Assert.Equal(("Damage", "20", "24"), (Value("now"), Value("nowvalue"), Value("nextvalue")));
        Assert.Equal(("G:3000", "Low soul:0"), (Value("upgradeGold"), Value("upgrade1soul")));
        Button("upgrade button").upgradequit();
        Assert.False(Upgrade.gameObject.activeSelf);
        (int level, string gold, string low, string middle, string high)[] costs =
        {
            (1, "G:5000", "Low soul:3", "Middle soul:0", "High soul:0"), (2, "G:8000", "Low soul:0", "Middle soul:1", "High soul:0"),
            (3, "G:12000", "Low soul:0", "Middle soul:3", "High soul:0"), (4, "G:17000", "Low soul:0", "Middle soul:0", "High soul:2"),
        };
        // Levels 1 to 4 each cost more gold, and the soul cost moves from low to middle to high
        // souls. The screen is reopened for each level to refresh the texts.
        foreach (var (level, gold, low, middle, high) in costs)
        {
            PlayerPrefs.SetInt("swordupgrade0", level);
            Button("upgrade button").upgradebuttonclick();
            Assert.Equal((gold, low, middle, high), (Value("upgradeGold"), Value("upgrade1soul"), Value("upgrade2soul"), Value("upgrade3soul")));
        }
        Button("upgrade button").upgradequit();
        // Level 5 is the last one, so the upgrade screen does not open.
        PlayerPrefs.SetInt("swordupgrade0", 5);
        Button("upgrade button").upgradebuttonclick();
        Assert.False(Upgrade.gameObject.activeSelf);
        Choose("sword1");
        // sword1 is not owned, so its upgrade screen does not open either.
        Button("upgrade button").upgradebuttonclick();
        Assert.False(Upgrade.gameObject.activeSelf);
    }

    [Fact]
    public void APotionsUpgradeScreenShowsItsFinalHeal()
    {
        Scenes.Start("item", () => PlayerPrefs.SetInt("getpotion1", 1));
        Choose("potion1");
        Button("upgrade button").upgradebuttonclick();
        // For a potion, "next" shows Final heal: 10 now and 12 at the next level.
        Assert.Equal(("Final heal", "10", "12(amount+1)"), (Value("next"), Value("nowvalue"), Value("nextvalue")));
    }

    [Fact]
    public void TheFinalUpgradePaysRaisesTheLevelAndRefreshesTheItem()
    {
        // 8000 gold covers the first upgrade (3000, no souls). The 2 low souls fall short of the 3
        // the second upgrade needs.
        Scenes.Start("item", () => { PlayerPrefs.SetInt("Gold", 8000); PlayerPrefs.SetInt("lowsoul", 2); });
        Choose("sword0");
        Button("upgrade button").upgradebuttonclick();
        // Paying 3000 leaves 5000. The level becomes 1, the attack text refreshes to 24, the
        // screen closes and the button's sound plays.
        Button("upgrade button").finalupgradebuttonclick();
        Assert.Equal(1, PlayerPrefs.GetInt("swordupgrade0"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("24", Value("attack value"));
        Assert.False(Upgrade.gameObject.activeSelf);
        Assert.True(Scenes.Find<AudioSource>("upgrade button").isPlaying);
        Button("upgrade button").upgradebuttonclick();
        // The level 1 upgrade needs 3 low souls, so it is refused. Level and gold stay the same
        // and the screen stays open.
        Button("upgrade button").finalupgradebuttonclick();
        Assert.Equal(1, PlayerPrefs.GetInt("swordupgrade0"));
        Assert.Equal(5000, PlayerPrefs.GetInt("Gold"));
        Assert.True(Upgrade.gameObject.activeSelf);
    }
}
