/*
 * Runs the title screen. On startup it restores display and audio preferences from PlayerPrefs,
 * reads up to three JSON save slots into the static gameData array, and shows the main menu with a
 * selection cursor. Button handlers switch between the main, options, extras, save-choice,
 * character-creation and on-screen keyboard panels. Back, also bound to the Cancel input, closes
 * whichever of these panels is open in a fixed priority order. Choosing an empty slot leads
 * through character creation and the keyboard to CreateSaveFile, which writes a new save and loads
 * the cutscene scene; choosing a filled slot copies its data into static fields and loads the main
 * game scene. Many values are public statics, which keep their values across the scene load that
 * ends the menu.
 */
using TMPro;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MenuScript : MonoBehaviour
{
    public GameObject panelReallyDelete;
    public TMP_Text txtReallyDelete;
    /// <summary>
    /// Number of presses on the delete button of the slot held in curDeletingCounter; DeleteSave
    /// removes the file when this reaches 4.
    /// </summary>
    private int deleteCounter;
    /// <summary>
    /// Slot index whose deletion is being confirmed, or -1 when no delete is pending.
    /// </summary>
    private int curDeletingCounter = -1;

    //game
    public static int tempCounter = 0;
    public static int gameType = -1;
    /// <summary>
    /// Both volumes range from 0 to 1 in steps of 0.1. They are read from PlayerPrefs in Awake and
    /// written back whenever the options buttons change them; soundEffectsVolume is the scale
    /// passed to every PlayOneShot in this class.
    /// </summary>
    public static float musicVolume = 1f;
    public static float soundEffectsVolume = 1f;
    public static string townName = string.Empty;

    //vysnc
    public Toggle vsyncToggle;

    //resoution
    private Resolution[] resolutions;
    /// <summary>
    /// Index into resolutions used by ChangeResolution; it starts at 0 and wraps at both ends.
    /// </summary>
    private int curResolution;

    //controller
    public GraphicRaycaster graphicRaycaster;
    public GameObject pointerHandSpriteObj;
    private Vector3 lastMousePosition = new Vector3(0f, 0f, 0f);

    //cursor
    public Canvas myCanvas;
    /// <summary>
    /// Set once a filled slot is chosen, so a second click during the fade cannot run LoadGame and
    /// StartGame again.
    /// </summary>
    private bool loading;
    public GameObject txtLoadingObj;
    public AudioSource audio;
    public AudioClip clickMove;
    public AudioClip clickSelect;
    public AudioClip clickCancel;
    public GameObject musicBox;

    //option
    public TMP_Text[] txtOptions = new TMP_Text[5];   //0=header,1=soundeffects,2=music,3=res,4=fullscreen
    public TMP_Text txtMusicVolume;
    public TMP_Text txtSoundEffectsVolume;
    public GameObject bMusicLeft;
    public TMP_Text txtResolution;
    public TMP_Text txtFullscreen;

    //choose save file
    public TMP_Text[] txtLoad = new TMP_Text[3];
    /// <summary>
    /// Per-slot UI arrays, indexed 0 to 2 like gameData and filled by RefreshSaveFiles.
    /// </summary>
    public TMP_Text[] txtSaveFile = new TMP_Text[3];
    public Image[] saveFileSkin = new Image[3];
    public Image[] saveFileHair = new Image[3];
    public Image[] saveFileOutfit = new Image[3];
    //main menu
    private bool creatingSaveFile;
    public Animation curActionSpriteAnim;
    public GameObject curActionObj;

    public static string title;
    public static string strangerName;
    private string keyboardTag;

    public GameObject keyboardBlock;
    public GameObject bKeyboardDelete;
    public TMP_Text[] txtkeyboard = new TMP_Text[12];
    /// <summary>
    /// Name being typed on the on-screen keyboard; KeyboardSelect caps it at 12 characters, one per
    /// txtkeyboard cell.
    /// </summary>
    private string keyboardString;
    public GameObject bA;
    public GameObject bNext;

    //character select
    private int MAX_SKINS = 2;
    private int MAX_HAIRS = 6;
    private int MAX_COLORS = 6;
    private int MAX_OUTFITS = 6;
    private int MAX_TYPES = 7;
    public GameObject menuKeyboard;
    public GameObject bLeftHair;
    public TMP_Text txtHair;
    public TMP_Text txtColor;
    public TMP_Text txtSkin;
    public TMP_Text txtOutfit;
    public TMP_Text txtType;

    public GameObject menuExtras;
    public GameObject bPlay;
    public GameObject bExtras;
    public GameObject bOptions;
    public GameObject bTwitter;
    public GameObject bFullscreen;

    public GameObject fadeObj;

    public Image skinImage;
    public Image outfitImage;
    public Image hairImage;

    public GameObject saveDataObjPrefab;
    public static string mapDataObjectString;
    public static string indoorMapDataObjectString;
    public GameObject bCreate;

    public EventSystem eventSystem;
    public GameObject saveButton0;

    public static bool initialized;
    /// <summary>
    /// Shared path read by LoadSave, Save and Load. Start2 reassigns it before each LoadSave call,
    /// so the order of calls there matters.
    /// </summary>
    private static string dataPath = string.Empty;

    //menu choose save file
    public static GameData[] gameData = new GameData[3];

    //character create
    public TMP_InputField inputName;
    public Image playerSkin;
    public Image playerHair;
    public Image playerOutfit;

    public GameObject menuCharacterCreate;
    public GameObject menuChooseSave;
    public GameObject menuOptions;
    public GameObject menuMain;

    public TMP_Text txtName;
    public static string playerName;

    private bool isFullscreen;
    public Dropdown resolutionDropdown;

    /// <summary>
    /// curSave is the slot (0 to 2) being created or loaded. The other cur fields hold the
    /// appearance choices that CreateSaveFile stores and LoadGame restores.
    /// </summary>
    public static int curSave;
    public static int curSkin;
    public static int curHair;
    public static int curColor;
    public static int curOutfit;
    public static int curType;

    /// <summary>
    /// Chooses the scene in StartGame2: it is true after CreateSaveFile, and otherwise a loaded
    /// save goes to the main game scene.
    /// </summary>
    private bool creatingNewSave;

    private GameObject saveDataObj;
    /// <summary>
    /// Last button that held the selection; Update reselects it whenever the EventSystem selection
    /// becomes null.
    /// </summary>
    public GameObject lastSelectedGameObject = null;



    public void ApplyData()
    {
    }



    private void StoreData() {
    }



    private void LoadData() {
        print(playerName + "   oooooooooooooo ");
    }



    /// <summary>
    /// Pointer-hover handler: it records the hovered button so Update can restore it, moves the
    /// cursor sprite onto it and plays the move click.
    /// </summary>
    public void HoverButtonEmpty(RectTransform t)
    {
        lastSelectedGameObject = t.gameObject;
        SetCurActionObj(t);
        audio.PlayOneShot(clickMove, soundEffectsVolume);
    }



    /// <summary>
    /// Parents the cursor sprite to the target and places it at the target's left edge. A 40-wide
    /// button gives x = -20, while targets 12 or less wide get one extra unit to the left, so a
    /// 10-wide one gives -6. As a child of the target, the cursor moves with it.
    /// </summary>
    private void SetCurActionObj(RectTransform t)
    {
        curActionObj.transform.SetParent(t);
        int xOffset = 0;
        if (t.rect.width <= 12)
        {
            xOffset = -1;
        }
        curActionObj.GetComponent<RectTransform>().localPosition = new Vector2((t.rect.width / 2f * -1f)+xOffset, 0f);
        curActionObj.SetActive(true);
        curActionSpriteAnim.GetComponent<Animation>().Play();
    }



    // Called when the script instance is being loaded. Start() is called after Awake() --This method is called before the first update. --When Unity activates this GameObject, or Script Component, it calls Awake(). Start() is called before the first frame update
    private void Awake()
    {
        curDeletingCounter = -1;
        QualitySettings.vSyncCount = 1;

        Cursor.visible = true;

        // PlayerPrefs.GetInt returns 0 for a missing key, so a zero width marks the first run. On
        // that run the current screen size and the default volumes (music 0.5, effects 1) are
        // saved; on later runs the stored values are restored instead.
        if (PlayerPrefs.GetInt("resolutionX") == 0)
        {
            Resolution screenResolution = Screen.currentResolution;
            GameScript.resolutionX = screenResolution.width;
            GameScript.resolutionY = screenResolution.height;
            PlayerPrefs.SetInt("resolutionX", GameScript.resolutionX);
            PlayerPrefs.SetInt("resolutionY", GameScript.resolutionY);
            PlayerPrefs.SetFloat("musicVolume", 0.5f);
            PlayerPrefs.SetFloat("soundEffectsVolume", 1);
            musicVolume = 0.5f;
            soundEffectsVolume = 1;
        }
        else {
            GameScript.resolutionX = PlayerPrefs.GetInt("resolutionX");
            GameScript.resolutionY = PlayerPrefs.GetInt("resolutionY");
            musicVolume = PlayerPrefs.GetFloat("musicVolume");
            soundEffectsVolume = PlayerPrefs.GetFloat("soundEffectsVolume");
        }

        //Resolution setup

        resolutions = Screen.resolutions.Select(resolution => new Resolution { width = resolution.width, height = resolution.height }).Distinct().ToArray();

        GameScript.dayEXP = 0;
        // instantBlack keeps the screen black until Start2 plays fadeIn after the saves are read.
        fadeObj.GetComponent<Animation>().Play("instantBlack");
        initialized = true;
        // Reuses a SaveDataObj already present in the scene and instantiates the prefab only when
        // none is found. CreateSaveFile and LoadGame hand the chosen GameData to this object.
        saveDataObj = GameObject.Find("SaveDataObj");
        if (saveDataObj == null)
        {
            saveDataObj = Instantiate(saveDataObjPrefab);
            saveDataObj.name = "SaveDataObj";
        }

        // WaitForSeconds uses scaled time, so the delays in Start2 and StartGame2 need timeScale
        // at 1 to finish.
        Time.timeScale = 1;
        StartCoroutine(Start2());
    }



    /// <summary>
    /// Coroutine started from Awake. It resets the GameScript calendar and position, loads the
    /// three slots and shows the main menu, then waits 0.1 seconds before fading in.
    /// </summary>
    IEnumerator Start2()
    {
        lastSelectedGameObject = bPlay;
        GameScript.dayEXP = 0;
        GameScript.day = 0;
        GameScript.week = 0;
        GameScript.season = 0;
        GameScript.year = 0;
        GameScript.playerPos = new Vector3(0f, 0f, 0f);

        // LoadSave reads the dataPath field rather than a parameter, so each slot's path must be
        // assigned immediately before its call.
        dataPath = Path.Combine(Application.persistentDataPath, "games0.json");
        LoadSave(0);
        dataPath = Path.Combine(Application.persistentDataPath, "games1.json");
        LoadSave(1);
        dataPath = Path.Combine(Application.persistentDataPath, "games2.json");
        LoadSave(2);

        initialized = true;
        RefreshSaveFiles();
        MainMenu();
        yield return new WaitForSeconds(0.1f);
        fadeObj.GetComponent<Animation>().Play("fadeIn");

        SetButton(bPlay);
    }
    


    /// <summary>
    /// Any failure, such as a missing file or unparsable JSON, leaves the slot null.
    /// RefreshSaveFiles shows a null slot as Create, and SelectSaveFile treats it as a new game.
    /// </summary>
    private void LoadSave(int a) {
        try
        {
            string dataAsJson = File.ReadAllText(dataPath);
            gameData[a] = JsonUtility.FromJson<GameData>(dataAsJson);
        }
        catch (System.Exception)
        {
            gameData[a] = null;
        }
    }



    /// <summary>
    /// Clearing the selection first makes the EventSystem run deselect and select again even when g
    /// is already selected. lastSelectedGameObject then mirrors the result.
    /// </summary>
    private void SetButton(GameObject g)
    {
        if (g == null)
        {
            eventSystem.SetSelectedGameObject(null);
        }
        else
        {
            eventSystem.SetSelectedGameObject(null);
            eventSystem.SetSelectedGameObject(g);
            lastSelectedGameObject = eventSystem.currentSelectedGameObject;
        }
    }



    private void DynamicMouseToControllerSystem()
    {
        
    }



    /// <summary>
    /// Keeps a selection alive for keyboard and controller input. When the EventSystem selection is
    /// null, the last selected button is restored; otherwise the current selection is remembered.
    /// </summary>
    void Update()
    {
        if (eventSystem.currentSelectedGameObject == null)
        {
            if (lastSelectedGameObject != null)
            {
                SetButton(lastSelectedGameObject);
            }
        }
        else {
            lastSelectedGameObject = eventSystem.currentSelectedGameObject;
        }

        //cancel button
        if (Input.GetButtonDown("Cancel"))
        {
            // Back closes only the topmost open panel.
            Back();
        }
    }


    /// <summary>
    /// Shows the keyboard panel seeded with s, draws the cells and selects bA. Next passes an empty
    /// string here.
    /// </summary>
    public void OpenKeyboard(string s)
    {
        menuKeyboard.SetActive(true);
        keyboardString = s;
        RefreshKeyboard();
        SetButton(bA);
    }



    /// <summary>
    /// Writes one character into each of the 12 cells and blanks the cells past the end of the
    /// name. A one-character name is upper-cased first, so the first letter typed is stored as a
    /// capital.
    /// </summary>
    private void RefreshKeyboard()
    {
        for (int i = 0; i < 12; i++)
        {
            if (i < keyboardString.Length)
            {
                if (keyboardString.Length == 1)
                {
                    keyboardString = keyboardString.ToUpper();
                }
                txtkeyboard[i].text = keyboardString[i].ToString();
            }
            else {
                txtkeyboard[i].text = string.Empty;
            }
        }
        // The block marks the next input cell at x = slot * 10 - 55.5. An empty name puts it at
        // -55.5 and five letters put it at -5.5; a full 12-letter name is clamped to slot 11
        // (54.5) so the block stays on the last cell.
        int blockSlot = keyboardString.Length;
        if (blockSlot == 12)
        {
            blockSlot = 11;
        }
        keyboardBlock.transform.localPosition = new Vector2(blockSlot * 10 + (-55.5f), keyboardBlock.transform.localPosition.y);
    }



    /// <summary>
    /// An empty name is ignored. Otherwise the keyboard closes and CreateSaveFile writes the slot
    /// using keyboardString.
    /// </summary>
    public void KeyboardDone()
    {
        if (keyboardString.Length > 0)
        {
            audio.PlayOneShot(clickSelect, soundEffectsVolume);
            menuKeyboard.SetActive(false);
            CreateSaveFile();
        }
    }



    /// <summary>
    /// Drops the last character; on an empty name nothing happens and no sound plays.
    /// </summary>
    public void KeyboardBackspace()
    {
        if (keyboardString.Length > 0)
        {
            audio.PlayOneShot(clickSelect, soundEffectsVolume);
            keyboardString = keyboardString.Substring(0, (keyboardString.Length - 1));
            RefreshKeyboard();
        }
    }



    /// <summary>
    /// Appends c while the name is under 12 characters; a 13th selection does nothing and plays no
    /// sound.
    /// </summary>
    public void KeyboardSelect(string c)
    {
        if (keyboardString.Length < 12)
        {
            audio.PlayOneShot(clickSelect, soundEffectsVolume);
            keyboardString += c;
            RefreshKeyboard();
        }
    }



    public void FinishKeyboard()
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (keyboardString != string.Empty)
        {
        }
    }



    /// <summary>
    /// Moves from character creation to the keyboard with an empty name, so each new save starts
    /// its name from scratch.
    /// </summary>
    public void Next()
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        menuCharacterCreate.SetActive(false);
        OpenKeyboard(string.Empty);
    }



    /// <summary>
    /// Checks panels in a fixed order and closes only the first one found open: options, extras,
    /// save choice, character creation, then keyboard. The keyboard returns to character creation
    /// rather than to the main menu. Selection moves to the button that leads to the closed panel,
    /// and with nothing open the call does nothing.
    /// </summary>
    public void Back()
    {
        if (menuOptions.activeSelf)
        {
            menuOptions.SetActive(false);
            //back sound
            audio.PlayOneShot(clickCancel, soundEffectsVolume);
            SetButton(bOptions);
        }
        else if (menuExtras.activeSelf)
        {
            menuExtras.SetActive(false);
            audio.PlayOneShot(clickCancel, soundEffectsVolume);
            SetButton(bExtras);
        }
        else if (menuChooseSave.activeSelf) {
            menuChooseSave.SetActive(false);
            menuMain.SetActive(true);
            SetButton(bPlay);
            audio.PlayOneShot(clickCancel, soundEffectsVolume);
        }
        else if (menuCharacterCreate.activeSelf)
        {
            menuCharacterCreate.SetActive(false);
            //back sound
            audio.PlayOneShot(clickCancel, soundEffectsVolume);
            SetButton(bPlay);
        }
        else if (menuKeyboard.activeSelf)
        {
            audio.PlayOneShot(clickCancel, soundEffectsVolume);
            menuKeyboard.SetActive(false);
            menuCharacterCreate.SetActive(true);
            SetButton(bNext);
        }
    }


    

    /// <summary>
    /// Hides every sub-panel and shows the main one with Play selected; Start2 calls it after the
    /// saves are read.
    /// </summary>
    public void MainMenu()
    {
        menuMain.SetActive(true);
        menuOptions.SetActive(false);
        menuExtras.SetActive(false);
        menuChooseSave.SetActive(false);
        menuCharacterCreate.SetActive(false);
        menuKeyboard.SetActive(false);
        SetButton(bPlay);
    }



    /// <summary>
    /// Toggles the options panel. On opening, it closes the other panels and fills the labels from
    /// current values. Volumes show as rounded percentages (0.5 shows 50%), the resolution shows as
    /// width x height, and the fullscreen text is chosen from GameScript.fullscreen.
    /// </summary>
    public void Options()
    {
        //sound
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (menuOptions.activeSelf)
        {
            menuOptions.SetActive(false);
        }
        else
        {
            menuKeyboard.SetActive(false);
            menuCharacterCreate.SetActive(false);
            menuChooseSave.SetActive(false);
            menuOptions.SetActive(true);
            txtSoundEffectsVolume.text = "音效：" + Mathf.Round(soundEffectsVolume * 100f) + "%";
            txtMusicVolume.text = "音乐：" + Mathf.Round(musicVolume * 100f) + "%";
            txtResolution.text = GameScript.resolutionX + "x" + GameScript.resolutionY;

            if (GameScript.fullscreen == 0)
            {
                txtFullscreen.text = "全 屏 ： 开 ";
            }
            else
            {
                txtFullscreen.text = "全屏：关";
            }
            menuExtras.SetActive(false);
            SetButton(bMusicLeft);
        }
    }



    /// <summary>
    /// Toggles the extras panel; on opening, it closes every other sub-panel and selects bTwitter.
    /// </summary>
    public void Extras()
    {
        //sound
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (menuExtras.activeSelf)
        {
            menuExtras.SetActive(false);
        }
        else
        {
            menuKeyboard.SetActive(false);
            menuExtras.SetActive(true);
            menuOptions.SetActive(false);
            menuChooseSave.SetActive(false);
            menuCharacterCreate.SetActive(false);
            SetButton(bTwitter);
        }
    }



    /// <summary>
    /// Each link button plays the select click and passes a fixed address to Application.OpenURL.
    /// </summary>
    public void Twitter()
    {
        //sound
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        Application.OpenURL("https://twitter.com/ExampleStudioDev");
    }



    public void Reddit()
    {
        //sound
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        Application.OpenURL("https://old.reddit.com/r/ExampleStudioGame/");
    }



    public void Dsicord()
    {
        //sound
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        Application.OpenURL("https://discord.gg/EXAMPLE");
    }



    /// <summary>
    /// Hides the confirmation panel and cancels any pending delete. Play and SelectSaveFile call it
    /// so an unfinished confirmation does not carry over.
    /// </summary>
    private void ResetDeleteCounter() {
        panelReallyDelete.SetActive(false);
        deleteCounter = 0;
        curDeletingCounter = -1;
    }


    /// <summary>
    /// Acts as a toggle. If the save chooser or character creation is open, it hides that panel
    /// without a sound. Otherwise it opens the save chooser, selects slot 0's button and refreshes
    /// the slot labels.
    /// </summary>
    public void Play()
    {
        ResetDeleteCounter();
        if (menuChooseSave.activeSelf)
        {
            menuChooseSave.SetActive(false);
        }
        else if (menuCharacterCreate.activeSelf)
        {
            menuCharacterCreate.SetActive(false);
        }
        else
        {
            //sound
            audio.PlayOneShot(clickSelect, soundEffectsVolume);
            menuKeyboard.SetActive(false);
            menuOptions.SetActive(false);
            menuExtras.SetActive(false);
            menuChooseSave.SetActive(true);
            menuCharacterCreate.SetActive(false);
            SetButton(saveButton0);
            RefreshSaveFiles();
        }
    }



    /// <summary>
    /// Applies vsync immediately and stores 1 or 0 under vsync in PlayerPrefs; Awake starts with
    /// vSyncCount 1.
    /// </summary>
    public void ChangeVSYNC(Toggle result)
    {
        if (result.isOn)
        {
            QualitySettings.vSyncCount = 1;
            print("vsync on");
            PlayerPrefs.SetInt("vsync", 1);
        }
        else
        {
            print("vsync off");
            QualitySettings.vSyncCount = 0;
            PlayerPrefs.SetInt("vsync", 0);
        }
    }



    /// <summary>
    /// An a of 1 raises the volume by 0.1 and any other value lowers it. The floor check after the
    /// step catches float error that can leave the value just under zero after repeated steps. The
    /// new value is saved, and the music box is told to update through SendMessage.
    /// </summary>
    public void ChangeMusicVolume(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 1)
        {
            if (musicVolume < 1)
            {
                musicVolume += 0.1f;
            }
        }
        else {
            if (musicVolume > 0)
            {
                musicVolume -= 0.1f;
            }
        }
        if (musicVolume < 0)
        {
            musicVolume = 0;
        }
        txtMusicVolume.text = "音乐：" + Mathf.Round(musicVolume * 100f) + "%";
        PlayerPrefs.SetFloat("musicVolume", musicVolume);
        musicBox.SendMessage("ChangeVolume");
    }



    /// <summary>
    /// Same stepping and zero floor as ChangeMusicVolume, without notifying the music box. The
    /// click before the change plays at the old volume.
    /// </summary>
    public void ChangeSoundEffectsVolume(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 1)
        {
            if (soundEffectsVolume < 1)
            {
                soundEffectsVolume += 0.1f;
            }
        }
        else {
            if (soundEffectsVolume > 0)
            {
                soundEffectsVolume -= 0.1f;
            }
        }
        if (soundEffectsVolume < 0)
        {
            soundEffectsVolume = 0;
        }
        txtSoundEffectsVolume.text = "音效：" + Mathf.Round(soundEffectsVolume * 100f) + "%";
        PlayerPrefs.SetFloat("soundEffectsVolume", soundEffectsVolume);
    }



    /// <summary>
    /// An a of 0 steps back and any other value steps forward, wrapping at both ends: with 5
    /// entries, 0 back becomes 4 and 4 forward becomes 0. resolutions lists each width and height
    /// pair once, because Awake copies only those two fields before Distinct. The chosen size is
    /// stored, shown and applied at once, keeping the current fullscreen state.
    /// </summary>
    public void ChangeResolution(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 0)
        {
            curResolution--;
            if (curResolution < 0)
            {
                curResolution = resolutions.Length - 1;
            }
        }
        else
        {
            curResolution++;
            if (curResolution == resolutions.Length)
            {
                curResolution = 0;
            }
        }
        GameScript.resolutionX = resolutions[curResolution].width;
        GameScript.resolutionY = resolutions[curResolution].height;
        PlayerPrefs.SetInt("resolutionX", GameScript.resolutionX);
        PlayerPrefs.SetInt("resolutionY", GameScript.resolutionY);
        txtResolution.text = GameScript.resolutionX + "x" + GameScript.resolutionY;
        Screen.SetResolution(GameScript.resolutionX, GameScript.resolutionY, Screen.fullScreen);
    }



    /// <summary>
    /// Flips the fullscreen state stored under FullScreen and ignores a. A stored 1 switches to
    /// windowed and saves 0; any other value, including the 0 of a missing key, switches to
    /// fullscreen and saves 1. SetResolution reapplies the saved size in the new mode.
    /// </summary>
    public void ChangeFullScreen(int a)
	{
		audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (PlayerPrefs.GetInt("FullScreen") == 1)
        {
            Screen.fullScreen = false;
            txtFullscreen.text = "全屏：关";
            Screen.SetResolution(GameScript.resolutionX, GameScript.resolutionY, false);
            PlayerPrefs.SetInt("FullScreen", 0);
        }
        else
        {
            Screen.fullScreen = true;
            txtFullscreen.text = "全 屏 ： 开 ";
            Screen.SetResolution(GameScript.resolutionX, GameScript.resolutionY, true);
            PlayerPrefs.SetInt("FullScreen", 1);
        }
    }



    /// <summary>
    /// Redraws the three slot panels from gameData. An empty slot hides the character and shows
    /// Create. A filled slot lists name, town, days and dew and loads its sprites by index, so hair
    /// 3 with color 2 loads player/hair3c2 from Resources.
    /// </summary>
    private void RefreshSaveFiles()
    {
        for (int i = 0; i < 3; i++)
        {
            if (gameData[i] == null)
            {
                txtSaveFile[i].text = string.Empty;
                saveFileSkin[i].gameObject.SetActive(false);
                txtLoad[i].text = "Create";
            }
            else
            {
                //load character picture
                txtSaveFile[i].text = gameData[i].playerName + "\n" + gameData[i].townName + "\n天数" + gameData[i].daysPlayed + "\n" + gameData[i].dew + "露珠";
                txtLoad[i].text = "Load";
                saveFileSkin[i].gameObject.SetActive(true);
                saveFileSkin[i].sprite = Resources.Load<Sprite>("player/skin" + gameData[i].skin);
                saveFileHair[i].sprite = Resources.Load<Sprite>("player/hair" + gameData[i].hair + "c" + gameData[i].color);
                saveFileOutfit[i].sprite = Resources.Load<Sprite>("player/outfit" + gameData[i].outfit);
            }
        }
    }



    #region Character Creation



    /// <summary>
    /// An a of 0 steps back and any other value steps forward, wrapping over 0 to MAX_SKINS
    /// inclusive, so skin 0 stepped back becomes 2. The hair, color, outfit and type methods below
    /// follow the same pattern with their own maximum, then redraw the preview.
    /// </summary>
    public void ChangeSkin(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 0)
        {
            curSkin--;
            if (curSkin < 0)
            {
                curSkin = MAX_SKINS;
            }
        }
        else
        {
            curSkin++;
            if (curSkin > MAX_SKINS)
            {
                curSkin = 0;
            }
        }
        RefreshCharacter();
    }



    public void ChangeHair(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 0)
        {
            curHair--;
            if (curHair < 0)
            {
                curHair = MAX_HAIRS;
            }
        }
        else
        {
            curHair++;
            if (curHair > MAX_HAIRS)
            {
                curHair = 0;
            }
        }
        RefreshCharacter();
    }



    public void ChangeColor(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 0)
        {
            curColor--;
            if (curColor < 0)
            {
                curColor = MAX_COLORS;
            }
        }
        else
        {
            curColor++;
            if (curColor > MAX_COLORS)
            {
                curColor = 0;
            }
        }
        RefreshCharacter();
    }



    public void ChangeOutfit(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 0)
        {
            curOutfit--;
            if (curOutfit < 0)
            {
                curOutfit = MAX_OUTFITS;
            }
        }
        else
        {
            curOutfit++;
            if (curOutfit > MAX_OUTFITS)
            {
                curOutfit = 0;
            }
        }
        RefreshCharacter();
    }



    /// <summary>
    /// Types run from 0 to 7, one more than hair, color and outfit, matching the eight cases in
    /// GetTypeName.
    /// </summary>
    public void ChangeType(int a)
    {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (a == 0)
        {
            curType--;
            if (curType < 0)
            {
                curType = MAX_TYPES;
            }
        }
        else
        {
            curType++;
            if (curType > MAX_TYPES)
            {
                curType = 0;
            }
        }
        RefreshCharacter();
    }



    #endregion



    /// <summary>
    /// creatingSaveFile is never cleared in this class, so only the first call on this instance
    /// writes a file. The method builds a fresh GameData from the chosen appearance and typed name,
    /// allocates every array at a fixed length, and writes the JSON to the slot's file. It then
    /// hands the data to SaveDataObj and starts the game with creatingNewSave set.
    /// </summary>
    public void CreateSaveFile()
    {
        if (!creatingSaveFile)
        {
            creatingSaveFile = true;
            gameData[curSave] = new GameData();
            gameData[curSave].playerName = keyboardString;
            townName = string.Empty;
            strangerName = string.Empty;
            title = string.Empty;
            gameData[curSave].skin = curSkin;
            gameData[curSave].hair = curHair;
            gameData[curSave].color = curColor;
            gameData[curSave].outfit = curOutfit;
            gameData[curSave].type = curType;
            gameData[curSave].daysPlayed = 1;
            gameData[curSave].playerPos = new Vector2(0, 0);

            // Eight item-stand entries start at -1, one for each of the eight isMyItemInItemStand
            // flags set below.
            gameData[curSave].itemStand = new int[] { -1, -1, -1, -1, -1, -1, -1, -1 };

            gameData[curSave].generalShopLevel = 0;
            gameData[curSave].generalShopItemID = new int[6];
            gameData[curSave].generalShopType = new int[6];
            gameData[curSave].curMuseumWing = 0;
            gameData[curSave].curMuseumRoom = 0;
            gameData[curSave].townsfolkLevel = new int[50];
            gameData[curSave].curHouse = 0;
            gameData[curSave].dayEXP = 0;
            gameData[curSave].day = 0;
            gameData[curSave].week = 0;
            gameData[curSave].season = 0;
            gameData[curSave].year = 0;
            gameData[curSave].steps = 0;
            gameData[curSave].mapString = null;
            gameData[curSave].mapObjectString = null;
            gameData[curSave].indoorMapObjectString = null;
            gameData[curSave].toolLevel = new int[5];
            gameData[curSave].cutsceneLevel = new int[20];
            gameData[curSave].inventory = new int[400];
            gameData[curSave].museumDonatedItem = new bool[400];
            gameData[curSave].isMyItemInItemStand = new bool[8];
            gameData[curSave].discoverLevel = new int[1000];
            gameData[curSave].chestRewardID = new int[2500];
            gameData[curSave].chestRewardQ = new int[2500];
            gameData[curSave].bloomLevel = new int[2500];

            playerName = keyboardString;

            string playerDataString = JsonUtility.ToJson(gameData[curSave]);
            string writePath = string.Empty;
            // Any curSave other than 0 or 1 writes to slot 2's file.
            if (curSave == 0)
            {
                writePath = Path.Combine(Application.persistentDataPath, "games0.json");
            }
            else if (curSave == 1)
            {
                writePath = Path.Combine(Application.persistentDataPath, "games1.json");
            }
            else
            {
                writePath = Path.Combine(Application.persistentDataPath, "games2.json");
            }
            // CreateText creates or truncates the file, and the writer is closed before
            // WriteAllText opens the file again to write the JSON.
            StreamWriter sw = File.CreateText(writePath);
            sw.Close();
            File.WriteAllText(writePath, playerDataString);
            // SaveDataObj receives the same GameData object held in gameData[curSave], not a
            // reloaded copy.
            saveDataObj.GetComponent<SaveDataObj>().gameData = gameData[curSave];
            creatingNewSave = true;
            StartGame();
        }
    }



    /// <summary>
    /// Copies a filled slot's appearance, names and map object strings into the statics and passes
    /// its GameData to SaveDataObj. It expects gameData[curSave] to be non-null, which
    /// SelectSaveFile checks before calling.
    /// </summary>
    private void LoadGame()
    {
        townName = gameData[curSave].townName;
        curSkin = gameData[curSave].skin;
        curHair = gameData[curSave].hair;
        curColor = gameData[curSave].color;
        curOutfit = gameData[curSave].outfit;
        curType = gameData[curSave].type;
        playerName = gameData[curSave].playerName;
        mapDataObjectString = gameData[curSave].mapObjectString;
        indoorMapDataObjectString = gameData[curSave].indoorMapObjectString;
        saveDataObj.GetComponent<SaveDataObj>().gameData = gameData[curSave];
    }



    /// <summary>
    /// Loads the preview sprites from Resources by index: skin 1 loads player/skin1, and hair 2
    /// with color 5 loads player/hair2c5. It then labels each choice; the name helpers return an
    /// empty string for an index with no case.
    /// </summary>
    private void RefreshCharacter() {
        skinImage.sprite = Resources.Load<Sprite>("player/skin" + curSkin);
        hairImage.sprite = Resources.Load<Sprite>("player/hair" + curHair + "c" + curColor);
        outfitImage.sprite = Resources.Load<Sprite>("player/outfit" + curOutfit);

        txtHair.text = GetHairName(curHair);
        txtColor.text = GetColorName(curColor);
        txtSkin.text = GetSkinName(curSkin);
        txtOutfit.text = GetOutfitName(curOutfit);
        txtType.text = GetTypeName(curType);
    }



    private string GetSkinName(int a) {
        string skinName = string.Empty;
        switch (a)
        {
            case 0: skinName = "Ivory"; break;
            case 1: skinName = "Honey"; break;
            case 2: skinName = "Chestnut"; break;
        }
        return skinName;
    }



    private string GetHairName(int a) {
        string hairName = string.Empty;
        switch (a) {
            case 0: hairName = "Short";  break;
            case 1: hairName = "Long";   break;
            case 2: hairName = "Hero";   break;
            case 3: hairName = "Wavy";   break;
            case 4: hairName = "Fuzz";   break;
            case 5: hairName = "Ponytail";  break;
            case 6: hairName = "Smooth";    break;
            case 7: hairName = "Smooth";  break;
        }
        return hairName;
    }



    private string GetColorName(int a) {
        string colorName = string.Empty;
        switch (a) {
            case 0: colorName = "Cedar";   break;
            case 1: colorName = "Onyx";    break;
            case 2: colorName = "Lemon";     break;
            case 3: colorName = "Ruby";    break;
            case 4: colorName = "Ocean";   break;
            case 5: colorName = "Emerald";   break;
            case 6: colorName = "泡泡糖"; break;
        }
        return colorName;
    }



    private string GetOutfitName(int a) {
        string outfitName = string.Empty;
        switch (a) {
            case 0: outfitName = "Overalls";   break;
            case 1: outfitName = "Farmhand";   break;
            case 2: outfitName = "Wizard";     break;
            case 3: outfitName = "Grayscale";  break;
            case 4: outfitName = "Lilac";      break;
            case 5: outfitName = "Adventurer"; break;
            case 6: outfitName = "Peasant"; break;
        }
        return outfitName;
    }



    private string GetTypeName(int a)
    {
        string typeName = string.Empty;
        switch (a)
        {
            case 0: typeName = "Curious"; break;
            case 1: typeName = "Kind"; break;
            case 2: typeName = "Naughty"; break;
            case 3: typeName = "Creative"; break;
            case 4: typeName = "Friendly"; break;
            case 5: typeName = "Sassy"; break;
            case 6: typeName = "Pirate"; break;
            case 7: typeName = "Bookworm"; break;
        }
        return typeName;
    }



    /// <summary>
    /// Needs four presses on the same slot. The first press, or a press on a different slot,
    /// restarts the count at 1 for that slot, and each later press adds one. On the fourth press
    /// the file is deleted, the slot is emptied and the panels refresh. File.Delete does not throw
    /// for a missing file, so an empty slot is simply cleared.
    /// </summary>
    public void DeleteSave(int a) {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        if (curDeletingCounter == a)
        {         
            if (DeleteCounter() == 4) {
                if (a == 0)
                {
                    File.Delete(Application.persistentDataPath + "/games0.json");
                }
                else if (a == 1)
                {
                    File.Delete(Application.persistentDataPath + "/games1.json");
                }
                else
                {
                    File.Delete(Application.persistentDataPath + "/games2.json");
                }
                // With the entry null, the slot shows Create and routes to character creation
                // without reading the disk again.
                gameData[a] = null;
                RefreshSaveFiles();
                ResetDeleteCounter();
            }
        }
        else
        {
            deleteCounter = 0;
            curDeletingCounter = a;
            DeleteCounter();
        }
    }



    /// <summary>
    /// Increments the press count, shows it on the confirmation panel and returns it so DeleteSave
    /// can compare it with 4.
    /// </summary>
    private int DeleteCounter() {
        deleteCounter++;
        txtReallyDelete.text = "真的要删除吗?" + deleteCounter + "...";
        panelReallyDelete.SetActive(true);
        return deleteCounter;
    }



    /// <summary>
    /// For an empty slot, resets the appearance and opens character creation. For a filled slot,
    /// loads and starts the game once; the loading flag ignores repeated clicks during the fade.
    /// </summary>
    public void SelectSaveFile(int a)
    {
        ResetDeleteCounter();
        curSave = a;
        if (gameData[a] == null)
        {
            audio.PlayOneShot(clickSelect, soundEffectsVolume);
            menuChooseSave.SetActive(false);
            curHair = 0;
            curColor = 0; 
            curSkin = 0;
            curOutfit = 0;
            RefreshCharacter();
            CharacterCreate();
        }
        else
        {          
            if (!loading)
            {
                audio.PlayOneShot(clickSelect, soundEffectsVolume);
                loading = true;
                LoadGame();
                StartGame();
            }
        }
    }



    /// <summary>
    /// Builds 50 rows of 50 '0' characters, giving a 2500-character string.
    /// </summary>
    private string GetStartingMap()
    {
        string mapString = string.Empty;
        for (int i=0;i<50;i++) {
            for (int k=0;k<50;k++)
            {
                mapString += '0';
            }
        }
        return mapString;
    }



    /// <summary>
    /// RefreshCreateCharacter zeroes every choice before the preview is drawn, including curType,
    /// which SelectSaveFile does not reset.
    /// </summary>
    private void CharacterCreate()
    {
        RefreshCreateCharacter();
        RefreshCharacter();
        menuCharacterCreate.SetActive(true);
        SetButton(bLeftHair);
    }



    private void RefreshCreateCharacter() {
        curHair = 0;
        curColor = 0;
        curSkin = 0;
        curOutfit = 0;
        curType = 0;
    }



    /// <summary>
    /// Skin is weighted by a roll of 0 to 9: 0 to 4 gives skin 0 (50%), 5 to 7 gives skin 1 (30%),
    /// and 8 or 9 gives skin 2 (20%). The int overload of Random.Range excludes its maximum, so
    /// hair, color and outfit each land in 0 to 6. Type is left unchanged.
    /// </summary>
    public void RandomizeCharacter()
    {
        int skinRoll = Random.Range(0, 10);
        if (skinRoll < 5)
        {
            curSkin = 0;
        }
        else if (skinRoll < 8)
        {
            curSkin = 1;
        }
        else
        {
            curSkin = 2;
        }
        curHair = Random.Range(0, 7);
        curColor = Random.Range(0, 7);
        curOutfit = Random.Range(0, 7);

        RefreshCharacter();
    }



    private void StartGame()
    {
        StartCoroutine(StartGame2());
    }



    /// <summary>
    /// Fades the screen and music out and shows the loading text after 0.5 seconds. After another
    /// 0.5 seconds it loads the cutscene scene for a newly created save, or the main game scene for
    /// a loaded one.
    /// </summary>
    IEnumerator StartGame2()
    {
        fadeObj.GetComponent<Animation>().Play("fadeOut");
        musicBox.SendMessage("FadeOut");
        yield return new WaitForSeconds(0.5f);
        txtLoadingObj.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        if (creatingNewSave)
        {
            SceneManager.LoadScene("SceneCutscene");
        }
        else
        {
            SceneManager.LoadScene("Scene1");
        }
    }



    public void Quit() {
        audio.PlayOneShot(clickSelect, soundEffectsVolume);
        Application.Quit();
    }



    /// <summary>
    /// Takes the name from txtName and saves SaveData.gameContainer to whatever path dataPath
    /// currently holds.
    /// </summary>
    public void Save() {
        playerName = txtName.text;
        SaveData.Save(dataPath, SaveData.gameContainer);
    }



    /// <summary>
    /// Loads through SaveData from the current dataPath, then shows playerName in txtName.
    /// </summary>
    public void Load() {
        print("datapath: " + dataPath);
        SaveData.Load(dataPath);
        txtName.text = playerName;
    }



    /// <summary>
    /// Maps 0 to 6 onto Monday to Sunday; any other value gives an empty string.
    /// </summary>
    private string GetDayName(int a)
    {
        string dayName = string.Empty;
        switch (a)
        {
            case 0: dayName = "Monday"; break;
            case 1: dayName = "Tuesday"; break;
            case 2: dayName = "Wednesday"; break;
            case 3: dayName = "Thursday"; break;
            case 4: dayName = "Friday"; break;
            case 5: dayName = "Saturday"; break;
            case 6: dayName = "Sunday"; break;
        }
        return dayName;
    }
}
