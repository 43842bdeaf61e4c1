// The start's scenes: what the engine's scene files would hold, built in code. Objects are named as
// the scripts look them up, with the components and field values that the scripts ask for.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code when Host.Start or Engine.SceneLoader calls Load. When the
/// load comes from Application.LoadLevel, the previous scene's objects are already gone by the time
/// Load runs.
/// </summary>
public static class Scenes
{
    /// <summary>The billboards as InitializeGame names them, in the building menu's order.</summary>
    public static readonly string[] Billboards = {
        "AnsariBillboard", "ClarkAdminBillboard", "FradsenHumBillboard", "GretchellBillboard",
        "RossBillboard", "JonesBillboard", "LaxaltEngineeringBillboard", "LaxaltMineralResearchBillboard",
        "LincolnBillboard", "MacMinesBillboard", "MackeyScienceBillboard", "MorrilBillboard",
        "TravisBillboard", "SchulichLecHallBillboard", "SEMBillboard", "SocialScienceBillboard" };

    /// <summary>
    /// Order matters: Campus hands the six prefabs built from this list to item1 through item6 in
    /// this order, so Book becomes item1 and Paper becomes item6.
    /// </summary>
    public static readonly string[] Items = { "Book", "Laptop", "Cellphone", "Thumbdrive", "Camera", "Paper" };

    public static void Load(string name)
    {
        // An unknown name prints a message and builds nothing, which leaves the scene empty.
        switch (name)
        {
            case "Main_Menu": new GameObject("Menu").AddComponent<Menu>(); break;
            case "Virtual_TMenu": new GameObject("BuildingMenu").AddComponent<BuildingMenu>(); break;
            case "Scavenger_Hunt_Menu": new GameObject("ScavengerMenu").AddComponent<ScavengerMenu>(); break;
            case "Quad_Backup1": Campus(); break;
            default: Console.WriteLine("no scene named " + name); break;
        }
    }

    /// <summary>The campus. Everything stands more than 10 units from the next, and nothing stands
    /// on the line that the player first faces.</summary>
    private static void Campus()
    {
        for (int i = 0; i < Billboards.Length; i++)
        {
            // Billboards stand 20 units apart on the row z = 100: index 0 is at x = 10 and index
            // 15 at x = 310.
            GameObject billboard = Place(Billboards[i], 10 + 20 * i, 100);
            billboard.tag = "Buildings";
            billboard.AddComponent<Collider>();
            billboard.AddComponent<DisplayBuildingInfo>();
        }
        // At x = -50 the sign is off the billboard row. Every x used in Campus is either -50 or at
        // least 10, which keeps the player's first line of sight along x = 0 empty.
        GameObject sign = Place("BuildingName", -50, 100);
        sign.AddComponent<TextMesh>();
        sign.AddComponent<TextSettings>();
        for (int i = 0; i < 18; i++) Place("SelBuilding" + i, 10 + 20 * i, 130);
        // The numbering starts at 1, so i - 1 puts SpawnPoint1 at x = 10 and SpawnPoint30 at x =
        // 590.
        for (int i = 1; i <= 30; i++) Place("SpawnPoint" + i, 10 + 20 * (i - 1), 200);
        Place("ScavengerHuntItems", -50, 200);

        List<Transform> prefabs = new List<Transform>();
        foreach (string item in Items)
        {
            GameObject prefab = new GameObject(item) { tag = "Collectable" };
            // The prefab is deactivated before its components are added, so AddComponent sends
            // them no Awake, and Find, the raycast and the frame loop all skip it. Copies made by
            // Instantiate are active and get their Awake at that point.
            prefab.SetActive(false);
            prefab.AddComponent<Rigidbody>();
            prefab.AddComponent<Renderer>();
            prefab.AddComponent<Collider>();
            prefab.AddComponent<CollectableItem>();
            prefabs.Add(prefab.transform);
        }

        // Engine.UpdateMouse and Host.Walk find the player by this exact name. It starts at the
        // origin facing +z, which is the Transform's default.
        GameObject player = new GameObject("Main Camera");
        player.AddComponent<Camera>();
        player.AddComponent<MouseLook>();
        player.AddComponent<CharacterMotor>();
        player.AddComponent<MainPlayer>();
        player.AddComponent<PickUpObjects>();
        player.AddComponent<InventoryGUI>();
        player.AddComponent<MyControls>();
        DisplayMenu menu = player.AddComponent<DisplayMenu>();
        menu.day = new Material { name = "Day" };
        menu.night = new Material { name = "Night" };
        RenderSettings.skybox = menu.day;
        player.AddComponent<DisplayInfo>();
        player.AddComponent<OVRLensCorrection>().material = new Material();

        GameObject gui = new GameObject("GUI");
        gui.AddComponent<ItemCount>();
        gui.AddComponent<RecordCheck>();
        gui.AddComponent<ScavengerTimer>();
        gui.AddComponent<TourTimer>();
        gui.AddComponent<DisplayBuildingCount>();

        GameObject map = new GameObject("Map Camera");
        map.AddComponent<Camera>();
        map.AddComponent<MapControl>();

        InitializeGame game = new GameObject("Game").AddComponent<InitializeGame>();
        game.items = new List<Transform>();
        game.item1 = prefabs[0];
        game.item2 = prefabs[1];
        game.item3 = prefabs[2];
        game.item4 = prefabs[3];
        game.item5 = prefabs[4];
        game.item6 = prefabs[5];
    }

    private static GameObject Place(string name, float x, float z)
    {
        GameObject obj = new GameObject(name);
        // Every object stands on the ground plane y = 0, since Place takes only x and z.
        obj.transform.position = new Vector3(x, 0, z);
        return obj;
    }
}
