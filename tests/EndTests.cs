/*
 * Drives whole game scenes through the Scenes and Engine helpers and checks how a fight ends. A
 * boss kill, or an Escape after the enemy's death, pays gold and unlocks gear. The player's death
 * shows the lose menu, and the pause, music and tutorial screens stop or restore time. Each test
 * starts a scene, sets one piece of state directly (hp, life flags or prefs), advances frames,
 * then reads the Canvas menus, Time.timeScale and PlayerPrefs. The static helpers look objects up
 * again on every call, so they still work after a scene reload.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndTests
{
    static player Player => Scenes.Find<player>("player");
    static Transform Canvas => GameObject.Find("Canvas").transform;
    /// <summary>
    /// Reads activeSelf on the menu's own object, so a menu counts as shown from its own flag
    /// alone, whatever its parents are set to.
    /// </summary>
    static bool Shown(string menu) => Canvas.Find(menu).gameObject.activeSelf;
    static string GoldText => Canvas.Find("winmenu").Find("Gold").GetComponent<Text>().text;

    /// <summary>
    /// Pairs the key press with one frame so the scene's update code sees it before the test
    /// asserts.
    /// </summary>
    static void Escape()
    {
        Input.Press(KeyCode.Escape);
        Engine.Frame();
    }

    [Fact]
    public void KillingTheBossPaysUnlocksAndSavesAtTheEndOfItsDeath()
    {
        Scenes.Start("orc1");
        // The save file is deleted after the scene has started, so the file read at the end comes
        // from the save made by the win.
        File.Delete("playerprefs.txt");
        GameObject.Find("orc body").GetComponent<enemy>().hp = 0;
        // The win menu appears at the end of the boss's death rather than at once, so the test
        // waits up to two seconds for it.
        Assert.True(Engine.Run(2, () => Shown("winmenu")));
        Assert.Equal(0, Time.timeScale);
        // A first win pays 1000 gold, marks the boss's own pref (orc) as beaten and counts one
        // lowsoul.
        Assert.Equal((1000, 1, 1), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("orc"), PlayerPrefs.GetInt("lowsoul")));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("canmakesword1"), PlayerPrefs.GetInt("canmakepotion1")));
        Assert.Equal("1000G + lowsoul", GoldText);
        // The save file holds one tab-separated line of name, type and value per pref.
        Assert.Contains("orc\tint\t1", File.ReadAllLines("playerprefs.txt"));
    }

    [Fact]
    public void AWinBelowTheBestLevelPaysAThird()
    {
        foreach (string stage in new[] { "orc1", "dokkaebi", "goblin" })
        {
            Scenes.Start(stage);
            // A stage's enemy carries either a boss or a doubleboss component; dynamic lets
            // bossname be read from whichever one is there.
            dynamic boss = GameObject.Find("enemy").GetComponent<boss>() ?? (object)GameObject.Find("enemy").GetComponent<doubleboss>();
            GameObject.Find("enemy").SendMessage("winend");
            // Gold is 1000 again on every pass, so the assertions expect each Scenes.Start to
            // begin from empty prefs.
            Assert.Equal((1000, 1, "1000G + lowsoul"), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt(boss.bossname), GoldText));
            GameObject.Find("enemy").SendMessage("winend");
            // With the boss already beaten, a second win pays a third of 1000, truncated to 333,
            // giving 1000 + 333 = 1333, and still adds a lowsoul.
            Assert.Equal((1333, 2, "333G + lowsoul"), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("lowsoul"), GoldText));
            Assert.True(Shown("winmenu"));
        }
    }

    [Fact]
    public void EscapeAfterTheEnemysDeathGivesTheSameReward()
    {
        // Marking orc as beaten before the scene loads makes this win a repeat, so it pays 333
        // rather than 1000.
        Scenes.Start("orc1", () => PlayerPrefs.SetInt("orc", 1));
        // Clearing enemylife is what turns Escape into the win path instead of the pause menu.
        Player.enemylife = false;
        Escape();
        Assert.True(Shown("winmenu"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal((333, 1, "333G + lowsoul"), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("lowsoul"), GoldText));
        Assert.Equal(1, PlayerPrefs.GetInt("canmakesword1"));
        // A second Escape while the win menu is up pays nothing more.
        Escape();
        Assert.Equal((333, 1), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("lowsoul")));
    }

    [Fact]
    public void ThePlayersDeathStopsItAndShowsTheLoseMenu()
    {
        Scenes.Start("orc1");
        sword sword = Player.GetComponentInChildren<sword>();
        GameObject blade = Scenes.Obj("blade", sword.gameObject);
        Scenes.Add<weapenchild>(blade);
        sword.canattack = true;
        Player.hp = 0;
        Engine.Frame();
        Assert.False(Player.life || sword.canattack);
        // On death the blade's x and y scale drop to zero while z stays 1.
        Assert.Equal(new Vector3(0, 0, 1), blade.transform.localScale);
        Assert.True(Player.playerani.IsPlaying("die1"));
        Assert.True(Engine.Run(2, () => Shown("losemenu")));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EscapeAfterThePlayersDeathShowsTheLoseMenu()
    {
        Scenes.Start("orc1");
        // With life false, Escape leads to the lose menu and to neither the pause menu nor the win
        // menu.
        Player.life = false;
        Escape();
        Assert.True(Shown("losemenu"));
        Assert.False(Shown("menu") || Shown("winmenu"));
    }

    [Fact]
    public void ThePauseMenuResumesRestartsAndQuits()
    {
        Scenes.Start("orc1");
        Escape();
        Assert.True(Shown("menu"));
        Assert.Equal(0, Time.timeScale);
        Engine.Frame();
        var menu = Scenes.Find<menubutton>("menu");
        menu.resume();
        Assert.False(Shown("menu"));
        Assert.Equal(1, Time.timeScale);
        // Lowering hp first shows that restart reloads the scene with full hp (100) instead of
        // keeping the damage.
        Player.hp = 50;
        Escape();
        menu.restart();
        Engine.Frame();
        Assert.Equal(("orc1", 1f, 100f), (SceneManager.GetActiveScene().name, Time.timeScale, Player.hp));
        Escape();
        Engine.Frame();
        // The save file is removed so that its presence after quit shows the pause menu's quit
        // writes it.
        File.Delete("playerprefs.txt");
        Scenes.Find<menubutton>("menu").quit();
        Engine.Frame();
        Assert.Equal("main", SceneManager.GetActiveScene().name);
        Assert.True(File.Exists("playerprefs.txt"));
        Scenes.Start("orc1");
        // The gamemanager's own quit ends the application instead of going to the main scene.
        Scenes.Find<gamemanager>("Gamemanager").quit();
        Assert.True(Application.quitted);
    }

    [Fact]
    public void ThePauseMenusMusicButtonFlipsTheMusic()
    {
        Scenes.Start("orc1");
        Escape();
        Engine.Frame();
        var menu = Scenes.Find<menubutton>("menu");
        GameObject x = Canvas.Find("menu").Find("music button").Find("x").gameObject;
        Assert.False(x.activeSelf);
        menu.music();
        // Music pref 1 means muted: the x mark shows and the main camera's AudioSource is muted; a
        // second press reverses all three.
        Assert.Equal((1, true, true), (PlayerPrefs.GetInt("music"), x.activeSelf, Scenes.Find<AudioSource>("Main Camera").mute));
        menu.music();
        Assert.Equal((0, false, false), (PlayerPrefs.GetInt("music"), x.activeSelf, Scenes.Find<AudioSource>("Main Camera").mute));
    }

    [Fact]
    public void TheTutorialPagesStepBetweenTheEndsWithTimeStopped()
    {
        Scenes.Start("orc1");
        // The tutorial object starts inactive and tutorialopen is expected to activate it.
        GameObject tutorial = Scenes.Obj("tutorial", Canvas.gameObject, false);
        Image screen = Scenes.Add<Image>(Scenes.Obj("tutorial screen", tutorial));
        Sprite[] pages = new Sprite[17];
        for (int i = 0; i < pages.Length; i++) pages[i] = new Sprite();
        var pager = Scenes.Add<tutorialscreen>(tutorial, t => t.screenset = pages);
        var open = Scenes.Add<tutorialopen>(Scenes.Obj("tutorial button", Canvas.gameObject));
        Engine.Frame();
        open.open();
        Assert.Equal(0, Time.timeScale);
        Engine.Frame();
        Assert.Same(pages[0], screen.sprite);
        pager.back();
        Assert.Same(pages[0], screen.sprite);
        // Twenty presses over 17 pages stop at the last page (index 16), and back on page 0 stays
        // there, so paging clamps at both ends.
        for (int i = 0; i < 20; i++) pager.next();
        Assert.Same(pages[16], screen.sprite);
        pager.back();
        Assert.Same(pages[15], screen.sprite);
        pager.quit();
        Assert.False(tutorial.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // While the win menu is showing, open does nothing and time keeps running.
        Canvas.Find("winmenu").gameObject.SetActive(true);
        open.open();
        Assert.False(tutorial.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheTutorialBossSwingsInTurn()
    {
        Scenes.Start("tutorial");
        Animation ani = GameObject.Find("enemy").GetComponent<Animation>();
        // Each clip fires an event at its end, 0.5 s in: swing1 calls setattack2 and swing2 calls
        // setattack1, so each swing hands over to the other.
        ani.AddClip(Scenes.Clip(0.5f, (0.5f, "setattack2", null)), "tutorial swing1");
        ani.AddClip(Scenes.Clip(0.5f, (0.5f, "setattack1", null)), "tutorial swing2");
        // The first swing may take up to two seconds to begin; after that each handover is
        // expected within one second.
        Assert.True(Engine.Run(2, () => ani.IsPlaying("tutorial swing1")));
        Assert.True(Engine.Run(1, () => ani.IsPlaying("tutorial swing2")));
        Assert.True(Engine.Run(1, () => ani.IsPlaying("tutorial swing1")));
    }

    [Fact]
    public void AFinishedRewardedVideoGivesOnePotionMore()
    {
        Scenes.Start();
        var ad = Scenes.Add<ad>(Scenes.Obj("ad"));
        Engine.Frame();
        ad.adshow();
        Assert.Equal(0, PlayerPrefs.GetInt("adpotion"));
        // MakeReady queues one ad with the result it will report; with no ad ready the first
        // adshow gives nothing, and a skipped video gives nothing either.
        Advertisement.MakeReady("rewardedVideo", ShowResult.Skipped);
        ad.adshow();
        Assert.Equal(0, PlayerPrefs.GetInt("adpotion"));
        Advertisement.MakeReady("rewardedVideo", ShowResult.Finished);
        ad.adshow();
        Assert.Equal(1, PlayerPrefs.GetInt("adpotion"));
        Advertisement.MakeReady("rewardedVideo", ShowResult.Finished);
        // With a potion already banked, adshow leaves the ready ad unshown, so it is still ready
        // afterwards.
        ad.adshow();
        Assert.True(Advertisement.IsReady("rewardedVideo"));
    }
}
