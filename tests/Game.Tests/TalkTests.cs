/*
 * Tests talking to townsfolk by driving the game through PlayerSession input. Save builds the save
 * and ContinueWith places townsfolk and their prefabs and loads slot 1. Do and SubmitUntil then
 * step through menus and dialogue, with timed waits so each step finds the last one's panel or
 * animation settled. Results are read from Screen text, the Panels line, static GameScript and
 * PlayerController fields, and Saved(1) once a quit has written the slot.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Talking to the townsfolk: their lines to the end, unlocks, compliments and heart EXP, hangouts, event days.</summary>
public class TalkTests : PlayerSession
{
    /// <summary>
    /// Offsets from the player's starting tile (0.3, 0.6), one 0.1 tile down or right, so DownArrow
    /// or RightArrow turns the player to face whoever stands there.
    /// </summary>
    static readonly Vector2 below = new Vector2(0.3f, 0.5f), right = new Vector2(0.4f, 0.6f);

    // Continues the save with townsfolk standing where it puts them; each one's prefab (Object/<name>) is map content:
    // a solid on layer 9 carrying NPCScript.
    void ContinueWith(GameData save, params (int id, string name, Vector2 at)[] townsfolk)
    {
        // All 50 slots start parked far off the map, so only the listed townsfolk are near the
        // player; an id of 50 or more throws.
        save.townsfolkPositions = Enumerable.Repeat(new Vector2(-999f, -999f), 50).ToArray();
        foreach (var t in townsfolk) save.townsfolkPositions[t.id] = t.at;
        WriteSave(1, save);
        Start();
        // These are registered after Start and before the save file is selected, so the prefabs
        // exist when the chosen save builds Scene1.
        foreach (var t in townsfolk) Solid(Resources.Load<GameObject>("Object/" + t.name), "Untagged", 9).AddComponent<NPCScript>();
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 1", "wait 2.2");
    }

    /// <summary>
    /// Romance levels and calendar events are zeroed, so no date or event day applies unless a test
    /// sets one; Willow is townsfolk 1.
    /// </summary>
    static GameData Save(int willowLevel, bool canHangOut = false)
    {
        GameData save = PlayedSave();
        save.townsfolkLevel[1] = willowLevel;
        save.townsfolkRomanceLevel = new int[50];
        save.calendarEvents = new int[112];
        save.canHangOutToday = canHangOut;
        return save;
    }

    /// <summary>
    /// First throws if the screen dump has no panels: line.
    /// </summary>
    string Panels() => Screen().Split('\n').First(l => l.StartsWith("panels:"));

    /// <summary>
    /// Tests read Saved(1) only after this call, because the checks depend on the quit having
    /// written slot 1.
    /// </summary>
    void QuitToMenu() => Do("click GameScript.QuitGame", "wait 1");

    [Fact]
    public void TalkingToATownsfolkRunsTheirLinesToTheUnlock()
    {
        ContinueWith(Save(6), (1, "Willow", below));
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.Contains("txtInteractName: Willow", Screen());
        Do("click GameScript.Talk", "wait 0.8");
        Assert.Contains("txtDialogueText: 你 好 ， Jo!", Screen());
        SubmitUntil("还习惯吗，以后你的新家就在这Oak.");
        SubmitUntil("集市！");
        // Presses Submit through her lines until the unlock menu appears, rather than counting
        // lines.
        SubmitUntil("menuUnlock");
        Assert.Contains("txtUnlockName: Marketplace", Screen());
        Do("wait 0.4", "click GameScript.TryToAcceptUnlock", "wait 0.5");
        Assert.False(GameScript.talking);
        Assert.DoesNotContain("menuUnlock", Panels());
        // Accepting the Marketplace discovers it and moves Willow from level 6 to 7. The save then
        // holds 8 as her level for tomorrow.
        Assert.Equal(1, GameScript.discoverLevel[164]);
        Assert.Equal(7, GameScript.townsfolkLevel[1]);
        QuitToMenu();
        Assert.Equal(8, Saved(1).townsfolkTomorrowLevel[1]);
        NoExceptions();
    }

    [Fact]
    public void TheStrangerOnceNamedGoesOnToTheirOwnEverydayLines()
    {
        GameData save = Save(6);
        save.townsfolkLevel[13] = 2;
        ContinueWith(save, (13, "Stranger", below));
        // Each pass opens the menu, talks, and submits until talking ends; three passes take the
        // Stranger from level 2 to 11.
        for (int talk = 0; talk < 3; talk++)
        {
            Do("press DownArrow", "wait 0.3", "press Submit", "wait 0.5", "click GameScript.Talk", "wait 0.8");
            SubmitUntil(() => !GameScript.talking);
            Do("wait 0.5");
        }
        Assert.Equal((0, 0), (GameScript.cutsceneLevel[9], GameScript.discoverLevel[127]));     //Lilith's arrival and house
        Assert.Equal(11, GameScript.townsfolkLevel[13]);
        NoExceptions();
    }

    [Fact]
    public void AComplimentIsOfferedFromLevel3OnceADayAndItsHeartEXPCountsAtNight()
    {
        GameData save = Save(4);
        save.townsfolkLevel[2] = 2;
        ContinueWith(save, (1, "Willow", below), (2, "Dalton", right));
        // Dalton at level 2 is checked first, then Escape and Willow at level 4, so the two
        // results differ only by level.
        Do("press RightArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.DoesNotContain("bCompliment", Panels());
        Do("press Escape", "wait 0.5", "press DownArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.Contains("bCompliment", Panels());
        // canHangOutToday was left false by Save, so no hangout button.
        Assert.DoesNotContain("bHangout", Panels());
        Assert.Contains("txtCompliment: Compliment", Screen());

        // the line is typed out: a first press shows it whole, the next one ends the compliment
        Do("click GameScript.Compliment", "wait 0.55");
        Assert.DoesNotContain("Dialogue_Arrow", Panels());
        Do("click GameScript.TryToContinueTalk", "wait 0.1");
        Assert.Contains("Dialogue_Arrow", Panels());
        Do("click GameScript.TryToContinueTalk", "wait 0.5");
        Assert.False(GameScript.talking);

        // Reopening the menu the same day must not offer the compliment again.
        Do("press Submit", "wait 0.5");
        Assert.Contains("menuInteract", Panels());
        Assert.DoesNotContain("bCompliment", Panels());
        Do("press Escape", "wait 0.5");

        // the night's EXP cards add it to her hearts, and the next day she may be complimented again
        Do("click GameScript.YesToMiniQuestion", "wait 2");
        Assert.Contains("txtEXPCardName[0]: Willow", Screen());
        Do("click GameScript.EndOfDayNext", "wait 5");
        GameData saved = Saved(1);
        Assert.Equal(20, saved.townsfolkHeartEXP[1]);
        Assert.False(saved.complimentedToday);
        NoExceptions();
    }

    [Fact]
    public void AHangoutTownsfolkFollowsThePlayerUntilItStops()
    {
        GameData save = Save(37, true);     //past her story
        save.townsfolkTalkedTo = new int[50];
        save.townsfolkTalkedTo[1] = 1;      //her everyday lines, which end with heart EXP
        ContinueWith(save, (1, "Willow", below));
        // Held so her position can be checked after she follows the player.
        GameObject willow = GameObject.Find("Willow");
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.Contains("bHangout", Panels());
        Do("click GameScript.Hangout", "wait 0.8");
        Assert.Contains("好呀！我们一起去逛逛吧，Jo!", Screen());
        SubmitUntil(() => !GameScript.talking);

        // she steps into the tile the player leaves
        Do("press UpArrow", "wait 0.3", "press RightArrow", "wait 0.3");
        // Up moves the player from (0.3, 0.6) to (0.3, 0.7) and Right moves them to (0.4, 0.7).
        // Willow leaves (0.3, 0.5) for the vacated (0.3, 0.7). The cast drops z, and Unity's
        // Vector2 equality is approximate.
        Assert.Equal(new Vector2(0.4f, 0.7f), PlayerController.pos);
        Assert.True((Vector2)willow.transform.position == new Vector2(0.3f, 0.7f));

        // one hangout a day; a compliment's day EXP may have her find dewdrops (this seed does), and her hearts still get it
        Do("press LeftArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.Contains("menuInteract", Panels());
        Assert.DoesNotContain("bHangout", Panels());
        // Seeding just before the click fixes the random roll for the dewdrop find.
        Random.InitState(11);
        Do("click GameScript.Compliment", "wait 0.8");
        SubmitUntil(() => !GameScript.talking);
        Assert.Contains("txtFoundDewdrops: Jo！我在地上找到了些露珠！", Screen());

        // so may a talk's (this seed does): its heart EXP still goes to her, none to anyone else
        Do("wait 2", "press Submit", "wait 0.5");
        Random.InitState(7);
        Do("click GameScript.Talk", "wait 0.8");
        SubmitUntil(() => !GameScript.talking);
        // The hangout is still running after the talk.
        Assert.Contains("menuHangout", Panels());

        // quitting first ends the hangout: she stays behind
        QuitToMenu();
        Assert.Equal("Scene1", Engine.ActiveScene);
        // LeftArrow earlier only turned the player toward Willow. After the quit, stepping Right
        // from (0.4, 0.7) to (0.5, 0.7) leaves her at (0.3, 0.7), so she no longer follows.
        Do("press RightArrow", "wait 0.3");
        Assert.Equal(new Vector2(0.5f, 0.7f), PlayerController.pos);
        Assert.True((Vector2)willow.transform.position == new Vector2(0.3f, 0.7f));
        QuitToMenu();
        GameData saved = Saved(1);
        Assert.Equal(160, saved.dew);
        Assert.Equal((0, 36), (saved.townsfolkHeartEXPTemp[0], saved.townsfolkHeartEXPTemp[1]));
        NoExceptions();
    }

    [Fact]
    public void OnTheDayOfADateTheTownsfolkTalksOfItThenAHangoutFlownToDelucaIsTheDate()
    {
        GameData save = Save(6);
        // Index 44 is the slot that TownTests also sets for today's calendar event.
        save.calendarEvents[44] = 121;
        save.structureUpgradeEXP = new int[100];
        save.structureUpgradeEXP[28] = 6;
        ContinueWith(save, (1, "Willow", below));
        // A solid on layer 10 on the tile to the player's right, reached by RightArrow and Submit
        // before choosing destination 1.
        Solid(new GameObject("balloonTable"), "Untagged", 10).transform.position = new Vector3(0.4f, 0.6f, 0f);
        Do("press DownArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.DoesNotContain("bHangout", Panels());
        Do("click GameScript.Talk", "wait 0.8");
        Assert.Contains("我 们 居 然 要 出 去 约 会 啊 ！", Screen());
        SubmitUntil("哦 ， 到 了 德 卢 卡 再 说 吧 ！");
        SubmitUntil(() => !GameScript.talking);
        // Talking about the date raises romance from 0 to 1. Arriving at the date raises it to 2.
        Assert.Equal(1, GameScript.townsfolkRomanceLevel[1]);
        Assert.Contains("heartParticleObj", Panels());

        Do("wait 0.5", "press Submit", "wait 0.5", "click GameScript.Hangout", "wait 0.8");
        SubmitUntil(() => !GameScript.talking);
        // The long wait covers the flight before the date's dialogue opens.
        Do("press RightArrow", "wait 0.3", "press Submit", "wait 0.5", "click GameScript.SelectDestination 1", "wait 8");
        Assert.True(GameScript.talking);
        Assert.Contains("txtDialogueText: So...", Screen());
        Assert.Equal(2, GameScript.townsfolkRomanceLevel[1]);
        // Willow arrives 0.2 to the player's left.
        Assert.Equal(new Vector2(-1.4f, 0.9f), PlayerController.pos);
        Assert.True((Vector2)GameObject.Find("Willow").transform.position == new Vector2(-1.6f, 0.9f));
        NoExceptions();
    }
}
