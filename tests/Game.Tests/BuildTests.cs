/*
 * Build-mode tests driven by typed commands. Each test edits a played save, and Play writes it to
 * slot 1, starts the player, adds its own objects to Scene1 through the scene hook, makes the
 * named prefabs solid, continues the save and enters edit mode. The test then presses and clicks
 * its way through the build menu and leaves through QuitFromEditMode. It reads slot 1 back and
 * checks the map strings, inventory counts and discover levels there. Tile and Objects turn map
 * positions into indices of a 2500-entry map object string, so the asserts can name tiles by
 * coordinates.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

/// <summary>Build mode: placing, moving and destroying objects with their costs, the ground tools, rooms.</summary>
public class BuildTests : PlayerSession
{
    /// <summary>
    /// Runs on the scene's GameScript just after Scenes.Build has made Scene1, so a test can add
    /// objects that the scene table lacks; by default it adds nothing.
    /// </summary>
    System.Action<GameScript> scene = g => { };

    // continues the save, with the prefabs that its map and the build menu spawn solid on the objects' layer, into build mode
    void Play(GameData save, params string[] prefabs)
    {
        WriteSave(1, save);
        Start();
        // Assigned after Start because Player.Start sets the builder to Scenes.Build. The wrapper
        // still builds every scene from the table and only adds the test's objects for Scene1.
        Engine.SceneBuilder = name =>
        {
            Scenes.Build(name);
            if (name == "Scene1") scene(Script<GameScript>());
        };
        // Cleric Statue is appended to every call, so each test can use it without naming it.
        // Names ending in House get the house tag and the rest stay Untagged, all on layer 10.
        foreach (string p in prefabs.Append("Cleric Statue"))
            Solid(Resources.Load<GameObject>("Object/" + p), p.EndsWith("House") ? "house" : "Untagged", 10);
        // The menu's Play and the choice of slot 1 continue the save. The 2.2 second wait covers
        // loading Scene1, and the 0.5 second wait lets edit mode open.
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 1", "wait 2.2", "click GameScript.EditMode", "wait 0.5");
    }

    // Enter on a build button: its release on the map lets the next Submit build
    void Enter(string button) => Do("hold Submit", "click GameScript." + button, "release Submit", "wait 0.1");

    /// <summary>
    /// Hovering a top build button before selecting it mirrors the cursor moving onto it, so the
    /// page is chosen as it would be with the keyboard.
    /// </summary>
    void OpenPage(int action, int page) =>
        Do("click GameScript.SelectAction " + action, "click GameScript.HoverTopBuildButton " + page, "click GameScript.SelectTopBuildButton " + page);

    /// <summary>
    /// Two Escapes with waits back out of the open menu and then edit mode before QuitGame. The
    /// tests read slot 1 only after this, so their asserts depend on it writing the save.
    /// </summary>
    void QuitFromEditMode() => Do("press Escape", "wait 0.1", "press Escape", "wait 0.6", "click GameScript.QuitGame", "wait 1");

    /// <summary>
    /// Each axis is scaled by ten and offset into a 50-wide grid: Tile(0.4, 0.6) = round(2.8 * 10)
    /// + round(3.1 * 10) * 50 = 28 + 1550 = 1578. RoundToInt absorbs float error such as 2.8 being
    /// stored as 2.7999.
    /// </summary>
    static int Tile(float x, float y) => Mathf.RoundToInt((x + 2.4f) * 10) + Mathf.RoundToInt((y + 2.5f) * 10) * 50;

    static string Objects(params (int tile, string name)[] objects)
    {
        // Every tile starts as "0", meaning empty. The trailing slash makes Split('/') return 2501
        // entries, the last one empty, which is why the count in the limit test excludes "".
        string[] cols = Enumerable.Repeat("0", 2500).ToArray();
        foreach (var (tile, name) in objects) cols[tile] = name;
        return string.Join("/", cols) + "/";
    }

    [Fact]
    public void PlacingADecorChargesItsBricksAndTheTownIsSaved()
    {
        GameData save = PlayedSave();
        // Five of item 100 to pay with, and discoverLevel[641] set to 1 so that page 3 offers the
        // statue as option 1.
        save.inventory[100] = 5;
        save.discoverLevel[641] = 1;
        Play(save);
        Do("click GameScript.HoverAction 4");
        Assert.Contains("txtBuildOptionName: Objects", Screen());
        OpenPage(4, 3);
        Enter("SelectBuildOption 1");
        // The cost line reads needed | held, so 3 | 5 becomes 3 | 2 once the statue is placed.
        Assert.Contains("txtbuildCost[0]: 3 | 5", Screen());
        Do("press RightArrow", "wait 0.3", "press Submit", "wait 0.1");
        string screen = Screen();
        Assert.Contains("txtbuildCost[0]: 3 | 2", screen);
        Assert.Contains("txtLimit: Decor: 1/15", screen);
        QuitFromEditMode();
        GameData saved = Saved(1);
        // The placed statue lands on Tile(0.4, 0.6) = 1578, and item 100 drops from 5 to 2.
        Assert.Equal("Cleric Statue", saved.mapObjectString.Split('/')[Tile(0.4f, 0.6f)]);
        Assert.Equal(2, saved.inventory[100]);
        NoExceptions();
    }

    [Fact]
    public void ADecorNeedsRoomUnderTheTownsLimitAndItsMaterials()
    {
        GameData save = PlayedSave();
        // Tiles 0 to 14 hold 15 statues, which already fills the decor limit of 15 before anything
        // is built.
        save.mapObjectString = Objects(Enumerable.Range(0, 15).Select(t => (t, "Cleric Statue")).ToArray());
        save.inventory[100] = 5;
        save.discoverLevel[641] = save.discoverLevel[642] = 1;
        Play(save, "Frog Statue");
        OpenPage(4, 3);
        Enter("SelectBuildOption 1");
        Do("press Submit", "wait 0.1");
        Assert.Contains("txtLimit: Decor: 15/15", Screen());
        Assert.Contains("txtErrorMessage: 已经达到上限了！", Screen());

        Do("press Escape", "wait 0.1");
        OpenPage(4, 3);
        Enter("SelectBuildOption 2");
        Do("press Submit", "wait 0.1");
        // The frog statue needs 6 of item 100 while only 5 are held, so the build is refused and
        // nothing is charged.
        Assert.Contains("txtbuildCost[0]: 6 | 5", Screen());
        Assert.Contains("txtErrorMessage: 没有足够的材料！", Screen());
        QuitFromEditMode();
        GameData saved = Saved(1);
        Assert.Equal(15, saved.mapObjectString.Split('/').Count(o => o != "0" && o != ""));
        Assert.Equal(5, saved.inventory[100]);
        NoExceptions();
    }

    [Fact]
    public void DestroyingRefundsTheMaterialsAndTheBlueprintAndMovingKeepsTheObject()
    {
        GameData save = PlayedSave();
        // The house sits on tile 1578, with the statue two tiles left of it on 1576.
        save.mapObjectString = Objects((Tile(0.4f, 0.6f), "Willow's House"), (Tile(0.2f, 0.6f), "Cleric Statue"));
        save.discoverLevel[121] = 2;
        Play(save, "Willow's House");
        Enter("SelectAction 1");
        Do("press RightArrow", "wait 0.3", "press Submit", "wait 0.1");
        Assert.Contains("txtQuestionDestroy: 拆除Willow's House?", Screen());
        Do("click GameScript.YesToMiniQuestion", "wait 0.3", "press Escape", "wait 0.1");

        Enter("SelectAction 0");
        Do("press LeftArrow", "wait 0.3", "press LeftArrow", "wait 0.3", "press Submit", "wait 0.1");
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 0.1");
        QuitFromEditMode();
        GameData saved = Saved(1);
        // Only tile 1526, which is Tile(0.2, 0.5), is still occupied: the house was destroyed and
        // the statue moved one row down from 1576.
        Assert.Equal(new[] { Tile(0.2f, 0.5f) }, Enumerable.Range(0, 2500).Where(t => saved.mapObjectString.Split('/')[t] != "0"));
        Assert.Equal("Cleric Statue", saved.mapObjectString.Split('/')[Tile(0.2f, 0.5f)]);
        // The destroyed house's materials are refunded, leaving 10 of both items.
        Assert.Equal((10, 10), (saved.inventory[60], saved.inventory[100]));
        // Destroying the house also returns its blueprint, so discoverLevel[121] drops from 2 to
        // 1.
        Assert.Equal(1, saved.discoverLevel[121]);
        NoExceptions();
    }

    [Fact]
    public void TheScenesMarketplaceIsKeptWhenItsPlacingIsCancelled()
    {
        GameData save = PlayedSave();
        (save.inventory[60], save.inventory[100]) = (20, 20);
        save.discoverLevel[164] = 1;
        // the scene's own Marketplace, that the build menu moves into the town
        scene = g =>
        {
            // The scene's marketplace starts inactive, as an object the build menu must move into
            // the town rather than spawn anew.
            g.MarketplaceObj = Solid(new GameObject("Marketplace"), "Untagged", 10);
            g.MarketplaceObj.SetActive(false);
        };
        Play(save);
        OpenPage(4, 1);
        Enter("SelectBuildOption 4");
        // Escape here cancels the first placing. The second Enter and Submit then have to find the
        // same scene object still there.
        Do("press Escape", "wait 0.1");
        OpenPage(4, 1);
        Enter("SelectBuildOption 4");
        Do("press Submit", "wait 0.1");
        QuitFromEditMode();
        GameData saved = Saved(1);
        // Tile(0.3, 0.6) = 27 + 31 * 50 = 1577.
        Assert.Equal("Marketplace", saved.mapObjectString.Split('/')[Tile(0.3f, 0.6f)]);
        // The build marks the marketplace as built (164 goes from 1 to 2) and charges 10 of each
        // material exactly once, despite the cancelled first attempt.
        Assert.Equal(2, saved.discoverLevel[164]);
        Assert.Equal((10, 10), (saved.inventory[60], saved.inventory[100]));
        NoExceptions();
    }

    [Fact]
    public void GroundToolsAreChargedRefundedAndSavedInTheMapString()
    {
        GameData save = PlayedSave();
        (save.inventory[0], save.inventory[1], save.inventory[2], save.inventory[40]) = (3, 2, 2, 2);
        save.discoverLevel[200] = 1;
        // the scene's fence tilemap, on the layer that the lowering tool digs in
        scene = g =>
        {
            // The fence tilemap is put on layer 22, one of the layers in GameScript.mask that
            // Scenes sets for Scene1.
            var fences = new GameObject("Fence") { layer = 22 };
            g.tilemapFence = fences.AddComponent<Tilemap>();
            fences.AddComponent<TilemapCollider2D>();
        };
        Play(save);
        Enter("SelectAction 0");
        Do("press Submit", "wait 0.1", "press RightArrow", "wait 0.3", "press Escape", "wait 0.1");
        // Each option is built with Submit and the cursor then moves one tile right, so the
        // asserts find road at x 0.4, soil at x 0.5 and fence at x 0.6.
        foreach ((int action, int page, int option) in new[] { (2, 0, 0), (2, 0, 1), (4, 2, 0) }) // dirt road, tilled soil, fence
        {
            OpenPage(action, page);
            Enter("SelectBuildOption " + option);
            Do("press Submit", "wait 0.1", "press RightArrow", "wait 0.3", "press Escape", "wait 0.1");
        }
        // lowering the ground digs water, lowering the fence takes it back
        Enter("SelectAction 1");
        // Submit at x 0.7 digs water there, then LeftArrow moves to the fence at x 0.6 and a
        // second Submit removes it.
        Do("press Submit", "wait 0.1", "press LeftArrow", "wait 0.3", "press Submit", "wait 0.1");
        QuitFromEditMode();
        GameData saved = Saved(1);
        // mapString layers: 0 fences, 1 water, 2 flooring, 3 tilled soil, 4 elevation edges, 6 elevation height
        char Map(int layer, float x) => saved.mapString[layer * 2500 + Tile(x, 0.6f)];
        Assert.Equal(('1', '1'), (Map(4, 0.3f), Map(6, 0.3f)));
        Assert.Equal('1', Map(2, 0.4f));
        Assert.Equal('1', Map(3, 0.5f));
        Assert.Equal('0', Map(0, 0.6f));
        Assert.Equal('1', Map(1, 0.7f));
        // The five '1's are the two elevation marks at x 0.3 plus the road, the soil and the
        // water. The removed fence leaves none.
        Assert.Equal(5, saved.mapString.Count(c => c == '1'));
        // Starting from (3, 2, 2, 2), items 1 and 2 each lose one, while item 40 is back at 2
        // because the removed fence refunds it.
        Assert.Equal((3, 1, 1, 2), (saved.inventory[0], saved.inventory[1], saved.inventory[2], saved.inventory[40]));
        NoExceptions();
    }

    [Fact]
    public void ARoomKeepsItsWallpaperFlooringAndFurniture()
    {
        GameData save = PlayedSave();
        save.mapObjectString = Objects((Tile(0.4f, 0.6f), "My House"));
        save.playerPos = new Vector2(10.2f, 0.4f);
        save.inventory[60] = 2;
        // These are the blueprints for the wallpaper, the flooring and the bed, each at level 1.
        save.discoverLevel[243] = save.discoverLevel[285] = save.discoverLevel[320] = 1;
        Play(save, "My House", "Plain Bed");
        OpenPage(2, 0);
        Do("click GameScript.SelectBuildOption 3");
        // Page 1 of the same action holds the flooring. Option 5 matches the saved flooring[0] of
        // 5, as option 3 on page 0 matches wallpaper[0] of 3.
        Do("click GameScript.HoverTopBuildButton 1", "click GameScript.SelectTopBuildButton 1", "click GameScript.SelectBuildOption 5", "press Escape", "wait 0.1");
        OpenPage(3, 0);
        Enter("SelectBuildOption 0");
        Do("press Submit", "wait 0.1");
        // Placing the bed spends both held items 60, leaving 2 | 0.
        Assert.Contains("txtbuildCost[0]: 2 | 0", Screen());

        // choosing another with the bed under the cursor steps the player off it, drawn at the depth of the new tile
        Random.InitState(1);    //downwards
        Do("press Escape", "wait 0.1");
        OpenPage(3, 0);
        Enter("SelectBuildOption 0");
        // The player starts at (10.2, 0.4). A step down by 0.1 gives y 0.3, with the z value being
        // the new tile's depth.
        Assert.True(Script<PlayerController>().transform.position == new Vector3(10.2f, 0.3f, 0.0003f));
        QuitFromEditMode();
        GameData saved = Saved(1);
        Assert.Equal((3, 5), (saved.wallpaper[0], saved.flooring[0]));
        // The indoor object string is read with rows nine wide, so column 6 of row 3 is entry 6 +
        // 3 * 9 = 33.
        Assert.Equal("Plain Bed", saved.indoorMapObjectString.Split('/')[6 + 3 * 9]);
        // Placing the bed raises its discover level from 1 to 2 and uses the 2 held items 60.
        Assert.Equal(2, saved.discoverLevel[320]);
        Assert.Equal(0, saved.inventory[60]);
        NoExceptions();
    }
}
