// The start: a console host that does the engine player's part for the campus scripts. It builds
// the scenes (Scenes.cs), runs the frames and turns typed commands into clicks, keys and walking.
using System;
using System.IO;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>Puts the game's files in place and loads the main menu.</summary>
    public static void Start()
    {
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
        {
            string path = Path.GetFileName(file);
            if (!File.Exists(path)) File.Copy(file, path);
        }
        Engine.SceneLoader = Scenes.Load;
        Scenes.Load("Main_Menu");
        Engine.RunFrame();
        PrintScreen();
    }

    /// <summary>Runs one command, then one frame more, and prints what that frame's GUI drew.</summary>
    public static void Execute(string command)
    {
        string[] parts = command.Trim().Split(new[] { ' ' }, 2);
        string argument = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "click": Engine.Click(argument); Engine.RunFrame(); if (Engine.InputMissed) Console.WriteLine("no control shows \"" + argument + "\""); break;
            case "type": Engine.Type(argument); Engine.RunFrame(); if (Engine.InputMissed) Console.WriteLine("no text field on screen"); break;
            case "button":
            case "key": Engine.Press(argument); Engine.RunFrame(); break;
            case "goto": Walk(argument); Engine.RunFrame(); break;
            case "mouse": Engine.ClickMouse(); Engine.RunFrame(); break;
            case "wait":
                float seconds;
                if (!float.TryParse(argument, out seconds)) { Console.WriteLine("wait takes seconds"); return; }
                for (int i = 0; i < Math.Max(1, (int)(seconds * 50)); i++) Engine.RunFrame();
                break;
            default: Console.WriteLine("commands: click TEXT, type TEXT, button NAME, key K, goto NAME, mouse, wait SECONDS"); return;
        }
        if (Engine.QuitRequested) return;
        Engine.RunFrame();
        PrintScreen();
    }

    private static void PrintScreen()
    {
        Engine.Controls.ForEach(control => Console.WriteLine(control.Replace("\n", "\\n")));
    }

    /// <summary>The player walks to stand 5 units in front of the object, facing it.</summary>
    private static void Walk(string name)
    {
        GameObject target = GameObject.Find(name);
        GameObject player = GameObject.Find("Main Camera");
        if (target == null || player == null)
        {
            Console.WriteLine("no object named " + name);
        }
        else if (!player.GetComponent<MouseLook>().enabled || !player.GetComponent<CharacterMotor>().enabled)
        {
            Console.WriteLine("the player is frozen and can't walk");
        }
        else
        {
            Vector3 towards = (target.transform.position - player.transform.position).normalized;
            if (towards.magnitude == 0) towards = player.transform.forward;
            player.transform.position = target.transform.position - towards * 5;
            player.transform.forward = towards;
            Console.WriteLine("at " + player.transform.position + ", facing " + name);
        }
    }
}
