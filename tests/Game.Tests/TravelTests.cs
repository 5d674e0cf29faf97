/*
 * Drives a full game session through the inherited PlayerSession helpers to check travel by air
 * balloon and whirlybug, the forest and cavern visits, and chest rewards. Save builds a save file,
 * Continue writes it to slot 1, loads it and stores the running GameScript in game, and each test
 * then feeds input through Do and reads results from Screen text, PlayerController.pos and the
 * save returned by Saved. Every test needs Continue, or Start as in the last test, to run before
 * it touches game or sends input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The air balloon, the Endless Forest and the Dust Cavern, their chests and the forest's creatures.</summary>
public class TravelTests : PlayerSession
{
    GameScript game;

    /// <summary>
    /// The parent is attached with worldPositionStays false before the position is assigned, so the
    /// x and y given always end up as world coordinates whatever the parent's own transform is.
    /// </summary>
    static GameObject At(GameObject g, float x, float y, GameObject parent = null)
    {
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.position = new Vector3(x, y, 0f);
        return g;
    }

    /// <summary>
    /// Wraps a fresh empty object in the inherited Solid overload, tagged "Untagged" and on layer
    /// 10 unless another layer is given.
    /// </summary>
    static GameObject Solid(string name, int layer = 10) => Solid(new GameObject(name), "Untagged", layer);

    /// <summary>
    /// Writes mapObject into every listed slot of the '/'-separated map string, with tiles
    /// addressed as x + y * 50 (30 + 20 * 50 is x 30, y 20). With no tiles the map string comes
    /// back unchanged. structureUpgradeEXP is replaced by 100 zeros on every call, so tests set
    /// single entries only after calling Save.
    /// </summary>
    static GameData Save(string mapObject = null, params int[] tiles)
    {
        GameData save = PlayedSave();
        save.cutsceneLevel[9] = 1;
        save.structureUpgradeEXP = new int[100];
        var map = save.mapObjectString.Split('/');
        foreach (int k in tiles) map[k] = mapObject;
        save.mapObjectString = string.Join("/", map);
        return save;
    }

    // the save continued with prefab content laid out first; then the balloon's table below the player's next
    // tile, and the balloon's door (layer 16) under each arrival point
    void Continue(GameData save, string groundPrefab = null)
    {
        // The save goes to slot 1 because that is the file selected below. The ground prefab is
        // changed before loading so that every chunk built from it carries a layer 19 collider.
        WriteSave(1, save);
        Start();
        if (groundPrefab != null)
        {
            var ground = Resources.Load<GameObject>(groundPrefab).AddComponent<BoxCollider2D>();
            (ground.gameObject.layer, ground.size, ground.offset) = (19, new Vector2(0.8f, 0.8f), new Vector2(0.45f, 0.45f));
        }
        // The chest prefab is made solid before the save loads, so chests placed from the map
        // string are solid too.
        Solid(Resources.Load<GameObject>("Object/Chest"), "Untagged", 10);
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 1", "wait 2.2");
        // game is only read after the 2.2 second wait, once the loaded scene exists.
        game = Script<GameScript>();
        At(Solid("balloonTable"), 0.3f, 0.4f);
        // Each door is parented to its arrival point and hidden with it, yet keeps the world
        // position given here.
        At(Solid("airBalloonDoor", 16), -0.2f, 0.5f, game.forestEntrance);
        At(Solid("airBalloonDoor", 16), 0.6f, 0.5f, game.CavernEntrance);
        Vector3 p = game.airBalloonPlatformObj.transform.position;
        At(Solid("airBalloonDoor", 16), p.x + 0.5f, p.y + 0.2f, game.airBalloonPlatformObj);
    }

    /// <summary>
    /// Faces down towards the balloon table, opens the balloon menu with Submit and picks a
    /// destination by its index.
    /// </summary>
    void FlyTo(int destination) =>
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 0.5", "click GameScript.SelectDestination " + destination, "wait 2");

    void Steps(string key, int n)
    {
        for (int i = 0; i < n; i++) Do("press " + key, "wait 0.15");
    }

    // the chunks make one connected set on the 8x8 grid, and the player stands on one of them
    static void AssertConnectedChunks(GameObject parent)
    {
        // Only children named with the "Chunk " prefix count, and each chunk is taken by its
        // corner position.
        var chunks = parent.transform.Cast<Transform>().Where(t => t.name.StartsWith("Chunk ")).Select(t => (Vector2)t.position).ToList();
        Assert.InRange(chunks.Count, 2, 16);
        Assert.All(chunks, c => Assert.True(c.x >= 0 && c.y >= 0 && c.x < 6.4f && c.y < 6.4f));
        Assert.Equal(chunks.Count, chunks.Distinct().Count());
        var reached = new List<Vector2> { chunks[0] };
        // reached grows while this loop runs, so it works as a breadth-first search. A chunk joins
        // only when it lies 0.9 (±0.01) from a chunk already reached, which is a side neighbour; a
        // diagonal one is about 1.27 away. If reached ends up as long as chunks, they form one
        // connected piece.
        for (int i = 0; i < reached.Count; i++)
            reached.AddRange(chunks.Where(c => !reached.Contains(c) && Mathf.Abs(Vector2.Distance(c, reached[i]) - 0.9f) < 0.01f));
        Assert.Equal(chunks.Count, reached.Count);
        Vector2 p = PlayerController.pos;
        // The player must stand strictly inside the 0.9 square that one chunk covers.
        Assert.Contains(chunks, c => p.x > c.x && p.x < c.x + 0.9f && p.y > c.y && p.y < c.y + 0.9f);
    }

    [Fact]
    public void TheAirBalloonFliesToTheForestEntranceAndBackToItsPlatform()
    {
        GameData save = Save("Air Balloon Platform", 30 + 20 * 50);
        save.structureUpgradeEXP[28] = 6;
        Continue(save);
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 0.5");
        string menu = Screen();
        // The menu names the platform's town, Oak.
        Assert.Contains("txtAirBalloonTownName: Oak", menu);
        // the third star opened Deluca, the Grand Library and the Master Forge wait for the sixth and tenth
        Assert.Contains("bDestination[1]", menu);
        Assert.DoesNotContain("bDestination[4]", menu);
        Assert.DoesNotContain("bDestination[5]", menu);
        // Destination 2 is the forest entrance. The player lands just below the door that Continue
        // placed there.
        Do("click GameScript.SelectDestination 2", "wait 2");
        Assert.Contains("txtLocation: Forest Entrance", Screen());
        Assert.DoesNotContain("menuAirBalloon", Screen());
        Assert.Equal(new Vector2(-0.2f, 0.4f), PlayerController.pos);
        Assert.False(GameScript.interacting);

        Do("click GameScript.QuitGame", "wait 2");
        Assert.Contains("txtLocation: Oak", Screen());
        Assert.DoesNotContain("forestEntrance", Screen());
        // QuitGame brings the player back to the platform tile instead of the forest entrance.
        Assert.Equal(new Vector2(1.1f, -0.4f), PlayerController.pos);
        Assert.False(GameScript.interacting);
        NoExceptions();
    }

    [Fact]
    public void TheWhirlybugFliesOnceADayIntoANewForest()
    {
        GameData save = Save();
        // The count starts at 9, so this entry is the tenth, which the saved count of 10 confirms.
        save.enteredForestCount = 9;
        Continue(save, "Forest Chunk Base");
        // Named so the Screen text shows it. It is then activated so the flight below can use it.
        Solid(game.whirlybugObj[0], "Untagged", 10).name = "Whirlybug";
        game.whirlybugObj[0].SetActive(true);
        FlyTo(2);
        Assert.Contains("witherWeedObj", Screen());
        Steps("DownArrow", 7);
        Do("hold RightArrow", "wait 1", "release RightArrow", "press Submit", "wait 4");
        AssertConnectedChunks(game.forestParentObj);
        Assert.DoesNotContain("forestEntrance", Screen());

        // a forest sprite, met on the way
        Vector2 p = PlayerController.pos;
        // The sprite is placed 0.2 below the player, so facing down and pressing Submit meets it,
        // and the sprite is gone afterwards.
        At(Solid("Forest Sprite"), p.x, p.y - 0.2f);
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 1");
        Assert.Null(GameObject.Find("Forest Sprite"));

        // back at the entrance: the tenth visit wilted the witherweed, the whirlybug rests until tomorrow
        Do("click GameScript.QuitGame", "wait 2");
        Assert.Equal(new Vector2(-0.2f, 0.1f), PlayerController.pos);
        Assert.DoesNotContain("witherWeedObj", Screen());
        Steps("DownArrow", 4);
        Do("hold RightArrow", "wait 1", "release RightArrow", "press Submit", "wait 1");
        // The same walk and Submit now only bring up the refusal line.
        Assert.Contains("回转虫不想工作了啊。明天再说吧！", Screen());
        SubmitUntil(() => !GameScript.interacting);
        // The first QuitGame leaves the forest entrance; the second ends the session before
        // Saved(1) reads slot 1.
        Do("click GameScript.QuitGame", "wait 2", "click GameScript.QuitGame", "wait 1");
        GameData saved = Saved(1);
        Assert.True(saved.exploredForestToday);
        Assert.Equal(10, saved.enteredForestCount);
        Assert.Equal(1, saved.forestSpritesFound);
        NoExceptions();
    }

    [Fact]
    public void TheDustCavernIsBlockedAfterOneVisitADay()
    {
        GameData save = Save();
        save.enteredCavernCount = 9;
        Continue(save, "Cavern Chunk Base");
        FlyTo(3);
        Assert.Contains("txtLocation: Cavern Entrance", Screen());
        Assert.DoesNotContain("cavernBlocker", Screen());
        Assert.DoesNotContain("cavernNote", Screen());

        // the cave's mouth, a map object, sends the player in
        GameObject.Find("GameScript").SendMessage("TravelToLocation", "Dust Cavern");
        Do("wait 2");
        AssertConnectedChunks(game.CavernParentObj);
        Assert.False(GameScript.interacting);

        Do("click GameScript.QuitGame", "wait 2");
        Assert.Equal(new Vector2(-0.4f, 0.2f), PlayerController.pos);
        // After the one visit, the blocker and note now block the entrance.
        Assert.Contains("cavernBlocker", Screen());
        Assert.Contains("cavernNote", Screen());
        NoExceptions();
    }

    [Fact]
    public void AChestGivesItsItemsOrDewOnce()
    {
        // below is tile x 27, y 29 and right is tile x 28, y 30, the tiles under and to the right
        // of the player's start.
        int below = 27 + 29 * 50, right = 28 + 30 * 50;
        GameData save = Save("Chest", below, right);
        (save.chestRewardID[below], save.chestRewardQ[below]) = (1, 10);
        (save.chestRewardID[right], save.chestRewardQ[right]) = (-1, 100);
        Continue(save);
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 1", "press Submit", "wait 0.5");
        Do("press RightArrow", "wait 0.3", "press Submit", "wait 1", "press Submit", "wait 0.5");
        Assert.Contains("txtDew: 220", Screen());
        Assert.False(GameScript.interacting);
        Do("click GameScript.QuitGame", "wait 1");
        GameData saved = Saved(1);
        Assert.Equal(17, saved.inventory[1]);
        // Both reward IDs drop back to 0 once opened, which keeps a chest from paying out twice.
        Assert.Equal((0, 0), (saved.chestRewardID[below], saved.chestRewardID[right]));
        NoExceptions();
    }

    [Fact]
    public void TheFirstDaysChestsHoldTheStartingRewards()
    {
        Start();
        // The builder is replaced after Start, so the two chests are added only when Scene1 is
        // built.
        Engine.SceneBuilder = scene =>
        {
            Scenes.Build(scene);
            if (scene != "Scene1") return;
            At(Solid("Chest"), 0.5f, 0.4f);
            At(Solid("Chest"), 0.3f, 0.7f);
        };
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 0", "click MenuScript.Next",
            "click MenuScript.KeyboardSelect K", "click MenuScript.KeyboardDone", "wait 1.2");
        GameData saved = Saved(0);
        // On a new game the chest at tile x 29, y 29 is given 100 dew, and the one at x 27, y 32
        // is given item 0 with quantity 10.
        Assert.Equal((-1, 100), (saved.chestRewardID[29 + 29 * 50], saved.chestRewardQ[29 + 29 * 50]));
        Assert.Equal((0, 10), (saved.chestRewardID[27 + 32 * 50], saved.chestRewardQ[27 + 32 * 50]));
        NoExceptions();
    }
}
