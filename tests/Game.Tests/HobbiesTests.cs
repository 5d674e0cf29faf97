/*
 * Hobby and farm tests run by typed commands. Each test continues a played save, lays solid
 * objects out around the player through Beside or the scene's farm animals, faces them with a step
 * down and back, and uses them with Submit. The checks cover screen text and, after QuitGame or a
 * night's sleep, the EXP, quest, tool, bonus and animal fields read back from slot 1. Gatherable
 * and Fish stand in for the scripts on the game's prefabs, replying to the game by SendMessage to
 * the object named GameScript.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Hobbies on the map's objects, hobby EXP, passive bonuses and dewdrops; farm animals.</summary>
public class HobbiesTests : PlayerSession
{
    // The script a tree, rock, crop or bug prefab holds: a hit tells the game what it gave
    class Gatherable : MonoBehaviour
    {
        public string success;
        /// <summary>
        /// Replies to the GameScript object with the method named in success and an argument of 0.
        /// Objects made without a success message get no Gatherable at all.
        /// </summary>
        void Request() => GameObject.Find("GameScript").SendMessage(success, (object)0);
    }

    // A fish prefab's script: it bites a second after the bobber lands, and swims off when reeled in too soon
    class Fish : MonoBehaviour
    {
        public bool ranAway;
        /// <summary>
        /// The bobber position goes unused here. The bite message comes one second after the
        /// coroutine starts, so the fishing test reels once too early at 0.5 seconds and again
        /// after 1.5 seconds.
        /// </summary>
        IEnumerator InterestedFish(Vector2 bobber)
        {
            yield return new WaitForSeconds(1f);
            GameObject.Find("GameScript").SendMessage("AbleToCatch");
        }
        /// <summary>
        /// Only records the call, so the test can check that an early reel scared the fish.
        /// </summary>
        void RunAway() => ranAway = true;
    }

    static GameData Save(int toolLevel)
    {
        GameData save = PlayedSave();
        // All five tools are set to the same level: 0 means the player has no tools and 1 means
        // every tool is in hand.
        save.toolLevel = Enumerable.Repeat(toolLevel, 5).ToArray();
        return save;
    }

    // A map object beside the player, who stands at (0.3, 0.6): on their right unless told otherwise
    static GameObject Beside(string name, string tag, int layer = 10, float x = 0.4f, float y = 0.6f, string success = null)
    {
        // Solid puts the object on the given layer, 10 by default, with the given tag. Water uses
        // layer 14 and the fish layer 13.
        GameObject g = Solid(new GameObject(name), tag, layer);
        g.transform.position = new Vector3(x, y, 0f);
        if (success != null) g.AddComponent<Gatherable>().success = success;
        return g;
    }

    // A step down and back lets the game see what was laid out; then the player faces it
    void Face(string arrow) => Do("press DownArrow", "wait 0.3", "press UpArrow", "wait 0.3", "press " + arrow, "wait 0.3");

    /// <summary>
    /// The arrow turns toward the object, Submit uses it, and one second lets the hobby's action
    /// finish.
    /// </summary>
    void Use(string arrow) => Do("press " + arrow, "wait 0.3", "press Submit", "wait 1");

    void CloseTalk()
    {
        // Submit is repeated until no menuTalk panel is shown, however many lines the talk has.
        SubmitUntil(() => !Screen().Contains("menuTalk"));
        Do("wait 0.3");
    }

    [Theory]
    [InlineData("Tree", "wood", "ChopWoodSuccess", "+1 Wood", 2, 1)]
    [InlineData("Rock", "ore", "MineSuccess", "+1 Stone", 1, 1)]
    [InlineData("Slimeapple Tree", "tree", "PickFruitSuccess", "+1 Slimeapple", 0, 1)]
    [InlineData("Carrot", "crop", "PickCropSuccess", "+1 Carrot", 5, 1)]
    [InlineData("Bug", "Untagged", "CatchBugSuccess", "+1 ", 3, 3)]
    [InlineData("Weeds", "weed", null, "+1 Weeds", 0, 1)]
    [InlineData("Meteorite", "Untagged", null, "+1 Meteorite", 0, 5)]
    public void AHobbyOnAMapObjectGivesItsItemHobbyEXPAndQuestProgress(string name, string tag, string success, string pickup, int hobby, int exp)
    {
        GameData save = Save(1);
        (save.questType, save.questId, save.questQ) = (new[] { 2, 0, 0 }, new[] { hobby, 0, 0 }, new[] { 1, 0, 0 });
        (save.questQCompleted, save.questTownsfolk, save.questNeedToActivate) = (new int[3], new int[3], new int[3]);
        Continue(save);
        Beside(name, tag, success: success);
        Face("RightArrow");
        Use("RightArrow");
        Assert.Contains("txtPickupNotification[0]: " + pickup, Screen());

        Do("click GameScript.QuitGame", "wait 1");
        GameData saved = Saved(1);
        // The hobby's temporary EXP equals the whole sum, so no other hobby gained any. A bug
        // gives 3 and a meteorite 5, while the others give 1.
        Assert.Equal((exp, exp), (saved.hobbyEXPTemp[hobby], saved.hobbyEXPTemp.Sum()));
        Assert.Equal((1, 1), (saved.questQCompleted[0], saved.questNeedToActivate[0]));
        NoExceptions();
    }

    [Fact]
    public void FishingCatchesTheFishOnlyOnceItBites()
    {
        Continue(Save(1));
        Beside("Water", "Untagged", 14);
        Beside("Water", "Untagged", 14, x: 0.5f);
        // The fish sits diagonally below the second water tile, on layer 13.
        Fish fish = Beside("Fish", "Untagged", 13, x: 0.5f, y: 0.5f).AddComponent<Fish>();
        Face("RightArrow");
        Do("press Submit", "wait 0.4");
        Assert.Contains("bobber", Screen());
        Do("press Submit", "wait 0.5");
        Assert.True(fish.ranAway);
        Assert.DoesNotContain("txtPickupNotification", Screen());

        // After 1.5 seconds the fish has bitten at the 1 second mark, so this reel catches it.
        Do("press Submit", "wait 1.5", "press Submit", "wait 0.5");
        Assert.Contains("txtPickupNotification[0]: +1 ", Screen());
        // A destroyed Unity object compares as false, so this shows the caught fish was removed.
        Assert.False(fish);
        Do("click GameScript.QuitGame", "wait 1");
        // Catching gives hobby 4, fishing, 3 EXP, and fishCaught counts 1 despite the fish that
        // ran away.
        Assert.Equal((1, 3), (Saved(1).fishCaught, Saved(1).hobbyEXPTemp[4]));
        NoExceptions();
    }

    [Fact]
    public void WithoutItsToolAHobbyOnlyTalksUntilTheToolIsPickedUp()
    {
        Continue(Save(0));
        Beside("Tree", "wood", success: "ChopWoodSuccess");
        // The axe lies one tile above the player, and the water is two tiles to the left so that
        // fishing can be tried as well.
        Beside("Novice Axe", "tool", x: 0.3f, y: 0.7f);
        Beside("Water", "Untagged", 14, x: 0.2f);
        Beside("Water", "Untagged", 14, x: 0.1f);
        Face("RightArrow");
        Use("RightArrow");
        Assert.Contains("txtSelfDialogueText: 我还没有趁手的工具呢！", Screen());
        CloseTalk();

        Use("UpArrow");
        Assert.Contains("txtUnlock: 新工具！\ntxtUnlockName: Novice Axe", Screen());
        Do("press Submit", "wait 0.5");
        Use("RightArrow");
        Assert.Contains("txtPickupNotification[0]: +1 Wood", Screen());
        Use("LeftArrow");
        Assert.Contains("txtSelfDialogueText: 我还没有钓竿呢！", Screen());
        CloseTalk();
        Do("click GameScript.QuitGame", "wait 1");
        // Only entry 2 rises to 1 by picking up the axe. The fishing rod's entry stays 0, which
        // matches the second refusal.
        Assert.Equal(new[] { 0, 0, 1, 0, 0 }, Saved(1).toolLevel);
        NoExceptions();
    }

    [Fact]
    public void HeldSubmitChopsOnTillTiredAPassiveBonusAddsEXPTillUsedUpAndTheDaysEXPIsKept()
    {
        GameData save = Save(1);
        (save.passiveBonusIds, save.passiveBonusExp, save.dayEXP) = (new[] { 2, 1, -1 }, new[] { 9, 0, 0 }, 96);
        Continue(save);
        Assert.Contains("passiveBonusObj[0]", Screen());
        Beside("Tree", "wood", success: "ChopWoodSuccess");
        Face("RightArrow");
        // Holding Return repeats the chop: the three seconds give two chops before the player is
        // too tired to go on.
        Do("hold Return", "wait 3", "release Return", "wait 0.5");
        Assert.Contains("txtPickupNotification[0]: +2 Wood", Screen());
        Assert.Contains("txtErrorMessage: 我累了。我要去睡觉！", Screen());
        // The first bonus is used up and hidden, while the second is still shown.
        Assert.DoesNotContain("passiveBonusObj[0]", Screen());
        Assert.Contains("passiveBonusObj[1]", Screen());

        Do("click GameScript.YesToMiniQuestion", "wait 2");
        Assert.Contains("txtEXPCardName[0]: Woodcutting", Screen());
        Do("click GameScript.EndOfDayNext", "wait 5");
        GameData saved = Saved(1);
        Assert.Equal((3, 0), (saved.hobbyEXP[2], saved.hobbyEXPTemp[2]));
        // The used-up bonus leaves slot 0 as -1 after the night, and the other slots keep their
        // values.
        Assert.Equal(new[] { -1, 1, -1 }, saved.passiveBonusIds);
        NoExceptions();
    }

    [Fact]
    public void HangingOutAHeartCloverIsPickedAndTheTownsfolkFindDewdrops()
    {
        GameData save = Save(1);
        (save.townsfolkLevel[1], save.canHangOutToday) = (6, true);
        // Every townsfolk but Willow, id 1, is put far off the map, and Willow stands just right
        // of the player.
        save.townsfolkPositions = Enumerable.Repeat(new Vector2(-999f, -999f), 50).ToArray();
        save.townsfolkPositions[1] = new Vector2(0.4f, 0.6f);
        Continue(save);
        // The scene's Willow is made solid on layer 9 and given NPCScript so the player can talk
        // to her.
        Solid(GameObject.Find("Willow"), "Untagged", 9).AddComponent<NPCScript>();
        Beside("Heart Clover", "weed", x: 0.3f, y: 0.7f);
        // The loop lays 24 weeds in a column from y 0.8 to y 3.1, above the clover at y 0.7.
        for (int y = 8; y < 32; y++) Beside("Weeds", "weed", x: 0.3f, y: y / 10f);
        Face("UpArrow");
        Use("UpArrow");
        Assert.Contains("txtSelfDialogueText: 这是心形三叶草！我应该在和我喜欢的人出去玩的时候把它摘下来……", Screen());
        CloseTalk();

        Do("press RightArrow", "wait 0.3", "press Submit", "wait 0.5", "click GameScript.Hangout");
        SubmitUntil(() => !GameScript.talking);
        Use("UpArrow");
        Assert.Contains("txtPickupNotification[0]: +1 Heart Clover", Screen());
        Assert.Contains("txtDialogueName: Willow", Screen());
        CloseTalk();

        // each weed picked while hanging out gives the townsfolk a chance to find dewdrops
        for (int i = 0; i < 24 && !Screen().Contains("menuHangout"); i++) Do("press UpArrow", "wait 0.4", "press Submit", "wait 0.6");
        Do("wait 1");
        Assert.Contains("txtFoundDewdrops: Jo！我在地上找到了些露珠！", Screen());
        Assert.Contains("txtDew: 140", Screen());
        NoExceptions();
    }

    // The scene's farm animals stand in their pastures, each named by its id and tagged by its kind
    void ContinueWithAnimals(GameData save, params (int id, string kind, int level, int want, float x, float y)[] animals)
    {
        (save.farmAnimalLevel, save.farmAnimalWant, save.farmAnimalDrop) = (new int[12], new int[12], new int[12]);
        // Every animal slot starts far off the map, and only the listed ids are placed, with their
        // level and want.
        save.farmAnimalPositions = Enumerable.Repeat(new Vector2(-999f, -999f), 24).ToArray();
        foreach (var a in animals)
            (save.farmAnimalLevel[a.id], save.farmAnimalWant[a.id], save.farmAnimalPositions[a.id]) = (a.level, a.want, new Vector2(a.x, a.y));
        Continue(save);
        // Each animal object gets its kind as its tag and its id as its name, on layer 10.
        foreach (var a in animals) Solid(Script<GameScript>().farmAnimalObj[a.id], a.kind, 10).name = a.id.ToString();
    }

    [Fact]
    public void AFedAnimalGrowsLeavesItsDropAndIsHungryAgainNextDay()
    {
        GameData save = Save(1);
        save.inventory[282] = 1;
        ContinueWithAnimals(save, (0, "chicken", 1, 1, 0.4f, 0.6f));
        Face("RightArrow");
        Use("RightArrow");
        Assert.Contains("txtErrorMessage: Chicken饿了。选一份Animal Food喂它吧！", Screen());
        // Slot 0 of the inventory's default page holds something that is not animal food, so the
        // chicken refuses it. Page 7 slot 0 is the food.
        Do("click GameScript.SelectInventorySlot 0", "wait 3");
        Assert.Contains("txtErrorMessage: Chicken只吃Animal Food！", Screen());
        Do("click GameScript.HoverTopInventoryButton 7", "click GameScript.SelectInventorySlot 0", "wait 0.5");
        Assert.Contains("txtSelfDialogueText: Chicken吃得津津有味！（等级2)", Screen());
        Assert.DoesNotContain("errorMessageObj", Screen());
        CloseTalk();
        Use("RightArrow");
        Assert.Contains("txtPickupNotification[0]: +1 Egg", Screen());

        Do("click GameScript.YesToMiniQuestion", "wait 2", "click GameScript.EndOfDayNext", "wait 5");
        GameData saved = Saved(1);
        // After feeding, the chicken is at level 2, wants food again the next day and has no drop
        // left, since the egg was collected.
        Assert.Equal((2, 1, 0), (saved.farmAnimalLevel[0], saved.farmAnimalWant[0], saved.farmAnimalDrop[0]));
        // The one animal food is used up, the egg is item 241, and hobby 5 gains 4 EXP over the
        // day.
        Assert.Equal((0, 1, 4), (saved.inventory[282], saved.inventory[241], saved.hobbyEXP[5]));
        NoExceptions();
    }

    [Fact]
    public void AnAnimalsLevelShowsInItsLineRaisesGoldenDropsAndItNeedsFood()
    {
        GameData save = Save(1);
        save.inventory[282] = 1;
        // The cow wants nothing (want 0), so it shows its line with level 30. The sheep and the
        // pig are both hungry, but there is only one animal food.
        ContinueWithAnimals(save, (3, "cow", 30, 0, 0.2f, 0.6f), (9, "sheep", 99, 1, 0.3f, 0.7f), (6, "pig", 5, 1, 0.4f, 0.6f));
        Face("LeftArrow");
        Use("LeftArrow");
        Assert.Contains("txtSelfDialogueText: 奶牛皇后轻轻地碰了碰我的手，好像要让我知道她是这里的主人。（等级30)", Screen());
        CloseTalk();

        // an inventory closed while feeding ends it: the message goes and the sheep stays hungry
        Use("UpArrow");
        // Opening the inventory through its button while feeding ends the feeding, so the error
        // message closes.
        Do("click GameScript.Inventory", "wait 0.3");
        Assert.DoesNotContain("errorMessageObj", Screen());
        Use("UpArrow");
        Do("click GameScript.HoverTopInventoryButton 7", "click GameScript.SelectInventorySlot 0", "wait 0.5");
        CloseTalk();
        Use("UpArrow");
        Assert.Contains("txtPickupNotification[0]: +1 Golden Fleece", Screen());
        Use("RightArrow");
        // The only food went to the sheep, so the pig's reply points to buying more.
        Assert.Contains("txtSelfDialogueText: Pig饿了。我得先买些Animal Food才行！", Screen());
        CloseTalk();
        NoExceptions();
    }
}
