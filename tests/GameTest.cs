using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test runs the host from the main menu in a working folder of its own and reads
/// what it prints and the files that the game writes there.</summary>
public abstract class GameTest : IDisposable
{
    protected const string ModeFile = "Mode.txt";
    protected const string SelectionFile = "BuildSelInfo.txt";
    protected const string ScoreFile = "TopScores.txt";
    protected const string TourScoreFile = "TopBldgScore.txt";
    protected const string LimitFile = "TimeLimit.txt";

    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    private readonly string folder = Directory.CreateTempSubdirectory("campus").FullName;

    protected GameTest()
    {
        Directory.SetCurrentDirectory(folder);
        Console.SetOut(output);
        Engine.Reset();
        MainPlayer.Inventory.Clear();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) Host.Execute(command);
        return output.ToString();
    }

    protected static string[] Lines(string file) { return File.ReadAllLines(file); }

    /// <summary>Writes a record table: each row "NAME MIN SEC HUNDREDTHS" as four lines.</summary>
    protected static void WriteTable(string file, params string[] rows)
    {
        File.WriteAllLines(file, string.Join(" ", rows).Split(' '));
    }

    /// <summary>Enters the campus through the building menu with these buildings chosen.</summary>
    protected string StartTour(params string[] buildings)
    {
        Host.Start();
        Run("click Virtual Tour");
        foreach (string building in buildings) Run("click " + building);
        return Run("click Start Game");
    }

    /// <summary>Enters the campus through the scavenger menu. Two items may share a spawn point,
    /// so unless asked not to, the items are then set apart to be faced one at a time.</summary>
    protected string StartHunt(string limit, bool spread = true)
    {
        Host.Start();
        string printed = Run("click Scavenger Hunt", "click " + limit, "click Start Game");
        for (int i = 0; spread && i < Scenes.Items.Length; i++)
            GameObject.Find(Scenes.Items[i] + "(Clone)").transform.position = new Vector3(10 + 20 * i, 0, 300);
        return printed;
    }

    /// <summary>Faces the item, grabs it, waits for it to arrive and stores it.</summary>
    protected string Store(string item)
    {
        return Run("goto " + item + "(Clone)", "key y", "wait 0.2", "key t");
    }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(folder, true);
    }
}
