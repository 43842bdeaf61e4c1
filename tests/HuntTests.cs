/*
 * Covers the scavenger hunt: where items spawn, what happens to the building highlights and spawn
 * markers, grabbing, releasing and storing items, taking them back out of the inventory slots,
 * recording a finish in the score file, and the countdown ending the game. Most tests enter
 * through StartHunt and play with Run commands. One test reloads the scene and calls the private
 * spawnItems by reflection, passing Draws so that every random choice is fixed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HuntTests : GameTest
{
    [Fact]
    public void HuntSpawnsTheItemsRemovesTheMarkersAndCountsDown()
    {
        // spread is turned off so the items stay where they spawned and can be checked against the
        // printed sectors.
        string printed = StartHunt("8 minutes", spread: false);
        MatchCollection spawned = Regex.Matches(printed, "Item ([0-5]) is in sector ([1-5]) spawnpoint ([1-6])\\.");
        Assert.Equal(6, spawned.Count);
        foreach (Match m in spawned)
        {
            // Spawn points are numbered six per sector, so sector s, point p is point p + 6(s -
            // 1); for example sector 2, point 3 is point 9, which is expected at x = 10 + 20 * 8 =
            // 170.
            int point = int.Parse(m.Groups[3].Value) + 6 * (int.Parse(m.Groups[2].Value) - 1);
            Vector3 at = GameObject.Find(Scenes.Items[int.Parse(m.Groups[1].Value)] + "(Clone)").transform.position;
            Assert.Equal(new Vector3(10 + 20 * (point - 1), 0, 200), at);
        }
        // In hunt mode every building highlight and every spawn marker is removed.
        Assert.All(Enumerable.Range(0, 18), i => Assert.Null(GameObject.Find("SelBuilding" + i)));
        Assert.All(Enumerable.Range(1, 30), i => Assert.Null(GameObject.Find("SpawnPoint" + i)));
        // An 8 minute limit starts at 08:00:000 and counts down, so one second later the display
        // shows 07:5.
        Assert.Contains("Box: 08:00:000", printed);
        Assert.Contains("Box: 07:5", Run("wait 1"));

        // Sector 1 already holds two items, so the third drawn there goes to the sector drawn again.
        Engine.Reset();
        // Loading the scene directly skips the menus, so the items list is filled here from the
        // six item fields before spawning.
        Scenes.Load("Quad_Backup1");
        InitializeGame game = Find<InitializeGame>("Game");
        game.items.AddRange(new[] { game.item1, game.item2, game.item3, game.item4, game.item5, game.item6 });
        Vector3 ninth = GameObject.Find("SpawnPoint9").transform.position;
        // SpawnPoint9 is sector 2, point 3 under the six-per-sector numbering, so the cellphone
        // ending there shows that the redrawn sector was used.
        typeof(InitializeGame).GetMethod("spawnItems", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(game, new object[] { new Draws(1, 1, 1, 2, 1, 3, 2, 3, 1, 4, 1, 5, 1) });
        Assert.Equal(ninth, GameObject.Find("Cellphone(Clone)").transform.position);
    }

    /// <summary>Hands out the given numbers in turn.</summary>
    private class Draws : System.Random
    {
        /// <summary>
        /// Next ignores its bounds and dequeues, so a queue that runs out throws
        /// InvalidOperationException; the given numbers must cover every draw.
        /// </summary>
        private readonly Queue<int> next;
        public Draws(params int[] numbers) { next = new Queue<int>(numbers); }
        public override int Next(int minValue, int maxValue) { return next.Dequeue(); }
    }

    [Fact]
    public void ItemsAreDrawnInHeldReleasedAndStored()
    {
        StartHunt("5 minutes");
        // With nothing faced, grabbing and storing do nothing and the inventory stays empty.
        Run("key y", "wait 0.2", "key t");
        Assert.Empty(MainPlayer.Inventory);

        Transform player = GameObject.Find("Main Camera").transform;
        Transform book = GameObject.Find("Book(Clone)").transform;
        // The held item is kept 2 units from the player, to three decimals, and keeps that
        // distance as the player moves.
        Assert.Contains("Box: Book(Clone)", Run("goto Book(Clone)", "key y", "wait 0.2"));
        Assert.Equal(2, Vector3.Distance(player.position, book.position), 3);
        Run("goto Paper(Clone)");
        Assert.Equal(2, Vector3.Distance(player.position, book.position), 3);

        // The r key releases the item, which then stays where it fell when the player walks away.
        Run("key r", "wait 0.1");
        Vector3 dropped = book.position;
        Run("goto Laptop(Clone)");
        Assert.Equal(dropped, book.position);

        Store("Camera");
        GameObject camera = GameObject.Find("Camera(Clone)");
        // A stored item is hidden, parented to the player and counted.
        Assert.False(camera.GetComponent<Renderer>().enabled);
        Assert.Same(player, camera.transform.parent);
        Assert.Equal(1, Find<ItemCount>("GUI").getCounter());
        Assert.Equal(new[] { camera }, MainPlayer.Inventory);
    }

    [Fact]
    public void InventorySlotsTakeAStoredItemBackOut()
    {
        StartHunt("5 minutes");
        Store("Book");
        string shown = Store("Laptop");
        // The two stored items appear as buttons 1 and 2, and the empty slots appear as numbered
        // labels up to 15.
        Assert.Contains("Window: Inventory\nButton: 1\nButton: 2\nLabel: 3\n", shown);
        Assert.Contains("Label: 15\n", shown);

        // Slot 1 takes the book back out: it becomes visible and unparented and is held 2 units
        // away again, the laptop stays stored, and the counter drops from 2 to 1.
        Run("click 1");
        GameObject book = GameObject.Find("Book(Clone)");
        Assert.Equal(new[] { GameObject.Find("Laptop(Clone)") }, MainPlayer.Inventory);
        Assert.True(book.GetComponent<Renderer>().enabled);
        Assert.Null(book.transform.parent);
        Assert.Equal(1, Find<ItemCount>("GUI").getCounter());
        Assert.Equal(2, Vector3.Distance(GameObject.Find("Main Camera").transform.position, book.transform.position), 3);
    }

    [Fact]
    public void StoringAllSixRecordsTheHuntAndTheMenuShowsIt()
    {
        // Each row is name, minutes, seconds and hundredths, so a finish under 30 seconds ranks
        // second behind the 1-hundredth entry.
        WriteTable(ScoreFile, "Ann 0 0 1", "Bob 0 30 0", "Cid 1 0 0", "Dee 2 0 0", "Eve 3 0 0");
        StartHunt("5 minutes");
        foreach (string item in Scenes.Items.Take(5)) Assert.DoesNotContain("New Completion", Store(item));
        Assert.Contains("on raking 2", Store("Paper"));
        Assert.Equal(0, Time.timeScale);
        Run("type Kim");
        string table = Run("click Continue");
        Assert.Contains("Box: All items collected\\n Game Over", table);
        Assert.DoesNotContain("Building Search Complete", table);

        // Each record takes four lines, so the new entry's minutes and seconds are at index 5 and
        // 6.
        string[] lines = Lines(ScoreFile);
        Assert.Equal(new[] { "Ann", "Kim", "Bob", "Cid", "Dee" }, Enumerable.Range(0, 5).Select(i => lines[4 * i]));
        Assert.Equal("0", lines[5]);
        Assert.InRange(int.Parse(lines[6]), 1, 29);

        Assert.Contains("Label:  2.\t\t\t\t\t       Kim\t\t\t\t\t00:", Run("click Go To Main Menu", "click Scavenger Hunt"));
        // A new hunt starts with an empty inventory, so no slot 1 button is shown.
        Assert.DoesNotContain("Button: 1\n", Run("click Start Game"));
    }

    [Fact]
    public void TheCountdownEndsTheHuntWhenTimeIsUp()
    {
        StartHunt("5 minutes");
        // A 5 minute limit is 300 seconds: after 299 the display reads 00:00 and the time-up box
        // only appears after more time passes.
        string last = Run("wait 299");
        Assert.DoesNotContain("Times up", last);
        Assert.Contains("Box: 00:00:", last);
        Assert.Contains("Box: Times up\\n Game Over", Run("wait 2"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find<MouseLook>("Main Camera").enabled);
        Run("click Go To Main Menu");
        Assert.NotNull(GameObject.Find("Menu"));
    }
}
