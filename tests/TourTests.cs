/*
 * Covers the virtual tour: the timer counting up, highlights kept only for the chosen buildings,
 * billboard text, the information overlay opened by a click near a billboard, and recording the
 * finishing time in the tour record file. MenuNames follows the building menu order, so index i
 * matches both SelBuilding i and Scenes.Billboards i.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TourTests : GameTest
{
    private static readonly string[] MenuNames = {
        "Ansari Business Building", "Clark Administration Building", "Fradsen", "Getchell Library",
        "Ross Hall", "Jones Building", "Laxalt", "Laxalt Mineral Research", "Lincoln Building",
        "Mackay Mines", "Mackay Science", "Morill Hall", "Travis", "Schulich",
        "Schrugham Engineering-Mining", "Mack Social Science" };

    [Fact]
    public void TourStartsTheTimerKeepsTheChosenHighlightsAndCounts()
    {
        string printed = StartTour("Ross Hall", "Mack Social Science");
        Assert.Contains("Box: 00:00:000", printed);
        Assert.Contains("Building Count: 2", printed);
        Assert.DoesNotContain("Exception", printed);
        // Only the highlights of the chosen buildings, index 4 and 15, survive the start.
        Assert.Equal(new[] { 4, 15 }, Enumerable.Range(0, 18).Where(i => GameObject.Find("SelBuilding" + i) != null));
        Assert.Contains("Box: 00:01:0", Run("wait 1"));
    }

    [Fact]
    public void EachBillboardHoldsItsOwnSectionsWhole()
    {
        StartTour("Ross Hall");
        for (int i = 0; i < Scenes.Billboards.Length; i++)
        {
            DisplayBuildingInfo info = Find<DisplayBuildingInfo>(Scenes.Billboards[i]);
            Assert.Equal(MenuNames[i], info.bldgName);
            // Each billboard's name is the menu name at the same index, and both sentences are
            // built around that name and its department.
            Assert.Matches("^" + MenuNames[i] + " is a campus building for [a-z ]+ classes and offices\\.$", info.about);
            Assert.Matches("^" + info.dept + " has its main office in " + MenuNames[i] + "\\.$", info.aboutDept);
        }
        Assert.Equal("Campus Buildings", Find<TextMesh>("BuildingName").text);
    }

    [Fact]
    public void VisitingABillboardShowsItsInformationFrozenUntilContinue()
    {
        StartTour("Ross Hall", "Travis");
        // Facing the billboard shows the prompt, and a click opens the overlay and freezes the
        // game.
        Assert.Contains("Box: Press Mouse click 1", Run("goto RossBillboard"));
        string overlay = Run("mouse");
        Assert.Contains("Label: Ross Hall\nLabel: Ross Hall is a campus building", overlay);
        Assert.Contains("Label: Student Services\nLabel: Student Services has its main office in Ross Hall.", overlay);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find<MouseLook>("Main Camera").enabled);

        // Continue unfreezes the game and removes the highlight of the visited building.
        Run("click Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find<MouseLook>("Main Camera").enabled);
        Assert.Null(GameObject.Find("SelBuilding4"));
        Run("mouse", "click Continue", "wait 0.1");
        Assert.Equal(1, Time.timeScale);

        Transform player = GameObject.Find("Main Camera").transform;
        Run("goto TravisBillboard");
        // Stepping 10 units back moves out of range, so no prompt is shown, the click opens
        // nothing and the unvisited building's highlight remains.
        player.position = player.position - player.forward * 10;
        Assert.DoesNotContain("Press Mouse click 1", Run("wait 0.02", "mouse"));
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(GameObject.Find("SelBuilding12"));
    }

    [Fact]
    public void AFasterTourIsRecordedAtItsRank()
    {
        WriteTable(TourScoreFile, "Ann 0 0 1", "Bob 1 0 0", "Cid 2 0 0", "Dee 3 0 0", "Eve 4 0 0");
        StartTour("Ross Hall", "Travis");
        Run("goto RossBillboard", "mouse", "click Continue", "goto TravisBillboard", "mouse");
        // Visiting both chosen buildings ends the tour, and a time under a minute ranks second.
        Assert.Contains("on raking 2", Run("click Continue"));
        Assert.Equal(0, Time.timeScale);
        // The name field drops everything but letters, digits and spaces, so "J@o 2!" becomes "Jo
        // 2".
        Assert.Contains("TextField: Jo 2", Run("type J@o 2!"));
        string table = Run("click Continue");
        Assert.Contains("Box: Building Search Complete\\n Game Over", table);
        Assert.Contains("Label:  2.\t\t\t\t\t      Jo 2", table);

        string[] lines = Lines(TourScoreFile);
        // The new entry goes in at rank 2, the old rows shift down one place and the last is
        // dropped, so Cid's four lines now start at index 12.
        Assert.Equal(new[] { "Ann", "Jo 2", "Bob", "Cid", "Dee" }, Enumerable.Range(0, 5).Select(i => lines[4 * i]));
        Assert.Equal(new[] { "0", "0" }, lines.Skip(5).Take(2));
        Assert.Equal(new[] { "Cid", "2", "0", "0" }, lines.Skip(12).Take(4));

        Run("click Go To Main Menu");
        Assert.NotNull(GameObject.Find("Menu"));
    }

    [Fact]
    public void ASlowerTourShowsTheTableAndKeepsTheFile()
    {
        // Every row is only hundredths of a second, so no tour can beat the fifth, and the table
        // is shown with the file unchanged.
        WriteTable(TourScoreFile, "Ann 0 0 1", "Bob 0 0 2", "Cid 0 0 3", "Dee 0 0 4", "Eve 0 0 5");
        string[] before = Lines(TourScoreFile);
        StartTour("Ross Hall");
        string table = Run("goto RossBillboard", "mouse", "click Continue", "wait 0.02");
        Assert.DoesNotContain("New Completion time", table);
        Assert.Contains("Label:  5.\t\t\t\t\t       Eve\t\t\t\t\t00:00:005", table);
        Assert.Equal(before, Lines(TourScoreFile));
    }
}
