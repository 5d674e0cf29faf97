/*
 * Declares the fixed-size arrays and fields that hold this game script's scene references and its
 * private game state, then prepares the scene in Awake. Public fields are filled through the Unity
 * Inspector, and HideInInspector fields stay public for other code without showing there. Awake
 * sends play back to Scene0 unless the menu has initialized or the active scene is SceneDeluca.
 * Otherwise it resets mode flags, gathers screen resolutions, sets up camera, audio, cursor and
 * fade, and leaves the main town as the only active area root. LimitFPS is an endless coroutine
 * that re-applies a frame cap, and SetData hands loading of a saved game to the SetData2
 * coroutine.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.Tilemaps;
public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Public, so a value saved in the scene or prefab through the Inspector replaces the default
    /// of 4 given here; the same holds for the next field.
    /// </summary>
    public int maxNumOfForestExtras = 4;
    public int maxNumOfCavernExtras = 4;
    /// <summary>
    /// Both arrays have 6 entries, the same length as decorShopObj, so one index can address an
    /// item id, its type and its shop object together.
    /// </summary>
    private int[] decorShopItemID = new int[6], decorShopType = new int[6];
    public GameObject[] decorShopObj = new GameObject[6];
    public GameObject[] forgeObj = new GameObject[4];
    public TMP_Text[] txtForgeQ = new TMP_Text[4];
    public Image[] forgeIcon = new Image[4];
    public GameObject[] buildCheck = new GameObject[40];
    public GameObject[] bCoffee = new GameObject[6];
    public GameObject[] inventoryToolObj = new GameObject[5];
    public Animation[] spriteBuildCostAnim = new Animation[3];
    public TMP_Text[] txtHobbyLevel = new TMP_Text[10];
    /// <summary>
    /// hobbyMilestone has 10 entries to match the 10 hobby level texts, and townsfolkMilestone has
    /// 20, the same count used by the other per-townsfolk arrays here.
    /// </summary>
    private int[] hobbyMilestone = new int[10], townsfolkMilestone = new int[20];
    List<Mail> mailList = new List<Mail>();
    /// <summary>
    /// The six saved-mail arrays all have 20 entries, so a single index reads every field of one
    /// saved mail across them.
    /// </summary>
    private int[] savedMailSenderId = new int[20], savedMailRewardId = new int[20],
    savedMailRewardQ = new int[20], savedMailType = new int[20],
    savedMailIndexI = new int[20], savedMailIndexA = new int[20];
    /// <summary>
    /// Each array holds 20 entries, matching the other per-townsfolk arrays such as
    /// townsfolkMilestone.
    /// </summary>
    private int[] townsfolkCanRomance = new int[20], timesFlirted = new int[20], timesDated = new int[20];
    /// <summary>
    /// Object and position arrays are both sized 9, so the fish at index i has its spawn position
    /// at the same index.
    /// </summary>
    private GameObject[] spawnedDelucaFishObj = new GameObject[9];
    private Vector2[] spawnedDelucaFishPos = new Vector2[9];
    public SpriteRenderer[] auctionHouseSpriteRenderer = new SpriteRenderer[5];
    public GameObject[] auctionHouseItemObj = new GameObject[4], bDestination = new GameObject[6];
    public GameObject[] mapNode = new GameObject[4];
    public TileBase[] flooringTile = new TileBase[21];
    public Image[] requestTopNodeImage = new Image[3];
    public Animator[] requestAnim = new Animator[5];
    public GameObject[] panelComplete = new GameObject[5];
    public Image[] previewCostImage = new Image[3];
    public GameObject[] farmAnimalObj = new GameObject[12];
    private int[] farmAnimalWant = new int[12], farmAnimalDrop = new int[12];
    public Sprite[] animalSprite = new Sprite[4];
    public GameObject[] delucaItemObj = new GameObject[5];
    public SpriteRenderer[] delucaItemSpriteRenderer = new SpriteRenderer[5];
    public GameObject[] delucaFurnitureObj = new GameObject[5];
    public SpriteRenderer[] delucaFurnitureSpriteRenderer = new SpriteRenderer[5];
    private GameObject[] eventObj = new GameObject[25];
    public TMP_Text[] txtScoreEventRewardsQ = new TMP_Text[5];
    public Image[] scoreEventRewardsImage = new Image[5];
    public Image[] scoreBar = new Image[5];
    private int[] eventScore = new int[200];
    public Image[] personalGoalTopNodeImage = new Image[25];
    public Image[] personalGoalSpriteImage = new Image[5];
    private PersonalGoal[] personalGoalArray = new PersonalGoal[5];
    /// <summary>
    /// Each of these three arrays has 5 entries, the length of personalGoalArray, so they line up
    /// with it by index.
    /// </summary>
    private int[] personalGoalExp = new int[5], personalGoalExpCap = new int[5], tempPersonalGoalExp = new int[5];
    public GameObject[] bPersonalGoal = new GameObject[5];
    public Animator[] bPersonalGoalAnim = new Animator[5];
    public GameObject[] tarottCardButton = new GameObject[24];
    public Image[] tarottMonsterImage = new Image[24];
    private int[] tarottUnlock = new int[24];
    public Image[] beautyFlowerImage = new Image[6];
    private int[] casinoSlotId = new int[9];
    public Image[] casinoSlotImage = new Image[9];
    public GameObject[] casinoSlotObj = new GameObject[3];
    private int[] casinoSpinId = new int[5];
    public Image[] casinoSpinImage = new Image[5];
    public GameObject[] casinoSpinObj = new GameObject[5];
    public GameObject[] calendarObj = new GameObject[28], seasonParticleObj = new GameObject[4];
    private GameObject[] sceneWomperObj = new GameObject[4];
    public GameObject[] whirlybugObj = new GameObject[3];
    /// <summary>
    /// HideInInspector hides these fields in the Inspector without making them private, so other
    /// scripts can still assign and read them.
    /// </summary>
    [HideInInspector] public Image[] starImage = new Image[10], questIcon = new Image[3], questTownsfolkIcon = new Image[3], townsfolkJournalImage = new Image[15];
    [HideInInspector] public TMP_Text[] txtJournalStats = new TMP_Text[2],
    txtQuestQ = new TMP_Text[3], txtQuest = new TMP_Text[3];
    private bool[] alreadyDonatedToday = new bool[60];
    [HideInInspector] public GameObject[] bQuest = new GameObject[3], bJournalTop = new GameObject[3];
    [HideInInspector] public RectTransform[] questBar = new RectTransform[3];
    [HideInInspector] public SpriteRenderer[] frontMuseumRoomSpriteRenderer = new SpriteRenderer[4];
    [HideInInspector] public GameObject[] museumRoomStandObj = new GameObject[20];
    public SpriteRenderer[] museumRoomSpriteRenderer = new SpriteRenderer[20];
    /// <summary>
    /// Plain private ints rather than constants, so the values can change at run time: the first
    /// three are 10 and the rest are 20.
    /// </summary>
    private int EARTHPIECE_MUSEUM_CAP = 10, WOOD_MUSEUM_CAP = 10, ORE_MUSEUM_CAP = 10, FRUIT_MUSEUM_CAP = 20, FISH_MUSEUM_CAP = 20, BUG_MUSEUM_CAP = 20, MISC_MUSEUM_CAP = 20, MISC2_MUSEUM_CAP = 20;
    private int maxWeeds = 10, maxFish = 3, maxBugs = 3, maxCrops = 3, maxFruitTrees = 3;
    [HideInInspector] public GameObject[] animalPastureObj = new GameObject[4];
    /// <summary>
    /// Holds 16 entries, four times the 4 pastures that pastureFoodLevel and pastureFoodType track,
    /// and the same size as spawnedAnimalObj and animalDrop.
    /// </summary>
    private int[] pastureAnimal = new int[16];
    GameObject[] spawnedAnimalObj = new GameObject[16];
    private int[] pastureFoodLevel = new int[4], pastureFoodType = new int[4], animalDrop = new int[16];
    GameObject[] spawnedGobbyObj = new GameObject[20];
    Vector2[] gobbyPositions = new Vector2[20];
    /// <summary>
    /// Sized 20 like spawnedGobbyObj and gobbyPositions, so one index covers a gobby's object,
    /// position, id and reward.
    /// </summary>
    private int[] gobbyIds = new int[20], gobbyRewards = new int[20];
    [HideInInspector] public GameObject[] masterpieceObj = new GameObject[18];
    private bool[] isMasterpiece = new bool[18];
    public Sprite[] walkableElevation2 = new Sprite[2], walkableElevation1 = new Sprite[2];
    [HideInInspector] public GameObject[] bActionIndoor = new GameObject[5];
    [HideInInspector] public GameObject[] bAction = new GameObject[5];
    [HideInInspector] public TMP_Text[] txtSkillLevel = new TMP_Text[8];
    [HideInInspector] public GameObject[] bSkill = new GameObject[8];
    [HideInInspector] public TMP_Text[] txtEXP = new TMP_Text[6];
    [HideInInspector] public Image[] expSprite = new Image[6];
    [HideInInspector] public Animation[] expNotificationAnim = new Animation[6];
    [HideInInspector] public GameObject[] expNotification = new GameObject[6];
    public Animation[] pickupNotificationAnim = new Animation[9];
    public GameObject[] pickupNotificationObj = new GameObject[9];
    public TMP_Text[] txtPickupNotification = new TMP_Text[9];
    public Image[] pickupNotificationSprite = new Image[9];
    public GameObject[] inventorySlotObj = new GameObject[70];
    public TMP_Text[] txtInventoryQ = new TMP_Text[70];
    public Image[] inventorySprite = new Image[70];
    private int[] recipeTimesCooked = new int[120], recipeMasterpiecesCooked = new int[120];
    [HideInInspector] public Image[] pantryItemImage = new Image[18];
    private int[] pantryItem = new int[18];
    private List<int> pantryList = new List<int>();
    private int[] chopBoardRecipeUnlocked = new int[40], sizzlePanRecipeUnlocked = new int[40], bubblePotRecipeUnlocked = new int[40];
    [HideInInspector] public Image[] recipeIngredientsImage = new Image[2], recipeImage = new Image[40];
    [HideInInspector] public GameObject[] topRecipeButton = new GameObject[3];
    private List<Recipe> bubblePotRecipe = new List<Recipe>(), sizzlePanRecipe = new List<Recipe>(), chopBoardRecipe = new List<Recipe>();
    [HideInInspector] public Image[] ingredientImage = new Image[9];
    /// <summary>
    /// Both arrays match the 9 ingredient images; the Temp array gives a second buffer of the same
    /// shape.
    /// </summary>
    private int[] activeIngredients = new int[9], activeIngredientsTemp = new int[9];
    /// <summary>
    /// Starts at -1, which can never be a valid array index, unlike 0.
    /// </summary>
    private int cursorType = -1;
    [HideInInspector] public Sprite[] cursor = new Sprite[5];
    Vector2[] townsfolkPositions = new Vector2[50], farmAnimalPositions = new Vector2[24];
    /// <summary>
    /// Created here with a field initializer, so gameData is never null before any load assigns to
    /// it.
    /// </summary>
    [HideInInspector] public GameData gameData = new GameData();
    private int[] wallpaper = new int[20], flooring = new int[20], treeLevel = new int[50];
    private Vector3 lastPosBeforePainting = new Vector3(0, 0, 0);
    /// <summary>
    /// Starts at (999, 999) rather than at the origin, so it does not equal a player standing at
    /// (0, 0).
    /// </summary>
    Vector2 lastPlayerControllerPos = new Vector2(999, 999);
    int[] curCost = new int[6];
    [HideInInspector] public Image[] requestImage = new Image[5], checkmarkNote = new Image[5];
    [HideInInspector] public TMP_Text[] txtRequest = new TMP_Text[5];
    /// <summary>
    /// Two-dimensional arrays of 20 by 15 entries, indexed as [first, second] with the first index
    /// below 20 and the second below 15.
    /// </summary>
    private int[,] townsfolkRequestLvl = new int[20, 15],
    townsfolkRequestLvlFirstTime = new int[20, 15];
    private int[] passiveBonusIds = new int[3], passiveBonusExp = new int[3];
    [HideInInspector] public Transform[] passiveBonusBar = new Transform[3];
    [HideInInspector] public Image[] passiveBonusImage = new Image[3];
    [HideInInspector] public GameObject[] passiveBonusObj = new GameObject[3];
    PassiveBonus[] passiveBonusArray = new PassiveBonus[3];
    [HideInInspector] public AudioClip[] dialoguePopSound = new AudioClip[3];
    GameObject[] townsfolkHouseObj = new GameObject[40];
    GameObject[] spawnedTownsfolkObj = new GameObject[50], spawnedOreObj = new GameObject[30], spawnedTreeObj = new GameObject[30], spawnedBugObj = new GameObject[20],
    spawnedFishObj = new GameObject[20], spawnedWeedObj = new GameObject[30], spawnedMeteoriteObj = new GameObject[20], spawnedFruitTreeObj = new GameObject[24],
    spawnedCropObj = new GameObject[24], spawnedTownDecorObj = new GameObject[60];
    [HideInInspector] public Vector2 hotSpot = Vector2.zero;
    public Image[] lumberImage = new Image[3];
    public GameObject[] sawIcon = new GameObject[3];
    [HideInInspector] public TMP_Text[] txtSawQ = new TMP_Text[3];
    [HideInInspector] public TMP_Text[] txtDestination = new TMP_Text[7];
    bool[] adjacentStairs = new bool[4];
    GameObject[] doorObj = new GameObject[4];
    Vector3 lastCheckedPos = new Vector3(0, 0, 0);
    Sprite[] adjacentElevationSprite = new Sprite[4];
    string[] adjacentTag = new string[4];
    /// <summary>
    /// colorWhiteRed is built from Color32 bytes in the 0 to 255 range and is converted implicitly
    /// to a Color with 0 to 1 components, for example 255 becomes 1.
    /// </summary>
    private Color colorWhiteYellow = new Color(0.99215686f, 0.9098039f, 0.80784315f, 1),
    colorWhiteRed = new Color32(147, 100, 116, 255),
    colorWhite = new Color(1f, 1f, 1f, 0.5019608f), colorGreen = new Color(0f, 1, 0.41960785f, 0.5019608f), colorRed = new Color(1f, 0.13725491f, 0.45882353f, 0.63529414f);
    private Color colorFaded = new Color(0f, 0f, 0f, 0.15686275f), colorNormal = new Color(1f, 1f, 1f, 1f);
    [HideInInspector] public GameObject[] bTownsfolk = new GameObject[15], bHobby = new GameObject[10];
    [HideInInspector] public int[] itemStandValue = new int[8];
    [HideInInspector] public bool[] isMyItemInItemStand = new bool[8];
    [HideInInspector] public int[] itemStand = new int[8];
    [HideInInspector] public GameObject[] itemStandObj = new GameObject[8], itemStandSpriteObj = new GameObject[8];
    /// <summary>
    /// Ten hobby packages and twenty townsfolk packages, matching bHobby and the per-townsfolk
    /// arrays.
    /// </summary>
    HeartExpPackage[] hobbyEXPPackage = new HeartExpPackage[10], townsfolkHeartExpPackage = new HeartExpPackage[20];
    public Sprite[] townsfolkSprite = new Sprite[20];
    int[] expSlotStatus = new int[6];
    [HideInInspector] public GameObject[] expCard = new GameObject[6];
    [HideInInspector] public TMP_Text[] txtEXPCardName = new TMP_Text[6], txtEXPCardLevel = new TMP_Text[6], txtEXPCardPercent = new TMP_Text[6];
    [HideInInspector] public Image[] expCardImage = new Image[6];
    [HideInInspector] public Transform[] expCardBar = new Transform[6];
    List<int> expListObj = new List<int>();
    private int showingEXPstat = -1;
    private int[] townWish = new int[4], delucaItemShopId = new int[5], delucaFurnitureShopId = new int[5], auctionHouseId = new int[4];
    [HideInInspector] public TMP_Text[] txtTownWishesCost = new TMP_Text[4], txtTownWishesName = new TMP_Text[4];
    [HideInInspector] public Image[] townWishesImage = new Image[4];
    [HideInInspector] public GameObject[] bTownWishes = new GameObject[4];
    int[] addItemArray = new int[3];
    private int[] addItemRunningTotal = new int[3];
    private IEnumerator[] disableAddItemCoroutine = new IEnumerator[4];
    private IEnumerator[] DisablePickupObjCoroutine = new IEnumerator[12];
    public GameObject[] moveArrowObj = new GameObject[10], whiteSquareSpriteObj = new GameObject[10];
    /// <summary>
    /// Both start at 99 rather than 0, so they do not equal a small type index before anything sets
    /// them.
    /// </summary>
    private int elevatingType = 99, loweringType = 99;
    /// <summary>
    /// Starts at (-999, -999, -999), away from the origin, so an edit at (0, 0, 0) does not match
    /// this initial value.
    /// </summary>
    private Vector3 lastEditedPosition = new Vector3(-999, -999, -999);
    [HideInInspector] public TMP_Text[] txtkeyboard = new TMP_Text[12], txtToolName = new TMP_Text[5];
    [HideInInspector] public Image[] toolIconImage = new Image[15];
    [HideInInspector] public Button[] editModeButton = new Button[10], mainButton = new Button[6];
    [HideInInspector] public Image[] buildTopImage = new Image[5];
    [HideInInspector] public GameObject[] buildTopObj = new GameObject[5];
    [HideInInspector] public SpriteRenderer[] spawnItemSprite = new SpriteRenderer[5];
    [HideInInspector] public GameObject[] spawnItem = new GameObject[5];
    public GameObject[] inventoryTopButton = new GameObject[5];
    [HideInInspector] public Image[] buildCostSprite = new Image[3];
    [HideInInspector] public TMP_Text[] txtbuildCost = new TMP_Text[3];
    [HideInInspector] public GameObject[] buildCostObj = new GameObject[3];
    [HideInInspector] public GameObject[] calendarChildObj = new GameObject[10], bCalendar = new GameObject[28];
    [HideInInspector] public GameObject[] buildOptionTopButton = new GameObject[7];
    public Image[] buildOptionIcon = new Image[7];
    public TMP_Text[] txtBuildOption = new TMP_Text[7];
    public GameObject[] bBuildOption = new GameObject[7];
    /// <summary>
    /// chestRewardID and chestRewardQ share a length of 2500, so one index pairs a reward id with
    /// its quantity.
    /// </summary>
    private int[] generalShopItemID = new int[6], toolLevel = new int[5], chestRewardID = new int[2500], chestRewardQ = new int[2500], generalShopType = new int[6];
    private bool[] museumDonatedItem = new bool[400];
    /// <summary>
    /// Same length of 400 as museumDonatedItem, so an item index can address both arrays.
    /// </summary>
    private int[] inventory = new int[400];
    GameObject[] partyObj = new GameObject[4];
    /// <summary>
    /// The starting map index is 12 until other code changes it.
    /// </summary>
    int curMap = 12;
    GameObject[] IndoorParentObj = new GameObject[40], mapDataObj = new GameObject[2500], indoorMapDataObj = new GameObject[13500], generalShopObj = new GameObject[6];
    void Awake()
    {
        // A vSyncCount of 1 makes Unity present one frame per vertical blank of the display.
        QualitySettings.vSyncCount = 1;
        tilledSoilCollider.enabled = false;
        // The guard lets SceneDeluca open directly, but any other scene that opens before the menu
        // has initialized is replaced by Scene0.
        if (MenuScript.initialized == false)
        {
            if (SceneManager.GetActiveScene().name != "SceneDeluca")
            {
                // Unity loads the new scene on a later frame, so the return stops the rest of
                // Awake from setting up objects in a scene that is about to be unloaded.
                SceneManager.LoadScene("Scene0");
                return;
            }
        }
        placingObject = false;
        pickingUpObject = false;
        // Each Resolution is rebuilt with only width and height, so Distinct merges modes that
        // differed only in refresh rate; for example, 1920x1080 at 60 Hz and 1920x1080 at 144 Hz
        // leave a single 1920x1080 entry.
        resolutions = Screen.resolutions.Select(resolution => new Resolution { width = resolution.width, height = resolution.height }).Distinct().ToArray();
        knockOutImmunity = false;
        PlayerController.knockingOut = false;
        Camera.main.backgroundColor = normalBGColor;
        audio = GetComponent<AudioSource>();
        // A new array of 1000 zeros replaces any earlier discoverLevel each time Awake runs.
        discoverLevel = new int[1000];
        // Plays the clip named instantBlack on the fade object's Animation component, so that
        // object needs an Animation component that has this clip.
        fadeObj.GetComponent<Animation>().Play("instantBlack");
        // A hotSpot of Vector2.zero makes the top-left corner of the cursor texture the click
        // point.
        Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
        curBuildPage = 0;
        curAction = 0;
        // Only gameType 0 hides the pointer hand sprite, and every other value shows it.
        if (MenuScript.gameType == 0)
        {
            pointerHandSpriteObj.SetActive(false);
        }
        else
        {
            pointerHandSpriteObj.SetActive(true);
        }
        // Only mainTownObj is switched on here, and each forest, cavern, Deluca and indoor area
        // root is switched off, so play begins in the main town.
        mainTownObj.SetActive(true);
        forestEntrance.SetActive(false);
        CavernEntrance.SetActive(false);
        forestParentObj.SetActive(false);
        CavernParentObj.SetActive(false);
        delucaObj.SetActive(false);
        grandLibraryObj.SetActive(false);
        masterForgeObj.SetActive(false);
        casinoIndoorObj.SetActive(false);
        petRescueIndoorObj.SetActive(false);
        cardShopIndoorObj.SetActive(false);
        auctionHouseIndoorObj.SetActive(false);
        menuPersonalGoals.SetActive(false);
        playerController = playerTransform.GetComponent<PlayerController>();
        // The ambience source takes the sound effects volume chosen in the menu instead of a
        // separate setting.
        ambienceAudio.volume = MenuScript.soundEffectsVolume;
        // The FPS counter text is visible only while debugMode is true.
        if (debugMode)
        {
            txtFPSCounter.gameObject.SetActive(true);
        }
        else
        {
            txtFPSCounter.gameObject.SetActive(false);
        }

        fishing = false;

    }
    /// <summary>
    /// Once started, the loop never exits; it keeps setting targetFrameRate to 80 each second until
    /// the coroutine is stopped or its object is disabled or destroyed.
    /// </summary>
    IEnumerator LimitFPS()
    {
        while (true)
        {
            Application.targetFrameRate = 80;
            yield return new WaitForSeconds(1);
        }
    }
    //sets data upon continuing a previous save 
    void SetData(GameData gameData) =>
            StartCoroutine(SetData2(gameData));
}
