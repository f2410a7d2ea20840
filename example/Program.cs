// Starts the game in the stand-in for Unity: a fresh profile in the main scene, hunt, the orc's easy stage, and a fight.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // Six frames of 1/60 s (0.1 × 60) run Awake and Start on the scene's scripts before any
        // button is pressed.
        Engine.Run(0.1f);
        Scenes.Find<mainmenubutton>("mainmenu").hunt();
        // A scene asked for only takes over at the start of the next frame, so this frame is
        // needed before the printed name changes.
        Engine.Frame();
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        Scenes.Find<listbutton>("orc").easystage();
        Engine.Frame();
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);

        player player = Scenes.Find<player>("player");
        enemy body = Scenes.Find<enemy>("orc body");
        Transform canvas = GameObject.Find("Canvas").transform;
        Func<string, bool> shown = menu => canvas.Find(menu).gameObject.activeSelf;
        Func<bool> over = () => shown("winmenu") || shown("losemenu") || Application.quitted;
        // At most 180 seconds of 60 steps each; both loops stop once an end menu shows or the
        // application has quit, so the last second printed may be short.
        for (int second = 1; second <= 180 && !over(); second++)
        {
            for (int frame = 0; frame < 60 && !over(); frame++) Fight.Step();
            Console.WriteLine($"{second,3}s  player hp {player.hp,6:F1}  stamina {player.stamina,6:F1}  orc hp {body.hp,6:F1}");
        }
        string end = shown("winmenu") ? "the player won: " + canvas.Find("winmenu").Find("Gold").GetComponent<UnityEngine.UI.Text>().text
            : shown("losemenu") ? "the orc won" : "no end within the time";
        Console.WriteLine(end);
        // Keys that were never set read as 0.
        Console.WriteLine($"Gold {PlayerPrefs.GetInt("Gold")}, low souls {PlayerPrefs.GetInt("lowsoul")}");
    }
}
