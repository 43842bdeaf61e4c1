/*
 * Checks the main menu and its two submenus: the mode each choice writes to the mode file,
 * counting, hiding and resetting building choices, the selection file written on start, the
 * scavenger record table and the stored time limit. Each test starts from Host.Start and moves
 * between menus with click commands.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuWritesTheModeAndOpensItsMenu()
    {
        Host.Start();
        Assert.Contains("Button: Reset Buildings", Run("click Virtual Tour"));
        // Virtual Tour writes "false" as the mode, and Scavenger Hunt writes "true".
        Assert.Equal("false", Lines(ModeFile)[0]);
        Assert.NotNull(GameObject.Find("BuildingMenu"));

        Run("click Back", "click Scavenger Hunt");
        Assert.Equal("true", Lines(ModeFile)[0]);
        Assert.NotNull(GameObject.Find("ScavengerMenu"));

        Run("click Back", "click Quit Game");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void BuildingMenuCountsHidesResetsAndStartsTheTour()
    {
        Host.Start();
        // Start Game stays hidden until at least one building is chosen.
        Assert.DoesNotContain("Start Game", Run("click Virtual Tour"));
        string[] five = { "Ansari Business Building", "Ross Hall", "Travis", "Schulich", "Mack Social Science" };
        // Only the text after the last title is kept, which is the last drawn menu, and it shows
        // five ticked toggles and a count of 5.
        string shown = Run(five.Select(b => "click " + b).ToArray()).Split("Label: Virtual Tour").Last();
        Assert.Contains("Label: 5\n", shown);
        Assert.Equal(5, shown.Split('\n').Count(line => line.StartsWith("Toggle: [x]")));
        Assert.DoesNotContain("Toggle: [ ]", shown);

        // Reset unticks all 16 buildings and sets the count back to 0.
        string reset = Run("click Reset Buildings");
        Assert.Contains("Label: 0\n", reset);
        Assert.Equal(16, reset.Split('\n').Count(line => line.StartsWith("Toggle: [ ]")));
        Run("click Back");
        Assert.NotNull(GameObject.Find("Menu"));

        Run("click Virtual Tour", "click Ross Hall", "click Mack Social Science", "click Start Game");
        string[] chosen = Lines(SelectionFile);
        Assert.Equal(16, chosen.Length);
        // The file has one line per menu building, in button order, so the two choices appear as
        // True at index 4 and 15.
        Assert.Equal(new[] { 4, 15 }, Enumerable.Range(0, 16).Where(i => chosen[i] == "True"));
        Assert.Equal(14, chosen.Count(line => line == "False"));
        Assert.NotNull(GameObject.Find("GUI"));
    }

    [Fact]
    public void ScavengerMenuShowsTheTableAndStoresTheLimit()
    {
        WriteTable(ScoreFile, "Ann 1 2 3", "Bob 2 0 0", "Cid 3 0 0", "Dee 4 0 0", "Eve 5 10 20");
        Host.Start();
        string menu = Run("click Scavenger Hunt");
        // Times are zero-padded as minutes, seconds and three-digit hundredths, so 1 2 3 is shown
        // as 01:02:003.
        Assert.Contains("Label:  1.\t\t\t\t\t       Ann\t\t\t\t\t01:02:003", menu);
        Assert.Contains("Label:  5.\t\t\t\t\t       Eve\t\t\t\t\t05:10:020", menu);
        Assert.Contains("[8 minutes]", Run("click 8 minutes"));

        Run("click Back");
        Assert.NotNull(GameObject.Find("Menu"));
        Run("click Scavenger Hunt", "click 8 minutes", "click Start Game");
        // The chosen limit is stored as the first line of the limit file, and the 8 minute choice
        // stores 3.
        Assert.Equal("3", Lines(LimitFile)[0]);
        Assert.NotNull(GameObject.Find("GUI"));
    }
}
