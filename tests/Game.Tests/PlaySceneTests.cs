/*
 * Runs the play scene end to end from the Scene0 menu. It covers a new game through the intro and
 * Willow's first talk, continuing a written save, walking on the tile grid, and quitting back to
 * the menu. Tests that need map content set Engine.SceneBuilder or make prefabs solid after Start
 * but before the scene that uses them loads. They then check positions, GameScript statics and the
 * saved JSON.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The play scene's start, walking, continuing and quitting, as the player runs them.</summary>
public class PlaySceneTests : PlayerSession
{
    // Willow's house, its room with the door out, and Willow: map and prefab content that the scene and the
    // prefabs would hold, laid out as the intro and Willow's cutscene expect them.
    static void WillowsHouse()
    {
        // Replaces the builder for every scene: each scene still gets its normal build, and only
        // Scene1 also gains the house at (-0.4, 0.2).
        Engine.SceneBuilder = scene =>
        {
            Scenes.Build(scene);
            if (scene == "Scene1") Solid(new GameObject("Willow's House"), "house", 10).transform.position = new Vector3(-0.4f, 0.2f, 0f);
        };
        // The prefabs are made solid in place, so instances the game makes from them carry the
        // tag, layer and collider.
        Solid(Resources.Load<GameObject>("Object/Willow's House"), "house", 10);
        Solid(Resources.Load<GameObject>("Object/Willow"), "Untagged", 9);
        // The layer-16 door sits 0.1 right of the indoor room's origin, where the player walks
        // out.
        var door = Solid(new GameObject("door"), "Untagged", 16);
        door.transform.SetParent(Resources.Load<GameObject>("Indoor/Willow's House Indoor").transform, false);
        door.transform.localPosition = new Vector3(0.1f, 0f, 0f);
    }

    void NewGame(string name)
    {
        // The new game is created in slot 0, and each character of the name is then clicked on the
        // on-screen keyboard.
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 0", "click MenuScript.Next");
        foreach (char c in name) Do("click MenuScript.KeyboardSelect " + c);
        Do("click MenuScript.KeyboardDone", "wait 1.2");
    }

    [Fact]
    public void FirstDayRunsTheIntroThenWillowsTalkNamesTheTown()
    {
        Start();
        // WillowsHouse runs after Start so that its builder is in place before NewGame loads
        // Scene1.
        WillowsHouse();
        NewGame("Kim");
        Assert.Equal("Scene1", Engine.ActiveScene);
        // The intro takes about 13 seconds and leaves the player indoors at (15.1, 0.4).
        Do("wait 13");
        Assert.Equal(new Vector2(15.1f, 0.4f), PlayerController.pos);
        Assert.True(GameScript.isIndoor);

        // Holding down for 0.6 s walks the player onto the door and out, and the talk then starts
        // by itself.
        Do("hold DownArrow", "wait 0.6", "release DownArrow", "wait 4");
        Assert.False(GameScript.isIndoor);
        Assert.True(GameScript.talking);
        SubmitUntil("重建这座小镇");
        SubmitUntil(() => !GameScript.talking);
        // Finishing the talk sets cutscene 0 to level 1.
        Assert.Equal(1, GameScript.cutsceneLevel[0]);

        // Willow stepped down and right while she talked: walk round to face her again, she blocks the way
        Do("press RightArrow", "wait 0.3", "press DownArrow", "wait 0.3", "press DownArrow", "wait 0.3");
        Assert.Equal(new Vector2(-0.2f, 0f), PlayerController.pos);
        Do("press Submit", "wait 0.5");
        Assert.Contains("menuInteract", Screen());
        Do("click GameScript.Talk");
        SubmitUntil("menuKeyboard");
        // "Littlewood" has ten characters, so ten backspaces empty the prefilled town name before
        // Elm is typed.
        for (int i = 0; i < "Littlewood".Length; i++) Do("click GameScript.KeyboardBackspace");
        foreach (char c in "Elm") Do("click GameScript.KeyboardSelect " + c);
        Do("click GameScript.KeyboardDone", "wait 1");
        Assert.Equal("Elm", MenuScript.townName);
        SubmitUntil("menuUnlock");
        Do("wait 0.5", "press Submit", "wait 1");
        // The unlock shown after naming marks discoverLevel[120].
        Assert.Equal(1, GameScript.discoverLevel[120]);
        NoExceptions();
    }

    [Fact]
    public void ContinuingASaveRestoresItsState()
    {
        // a building that the scene holds on its map and the save does not is taken off
        GameObject tavern = null;
        // The save is written before Start so that the menu lists it in slot 1.
        WriteSave(1, PlayedSave());
        Start();
        Engine.SceneBuilder = scene =>
        {
            Scenes.Build(scene);
            // The tavern goes in on layer 25 with the structure tag, but the save's map object
            // string is all "0/" and holds no tavern, so loading makes it inactive.
            if (scene == "Scene1") (tavern = Solid(new GameObject("Tavern"), "structure", 25)).transform.position = new Vector3(-1.4f, -1.5f, 0f);
        };
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 1", "wait 2.2");
        Assert.False(tavern.activeSelf);
        Assert.Equal((3, 2, 1, 2), (GameScript.day, GameScript.week, GameScript.season, GameScript.year));
        Assert.Equal(120, GameScript.actualDew);
        Assert.Equal(4, GameScript.townsfolkLevel[1]);
        Assert.Equal(new Vector2(0.3f, 0.6f), PlayerController.pos);
        Assert.False(GameScript.interacting);
        string screen = Screen();
        Assert.Contains("txtDew: 120", screen);
        // Day 17 matches week 2 and day 3 as 2 × 7 + 3.
        Assert.Contains("txtDaysPlayed: Day 17 of Summer", screen);
        Do("click GameScript.Inventory");
        // The 7 is the inventory[1] count that PlayedSave sets.
        Assert.Contains("inventorySlotObj[0]/1: 7", Screen());
        NoExceptions();
    }

    [Fact]
    public void ArrowsWalkATileAtATimeAndABlockedSideOnlyTurns()
    {
        Continue();
        Do("press RightArrow", "wait 0.3");
        // One press walks one 0.1 tile, and facing 3 goes with right.
        Assert.Equal(new Vector2(0.4f, 0.6f), PlayerController.pos);
        Assert.Equal(3, GameScript.facingDir);
        // Holding up for 0.35 s keeps walking, here three tiles from y 0.6 to 0.9; facing 2 goes
        // with up.
        Do("hold UpArrow", "wait 0.35", "release UpArrow", "wait 0.3");
        Assert.Equal(new Vector2(0.4f, 0.9f), PlayerController.pos);
        Assert.Equal(2, GameScript.facingDir);

        // a rock to the left (layer 10, an object on the map) holds the player back
        var rock = new GameObject("Rock") { layer = 10 };
        // The offset matches Solid's, so the collider sits where the game casts.
        rock.AddComponent<BoxCollider2D>().offset = new Vector2(0f, -0.05f);
        rock.transform.position = new Vector3(0.3f, 0.9f, 0f);
        // Down then up returns the player to (0.4, 0.9), with the rock on the tile to the left.
        Do("press DownArrow", "wait 0.3", "press UpArrow", "wait 0.3");
        Do("hold LeftArrow", "wait 0.5", "release LeftArrow", "wait 0.2");
        // Holding left only turns the player to facing 1, because the rock blocks the step.
        Assert.Equal(new Vector2(0.4f, 0.9f), PlayerController.pos);
        Assert.Equal(1, GameScript.facingDir);
        NoExceptions();
    }

    [Fact]
    public void QuittingSavesAndTheMenuShowsTheSave()
    {
        Continue();
        // One step right before quitting leaves one step and position (0.4, 0.6) in the save.
        Do("press RightArrow", "wait 0.3", "click GameScript.QuitGame", "wait 1");
        Assert.Equal("Scene0", Engine.ActiveScene);
        GameData saved = Saved(1);
        Assert.Equal(new Vector2(0.4f, 0.6f), saved.playerPos);
        Assert.Equal(1, saved.steps);
        Do("wait 0.3");
        // The slot text combines the player name, the town name, the 24 days played and the 120
        // dew from PlayedSave.
        Assert.Contains("txtSaveFile[1]: Jo | Oak | 天数24 | 120露珠", Screen());
    }
}
