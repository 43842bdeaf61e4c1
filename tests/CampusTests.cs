/*
 * Drives the campus scene through GameTest's Run commands and checks the printed GUI text,
 * Time.timeScale, the enabled flags of the player's components and which scene objects exist. Most
 * tests first enter the campus with StartTour or StartHunt, so later commands act on the loaded
 * player object named "Main Camera". The last test skips the scenes: it builds bare GameObjects,
 * calls public methods directly and reads private BuildingCheckList fields by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CampusTests : GameTest
{
    [Fact]
    public void PauseMenuFreezesPrintsSwitchesTheSkyAndExits()
    {
        // StartHunt spreads the items apart by default so that a goto faces only one, and Store
        // leaves the book in the inventory so Print Inventory has something to list.
        StartHunt("5 minutes");
        Store("Book");
        Assert.Contains("Box: Main Menu\nButton: Continue\nButton: Print Inventory\nButton: Switch Night/Day\nButton: Exit", Run("button ToggleMenu"));
        // Opening the menu sets the time scale to zero, and the goto that follows shows that
        // movement is refused while it stays frozen.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("the player is frozen", Run("goto Laptop(Clone)"));
        Assert.Contains("Object 1:  Book(Clone)", Run("click Print Inventory"));

        // The pause component lives on the player and holds both skybox materials, so the checks
        // compare references with Assert.Same.
        DisplayMenu pause = Find<DisplayMenu>("Main Camera");
        Run("click Switch Night/Day");
        // The button alternates: the first click sets the night skybox and the second restores
        // day.
        Assert.Same(pause.night, RenderSettings.skybox);
        Run("click Switch Night/Day");
        Assert.Same(pause.day, RenderSettings.skybox);

        // Continue must bring the time scale back to 1 and re-enable the motor that the menu
        // turned off.
        Run("click Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find<CharacterMotor>("Main Camera").enabled);
        // The menu is opened again because Continue closed it, and Exit returns to the main menu
        // scene, which is recognised by its "Menu" object.
        Run("button ToggleMenu", "click Exit");
        Assert.NotNull(GameObject.Find("Menu"));
    }

    [Fact]
    public void ViewControlsFreezeTheLookAndToggleTheInventory()
    {
        StartTour("Ross Hall");
        Run("button DisableView");
        Assert.False(Find<MouseLook>("Main Camera").enabled || Find<CharacterMotor>("Main Camera").enabled);
        Assert.Contains("the player is frozen", Run("goto RossBillboard"));
        Run("button DisableView");
        Assert.True(Find<MouseLook>("Main Camera").enabled && Find<CharacterMotor>("Main Camera").enabled);

        // Each press flips the inventory window, so it is hidden after the first press and shown
        // after the second.
        Assert.DoesNotContain("Window: Inventory", Run("button Inventory Enable"));
        Assert.Contains("Window: Inventory", Run("button Inventory Enable"));

        // Held over two physics steps, each button toggles once.
        for (int i = 0; i < 2; i++)
        {
            // Pressing each button in two frames in a row still flips each one only once, so the
            // shown inventory becomes hidden and the enabled view becomes disabled.
            Engine.Press("Inventory Enable");
            Engine.Press("DisableView");
            Engine.RunFrame();
        }
        Assert.DoesNotContain("Window: Inventory", Run("wait 0.02"));
        Assert.False(Find<MouseLook>("Main Camera").enabled);
    }

    [Fact]
    public void MinimapFollowsThePlayerFromAbove()
    {
        StartTour("Ross Hall");
        Camera map = Find<Camera>("Map Camera");
        Transform player = GameObject.Find("Main Camera").transform;
        Assert.True(map.orthographic);
        // Its depth is one above the player's camera so the map is drawn on top of the view.
        Assert.Equal(player.camera.depth + 1, map.depth);
        Run("goto TravisBillboard");
        // After the move, the map camera sits 40 units straight above the player.
        Assert.Equal(player.position + new Vector3(0, 40, 0), map.transform.position);

        MapControl control = Find<MapControl>("Map Camera");
        // toggleMap flips the camera's enabled flag, and once the map is back on, its rect starts
        // at 70% of the screen width, for example 700 on a 1000-pixel screen.
        control.toggleMap();
        Assert.False(map.enabled);
        control.toggleMap();
        Assert.True(map.enabled);
        Assert.Equal(Screen.width * 0.7f, map.pixelRect.x);
    }

    [Fact]
    public void TheFacedObjectsNameIsShown()
    {
        StartTour("Ross Hall");
        // With nothing faced yet, the name box shows no name that starts with a letter.
        Assert.DoesNotMatch("Box: [A-Za-z]", Run("wait 0.02"));
        Assert.Contains("Box: RossBillboard", Run("goto RossBillboard"));
    }

    [Fact]
    public void LensCorrectionIsOffWithoutImageEffectsAndFillsItsMaterial()
    {
        StartTour("Ross Hall");
        OVRLensCorrection lens = Find<OVRLensCorrection>("Main Camera");
        Assert.False(lens.enabled);
        // _Scale is set before GetMaterial so that the filled material carries it, while centre,
        // input scale and warp get the fixed values checked below.
        lens._Scale = new Vector2(2, 3);
        Material material = lens.GetMaterial();
        Assert.Same(lens.material, material);
        Assert.Equal(new Vector4(0.5f, 0.5f, 0, 0), material.GetVector("_Center"));
        Assert.Equal(new Vector4(2, 3, 0, 0), material.GetVector("_Scale"));
        Assert.Equal(new Vector4(1, 1, 0, 0), material.GetVector("_ScaleIn"));
        Assert.Equal(new Vector4(1, 0, 0, 0), material.GetVector("_HmdWarpParam"));
    }

    [Fact]
    public void PublicCallsThatNoScriptMakesDoWhatTheirCodeSays()
    {
        // A bare object carrying the three components is enough to test these calls without
        // loading a scene.
        GameObject player = new GameObject("Main Camera");
        MouseLook look = player.AddComponent<MouseLook>();
        CharacterMotor motor = player.AddComponent<CharacterMotor>();
        MainPlayer main = player.AddComponent<MainPlayer>();
        main.disableView();
        Assert.False(look.enabled || motor.enabled);
        main.enableView();
        Assert.True(look.enabled && motor.enabled);

        GameObject a = new GameObject("A"), b = new GameObject("B"), c = new GameObject("C");
        // addObject inserts at the given index: a goes to 0, b at 0 pushes a to 1, and c at 1
        // gives b, c, a.
        main.addObject(a, 0);
        main.addObject(b, 0);
        main.addObject(c, 1);
        Assert.Equal(new[] { b, c, a }, MainPlayer.Inventory);
        main.dumpInventory();
        Assert.Empty(MainPlayer.Inventory);

        BuildingCheckList list = new GameObject("List").AddComponent<BuildingCheckList>();
        // appendBuilding throws until initBillboard has created the list.
        Assert.Throws<NullReferenceException>(() => list.appendBuilding("Ross Hall"));
        list.initBillboard();
        list.appendBuilding("Ross Hall");
        // setBuildingCount(3) sizes the found flags to three, all false.
        list.setBuildingCount(3);
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        Assert.Equal(new[] { "Ross Hall" }, (List<string>)typeof(BuildingCheckList).GetField("billboard", flags).GetValue(list));
        Assert.Equal(new bool[3], (bool[])typeof(BuildingCheckList).GetField("isFound", flags).GetValue(list));

        ExtractBuildingInformation extract = new ExtractBuildingInformation();
        string room = "none";
        // The first capture of the first match, 101, is written to room, and a text with no match
        // leaves the earlier value in place.
        extract.getMatch("Room 101, Room 202", "Room (\\d+)", ref room);
        Assert.Equal("101", room);
        extract.getMatch("no rooms here", "Room (\\d+)", ref room);
        Assert.Equal("101", room);
    }
}
