/*
 * Tests the town's systems and calendar events through the same PlayerSession driver. Saves are
 * built by stacking helpers: PlayedSave, then OnMap to put a prefab on the map grid, then Inside
 * to stand the player in a building's room. ContinueWith writes slot 1, starts the game and runs a
 * layout callback that registers prefabs before the save is played. Use and UseRoomThing face an
 * object and press Submit. Results come from Screen, Panels, static GameScript fields, the Art
 * recorder, and Saved(1) after SavedOnQuit or Sleep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The town (donations, wishes, beauty, museum, quests, requests, goals, mail) and the calendar's events.</summary>
public class TownTests : PlayerSession
{
    // A prefab's own script: what the game tells a building (its new look) or the town square (the day's event)
    class Art : MonoBehaviour
    {
        /// <summary>
        /// Messages in the order they arrive, such as "SetSprite 6". The two methods are private
        /// and are never called here; Unity's SendMessage finds private methods by name.
        /// </summary>
        public readonly List<string> heard = new List<string>();
        void SetSprite(int a) => heard.Add("SetSprite " + a);
        void InitEvent(int a) => heard.Add("InitEvent " + a);
    }

    // Continues the save, with the prefabs that its map names laid out before Scene1 loads
    void ContinueWith(GameData save, Action layout)
    {
        // The save must be on disk before Start, and layout must run after Start but before Play,
        // so its prefabs exist when Scene1 loads.
        WriteSave(1, save);
        Start();
        layout();
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 1", "wait 2.2");
    }

    /// <summary>
    /// mapObjectString holds '/'-separated cells in rows 50 wide. Cell (i, j) is index i + j*50, so
    /// (10, 10) is 510 and (27, 30) is 1527. The named prefab replaces whatever was there, and an
    /// index past the end throws.
    /// </summary>
    static GameData OnMap(GameData save, int i, int j, string name)
    {
        string[] cols = save.mapObjectString.Split('/');
        cols[i + j * 50] = name;
        save.mapObjectString = string.Join("/", cols);
        return save;
    }

    // The player stands in a building's room (house n's room lies at x = 10 + 5n)
    static GameData Inside(string building, int house)
    {
        // The building is put at map cell (10, 10). With rooms at x = 10 + 5n, house 20 places the
        // player at x 110 and house 0 at x 10. The fresh 60-slot upgrade array starts every
        // building at 0 unless a test sets one.
        GameData save = OnMap(PlayedSave(), 10, 10, building);
        save.curHouse = house;
        save.playerPos = new Vector2(10 + house * 5, 0.3f);
        save.structureUpgradeEXP = new int[60];
        return save;
    }

    // The building's prefab, and a thing in its room just below where the player stands
    static GameObject Room(string building, string tag, string thing = null)
    {
        GameObject prefab = Solid(Resources.Load<GameObject>("Object/" + building), tag, 10);
        if (thing == null) return prefab;
        var g = Solid(new GameObject(thing), "Untagged", 10);
        // Parented to the indoor prefab with worldPositionStays false, so the local (0, 0.2) holds
        // wherever the room is built.
        g.transform.SetParent(Resources.Load<GameObject>("Indoor/" + building + " Indoor").transform, false);
        g.transform.localPosition = new Vector3(0f, 0.2f, 0f);
        return prefab;
    }

    /// <summary>
    /// The wait is longer for menus that take time to open, as the requests and goals tests pass.
    /// </summary>
    void UseRoomThing(float wait = 0.5f) => Do("press DownArrow", "wait 0.3", "press Submit", "wait " + wait);

    // A thing put down beside the player, who steps up and back to see it, turns to it and presses Submit
    void Use(string name, string side = "Down", string tag = "Untagged")
    {
        // One 0.1 tile: Down is below, Left is to the left, and any other side is to the right.
        Vector2 d = side == "Down" ? new Vector2(0f, -0.1f) : new Vector2(side == "Left" ? -0.1f : 0.1f, 0f);
        Solid(new GameObject(name), tag, 10).transform.position = (Vector3)(PlayerController.pos + d);
        Do("press UpArrow", "wait 0.3", "press DownArrow", "wait 0.3", "press " + side + "Arrow", "wait 0.3", "press Submit", "wait 0.5");
    }

    /// <summary>
    /// Accepts the end-of-day question and steps past the night screen; the tests read Saved(1)
    /// right after it.
    /// </summary>
    void Sleep() => Do("click GameScript.YesToMiniQuestion", "wait 2", "click GameScript.EndOfDayNext", "wait 5");

    GameData SavedOnQuit()
    {
        Do("click GameScript.QuitGame", "wait 1");
        return Saved(1);
    }

    string Panels() => Screen().Split('\n').First(l => l.StartsWith("panels:"));

    // ---- G8 Town -------------------------------------------------------------------------------

    [Fact]
    public void EveryThirdDonationAddsAStarAndShowsTheBuildingsNewLook()
    {
        // The player is in Tavern room 20, with 5 donations' EXP and ten of item 100.
        GameData save = Inside("Tavern", 20);
        save.structureUpgradeEXP[20] = 5;
        save.inventory[100] = 10;
        ContinueWith(save, () => Room("Tavern", "structure", "DonationStand").AddComponent<Art>());
        UseRoomThing();
        Assert.Contains("txtDonateButton: 捐赠Plain Brick x10", Screen());
        Do("click GameScript.Donate", "wait 4");
        // One donation moves the EXP from 5 to 6, and the building's Art hears SetSprite 6.
        Assert.Contains("SetSprite 6", Engine.Scripts.OfType<Art>().SelectMany(a => a.heard));
        Assert.Contains("txtDonateLevel: 等级3", Screen());
        Assert.Contains("txtDonateNext: 6星 | 解锁砧板。", Screen());
        Assert.DoesNotContain("bDonate", Panels());     //once a day
        // The whole stack of ten was taken.
        Assert.Equal(0, SavedOnQuit().inventory[100]);
        NoExceptions();
    }

    [Fact]
    public void TheTenthStarIsTheLastAndADonationNeedsTheWholeAmount()
    {
        // At 26 EXP the Tavern needs 15 of item 102, and 14 is refused without taking any.
        GameData save = Inside("Tavern", 20);
        save.structureUpgradeEXP[20] = 26;
        save.inventory[102] = 14;
        ContinueWith(save, () => Room("Tavern", "structure", "DonationStand"));
        UseRoomThing();
        Do("click GameScript.Donate", "wait 0.5");
        Assert.Contains("txtErrorMessage: 捐赠不起！", Screen());
        Assert.Equal(26, GameScript.structureUpgradeEXP[20]);

        // The same save object is continued again, in a fresh start, with the whole amount.
        save.inventory[102] = 15;
        ContinueWith(save, () => Room("Tavern", "structure", "DonationStand"));
        UseRoomThing();
        Do("click GameScript.Donate", "wait 4");
        Assert.Contains("txtDonateLevel: Level MAX", Screen());
        Assert.Contains("txtEmptyDonate: 建筑100%完成", Screen());
        // 26 becomes 27, which shows as MAX.
        Assert.Equal(27, GameScript.structureUpgradeEXP[20]);
        NoExceptions();
    }

    [Fact]
    public void MakingATownWishFromTheMayorsChair()
    {
        GameData save = Inside("My Office", 23);
        // townWish holds four offered slots, with -1 for an empty one; 250 dew covers the first
        // wish but not the second.
        save.dew = 250;
        save.townWish = new[] { 0, 50, -1, 100 };
        ContinueWith(save, () => Room("My Office", "structure", "My Chair"));
        UseRoomThing();
        Assert.Contains("txtTownWishesName[0]: 可种植水果树 +2！", Screen());
        Do("click GameScript.SelectTownWish 0", "wait 0.2", "click GameScript.SelectTownWish 1", "wait 0.2");
        // The first wish takes dew from 250 to 50, so the second is refused.
        Assert.Equal((50, 50), (GameScript.actualDew, GameScript.dew));     //the dew shown still counts down
        Assert.Contains("txtErrorMessage: 我没有足够的露珠！", Screen());
        Do("press Escape", "wait 0.3");
        Assert.DoesNotContain("menuTownWishes", Panels());
        GameData saved = SavedOnQuit();
        Assert.Equal(1, saved.townWishLevel[0]);
        // The granted slot becomes -1 and wish 0 rises to level 1.
        Assert.Equal(new[] { -1, 50, -1, 100 }, saved.townWish);
        NoExceptions();
    }

    [Fact]
    public void ANewWeekOffersOnlyTheWishesBelowTheOfficesCap()
    {
        GameData save = PlayedSave();
        // Sleeping from day 7 starts a new week, which redraws the offered wishes.
        save.day = 7;
        save.townWishLevel = new int[200];
        foreach (int wish in new[] { 0, 1, 3, 50, 51, 52, 53 }) save.townWishLevel[wish] = 3;
        save.townWishLevel[2] = 2;
        save.townWishLevel[100] = 1;    //Willow, the only friend from level 3, as often as 1 star allows
        Continue(save);
        Sleep();
        // Wishes at level 3 are not offered again. Wish 2 at level 2 is offered, and the other
        // three slots stay empty.
        Assert.Equal(new[] { 2, -1, -1, -1 }, Saved(1).townWish);
        NoExceptions();
    }

    [Fact]
    public void AnAppraisalCanLowerTheTownsBeautyAndAnUnchangedOneLetsTheMenuClose()
    {
        GameData save = OnMap(PlayedSave(), 10, 10, "Tavern");
        // A beauty of 1000 is replaced by the appraisal's own count.
        save.townBeautyLvl = 1000;
        ContinueWith(save, () => Room("Tavern", "structure"));
        Use("Town Beauty");
        Assert.Contains("txtTownBeautyTag: 宜人的小镇", Screen());
        Do("click GameScript.Appraise", "wait 3");
        Assert.Contains("txtOldBeauty: 70", Screen());     //the Tavern alone
        Assert.Contains("txtOldBeautyTitle: 荒凉的小镇", Screen());
        Assert.Equal(70, GameScript.townBeautyLvl);
        // The second appraisal finds no change, and Escape then closes the menu.
        Do("press Escape", "wait 0.3", "press Submit", "wait 0.5", "click GameScript.Appraise", "wait 1", "press Escape", "wait 0.3");
        Assert.DoesNotContain("menuTownBeauty", Panels());
        NoExceptions();
    }

    [Fact]
    public void DonatingToTheMuseumAndItsDonationBoxFilledOvernightOnce()
    {
        GameData save = Inside("Museum", 21);
        // Item 300 is already donated, so its stand shows the description. Item 301's stand, to
        // the left, asks to take it.
        save.museumDonatedItem[300] = true;
        save.inventory[301] = 1;
        save.structureUpgradeEXP[21] = 15;  //6 stars
        ContinueWith(save, () => Room("Museum", "structure"));
        Use("300", "Down", "museumStand");
        Assert.Contains("txtSelfDialogueText: 从索伦之上另一个漂浮大陆掉下来的神秘礼物。", Screen());
        SubmitUntil(() => !Panels().Contains("menuTalk"));
        Use("301", "Left", "museumStand");
        Do("click GameScript.YesToMiniQuestion", "wait 0.3");
        // Two nights pass, yet the box holds one 50-dew payment, bringing actualDew to 170.
        Sleep();
        Sleep();
        Use("ResearcherChest", "Right");
        Assert.Contains("txtSelfDialogueText: 捐赠箱里有50露珠！", Screen());
        Assert.Equal(170, GameScript.actualDew);
        GameData saved = SavedOnQuit();
        Assert.Equal((true, 0, 1), (saved.museumDonatedItem[301], saved.inventory[301], saved.museumDonations));
        NoExceptions();
    }

    [Fact]
    public void QuestsAreDeliveredClaimedAtTheBoardAndPostedOvernight()
    {
        // The three quest slots are read down the parallel arrays. Slot 0 has 1 of 3 done for
        // townsfolk 1. Slot 1 is Dalton's for one of item 40. Slot 2 has 6 of 6 done for townsfolk
        // 3.
        GameData save = OnMap(PlayedSave(), 27, 30, "Quest Board");   //below the player
        (save.questType, save.questId, save.questQ) = (new[] { 2, 1, 2 }, new[] { 1, 40, 0 }, new[] { 3, 1, 6 });
        (save.questQCompleted, save.questTownsfolk, save.questNeedToActivate) = (new[] { 1, 0, 6 }, new[] { 1, 2, 3 }, new int[3]);
        save.inventory[40] = 1;
        (save.discoverLevel[121], save.discoverLevel[122], save.townsfolkLevel[2]) = (2, 2, 3);    //Dalton's house is built
        save.townsfolkPositions = Enumerable.Repeat(new Vector2(-999f, -999f), 50).ToArray();
        // Dalton stands on the tile to the right; all others are parked off the map.
        save.townsfolkPositions[2] = new Vector2(0.4f, 0.6f);
        ContinueWith(save, () =>
        {
            Room("Quest Board", "Untagged");
            Solid(Resources.Load<GameObject>("Object/Dalton"), "Untagged", 9).AddComponent<NPCScript>();
        });
        // Talking to Dalton while carrying item 40 completes his delivery quest.
        Do("press RightArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.Contains("txtDialogueText: 你帮我带来了！谢谢你，Jo!", Screen());
        SubmitUntil(() => !Panels().Contains("menuTalk"));
        Do("wait 0.3", "press DownArrow", "wait 0.3", "press Submit", "wait 0.5");
        Assert.Contains("txtQuest[0]: 开采矿石3次。", Screen());
        Assert.Contains("txtQuestQ[0]: 1/3", Screen());
        Assert.Contains("txtQuest[1]: Dalton的任务完成了！", Screen());
        Do("click GameScript.ClaimQuestReward 0", "wait 1");
        Assert.Equal(120, GameScript.actualDew);    //not finished
        // every second quest claimed fills the bonus bar: chests are hidden in town
        Do("click GameScript.ClaimQuestReward 1", "wait 1", "click GameScript.ClaimQuestReward 2", "wait 8");
        // Claiming the two finished quests raises dew from 120 to 160.
        Assert.Equal(160, GameScript.actualDew);
        Assert.NotNull(GameObject.Find("Fancy Chest"));
        Assert.DoesNotContain("menuQuestBoard", Panels());
        Sleep();
        GameData saved = Saved(1);
        // The delivered item is gone, and the two claims are counted.
        Assert.Equal((0, 2), (saved.inventory[40], saved.questsCompleted));
        // one quest a townsfolk: Willow keeps hers, Dalton gets a new one, nobody is left for the third
        Assert.Equal(new[] { 1, 2, 0 }, saved.questTownsfolk);
        NoExceptions();
    }

    [Fact]
    public void AFulfilledRequestIsTickedAndPaysOnce()
    {
        GameData save = Inside("Willow's House", 1);
        save.townsfolkRequestLvl = new int[300];
        // Each townsfolk has a row of 15 requests: Willow's row starts at 1*15 = 15, so her third
        // request is 17.
        save.townsfolkRequestLvl[1 * 15 + 2] = 1;   //Willow's third request: wallpaper 241
        save.wallpaper = new int[20];
        save.wallpaper[1] = 1;
        ContinueWith(save, () => Room("Willow's House", "house", "Desk"));
        UseRoomThing(1.5f);
        Assert.Contains("txtRequest[0]: 在我家里放一个Bookshelf", Screen());
        Assert.Contains("txtRequest[3]: ???", Screen());
        Assert.Contains("txtRequestPercent: 6%", Screen());
        Assert.Equal(220, GameScript.actualDew);
        Do("press Escape", "wait 0.5", "press Submit", "wait 1.5");
        Assert.Contains("menuRequests", Panels());
        // Reopening the requests menu pays nothing more.
        Assert.Equal(220, GameScript.actualDew);
        NoExceptions();
    }

    [Fact]
    public void FinishingAllFivePersonalGoalsTurnsThePageAndPays()
    {
        GameData save = Inside("My House", 0);
        save.personalGoalExp = new[] { 0, 3, 4, 3, 5 };
        // Counted when the desk is used, which completes the last of the five goals.
        save.tempPersonalGoalExp = new[] { 5, 0, 0, 0, 0 };     //the weeds collected since the last look
        ContinueWith(save, () => Room("My House", "house", "Desk"));
        UseRoomThing(3);
        Assert.Equal(220, GameScript.actualDew);
        Assert.Contains("A Special Chest has spawned somewhere in Oak...", Screen());
        Do("press Submit", "wait 1.5", "click GameScript.HoverPersonalGoal 0");
        Assert.Contains("txtPersonalGoalsTitle: 我的个人目标#2", Screen());
        Assert.Contains("txtPersonalGoalsComplete: 0/5 Complete", Screen());
        // The new page's first goal starts from 0.
        Assert.Contains("(0/", Screen().Split('\n').First(l => l.StartsWith("txtPersonalGoalDesc")));
        NoExceptions();
    }

    [Fact]
    public void ReadingMailAndTakingItsGifts()
    {
        GameData save = PlayedSave();
        // The assignments inside the initializer both create the save's arrays and collect them,
        // so writing mail[f][l] fills the save directly.
        int[][] mail = { save.savedMailSenderId = new int[20], save.savedMailRewardId = new int[20], save.savedMailRewardQ = new int[20],
            save.savedMailType = new int[20], save.savedMailIndexI = new int[20], save.savedMailIndexA = new int[20] };
        // One row per letter, with fields in the order sender, reward id, reward quantity, type,
        // index I, index A.
        int[][] letters = { new[] { 1, 9999, 50, 1, 0, 5 }, new[] { 1, 40, 3, 3, 0, 20 } };
        for (int l = 0; l < 2; l++) for (int f = 0; f < 6; f++) mail[f][l] = letters[l][f];
        Continue(save);
        Use("Mailbox");
        Assert.Contains("txtMailNotif: 2", Screen());
        Do("click GameScript.SelectUnreadMail", "wait 0.2");
        Assert.Contains("txtMailDesc: 亲爱的Jo, |  | 你干得真是太棒了，竟然重建了Oak。这是我给你的一点小礼！ |  | -Willow", Screen());
        Do("click GameScript.AcceptMailReward", "wait 0.3", "click GameScript.SelectUnreadMail", "wait 0.2");
        // The first letter's reward raises actualDew to 170.
        Assert.Equal(170, GameScript.actualDew);
        Assert.Contains("已经捐赠了超过20件物品", Screen());
        Do("click GameScript.AcceptMailReward", "wait 0.3");
        Assert.DoesNotContain("menuMail", Panels());
        GameData saved = SavedOnQuit();
        Assert.Equal(3, saved.inventory[40]);
        // Every letter is cleared once its gift is taken.
        Assert.All(saved.savedMailSenderId, id => Assert.Equal(0, id));
        NoExceptions();
    }

    [Fact]
    public void AMilestonePassedSendsItsLetterOnce()
    {
        GameData save = PlayedSave();
        (save.townsfolkHeartEXP, save.townsfolkHeartEXPTemp, save.hobbyEXP, save.hobbyEXPTemp) = (new int[50], new int[50], new int[10], new int[10]);
        (save.townsfolkHeartEXP[1], save.townsfolkHeartEXP[2], save.hobbyEXP[1]) = (45, 21, 45);    //Willow and mining at level 5, Dalton at 3
        save.museumDonations = 10;
        Continue(save);
        Sleep();
        GameData saved = Saved(1);
        // Rebuilds each saved letter in the same six-field order as the mail test, so whole rows
        // can be compared.
        int[][] letters = Enumerable.Range(0, 4).Select(l => new[] { saved.savedMailSenderId[l], saved.savedMailRewardId[l],
            saved.savedMailRewardQ[l], saved.savedMailType[l], saved.savedMailIndexI[l], saved.savedMailIndexA[l] }).ToArray();
        Assert.Equal(new[] { 1, 9999, 50, 1, 0, 5 }, letters[0]);
        Assert.Equal(new[] { 1, 9999, 50, 2, 1, 5 }, letters[1]);     //from Willow, the closest
        Assert.Equal(new[] { 1, 9999, 100, 3, 0, 10 }, letters[2]);
        // Dalton's level 3 sends no letter, so the fourth slot stays empty.
        Assert.Equal(0, letters[3][0]);
        Assert.Equal((5, 5, 10), (saved.townsfolkMilestone[1], saved.hobbyMilestone[1], saved.museumMilestone));
        // A second night must not resend letters for milestones already recorded.
        Sleep();
        Assert.Equal(0, Saved(1).savedMailSenderId[3]);
        NoExceptions();
    }

    // ---- G12 Events ----------------------------------------------------------------------------

    [Fact]
    public void ACatchTheChickensEventPaysOnlyTheThresholdsItPassesOnceADay()
    {
        GameData save = PlayedSave();
        save.calendarEvents = new int[112];
        save.calendarEvents[44] = 5;    //today
        save.eventScore = new int[200];
        save.eventScore[5] = 14;        //past the first threshold (5), one short of the second (15)
        Continue(save);
        Use("Event Sign");
        Assert.Contains("txtScoreEventTitle: 抓鸡大赛", Screen());
        // The wait covers the countdown before the 60-second timer starts.
        Do("click GameScript.BeginScoreEvent", "wait 4.5");
        Assert.Contains("txtTimer: 60 Seconds left!", Screen());
        // a loose chicken is caught and carried to the town square, whose trigger tells the game
        Use("chickenEvent", "Right");
        GameObject.Find("GameScript").SendMessage("TouchedTownSquare");
        Assert.Contains("txtCount: 1", Screen());
        Do("wait 60");
        Assert.Contains("txtTimer: FINISH!", Screen());
        Do("wait 2");
        // The one chicken caught takes the best score from 14 to 15, passing the second threshold.
        Assert.Contains("txtScoreEventRewardsPoints: 15 只鸡", Screen());
        Assert.Equal(120, GameScript.actualDew);
        Do("press Escape", "wait 0.5");
        Use("Event Sign", "Left");
        // Same-day retry is refused.
        Do("click GameScript.BeginScoreEvent", "wait 0.3");
        Assert.Contains("txtErrorMessage: 只能等到明年再尝试了！", Screen());
        GameData saved = SavedOnQuit();
        // The saved score is the new best, 15.
        Assert.Equal(15, saved.eventScore[5]);
        Assert.Equal(13, saved.inventory[241]);     //10 for the threshold, 3 for taking part
        NoExceptions();
    }

    [Fact]
    public void AnEventDayIsAnnouncedAndStagedOnTheTownSquare()
    {
        GameData save = OnMap(PlayedSave(), 20, 20, "Town Square");
        save.calendarEvents = new int[112];
        save.calendarEvents[45] = 1;    //tomorrow
        Continue(save);
        // Added after loading, so the recorder is on the live townSquareObj that hears InitEvent.
        var stage = GameObject.Find("townSquareObj").AddComponent<Art>();
        // Only 2 seconds of the night screen pass before checking the announcement, so the final
        // wait can cover the pan.
        Do("click GameScript.YesToMiniQuestion", "wait 2", "click GameScript.EndOfDayNext", "wait 2");
        Assert.Contains("txtPanelEvent: 农民节", Screen());
        Assert.Contains("InitEvent 1", stage.heard);
        Do("wait 9");     //the camera pans round the town square before the day is saved
        Assert.Equal(1, Saved(1).eventsExperienced);
        NoExceptions();
    }
}
