/*
 * Main menu tests. Each test writes any save files it needs, starts the player on Scene0, clicks
 * MenuScript's handlers by name and checks the screen text, the engine log, PlayerPrefs or the
 * save files on disk. Options persist across a second Start, so the option and Save tests depend
 * on what the earlier Start stored. Saved builds only the fields that a save slot shows.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu's jobs (Scene0, MenuScript), run as the player runs them.</summary>
public class MenuTests : PlayerSession
{
    static GameData Saved(string name, string town, int days, int dew) =>
        new GameData { playerName = name, townName = town, daysPlayed = days, dew = dew };

    [Fact]
    public void StartShowsTheSlotsFromTheSaveFiles()
    {
        WriteSave(1, Saved("Ann", "Elm", 12, 340));
        Start();
        Do("wait 0.5");
        string screen = Screen();
        // A filled slot shows its name, town, days and dew joined with | and a Load button. Empty
        // slots 0 and 2 offer Create.
        Assert.Contains("txtSaveFile[1]: Ann | Elm | 天数12 | 340露珠", screen);
        Assert.Contains("txtLoad[1]: Load", screen);
        Assert.Contains("txtLoad[0]: Create", screen);
        Assert.Contains("txtLoad[2]: Create", screen);
        Assert.Contains("menuMain", screen);
        NoExceptions();
    }

    [Fact]
    public void OptionsAreShownAndKeptForTheNextStart()
    {
        Start();
        // Each volume is stepped once with argument 0 or 1. The vsync toggle is clicked twice, and
        // each click flips it before its handler runs, so vsync ends off.
        Do("wait 0.2", "click MenuScript.Options", "click MenuScript.ChangeMusicVolume 0",
           "click MenuScript.ChangeSoundEffectsVolume 0", "click MenuScript.ChangeResolution 1",
           "click MenuScript.ChangeFullScreen 0", "click MenuScript.ChangeVSYNC vsyncToggle",
           "click MenuScript.ChangeVSYNC vsyncToggle");
        Assert.Contains("txtMusicVolume: 音乐：40%", Screen());
        Assert.Contains("txtSoundEffectsVolume: 音效：90%", Screen());
        Assert.Equal(0, QualitySettings.vSyncCount);
        // The log holds only the two vsync lines, in order, showing that each click ran the
        // handler once.
        Assert.Equal(new[] { "vsync on", "vsync off" }, Engine.Log.Where(l => l.StartsWith("vsync")));

        Start();
        Do("wait 0.2", "click MenuScript.Options");
        string screen = Screen();
        Assert.Contains("txtMusicVolume: 音乐：40%", screen);
        Assert.Contains("txtSoundEffectsVolume: 音效：90%", screen);
        Assert.Contains("txtResolution: " + GameScript.resolutionX + "x" + GameScript.resolutionY, screen);
        // The FullScreen preference stored by ChangeFullScreen 0 is read back here as 1, and vsync
        // stays 0 after the restart.
        Assert.Equal(1, PlayerPrefs.GetInt("FullScreen"));
        Assert.Equal(0, PlayerPrefs.GetInt("vsync"));
    }

    [Fact]
    public void OptionStepsStopAtTheirEnds()
    {
        Start();
        Do("wait 0.2", "click MenuScript.Options");
        // Twelve steps are more than the full range, so the display stops at 100% going up and at
        // 0% going down, and the static volume never goes below zero.
        for (int i = 0; i < 12; i++) Do("click MenuScript.ChangeSoundEffectsVolume 1");
        Assert.Contains("txtSoundEffectsVolume: 音效：100%", Screen());
        for (int i = 0; i < 12; i++) Do("click MenuScript.ChangeMusicVolume 0");
        Assert.Contains("txtMusicVolume: 音乐：0%", Screen());
        Assert.True(MenuScript.musicVolume >= 0);
    }

    [Fact]
    public void NewGameMakesACharacterAndWritesTheSave()
    {
        Start();
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 0");
        Assert.Contains("menuCharacterCreate", Screen());
        Do("click MenuScript.ChangeHair 1", "click MenuScript.ChangeColor 0", "click MenuScript.ChangeOutfit 1",
           "click MenuScript.ChangeType 0", "click MenuScript.ChangeSkin 1");
        string screen = Screen();
        Assert.Contains("txtHair: Long", screen);
        Assert.Contains("txtColor: 泡泡糖", screen);
        Assert.Contains("txtOutfit: Farmhand", screen);
        Assert.Contains("txtType: Bookworm", screen);
        Assert.Contains("txtSkin: Honey", screen);
        Do("click MenuScript.RandomizeCharacter");
        int hair = MenuScript.curHair, outfit = MenuScript.curOutfit;

        // KeyboardDone with no name typed leaves the keyboard open and writes no save file.
        Do("click MenuScript.Next", "click MenuScript.KeyboardDone");
        Assert.Contains("menuKeyboard", Screen());
        Assert.False(File.Exists(SavePath(0)));
        // Backspace removes the e, so the typed letters become Axl. The keyboard shows the first
        // letter capitalised.
        Do("click MenuScript.KeyboardSelect a", "click MenuScript.KeyboardSelect x", "click MenuScript.KeyboardSelect e",
           "click MenuScript.KeyboardBackspace", "click MenuScript.KeyboardSelect l");
        Assert.Contains("txtkeyboard[0]: A", Screen());
        Do("click MenuScript.KeyboardDone");
        // The save exists as soon as KeyboardDone accepts the name, before the 1.2 second wait.
        Assert.All(Saved(0).itemStand, id => Assert.Equal(-1, id));     //the item stands start empty
        Do("wait 1.2");

        GameData saved = JsonUtility.FromJson<GameData>(File.ReadAllText(SavePath(0)));
        Assert.Equal("Axl", saved.playerName);
        Assert.Equal((hair, outfit, 1), (saved.hair, saved.outfit, saved.daysPlayed));
        Assert.Contains("SceneManager.LoadScene SceneCutscene", Engine.Log);
        // The SaveDataObj survives the load of the cutscene scene and carries the new save.
        Assert.Equal("Axl", GameObject.Find("SaveDataObj").GetComponent<SaveDataObj>().gameData.playerName);
    }

    [Fact]
    public void ChoosingAFilledSlotContinuesThatSave()
    {
        WriteSave(2, Saved("Bo", "Oak", 5, 10));
        Start();
        // A filled slot skips character creation: after 1.2 seconds Scene1 is loaded and the
        // menu's statics hold the save's names.
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 2", "wait 1.2");
        Assert.Contains("SceneManager.LoadScene Scene1", Engine.Log);
        Assert.Equal("Oak", MenuScript.townName);
        Assert.Equal("Bo", MenuScript.playerName);
    }

    [Fact]
    public void DeletingASaveTakesFourPresses()
    {
        WriteSave(0, Saved("Cy", "Ash", 3, 0));
        Start();
        Do("wait 0.2", "click MenuScript.Play");
        // The delete counter counts down, showing 3 after three presses, and the file is kept
        // until the fourth press.
        for (int i = 0; i < 3; i++) Do("click MenuScript.DeleteSave 0");
        Assert.Contains("txtReallyDelete: 真的要删除吗?3...", Screen());
        Assert.True(File.Exists(SavePath(0)));
        Do("click MenuScript.DeleteSave 0");
        Assert.False(File.Exists(SavePath(0)));
        Assert.Contains("txtLoad[0]: Create", Screen());
        Assert.DoesNotContain("panelReallyDelete", Screen());
    }

    [Fact]
    public void ADifferentSlotRestartsTheDeleteCounter()
    {
        WriteSave(0, Saved("Cy", "Ash", 3, 0));
        WriteSave(1, Saved("Di", "Elm", 3, 0));
        Start();
        Do("wait 0.2", "click MenuScript.Play");
        for (int i = 0; i < 3; i++) Do("click MenuScript.DeleteSave 0");
        // A press on another slot restarts the count, so its prompt shows 1 and both files remain.
        Do("click MenuScript.DeleteSave 1");
        Assert.Contains("txtReallyDelete: 真的要删除吗?1...", Screen());
        Assert.True(File.Exists(SavePath(0)) && File.Exists(SavePath(1)));
    }

    [Fact]
    public void ExtrasOpenTheirLinksAndBackClosesEachPanel()
    {
        Start();
        Do("wait 0.2", "click MenuScript.Extras", "click MenuScript.Twitter", "click MenuScript.Reddit", "click MenuScript.Dsicord");
        // Each of the three link buttons logs one OpenURL call, and the Extras panel stays open.
        Assert.Equal(3, Engine.Log.Count(l => l.StartsWith("Application.OpenURL https://")));
        Assert.Contains("menuExtras", Screen());
        // Cancel closes both the Extras panel and the save chooser, while the options panel closes
        // through Back.
        Do("press Cancel");
        Assert.DoesNotContain("menuExtras", Screen());
        Do("click MenuScript.Options", "click MenuScript.Back");
        Assert.DoesNotContain("menuOptions", Screen());
        Do("click MenuScript.Play");
        Assert.Contains("menuChooseSave", Screen());
        Do("press Cancel");
        Assert.DoesNotContain("menuChooseSave", Screen());
        Do("click MenuScript.Quit");
        // Quit asks the engine to quit, which ends the player.
        Assert.True(player.Finished);
        Assert.Contains("Application.Quit", Engine.Log);
    }

    [Fact]
    public void SaveAndLoadButtonsWriteAndReadTheContainer()
    {
        Start();
        Do("wait 0.2");
        Script<MenuScript>().txtName.text = "Eve";
        // The name field's text is written to the file at slot 2's path.
        Do("click MenuScript.Save");
        Assert.Equal("Eve", JsonUtility.FromJson<GameData>(File.ReadAllText(SavePath(2))).playerName);
        Script<MenuScript>().txtName.text = string.Empty;
        // Both the field and the static name are changed before loading, so the restored text can
        // only come from the file.
        MenuScript.playerName = "someone else";
        Do("click MenuScript.Load");
        Assert.Equal("Eve", Script<MenuScript>().txtName.text);
    }
}
