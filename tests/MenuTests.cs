/*
 * Checks the main scene's menus and the small screens around them: first-launch defaults and the
 * first dialog, the language choice, main-menu and hunt-list navigation, and the option toggles.
 * It also covers components that copy prefs to the screen, set prefs, swap art or scroll credits.
 * Most tests start the main scene, call a component's button method directly, then read
 * PlayerPrefs, activeSelf flags or the active scene's name. Scene loads take effect only after a
 * frame, which is why the Scene helper runs one before reading the name.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static Transform Canvas => GameObject.Find("Canvas").transform;

    /// <summary>
    /// Runs a frame first so a LoadScene requested by a tap has finished; for example hunt()
    /// followed by Scene() returns "huntlist".
    /// </summary>
    static string Scene()
    {
        Engine.Frame();
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void FirstLaunchSetsTheStartingStatsAndShowsTheFirstDialog()
    {
        Scenes.Start();
        // A first launch writes the starting values: damage 10, speed 1.0, the first sword owned,
        // the first potion craftable and a stat cost of 100.
        Assert.Equal(10, PlayerPrefs.GetInt("DMG"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("statspeed"));
        Assert.Equal(1, PlayerPrefs.GetInt("getsword0"));
        Assert.Equal(1, PlayerPrefs.GetInt("canmakepotion0"));
        Assert.Equal(100, PlayerPrefs.GetInt("statcost"));
        Assert.True(Canvas.Find("first").gameObject.activeSelf);
    }

    [Fact]
    public void ALaterStartChangesNothingAndShowsNothing()
    {
        Scenes.Start();
        // The changed DMG survives the reload, so the defaults are written once and not on every
        // start of main.
        PlayerPrefs.SetInt("DMG", 20);
        SceneManager.LoadScene("main");
        Engine.Frame();
        Assert.Equal(20, PlayerPrefs.GetInt("DMG"));
        Assert.False(Canvas.Find("first").gameObject.activeSelf);
    }

    [Fact]
    public void TheLanguageChosenPicksTheTextsAndTheTutorial()
    {
        Scenes.Start();
        var first = Scenes.Find<first>("first");
        // english stores language 0 and korean stores 1; the last choice, korean, is what
        // languagetext and yes() then use.
        Scenes.Find<language>("firstlanguage").english();
        Assert.Equal(0, PlayerPrefs.GetInt("language"));
        Scenes.Find<language>("firstlanguage").korean();
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        GameObject text = Scenes.Text("greeting", Canvas.gameObject);
        Scenes.Add<languagetext>(text, l => { l.english = "Hello"; l.korean = "안녕"; });
        // languagetext picks its text on a frame, here the Korean one for language 1.
        Engine.Frame();
        Assert.Equal("안녕", text.GetComponent<Text>().text);
        first.yes();
        Assert.Equal("tutorialkorean", Scene());
    }

    [Fact]
    public void TheFirstDialogWaitsTwoFramesThenLeavesTheLanguageChoice()
    {
        Scenes.Start();
        var first = Scenes.Find<first>("first");
        // Taps in the dialog's first two frames are ignored, so this call leaves the language
        // panel in place.
        first.quitlanguage();
        Assert.NotNull(GameObject.Find("firstlanguage"));
        // 0.05 s covers three frames, so the dialog now takes the call, removes the language panel
        // and shows its own text.
        Engine.Run(0.05f);
        first.quitlanguage();
        Assert.Null(GameObject.Find("firstlanguage"));
        Assert.True(Canvas.Find("first").Find("Text").gameObject.activeSelf);
        first.no();
        Assert.False(Canvas.Find("first").gameObject.activeSelf);
    }

    /// <summary>
    /// Starts main fresh, sets the language and runs one frame, which is enough for the menu to
    /// accept taps; returns the scene the tap loaded.
    /// </summary>
    static string Tap(Action<mainmenubutton> tap, int language = 0)
    {
        Scenes.Start();
        PlayerPrefs.SetInt("language", language);
        Engine.Frame();
        tap(Scenes.Find<mainmenubutton>("mainmenu"));
        return Scene();
    }

    [Fact]
    public void TheMainMenuOpensEachScene()
    {
        Assert.Equal("huntlist", Tap(m => m.hunt()));
        Assert.Equal("stat", Tap(m => m.stat()));
        Assert.Equal("item", Tap(m => m.item()));
        Assert.Equal("tutorialenglish", Tap(m => m.tutorial()));
        // The tutorial scene follows the language pref: 0 gives the English one and 1 the Korean
        // one.
        Assert.Equal("tutorialkorean", Tap(m => m.tutorial(), 1));
        Assert.Equal("credit", Tap(m => m.creditbutton()));
        // moverightup runs before quit so that the save file written on quit can be checked for
        // optionmove 3.
        Assert.Equal("main", Tap(m => { m.moverightup(); m.quit(); }));
        Assert.True(Application.quitted);
        // quit writes the prefs to the save file, including the first-launch flag set when main
        // started.
        string saved = System.IO.File.ReadAllText("playerprefs.txt");
        Assert.Contains("first\tint\t1", saved);
        Assert.Contains("optionmove\tint\t3", saved);
    }

    [Fact]
    public void TheMainMenuIgnoresTapsInItsFirstTwoFrames()
    {
        Scenes.Start();
        var menu = Scenes.Find<mainmenubutton>("mainmenu");
        // No frame has run yet, so none of the three taps acts.
        menu.hunt();
        menu.quit();
        menu.option();
        Assert.Equal("main", Scene());
        Assert.False(Application.quitted);
        Assert.False(Canvas.Find("optionmenu").gameObject.activeSelf);
    }

    [Fact]
    public void TheOptionsSetTheirPrefsAndTheMusicMark()
    {
        Scenes.Start();
        Engine.Frame();
        var menu = Scenes.Find<mainmenubutton>("mainmenu");
        GameObject mark = Canvas.Find("optionmenu").Find("musicbutton").Find("x").gameObject;
        // The mark follows the pref when the option panel opens: music 1 shows it.
        PlayerPrefs.SetInt("music", 1);
        menu.option();
        Assert.True(Canvas.Find("optionmenu").gameObject.activeSelf);
        Assert.True(mark.activeSelf);
        // Each press flips music between 1 and 0 and the mark with it.
        menu.optionmusicbutton();
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(mark.activeSelf);
        menu.optionmusicbutton();
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(mark.activeSelf);
        (Action, string, int)[] options =
        {
            (menu.optionjoyattack, "optionattack", 1), (menu.optionbuttonattack, "optionattack", 0),
            (menu.rollingclick, "optionrolling", 1), (menu.rollingdown, "optionrolling", 0),
            (menu.otherclick, "optionother", 1), (menu.otherdown, "optionother", 0),
            (menu.moveup, "optionmove", 1), (menu.moveright, "optionmove", 2), (menu.moverightup, "optionmove", 3), (menu.movefirst, "optionmove", 0),
        };
        // Each row holds a button, the pref it writes and the expected value; movefirst comes
        // last, so the loop leaves optionmove back at 0.
        foreach (var (tap, pref, value) in options)
        {
            tap();
            Assert.Equal(value, PlayerPrefs.GetInt(pref));
        }
        menu.optionback();
        Assert.False(Canvas.Find("optionmenu").gameObject.activeSelf);
    }

    [Fact]
    public void TheHuntListDimsAndRefusesALockedStage()
    {
        Scenes.Start("huntlist");
        var orc = Scenes.Find<listbutton>("orc");
        Transform hard = GameObject.Find("orc").transform.Find("hard"), easy = GameObject.Find("orc").transform.Find("easy");
        // The hard stage is locked while orc is 0, so its button and label are drawn at half alpha
        // and the easy button at full.
        Assert.Equal(0.5f, hard.GetComponent<Image>().color.a);
        Assert.Equal(0.5f, hard.Find("Text").GetComponent<Text>().color.a);
        Assert.Equal(1f, easy.GetComponent<Image>().color.a);
        // A locked hard stage ignores the tap; once orc is 1 the same tap loads orc2.
        orc.hardstage();
        Assert.Equal("huntlist", Scene());
        PlayerPrefs.SetInt("orc", 1);
        orc.hardstage();
        Assert.Equal("orc2", Scene());
    }

    [Fact]
    public void TheHuntListOpensAStageAndGoesBack()
    {
        Scenes.Start("huntlist");
        Scenes.Find<listbutton>("orc").easystage();
        Assert.Equal("orc1", Scene());
        Scenes.Start("huntlist");
        Scenes.Find<listbutton>("orc").Quit();
        Assert.Equal("main", Scene());
        // A separate quitbutton on a bare object also returns to main.
        Scenes.Add<quitbutton>(Scenes.Obj("quit")).Quit();
        Assert.Equal("main", Scene());
    }

    [Fact]
    public void TheMainArtShowsTheDarkLordOnlyBetweenTheMoaiAndHisDefeat()
    {
        var orc = new Sprite();
        var dark = new Sprite();
        // Starts a fresh main, sets the two story prefs before the art's first frame and returns
        // the sprite it chose.
        Sprite Art(int moai, int darklord)
        {
            Scenes.Start();
            PlayerPrefs.SetInt("infest moai", moai);
            PlayerPrefs.SetInt("dark lord", darklord);
            GameObject art = Scenes.Obj("art");
            Scenes.Add<Image>(art);
            Scenes.Add<ilustchange>(art, i => { i.orcilust = orc; i.darkilust = dark; });
            Engine.Frame();
            return art.GetComponent<Image>().sprite;
        }
        // The dark art shows for moai counts 1 and 2 while dark lord is 0; with moai at 0, or dark
        // lord at 1, the orc art shows.
        Assert.Same(orc, Art(0, 0));
        Assert.Same(dark, Art(1, 0));
        Assert.Same(orc, Art(1, 1));
        Assert.Same(dark, Art(2, 0));
    }

    [Fact]
    public void SavedValuesShowOnScreenAndStayCurrent()
    {
        Scenes.Start();
        Text gold = Scenes.Text("gold", Canvas.gameObject).GetComponent<Text>();
        // handred multiplies the int by 100 before showing it, and inttruefloatfalse picks GetInt;
        // the speed text leaves it unset and shows the float statspeed 1 as "1".
        Scenes.Add<playerpreftext>(gold.gameObject, p => { p.basictext = "G:"; p.playerprefname = "Gold"; p.inttruefloatfalse = true; p.handred = true; });
        Text speed = Scenes.Text("speed", Canvas.gameObject).GetComponent<Text>();
        Scenes.Add<playerpreftext>(speed.gameObject, p => { p.basictext = "SPD "; p.playerprefname = "statspeed"; });
        Engine.Frame();
        Assert.Equal("G:0", gold.text);
        Assert.Equal("SPD 1", speed.text);
        // The text is refreshed each frame, so Gold 7 shows as "G:700".
        PlayerPrefs.SetInt("Gold", 7);
        Engine.Frame();
        Assert.Equal("G:700", gold.text);
    }

    [Fact]
    public void ThePrefToolSetsOrDeletesPrefsAtStart()
    {
        Scenes.Start();
        // setit, seti and setint write an int pref, and setft, setf and setfloat write a float
        // pref, when the component starts.
        Scenes.Add<playerprefmanager>(Scenes.Obj("prefs"), p => { p.setit = true; p.seti = "Gold"; p.setint = 5000; p.setft = true; p.setf = "stathp"; p.setfloat = 2; });
        Engine.Frame();
        Assert.Equal(5000, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("stathp"));
        // alldel clears every pref, including the first-launch flag.
        Scenes.Add<playerprefmanager>(Scenes.Obj("delete"), p => p.alldel = true);
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("first"));
    }

    [Fact]
    public void TheCreditsRiseOneUnitAFrame()
    {
        Scenes.Start();
        GameObject credits = Scenes.Obj("credits");
        Scenes.Add<credit>(credits);
        // Three frames run in 0.05 s, so rising one unit a frame puts the credits at y = 3.
        Engine.Run(0.05f);
        Assert.Equal(3f, credits.transform.position.y, 3);
    }
}
