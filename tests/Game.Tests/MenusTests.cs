/*
 * Drives the game's menus and casino machines through a fresh player session. Each test continues
 * a prepared save into Scene1 with Continue and sends key presses and UI clicks as typed commands
 * through Do. It then reads the rendered text with Screen and checks GameScript fields, the UI
 * selection or the saved JSON. Most menus are reached from the main menu that Cancel opens. The
 * calendar, the casino machines and the card binder are reached by placing a solid object below
 * the player and pressing Submit on it. Every test but the last ends by checking that the engine
 * log holds no exception.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The in-game menus (main menu, inventory, tools, journal, calendar, options) and the casino.</summary>
public class MenusTests : PlayerSession
{
    GameScript Game => Script<GameScript>();

    /// <summary>
    /// Returns null when nothing is selected, so comparing names still works instead of throwing.
    /// </summary>
    string Selected() => Game.eventSystem.currentSelectedGameObject?.name;

    /// <summary>
    /// Takes one screen snapshot and checks every text against it, so all the texts come from the
    /// same rendering.
    /// </summary>
    void Shows(params string[] texts)
    {
        string screen = Screen();
        foreach (string t in texts) Assert.Contains(t, screen);
    }

    // a map object below the player (layer 10): step off and back so the game checks the tile, then use it
    void UseBelow(string name)
    {
        // PlayedSave puts the player at (0.3, 0.6) and a step is 0.1, so this object sits on the
        // tile directly below; Solid also shifts its collider down by 0.05.
        Solid(new GameObject(name), "Untagged", 10).transform.position = new Vector3(0.3f, 0.5f, 0f);
        Do("press UpArrow", "wait 0.3", "press DownArrow", "wait 0.3", "press Submit", "wait 0.3");
    }

    [Fact]
    public void CancelOpensTheMainMenuAndClosesTheOpenMenuFirst()
    {
        Continue();
        // The left press while the main menu is open must not walk, which the unchanged position
        // two lines down proves.
        Do("press Cancel", "press LeftArrow", "wait 0.3");
        Assert.True(Game.menuMain.activeSelf && GameScript.menuOpen);
        Assert.Equal(new Vector2(0.3f, 0.6f), PlayerController.pos);

        // from a tool slot: back to the page's button, then the inventory closes
        Do("click GameScript.Inventory", "click GameScript.SelectTopInventoryButton 9", "press Cancel");
        // Cancel from a tool slot moves focus back to the tools page button (index 9) but leaves
        // the inventory open; only a second Cancel closes it and selects bInventory.
        Assert.Equal(("inventoryTopButton[9]", true), (Selected(), Game.menuInventory.activeSelf));
        Do("press Cancel");
        Assert.Equal(("bInventory", false), (Selected(), Game.menuInventory.activeSelf));
        Do("click GameScript.Journal", "press Cancel");
        Assert.Equal(("bJournal", false), (Selected(), Game.menuJournal.activeSelf));
        Do("click GameScript.Options", "press Cancel");
        Assert.Equal(("bOptions", false), (Selected(), Game.menuOptions.activeSelf));
        Assert.True(Game.menuMain.activeSelf);
        // Jump closes the main menu, and the left press now walks one 0.1 tile, from x 0.3 to 0.2.
        Do("press Jump", "press LeftArrow", "wait 0.3");
        Assert.False(Game.menuMain.activeSelf || GameScript.menuOpen);
        Assert.Equal(new Vector2(0.2f, 0.6f), PlayerController.pos);
        NoExceptions();
    }

    [Fact]
    public void InventoryPagesShowTheSavedCountsAndTheTools()
    {
        GameData save = PlayedSave();
        (save.inventory[41], save.inventory[60], save.toolLevel[1], save.toolLevel[4]) = (3, 2, 2, 1);
        // Items 41 and 60 get counts 3 and 2, and tools 1 and 4 get levels 2 and 1; the first page
        // still shows the 7 that PlayedSave gives item 1.
        Continue(save);
        // the scene holds the slots under their parent
        Game.inventoryParent.SetActive(true);
        foreach (GameObject slot in Game.inventorySlotObj) slot.transform.SetParent(Game.inventoryParent.transform, false);

        Do("press Cancel", "click GameScript.Inventory");
        Shows("inventorySlotObj[0]/1: 7");
        Do("click GameScript.HoverTopInventoryButton 1", "click GameScript.SelectTopInventoryButton 1");
        // The Wood & Plank page lists only the two stocked items, so its third slot is hidden and
        // focus lands on the first slot.
        Shows("txtInventoryPage: Wood & Plank", "inventorySlotObj[0]/1: 3", "inventorySlotObj[1]/1: 2");
        Assert.False(Game.inventorySlotObj[2].activeSelf);
        Assert.Equal("inventorySlotObj[0]", Selected());

        // an empty page keeps the pointer on its button
        Do("press Cancel", "click GameScript.HoverTopInventoryButton 2", "click GameScript.SelectTopInventoryButton 2");
        Assert.Equal("inventoryTopButton[1]", Selected());
        // With nothing to list, the page hides even its first slot.
        Assert.False(Game.inventorySlotObj[0].activeSelf);

        Do("click GameScript.HoverTopInventoryButton 9");
        // Tool 0 is left at level 0 and shows the no-tool text, while levels 2 and 1 give the
        // silver and novice names.
        Shows("txtInventoryPage: Tools", "txtToolName[0]: 没有工具", "txtToolName[1]: Silver Pickaxe", "txtToolName[4]: Novice Fishing Rod");
        Assert.True(Game.panelTools.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void JournalShowsTownsfolkHobbiesAndStatsFromTheSave()
    {
        GameData save = PlayedSave();
        // Together with townsfolkLevel[1] = 4 from PlayedSave, this makes two townsfolk with a
        // level, hence the 2/13 progress.
        save.townsfolkLevel[3] = 2;
        (save.townsfolkHeartEXP, save.hobbyEXP) = (new int[50], new int[10]);
        (save.townsfolkHeartEXP[1], save.hobbyEXP[2]) = (25, 25);
        (save.steps, save.oresMined, save.fishCaught) = (12345, 4, 9);
        // The heart and hobby EXP arrays are replaced by zeroed ones, so only the two entries set
        // to 25 count.
        Continue(save);
        Do("press Cancel", "click GameScript.Journal");
        Shows("txtJournalProgress: 2/13");
        Do("click GameScript.HoverTownsfolk 0");
        // The first journal entry reports Heart Lv.3, matching the 25 heart EXP placed in entry 1.
        Shows("txtJournalProgress: Heart Lv.3", "txtTownsfolkName: Willow");
        Do("click GameScript.HoverTownsfolk 1");
        // The second entry has its name masked.
        Shows("txtTownsfolkName: ???");

        Do("click GameScript.JournalHobbies", "click GameScript.SelectJournalTopButton 1", "click GameScript.HoverHobby 2");
        // Hovering a hobby changes the shown text but not the selection, which stays on the first
        // hobby button.
        Assert.Equal("bHobby[0]", Selected());
        Shows("txtHobbyLevel[2]: Lv.3", "txtHobbyLevel[1]: Lv.1", "txtJournal: Woodcutting");
        Do("click GameScript.JournalStats");
        // The 12345 steps appear shortened to 12K; the 4 and 9 are the ores and fish set above.
        Shows("txtJournalStats[0]: 2 | 12K | 0 | 4 | 0 | 0 | 9 |");
        Do("click GameScript.JournalHobbies");
        // Ten hobbies, one at Lv.3 and nine at Lv.1, sum to the total of 12.
        Shows("txtJournalProgress: Total Lvl: 12/990");
        NoExceptions();
    }

    [Fact]
    public void TheCalendarShowsTheSeasonsEvents()
    {
        GameData save = PlayedSave();
        // Read as 28 entries per season, summer (season 1) spans entries 28 to 55. Entries 44 and
        // 48 therefore fall on calendar cells 16 and 20, as the check below shows, while entry 6
        // lies outside summer.
        save.calendarEvents = new int[112];
        (save.calendarEvents[44], save.calendarEvents[48], save.calendarEvents[6]) = (5, 122, 1);
        Continue(save);
        UseBelow("Calendar");
        Shows("txtCalendarTitle: Summer, Year 2", "txtCalendarSelectedEvent: 抓鸡大赛", "calendarObj[16], calendarObj[20], ");
        // Cell 6 stays hidden because entry 6 belongs to another season.
        Assert.False(Game.calendarObj[6].activeSelf);
        // Hovering cell 20 switches the shown event to the one stored at entry 48.
        Do("click GameScript.HoverCalendar 20");
        Shows("txtCalendarSelectedEvent: 与Dalton约会");
        Do("press Cancel", "wait 0.3");
        // Cancel closes the calendar and also ends the interaction that opened it.
        Assert.False(Game.menuCalendar.activeSelf || GameScript.interacting);
        NoExceptions();
    }

    [Fact]
    public void OptionsShowTheSettingsAndKeepTheChanges()
    {
        Continue();
        Do("press Cancel", "click GameScript.Options");
        // Music starts at 50%, and the resolution text mirrors GameScript's static resolution
        // fields.
        Shows("txtMusicVolume: 音乐：50%", "txtResolution: " + GameScript.resolutionX + "x" + GameScript.resolutionY);
        // Lowering the music volume drops it by one 10% step to 40%; toggling full screen twice
        // leaves it off.
        Do("click GameScript.ChangeMusicVolume 0", "click GameScript.ChangeResolution 1",
           "click GameScript.ChangeFullScreen 0", "click GameScript.ChangeFullScreen 0");
        Shows("txtMusicVolume: 音乐：40%", "txtFullscreen: 全屏：关", "txtResolution: " + PlayerPrefs.GetInt("resolutionX") + "x");
        // The full-screen choice is written to PlayerPrefs, not only to the label.
        Assert.Equal(0, PlayerPrefs.GetInt("FullScreen"));
        Do("press Cancel");
        Assert.True(Game.menuMain.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void TheSlotMachineCostsACoinAndPlaysOnceAWeek()
    {
        GameData save = PlayedSave();
        // Two of item 280, the stock shown as txtDelucaCoinStorage, pay for one spin and leave one
        // coin to show that the refused spin costs nothing.
        save.inventory[280] = 2;
        // The nine slot ids hold only 41, 60 and 80, which the payout below reports as +5 each.
        save.casinoSlotId = new[] { 41, 60, 80, 41, 60, 80, 41, 60, 80 };
        Continue(save);
        UseBelow("Slot Machine");
        // The 7-second wait lets the spin finish before the result is read.
        Do("click GameScript.Spin", "wait 7");
        Shows("txtCasinoTitle: Lucky Slots!", "+5 Magicwood", "+5 Wooden Plank", "+5 Stone", "txtDelucaCoinStorage: 1");

        Do("click GameScript.Spin", "wait 0.2");
        // The weekly lock refuses the second spin, and the coin count stays at 1.
        Shows("txtErrorMessage: I can only play this game once a week!", "txtDelucaCoinStorage: 1");
        // Cancel closes the casino; Submit on the machine again then shows only the error and does
        // not reopen the casino.
        Do("wait 4", "press Cancel", "wait 0.3", "press Submit", "wait 0.3");
        Assert.True(Game.errorMessageObj.activeSelf);
        Assert.False(Game.menuCasino.activeSelf || GameScript.interacting);
        NoExceptions();
    }

    [Fact]
    public void TheSpinMachineUnlocksItsPrizeAndNeedsACoin()
    {
        GameData save = PlayedSave();
        save.inventory[280] = 1;
        // Every wheel entry holds 1730, so the result is the same wherever the wheel stops; the
        // spin marks discoverLevel[730].
        save.casinoSpinId = Enumerable.Repeat(1730, 5).ToArray();
        Continue(save);
        UseBelow("Spin Machine");
        Do("click GameScript.Spin", "wait 6");
        Shows("txtCasinoTitle: Wheel of Loot!", "txtUnlock: 新工具！");
        Assert.Equal(1, GameScript.discoverLevel[730]);
        // Submit dismisses the unlock, and the second spin, with no coin left, is refused without
        // showing an unlock.
        Do("press Submit", "wait 0.2", "click GameScript.Spin", "wait 0.2");
        Assert.False(Game.menuUnlock.activeSelf);
        Shows("txtDelucaCoinStorage: 0", "txtErrorMessage: I don't have enough Deluca Coins!");

        // The first Cancel leaves the casino and the second opens the main menu, from which the
        // tools page shows the unlocked net in slot 3.
        Do("wait 4", "press Cancel", "wait 0.3", "press Cancel", "click GameScript.Inventory", "click GameScript.HoverTopInventoryButton 9");
        Shows("txtToolName[3]: Silver Bug Net");
        NoExceptions();
    }

    [Fact]
    public void TheCardBinderIsNotOpenYet()
    {
        Continue();
        UseBelow("Card Binder");
        Shows("txtErrorMessage: This content will be implemented in a future update!");
        // The binder's menu never opens and the interaction ends, leaving only the error.
        Assert.False(Game.menuCardBinder.activeSelf || GameScript.interacting);
        NoExceptions();
    }

    [Fact]
    public void ANewWeekGivesTheSlotMachineAnotherGo()
    {
        GameData save = PlayedSave();
        (save.day, save.usedSlotMachineThisWeek, save.casinoSlotId) = (7, true, new int[9]);
        Continue(save);
        // Answering yes to the sleep question and going through the end-of-day screen advances the
        // day and writes slot 1.
        Do("click GameScript.YesToMiniQuestion", "wait 2", "click GameScript.EndOfDayNext", "wait 5");
        GameData saved = Saved(1);
        Assert.Equal(1, saved.day);
        Assert.False(saved.usedSlotMachineThisWeek);
        // At least one slot id is filled again for the new week.
        Assert.Contains(saved.casinoSlotId, id => id != 0);
    }
}
