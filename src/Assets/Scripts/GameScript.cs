/*
 * Declares the state that GameScript works from. Static members hold game-wide values: calendar
 * counters, player position, mode flags and per-townsfolk arrays. Instance fields hold references
 * wired up in Unity: tilemaps, seasonal tile and sprite variants, audio clips, UI menus and text,
 * plus private bookkeeping for menus, dialogue, shops, cavern and forest maps, quests and
 * counters. Statics are shared by every GameScript instance and reachable through the class name;
 * Unity does not serialize them, and they start at zero, false or null. Public instance fields are
 * serialized with the scene or prefab, and HideInInspector only hides them from the inspector.
 * Private fields start at their defaults each time the component is created, and their arrays and
 * lists stay null until code assigns them, except the few arrays given fixed sizes here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Each static has one value shared by all GameScript instances, and other code reads or writes
    /// it as GameScript.name without needing an instance. Statics are not part of Unity
    /// serialization, so they keep their values across scene loads for as long as the scripting
    /// domain lives. They are not restored from scene data.
    /// </summary>
    public static int elevation;
    public static bool inEditMode;
    /// <summary>
    /// A Vector2 defaults to (0, 0), so any read before code stores a position sees the origin.
    /// </summary>
    public static Vector2 playerPos;
    /// <summary>
    /// These calendar counters are independent static ints with no declared bounds or links to each
    /// other. Any rollover from one counter into the next has to be done by whatever code advances
    /// them.
    /// </summary>
    public static int daysPlayed;
    public static int day;
    public static int week;
    public static int season;
    public static int year;
    public static int dayEXP;
    public static int actualDew;
    public static int dew;
    /// <summary>
    /// Shared static flags start false. Any code can set them through the class name, so a flag
    /// left true stays true for every later reader, even after a scene load, until code clears it.
    /// </summary>
    public static bool menuOpen;
    public static int facingDir;
    public static bool talking;
    public static bool interacting;
    public static bool changingPaths;
    public static bool goingThroughStairs;
    public static bool fishing;
    public static bool isIndoor;
    public static int tdc;
    public static int townBeautyLvl;
    public static int curHouse;
    /// <summary>
    /// Plain ints with no declared mapping. resolutionX and resolutionY read 0 until code stores a
    /// size.
    /// </summary>
    public static int fullscreen;
    public static int resolutionX;
    public static int resolutionY;
    /// <summary>
    /// Static arrays without an initializer are null until assigned, so indexing one before that
    /// throws NullReferenceException. Each array's length is whatever its creating code chooses.
    /// </summary>
    public static int[] townsfolkLevel;
    public static int[] townsfolkTalkedTo;
    public static int[] townsfolkRomanceLevel;
    public static int[] townsfolkHasDesk;
    public static int[] cutsceneLevel;
    public static int[] discoverLevel;
    public static int[] structureUpgradeEXP;
    /// <summary>
    /// Null until assigned. Once created, each string element is itself null until set.
    /// </summary>
    public static string[] poemString;
    /// <summary>
    /// Created once when the GameScript type initializes, with four entries that all start false.
    /// Because it is static, every instance shares this one array. It has the same length as the
    /// instance arrays adjacentObj and adjacentElevation, so an index from 0 to 3 is valid in all
    /// three.
    /// </summary>
    public static bool[] hasAdjacent = new bool[4];
    public static bool knockOutImmunity;
    /// <summary>
    /// Private instance fields are not serialized by Unity. They therefore start at their defaults
    /// each time the component is created, rather than loading a value from the scene.
    /// </summary>
    private bool canSkipDialogue;

    /// <summary>
    /// Public fields are serialized, so a reference assigned in the scene or prefab is kept even
    /// though HideInInspector removes the field from the normal inspector view.
    /// </summary>
    [HideInInspector]
    public Transform tileHoverObj;
    [HideInInspector]
    public SpriteRenderer tileHoverSpriteRenderer;
    /// <summary>
    /// A Tilemap stores a reference to the TileBase asset in each cell it fills, so one asset can
    /// appear in many cells.
    /// </summary>
    [HideInInspector]
    public TileBase tileFence;
    [HideInInspector]
    public TileBase tilledSoilTile;
    [HideInInspector]
    public TileBase stairTilledTile;
    [HideInInspector]
    public TileBase stairStoneTile;
    [HideInInspector]
    public TileBase stairDirtTile;
    /// <summary>
    /// The Autumn and Winter siblings of a base tile are declared beside it. Unlike the hidden base
    /// field, they carry no HideInInspector and can be set in the inspector.
    /// </summary>
    public TileBase stairDirtTileAutumn;
    public TileBase stairDirtTileWinter;
    [HideInInspector]
    public TileBase elevatedEdge1;
    public TileBase elevatedEdge1Autumn;
    public TileBase elevatedEdge1Winter;
    [HideInInspector]
    public TileBase elevatedTile1;
    [HideInInspector]
    public TileBase elevatedEdge2;
    public TileBase elevatedEdge2Autumn;
    public TileBase elevatedEdge2Winter;
    [HideInInspector]
    public TileBase elevatedTile2;
    [HideInInspector]
    public TileBase waterTile;
    public TileBase waterTileAutumn;
    public TileBase waterTileWinter;

    /// <summary>
    /// Further Autumn and Winter tile assets, visible in the inspector. An unassigned one is null,
    /// and passing a null TileBase to Tilemap.SetTile clears that cell instead of drawing anything.
    /// </summary>
    public TileBase elevatedHeight2Autumn;
    public TileBase elevatedHeight1Autumn;

    public TileBase tileFenceWinter;

    public TileBase elevatedHeight2Winter;
    public TileBase elevatedHeight1Winter;

    /// <summary>
    /// Separate Tilemap layers. Each cell holds at most one tile per Tilemap, so setting a tile on
    /// one layer leaves the same cell on the other layers untouched.
    /// </summary>
    [HideInInspector]
    public Tilemap tilemapElevationHeight2;
    [HideInInspector]
    public Tilemap tilemapElevationHeight1;
    [HideInInspector]
    public Tilemap tilemapElevationEdges2;
    [HideInInspector]
    public Tilemap tilemapElevationEdges1;
    [HideInInspector]
    public Tilemap tilemapWater;
    [HideInInspector]
    public Tilemap tilemapTilledSoil;
    [HideInInspector]
    public Tilemap tilemapFlooring;
    [HideInInspector]
    public Tilemap tilemapFence;
    [HideInInspector]
    public Tilemap tilemapStairs;
    [HideInInspector]
    public Tilemap tilemapGrass;
    /// <summary>
    /// Held as whole GameObjects, one per grass variant, so each can be switched on or off with
    /// SetActive together with everything under it.
    /// </summary>
    public GameObject tilemapGrassObj;
    public GameObject tilemapGrassWinterObj;
    public GameObject tilemapGrassAutumnObj;
    [HideInInspector]
    public TilemapCollider2D tilledSoilCollider;
    [HideInInspector]
    public TilemapCollider2D waterCollider;
    [HideInInspector]
    public TilemapCollider2D stairsCollider;
    /// <summary>
    /// Private Transform reference, null until code stores one.
    /// </summary>
    private Transform lastObjTransform;
    /// <summary>
    /// Sprite assets rather than tiles, each in base, Autumn and Winter forms for both 1 and 2. An
    /// unset field is null.
    /// </summary>
    public Sprite edgeForStairs2Autumn;
    public Sprite edgeForStairs1Autumn;
    public Sprite edgeForStairs2Winter;
    public Sprite edgeForStairs1Winter;
    public Sprite edgeForStairs2;
    public Sprite edgeForStairs1;

    /// <summary>
    /// An AudioClip holds sound data only and plays through an AudioSource such as audioWalk or the
    /// private audio field.
    /// </summary>
    [HideInInspector]
    public AudioClip appleSound;
    [HideInInspector]
    public AudioClip gulpSound;
    [HideInInspector]
    public AudioClip sitSound;
    [HideInInspector]
    public AudioClip weedSound;
    [HideInInspector]
    public AudioClip meteoriteSound;
    [HideInInspector]
    public AudioClip errorSound;
    [HideInInspector]
    public AudioClip unlockSound;
    [HideInInspector]
    public AudioClip treeSound;
    [HideInInspector]
    public AudioClip chopSound;
    [HideInInspector]
    public AudioClip waterTileSound;
    [HideInInspector]
    public AudioClip poofSound0;
    [HideInInspector]
    public AudioClip poofSound1;
    [HideInInspector]
    public AudioClip clickSound2;
    [HideInInspector]
    public AudioClip clickSound;
    [HideInInspector]
    public AudioClip chestSound;
    [HideInInspector]
    public AudioClip doorSound;
    [HideInInspector]
    public AudioClip successSound;
    [HideInInspector]
    public AudioClip fishReadySound;
    [HideInInspector]
    public AudioClip reelInSound;
    [HideInInspector]
    public AudioClip fishingSound;
    [HideInInspector]
    public AudioClip bugNetSound;
    [HideInInspector]
    public AudioClip mineSound;
    [HideInInspector]
    public AudioClip itemSound;
    [HideInInspector]
    public AudioClip inventorySound;
    [HideInInspector]
    public AudioClip popSound;
    [HideInInspector]
    public AudioClip pingSound;
    /// <summary>
    /// Declared without HideInInspector, so this and the clips following it show in the inspector.
    /// </summary>
    public AudioClip forgeSound;
    public AudioClip heartCloverSound;

    public GameObject menuForge;

    /// <summary>
    /// Private sprite arrays are not serialized and stay null until code fills them, so every array
    /// of this kind must be loaded before it is indexed.
    /// </summary>
    private Sprite[] kitchenObjSprite;
    public Image kitchenObjImage;
    /// <summary>
    /// A public bool is serialized, so a value saved in the scene replaces the false default when
    /// the component loads.
    /// </summary>
    public bool appraising;

    public TMP_Text txtDewdropsFound;
    public TMP_Text txtMailRewardName;
    
    /// <summary>
    /// An AudioSource component, unlike the clip fields beside it. It can play step, dirt or grass
    /// clips, and only one clip at a time through its clip property.
    /// </summary>
    public AudioSource audioWalk;
    public AudioClip stepSound;
    public AudioClip popSound2;
    public AudioClip stepSound2;
    public AudioClip dirtSound;
    public AudioClip grassSound;
    
    /// <summary>
    /// No access modifier means private in C#, the same as the fields marked private.
    /// </summary>
    bool canAffordToBuild;

    /// <summary>
    /// Lists without an initializer are null, so calling Add or Count on them before code creates
    /// the list throws NullReferenceException.
    /// </summary>
    List<Vector2> potentialBugSpawn;
    List<Vector2> potentialFishSpawn;

    public Transform debugSquare;

    /// <summary>
    /// An IEnumerator field can hold a started coroutine, so that exact instance can later be
    /// passed to StopCoroutine. It is null until assigned.
    /// </summary>
    private IEnumerator limitFPSCoroutine;
    public TMP_Text txtFPSCounter;

    public AudioSource ambienceAudio;
    public Image unlockParentImage;
    public TMP_Text txtToolDesc;
    public GameObject panelToolDesc;
    public GameObject panelTownsfolkDesc;
    private Sprite[] townsfolkSmallSprite;
    public Sprite emptyTownsfolkSmallSprite;
    public TMP_Text txtTownsfolkName;
    public TMP_Text txtTownsfolkDesc;
    /// <summary>
    /// A UI Toggle. Setting its isOn from code raises onValueChanged unless SetIsOnWithoutNotify is
    /// used.
    /// </summary>
    public Toggle vsyncToggle;
    public AudioClip placeItemSound;
    /// <summary>
    /// More shared static state. curBuildPage starts at 0 and the bools start false for every
    /// instance at once.
    /// </summary>
    public static bool placingObject;
    public static bool pickingUpObject;
    public static int curBuildPage;
    public AudioClip createSound;

    private int museumMilestone;
    public AudioClip upgradeSound;
    public AudioClip kissSound;
    public static bool placingPainting;
    bool overEdge;
    private bool inDateCutscene;
    public GameObject menuEventAdded;
    public Image eventAddedImage;
    public TMP_Text txtEventAddedName;
    public TMP_Text txtEventAddedDate;
    public TMP_Text txtCompliment;
    public Image menuBuyItemImage;
    public Image menuBuyBuildItemImage;
    public Image menuBuyAnimalImage;
    public GameObject menuBuyItemObj;
    public GameObject menuBuyBuildItemObj;
    public GameObject menuBuyAnimalObj;
    public TMP_Text txtGrandLibrary;
    public TMP_Text txtMasterForge;
    /// <summary>
    /// A static int shared by all instances, starting at 0.
    /// </summary>
    public static int townsfolkToAddHeartEXP;
    public static bool answeringMiniQuestion;
    /// <summary>
    /// Public Color fields serialize with the scene. A field never set there keeps the struct
    /// default, transparent black (0, 0, 0, 0).
    /// </summary>
    public Color grandLibraryBGColor;
    public Color masterForgeBGColor;
    public GameObject masterForgeObj;
    public GameObject grandLibraryObj;
    /// <summary>
    /// Static flags, starting false and shared across instances and scene loads.
    /// </summary>
    public static bool willowBedCutscene;
    public GameObject menuOptions;
    public TMP_Text txtResolution;
    public TMP_Text txtFullscreen;
    public static bool building;
    public static bool doneFading;
    private bool resumingToBuild;
    public Sprite nodeSprite2;
    public Sprite nodeSprite3;
    /// <summary>
    /// Public ints saved with the scene, so values set there replace the 0 default. The
    /// declarations put no limits on them.
    /// </summary>
    public int forestHeight;
    public int forestWidth;
    public int maxForestChunks;
    
    /// <summary>
    /// Cavern counterparts to the three forest settings above, declared in the same height, width
    /// and chunk-count order.
    /// </summary>
    public int CavernHeight;
    public int CavernWidth;
    public int maxCavernChunks;

    /// <summary>
    /// An array of Unity's Resolution struct, which carries width and height. It is private and
    /// null until code fills it.
    /// </summary>
    private Resolution[] resolutions;
    private int curResolution;
    public GameObject delucaAnimalObj;
    public GameObject delucaBuildItemObj;
    public SpriteRenderer delucaAnimalSpriteRenderer;
    public SpriteRenderer delucaBuildItemSpriteRenderer;
    public AudioClip finishSound;
    public AudioClip deliverSound;
    public AudioClip goSound;
    public AudioClip timerSound;
    public AudioClip chickenSound;
    public AudioClip cowSound;
    public AudioClip pigSound;
    public AudioClip sheepSound;
    public Sprite terricScared;
    public Sprite chickenSprite;
    public Animation menuCountAnim;
    public TMP_Text txtCount;
    private int newEventScore;
    public GameObject cowEventPrefab;
    public GameObject chickenEventPrefab;
    public GameObject menuStartingCountdown;
    public TMP_Text txtStartingCountdown;
    public GameObject headChicken;
    public GameObject menuScoreEventInfo;
    public GameObject menuScoreEventRewards;
    public GameObject bScoreEventBegin;
    public TMP_Text txtScoreEventTitle;
    public TMP_Text txtScoreEventDesc;
    public TMP_Text txtScoreEventRewardsTitle;
    public TMP_Text txtScoreEventRewardsPoints;
    /// <summary>
    /// Private scene-event state starts false or 0 with each new component.
    /// </summary>
    private bool didEventToday;
    public Sprite thresholdIncompleteSprite;
    public Sprite thresholdCompleteSprite;
    private bool timerGoing;
    public TMP_Text txtTimer;
    public GameObject menuTimer;
    private int timerCount;
    public GameObject menuMuseum;
    public TMP_Text txtMuseumName;
    public TMP_Text txtMuseumCompletion;
    public RectTransform barMuseum;
    public GameObject bHangout;
    public GameObject menuHangout;
    public TMP_Text txtFoundDewdrops;
    public Image foundDewdropsImage;
    public AudioClip personalGoalSound;
    public Sprite personalGoalTopNodeSprite0;
    public Sprite personalGoalTopNodeSprite1;
    private bool animatingPersonalGoals;
    public TMP_Text txtPersonalGoalsComplete;
    public TMP_Text txtPersonalGoalsTitle;
    public RectTransform barPersonalGoals;
    private int curPersonalGoalBook;
    private int curPersonalGoalPage;
    public TMP_Text txtPersonalGoalDesc;
    private Sprite[] hobbyGoalSprite;
    private Sprite[] townsfolkHeadSprite;
    public Sprite heartSprite;
    public GameObject menuPersonalGoals;
    public GameObject bFirstTarottCard;
    public GameObject menuCardBinder;
    public TMP_Text txtTarottCount;
    public TMP_Text txtTarottBinderName;
    public TMP_Text txtTarottRarity;
    private Sprite[] tarottMonsterSprite;
    public TMP_Text txtTownObjectsName;
    public TMP_Text txtTownObjects;
    public GameObject panelTownBeauty;
    public GameObject bAppraise;
    public Color colorGreenText;
    public Color colorRedText;
    private Sprite[] spriteBeautyFlower;
    /// <summary>
    /// An instance int separate from the static townBeautyLvl. Writing one never changes the other;
    /// they only match while code copies between them.
    /// </summary>
    private int oldTownBeautyLvl;
    public TMP_Text txtOldBeauty;
    public TMP_Text txtOldBeautyTitle;
    public GameObject menuOldTownBeauty;
    public Animation oldBeautyAnim;
    public Animation oldBeautyTagAnim;
    public TMP_Text txtDif;
    private GameObject quarryObj;
    /// <summary>
    /// Counters that start at 0 when the component is created and are not restored by Unity
    /// serialization.
    /// </summary>
    private int enteredCavernCount;
    private int enteredForestCount;
    public TMP_Text txtLimit;
    public GameObject panelLimit;
    public AudioClip punchSound;
    public Sprite hamiltonPunched;
    /// <summary>
    /// Private bool, false at creation. Because it is unserialized, any weekly reset must come from
    /// code.
    /// </summary>
    private bool usedSlotMachineThisWeek;
    public GameObject slotHover;
    public TMP_Text txtCasinoTitle;
    public GameObject menuCasino;
    public GameObject panelSlotMachine;
    public GameObject panelSpinMachine;
    public TMP_Text txtDelucaCoinStorage;
    private bool gambling;
    public GameObject spinHover;
    public GameObject bSpin;
    public AudioClip tickSound;
    public AudioClip casinoSound;
    public GameObject gobbyFishermanObj;
    public GameObject fishingPoleChestObj;
    public GameObject oliviaObj;
    public GameObject toadObj;
    public GameObject witherWeedObj;
    public GameObject cavernNote;
    public GameObject pickAxeChest;
    public GameObject axeChest;
    public Image menuBuyDewdropImage;
    public BorderTrees borderTrees;
    private bool showedEventCutsceneToday;
    public GameObject casinoIndoorObj;
    public GameObject petRescueIndoorObj;
    public GameObject auctionHouseIndoorObj;
    public GameObject cardShopIndoorObj;
    public GameObject casinoObj;
    public GameObject cardShopObj;
    public GameObject petRescueObj;
    public GameObject auctionHouseObj;
    public GameObject cardShopRUINObj;
    public GameObject petRescueRUINObj;
    public GameObject auctionHouseRUINObj;
    private bool noWompers;
    private int womperCount;
    public AudioClip knockoutSound;
    public AudioClip whistleSound;
    public AudioClip wompSound;
    public AudioClip wompSound2;
    /// <summary>
    /// Null until code creates it, like the other private lists.
    /// </summary>
    private List<int> CavernNodeIdList;
    private GameObject sceneAshObj;
    private bool knockedOutToday;
    private bool currentlyImmobilized;
    private bool inCutscene;
    public GameObject wadsworthObj;
    public GameObject hamiltonObj;
    public GameObject fionaObj;
    public Image journalTopImage;
    public Sprite journalTopSpriteTownsfolk;
    public Sprite journalTopSpriteHobby;
    public Sprite journalTopSpriteStats;
    public AudioClip rareSound;
    private bool isRare;
    public TMP_Text txtLibrary;
    public TMP_Text txtSelfDialogueText;
    public GameObject panelSelfTalk;
    public GameObject panelTalk;
    public GameObject cavernBlocker;
    /// <summary>
    /// Private bools start false when the component is created and are not restored from the scene.
    /// Any per-day reset therefore has to be done by code.
    /// </summary>
    private bool exploredForestToday;
    private bool exploredCavernToday;
    public TMP_Text txtAirBalloonTownName;
    public GameObject playerShadow;
    private Sprite[] locationBuildIconSprite;
    public TMP_Text txtDeluca;
    /// <summary>
    /// Inspector-set background colors, with day and night forms for forest and cavern. Unset ones
    /// stay transparent black.
    /// </summary>
    public Color normalBGColor;
    public Color forestBGColor;
    public Color CavernBGColor;
    public Color forestBGColorNight;
    public Color CavernBGColorNight;
    public GameObject forestEntrance;
    public TMP_Text txtSaveQuit;
    public GameObject delucaObj;
    /// <summary>
    /// The cavern state: spawned chunk objects, a list of node positions, edge-node sprites, a
    /// rectangular int grid and an event chunk value, with a public parent object between them. The
    /// forest set below mirrors it field for field.
    /// </summary>
    private GameObject[] spawnedCavernChunkObj;
    private List<Vector2> CavernNodeList;
    private Sprite[] CavernEdgeNodeSprites;
    /// <summary>
    /// A rectangular array. GetLength(0) and GetLength(1) give its two sizes, and an index outside
    /// either range throws IndexOutOfRangeException. It is null until created.
    /// </summary>
    private int[,] CavernMap;
    public GameObject CavernParentObj;
    private int CavernEventChunk;
    /// <summary>
    /// Forest counterpart of the cavern fields above, with the same types in the same order.
    /// </summary>
    private GameObject[] spawnedForestChunkObj;
    private List<Vector2> forestNodeList;
    private Sprite[] forestEdgeNodeSprites;
    private int[,] forestMap;
    public GameObject forestParentObj;
    private int forestEventChunk;
    public TMP_Text txtCalendarTitle;
    public GameObject bonusPlus;
    public AudioClip restSound;
    public AudioClip noRestSound;
    private bool goodNightsSleep;
    [HideInInspector]
    public Image barDayProgress;
    [HideInInspector]
    public Sprite sliceBarBG1;
    [HideInInspector]
    public Sprite sliceBarBG0;
    private Sprite[] townWishesSprite;
    /// <summary>
    /// Private ints starting at 0. Nothing in the declarations bounds them.
    /// </summary>
    private int cropCap;
    private int fruitCap;
    [HideInInspector]
    public GameObject researcherChestExcla;
    [HideInInspector]
    public Animator researcherChestAnim;
    /// <summary>
    /// Private ints starting at 0 until code sets them.
    /// </summary>
    private int passiveReward;
    private int passiveQ;
    [HideInInspector]
    public Image recipeIconObjImage;
    [HideInInspector]
    public GameObject txtBonusObj;
    [HideInInspector]
    public Sprite fullStar;
    [HideInInspector]
    public Sprite emptyStar;
    [HideInInspector]
    public TMP_Text txtEmptyDonate;
    
    
    [HideInInspector]
    public Sprite transIngredient;
    bool addingIngredient;
    [HideInInspector]
    public AudioClip bubbleSound;
    [HideInInspector]
    public AudioClip sizzleSound;
    [HideInInspector]
    public AudioClip chopCookSound;
    /// <summary>
    /// A GraphicRaycaster performs raycasts against UI Graphics on its Canvas. Through the
    /// EventSystem, it is how screen points are tested against UI elements.
    /// </summary>
    [HideInInspector]
    public GraphicRaycaster graphicRaycaster;
    [HideInInspector]
    public Animation cursorAnim;
    [HideInInspector]
    public SpriteRenderer cursorRenderer;
    [HideInInspector]
    public GameObject clickWhiteBox;
    [HideInInspector]
    public GameObject pointerHandSpriteObj;
    [HideInInspector]
    public GameObject chestObj;
    [HideInInspector]
    public GameObject longMoveArrowObj;
    [HideInInspector]
    public GameObject longWhiteSquareObj;
    [HideInInspector]
    public GameObject menuRequests;
    [HideInInspector]
    public TMP_Text txtRequestName;
    [HideInInspector]
    public TMP_Text txtRequestPercent;
    
    [HideInInspector]
    public Sprite requestEmptySprite;
    [HideInInspector]
    public Sprite checkmarkRed;
    [HideInInspector]
    public Sprite checkmarkGreen;

    [HideInInspector]
    public GameObject menuTownBeauty;
    [HideInInspector]
    public TMP_Text txtTownBeautyLvl;
    [HideInInspector]
    public TMP_Text txtTownBeautyTag;

    [HideInInspector]
    public AudioClip mailboxSound;

    [HideInInspector]
    public AudioClip mailSound;

    [HideInInspector]
    public AudioClip acceptMailSound;


    [HideInInspector]
    public AudioClip coffeeShopSound;

    [HideInInspector]
    public TMP_Text txtInputQuestion;

    /// <summary>
    /// Starts at 0 for a new component. It is not serialized, so it is not reloaded from the scene.
    /// </summary>
    private int coffeesHadToday;

    [HideInInspector]
    public AudioClip enterStoreSound;
    [HideInInspector]
    public AudioClip drinkSound;
    [HideInInspector]
    public AudioClip eatSound;

    [HideInInspector]
    public GameObject bFirstCoffee;

    [HideInInspector]
    public GameObject menuCoffeeShop;

    [HideInInspector]
    public Animator coffeeDewdropAnim;

    [HideInInspector]
    public TMP_Text txtCoffeeCost;

    [HideInInspector]
    public TMP_Text txtCoffeeDesc;

    private bool canFindDewdrops;

    [HideInInspector]
    public AudioClip bonusSound;

    /// <summary>
    /// A Vector3 defaults to (0, 0, 0) until a position is stored.
    /// </summary>
    private Vector3 pickupLastPos;

    [HideInInspector]
    public GameObject moveIcon;

    [HideInInspector]
    public Sprite passiveBonusDewdropSprite;
    [HideInInspector]
    public TMP_Text txtHangoutBonus;
    /// <summary>
    /// Cursor.SetCursor takes a Texture2D, a hotspot and a CursorMode. An unset CursorMode field
    /// holds Auto, the enum's zero value.
    /// </summary>
    [HideInInspector]
    public Texture2D cursorTexture;
    [HideInInspector]
    public CursorMode cursorMode;
    [HideInInspector]
    public Transform cursorTransform;

    [HideInInspector]
    public AudioClip dewdropSound;

    [HideInInspector]
    public GameObject airBalloonPlatformObj;
    [HideInInspector]
    public GameObject townSquareObj;
    [HideInInspector]
    public GameObject MarketplaceObj;

    [HideInInspector]
    public AudioClip woodSound;

    [HideInInspector]
    public TMP_Text txtMusicVolume;

    [HideInInspector]
    public TMP_Text txtSoundEffectsVolume;

    [HideInInspector]
    public GameObject bLowerMusic;
    public GameObject menuSaw;

    [HideInInspector]
    public AudioClip smeltSound;

    [HideInInspector]
    public AudioClip sawSound;

    private GameObject lumberMillIndoorObj;

    private GameObject smelterIndoorObj;
    public Sprite emptyTownsfolkSprite;

    [HideInInspector]
    public TMP_Text txtInventoryDesc;

    private bool complimentedToday;
    public static bool canHangOutToday;
    private bool complimenting;
    private GameObject hangOutObj;
    /// <summary>
    /// Defaults to (0, 0, 0) until a position is stored.
    /// </summary>
    private Vector3 lastHangoutObjPos;
    /// <summary>
    /// The name and the id are separate fields that only describe the same townsfolk while code
    /// updates them together.
    /// </summary>
    private string curTownsfolkHangingOutName;
    private int curTownsfolkHangingOutId;

    [HideInInspector]
    public GameObject bCompliment;

    [HideInInspector]
    public TMP_Text txtTalk;

    [HideInInspector]
    public GameObject menuNewDay;

    [HideInInspector]
    public TMP_Text txtNewDay;

    [HideInInspector]
    public TMP_Text txtNewDaySeason;

    [HideInInspector]
    public AudioClip levelupSound;

    [HideInInspector]
    public AudioClip expTick;

    [HideInInspector]
    public AudioClip destroySound;

    [HideInInspector]
    public AudioClip clickMove;

    [HideInInspector]
    public AudioClip clickSelect;

    [HideInInspector]
    public AudioClip clickCancel;

    [HideInInspector]
    public AudioClip heartSound;


    [HideInInspector]
    public GameObject txtLoadingObj;

    [HideInInspector]
    public GameObject bEndOfDayConfirm;

    [HideInInspector]
    public GameObject heartParticleObj;

    [HideInInspector]
    public GameObject menuEndOfDay;

    private Vector2 solemnMapTarget;

    [HideInInspector]
    public GameObject menuAirBalloon;

    [HideInInspector]
    public RectTransform solemnMap;

    [HideInInspector]
    public GameObject mapNodeSelector;

    [HideInInspector]
    public Transform barJournal;

    [HideInInspector]
    public GameObject panelHobbyDesc;

    [HideInInspector]
    public GameObject menuJournal;

    [HideInInspector]
    public GameObject panelJournalTownsfolk;

    [HideInInspector]
    public GameObject panelJournalHobbies;

    [HideInInspector]
    public GameObject panelJournalStats;

    [HideInInspector]
    public TMP_Text txtJournal;

    [HideInInspector]
    public TMP_Text txtJournalProgress;

    bool hangoutTalking;

    [HideInInspector]
    public Sprite dewdropSprite;

    [HideInInspector]
    public GameObject mailboxObj;
    [HideInInspector]
    public GameObject menuMail;
    [HideInInspector]
    public GameObject mailNotif;
    [HideInInspector]
    public TMP_Text txtMailNotif;
    [HideInInspector]
    public GameObject panelReadMail;
    [HideInInspector]
    public TMP_Text txtMailDesc;
    [HideInInspector]
    public Image mailRewardImage;
    [HideInInspector]
    public TMP_Text txtMailRewardQ;
    [HideInInspector]
    public GameObject bAcceptMail;
    [HideInInspector]
    public GameObject bUnreadMail;


    [HideInInspector]
    public GameObject menuTownWishes;

    public Sprite lauraSadMouth;
    public Sprite lauraMessySad;
    public Sprite lauraMessy;

    [HideInInspector]
    public GameObject chickenBox;

    [HideInInspector]
    public GameObject fountainBox;

    [HideInInspector]
    public GameObject canvasObj;

    [HideInInspector]
    public GameObject addEXPObj;

    /// <summary>
    /// Public and serialized, so a value saved in the scene is kept even though the inspector hides
    /// it.
    /// </summary>
    [HideInInspector]
    public int generalShopLevel;
    private int delucaAnimalShopId;
    /// <summary>
    /// Private strings start null, not empty, so string operations on them before assignment throw
    /// NullReferenceException.
    /// </summary>
    private string mapData;
    private string mapDataObjectString;
    private string indoorMapDataObjectString;
    [HideInInspector]
    public int curMuseumRoom;
    [HideInInspector]
    public int curMuseumWing;
    [HideInInspector]
    public GameObject inventoryParent;
    [HideInInspector]
    public Animation curActionSpriteAnim;
    [HideInInspector]
    public Sprite daltonStungMouth;
    [HideInInspector]
    public Sprite daltonStung;
    [HideInInspector]
    public Sprite daltonAppleMouth;
    [HideInInspector]
    public Sprite daltonApple;
    [HideInInspector]
    public Sprite daltonBigEyes;
    [HideInInspector]
    public TMP_Text txtLocation;
    [HideInInspector]
    public GameObject panelLocation;
    [HideInInspector]
    public Animator panelTalkAnimator;
    private int potentialDonationID;
    [HideInInspector]
    public Sprite trans;
    [HideInInspector]
    public GameObject museumRoomObj;
    [HideInInspector]
    public GameObject museumMidLeftObj;
    [HideInInspector]
    public GameObject museumMidRightObj;
    private bool inMyHouse;
    [HideInInspector]
    public Transform Objects;
    private bool sitting;
    private Vector3 lastPositionBeforeSitting;
    private bool playingFountain;
    private bool playingChickens;
    [HideInInspector]
    public Transform particleWaterObj;
    /// <summary>
    /// Only the Transform beside it is serialized. This ParticleSystem is private and stays null
    /// until code fetches or assigns it. The same pairing is used for the chop-wood and place
    /// particles.
    /// </summary>
    private ParticleSystem particleWater;
    [HideInInspector]
    public GameObject whiteSquareObj;
    private bool talkingToSelf;
    [HideInInspector]
    public GameObject portraitObj;
    [HideInInspector]
    public Animation pointerHandParentAnim;
    private bool showingErrorMessage;
    [HideInInspector]
    public TMP_Text txtErrorMessage;
    public GameObject errorMessageObj;
    private bool loweringTile;
    /// <summary>
    /// Private ints starting at 0 for each new component.
    /// </summary>
    private int releasedButtonCounter;
    private int pickedUpChestRewardID;
    private int pickedUpChestRewardQ;
    private GameObject curChestObj;
    private int curChestIndex;
    private bool openingChest;
    private bool talkPhasing;
    private string lastTownsfolkInteractedWith;
    private int expRunningTotal;
    /// <summary>
    /// Null until assigned, like every unset private string.
    /// </summary>
    private string keyboardTag;
    [HideInInspector]
    public GameObject keyboardBlock;
    [HideInInspector]
    public GameObject bKeyboardDelete;
    private string keyboardString;
    [HideInInspector]
    public GameObject menuKeyboard;
    private bool canContinueWithConversation;
    [HideInInspector]
    public SpriteRenderer exclamationBoxChildImage;
    [HideInInspector]
    public Sprite questionMarkSprite;
    [HideInInspector]
    public Sprite exclamationSprite;
    private bool quittingGame;
    [HideInInspector]
    public GameObject exclamationBox;
    [HideInInspector]
    public GameObject menuTop;
    [HideInInspector]
    public GameObject menuUnlock;
    [HideInInspector]
    public Image unlockImage;
    [HideInInspector]
    public TMP_Text txtUnlock;
    [HideInInspector]
    public TMP_Text txtUnlockName;
    private bool canAcceptUnlock;
    [HideInInspector]
    public GameObject panelTools;
    [HideInInspector]
    public GameObject panelInventoryIcons;
    [HideInInspector]
    public GameObject buildIconParent;
    private bool sayingYesToMiniQuestion;
    private int miniQuestionType;
    private GameObject objectToDestroy;
    [HideInInspector]
    public TMP_Text txtQuestionDestroy;
    public GameObject panelMiniQuestion;
    [HideInInspector]
    public GameObject buttonYes;
    [HideInInspector]
    public GameObject buttonNo;
    private int lastTopInventoryButtonSelected;
    [HideInInspector]
    public GameObject verticalArrow;
    private int curItemStand;
    private bool placingItemStand;
    private bool givingAnimalFood;
    private int pickedUpBloomLevel;
    /// <summary>
    /// Holds a running coroutine so it can be stopped by reference. It is null until one is started
    /// and stored.
    /// </summary>
    private IEnumerator blinkCoroutine;
    [HideInInspector]
    public Image blinkObj;
    [HideInInspector]
    public Image mouth;
    private int curTalkingNPC;
    private int curPortrait;
    [HideInInspector]
    public Image portrait;
    private bool question;
    [HideInInspector]
    public TMP_Text txtBuildPage;
    [HideInInspector]
    public TMP_Text txtInventoryPage;
    private int curSpawnItem;
    [HideInInspector]
    public Transform particleChopWoodObj;
    private ParticleSystem particleChopWood;
    [HideInInspector]
    public GameObject axeObj;
    [HideInInspector]
    public Sprite inventoryTopSprite0;
    [HideInInspector]
    public Sprite inventoryTopSprite1;
    [HideInInspector]
    public TMP_Text txtHoverToolTip;
    [HideInInspector]
    public Transform hoverToolTip;
    [HideInInspector]
    public GameObject menuBuildCost;
    private int curCalendarChildObj;
    [HideInInspector]
    public TMP_Text txtCalendarSelectedEvent;
    [HideInInspector]
    public GameObject calendarPointer;
    [HideInInspector]
    public GameObject menuCalendar;
    [HideInInspector]
    public GameObject Dialogue_Arrow;
    [HideInInspector]
    public GameObject bugObj;
    [HideInInspector]
    public GameObject fishObj;
    [HideInInspector]
    public GameObject menuBuildOptionsTop;
    [HideInInspector]
    public GameObject menuBuildOptions;
    [HideInInspector]
    public GameObject menuEditMode;
    [HideInInspector]
    public GameObject menuInteract;
    [HideInInspector]
    public GameObject menuMain;
    [HideInInspector]
    public GameObject menuInventory;
    [HideInInspector]
    public GameObject menuFriends;
    [HideInInspector]
    public GameObject menuTalk;
    [HideInInspector]
    public Transform particlePlaceTransform;
    private ParticleSystem particlePlace;
    [HideInInspector]
    public GameObject selectorTopObject;
    [HideInInspector]
    public GameObject panelOutdoorButtons;
    [HideInInspector]
    public GameObject panelIndoorButtons;
    [HideInInspector]
    public GameObject buildOptionBar;
    [HideInInspector]
    public TMP_Text txtBuildOptionName;
    [HideInInspector]
    public GameObject CharactersParentObj;
    [HideInInspector]
    public Sprite spriteEditRoomSelector2;
    [HideInInspector]
    public Sprite spriteEditRoomSelector1;
    [HideInInspector]
    public Sprite spriteEditRoomSelector0;
    [HideInInspector]
    public Animator editRoomSelectorSpriteAnimator;
    [HideInInspector]
    public GameObject testSquare;
    /// <summary>
    /// A LayerMask is a bitmask with one bit per layer. A mask of 0 matches no layer, so a
    /// Physics2D query given it hits nothing.
    /// </summary>
    [HideInInspector]
    public LayerMask elevationMask;
    [HideInInspector]
    public GameObject panelFlooring;
    [HideInInspector]
    public GameObject panelNature;
    private bool destroyingChest;
    [HideInInspector]
    public GameObject panelStructures;
    [HideInInspector]
    public GameObject stairs;
    [HideInInspector]
    public GameObject curActionObj;
    [HideInInspector]
    public GameObject bInfo;
    [HideInInspector]
    public GameObject panelJournalInfo;
    [HideInInspector]
    public GameObject panelJournalSkill;
    [HideInInspector]
    public GameObject arrowUp;
    [HideInInspector]
    public GameObject arrowDown;
    [HideInInspector]
    public Animation panelScrollAnim;
    [HideInInspector]
    public TMP_Text txtHoverName;
    [HideInInspector]
    public TMP_Text txtSmallDesc;
    [HideInInspector]
    public TMP_Text txtSmallName;
    [HideInInspector]
    public GameObject bUnique;
    [HideInInspector]
    public Animation dewdropAnim;
    [HideInInspector]
    public Animation dayEXPObjAnim;
    [HideInInspector]
    public SpriteRenderer selectorSprite;
    [HideInInspector]
    public GameObject editRoomSelector;
    [HideInInspector]
    public GameObject musicBox;
    [HideInInspector]
    public GameObject dayLightObj;
    [HideInInspector]
    public GameObject nightLightObj;
    [HideInInspector]
    public TMP_Text txtDayOfWeek;
    [HideInInspector]
    public TMP_Text txtDaysPlayed;
    [HideInInspector]
    public GameObject barDayEXP;
    [HideInInspector]
    public Animation playerParent;
    [HideInInspector]
    public TMP_Text txtDew;
    [HideInInspector]
    public SpriteRenderer playerSkin;
    [HideInInspector]
    public SpriteRenderer playerHair;
    [HideInInspector]
    public SpriteRenderer playerOutfit;
    /// <summary>
    /// Another serialized layer bitmask, hidden from the inspector.
    /// </summary>
    [HideInInspector]
    public LayerMask doorMask;
    [HideInInspector]
    public GameObject indoorObj;
    [HideInInspector]
    public GameObject mapObj;
    [HideInInspector]
    public GameObject fadeObj;
    [HideInInspector]
    public Animator bobberAnim;
    [HideInInspector]
    public GameObject bobber;
    [HideInInspector]
    public GameObject pickup;
    [HideInInspector]
    public SpriteRenderer skinSpriteObj;
    [HideInInspector]
    public SpriteRenderer hairSpriteObj;
    [HideInInspector]
    public SpriteRenderer outfitSpriteObj;
    [HideInInspector]
    public GameObject fishingRodObj;
    [HideInInspector]
    public GameObject bugNetObj;
    [HideInInspector]
    public GameObject pickaxeObj;
    [HideInInspector]
    public TMP_Text txtInteractName;
    [HideInInspector]
    public GameObject bTalk;
    [HideInInspector]
    public GameObject bInventory;
    [HideInInspector]
    public GameObject bParty;
    [HideInInspector]
    public GameObject bFriends;
    [HideInInspector]
    public GameObject bJournal;
    [HideInInspector]
    public GameObject bOptions;
    [HideInInspector]
    public GameObject bQuitGame;
    /// <summary>
    /// This mask has no HideInInspector, so its layers can be chosen in the inspector.
    /// </summary>
    public LayerMask mask;
    [HideInInspector]
    public LayerMask spawnMask;
    [HideInInspector]
    public Transform playerTransform;
    [HideInInspector]
    public TMP_Text txtDialogueText;
    [HideInInspector]
    public TMP_Text txtDialogueName;
    [HideInInspector]
    public EventSystem eventSystem;
    [HideInInspector]
    public Sprite slicedTan3;
    [HideInInspector]
    public Sprite slicedTan2;
    [HideInInspector]
    public Image inventoryBarImage;
    [HideInInspector]
    public Animation inventoryBarAnim;

    /// <summary>
    /// Private per-instance tallies with no modifier. They start at 0 and are not restored by Unity
    /// serialization, so any persistence has to come from code.
    /// </summary>
    int itemsGathered;
    int oresMined;
    int treesChopped;
    int bugsCaught;
    int fishCaught;
    int cropsHarvested;
    int itemsCrafted;
    int museumDonations;
    int townWishesMade;
    int itemsSold;
    int dewdropsEarned;
    int structureDonations;
    int eventsExperienced;

    [HideInInspector]
    public GameObject menuTownBeauty2;
    [HideInInspector]
    public GameObject eastWingBlocker;
    [HideInInspector]
    public TMP_Text txtDonateNext;
    private int curTalkType;
    [HideInInspector]
    public GameObject bDelivery;
    [HideInInspector]
    public Image bDeliveryImage;
    [HideInInspector]
    public RectTransform questBonusBar;
    /// <summary>
    /// Starts at 0 for each new component.
    /// </summary>
    private int questsCompleted;
    [HideInInspector]
    public Sprite barYellow;
    [HideInInspector]
    public Sprite barGreen;
    [HideInInspector]
    public GameObject menuQuestBoard;
    GameObject questBoardObj;
    [HideInInspector]
    public AudioClip museumDonateSound;

    [HideInInspector]
    public GameObject museumIndoorObj;
    GameObject lauraNotebookObj;
    bool spawningLauraNotebook;

    [HideInInspector]
    public TMP_Text txtInventoryDew;
    [HideInInspector]
    public GameObject panelInventoryDew;
    private int forestSpritesFound;
    [HideInInspector]
    public AudioClip forestSpriteSound;
    [HideInInspector]
    public Sprite willowLaughing;
    [HideInInspector]
    public Animation donateBarAnim;
    private bool doneDonating;
    private int curDonatingStructure;
    private int curDonationID;
    private int curDonationQ;
    [HideInInspector]
    public RectTransform donateBar;
    [HideInInspector]
    public TMP_Text txtDonateButton;
    [HideInInspector]
    public TMP_Text txtDonateLevel;
    [HideInInspector]
    public TMP_Text txtDonateName;
    [HideInInspector]
    public Image donateImage;
    [HideInInspector]
    public Image donateCostImage;
    [HideInInspector]
    public GameObject menuDonate;
    [HideInInspector]
    public GameObject bDonate;
    public AudioClip purchaseSound;
    public GameObject bPurchase;
    private int curBuyId;
    private int curBuyType;
    private int curShopIndex;
    private int curShopCurrency;
    private int curBuyCost;
    [HideInInspector]
    public TMP_Text txtMenuBuyName;
    [HideInInspector]
    public TMP_Text txtMenuBuyCost;
    [HideInInspector]
    public Image menuBuyImage;
    [HideInInspector]
    public GameObject menuBuy;
    [HideInInspector]
    public TMP_Text txtNewRecipeUnlocked;

    [HideInInspector]
    public Sprite dewdrop12;

    /// <summary>
    /// Private bool, false at creation.
    /// </summary>
    bool collectingDewdrops;

    [HideInInspector]
    public Sprite dewdrop18;

    [HideInInspector]
    public GameObject mainTownObj;

    [HideInInspector]
    public GameObject deluca;

    public GameObject CavernEntrance;
    
    [HideInInspector]
    public AudioClip eventSound;

    [HideInInspector]
    public GameObject panelEvent;
    [HideInInspector]
    public Image panelEventImage;
    [HideInInspector]
    public TMP_Text txtPanelEvent;
    int gobbyCounter;
    int lastRecipeButton;

    [HideInInspector]
    public AudioClip paperSound;
    [HideInInspector]
    public AudioClip pantrySound;
    [HideInInspector]
    public AudioClip addIngredientSound;
    [HideInInspector]
    public AudioClip removeIngredientSound;
    [HideInInspector]
    public GameObject panelNewRecipeUnlocked;
    [HideInInspector]
    public TMP_Text txtTimesCooked;
    [HideInInspector]
    public TMP_Text txtMasterpiecesCooked;
    [HideInInspector]
    public Animation panelBlankAnim;

    [HideInInspector]
    public TMP_Text txtRecipeIngredients;

    [HideInInspector]
    public TMP_Text txtRecipesUnlocked;

    [HideInInspector]
    public GameObject menuPantryStock;

    [HideInInspector]
    public GameObject panelHoverRecipe;

    [HideInInspector]
    public TMP_Text txtRecipePage;

    [HideInInspector]
    public GameObject firstRecipeButton;

    private Sprite[] recipeSprite;

    [HideInInspector]
    public Sprite emptyPlate;

    /// <summary>
    /// Starts at 0, so before any change the first recipe page reads as 0.
    /// </summary>
    private int curRecipePage;

    [HideInInspector]
    public TMP_Text txtRecipeName;

    [HideInInspector]
    public GameObject menuRecipes;
    [HideInInspector]
    public GameObject menuActiveIngredients;

    private int curBuildOption;
    /// <summary>
    /// Private and unserialized, so it stays null until code assigns an AudioSource. It is separate
    /// from the serialized audioWalk.
    /// </summary>
    private AudioSource audio;
    private int counter;
    private int curNPC;
    private int textCounter;
    private int textCounterNight;
    private bool onTopOfSomething;
    private GameObject onTopObj;
    private int timeOfDay;
    private GameObject potentialPickupObj;
    private string chestRewardName;
    private int pickupCounter;
    /// <summary>
    /// A static reference outlives scene loads. If the object it points to is destroyed, Unity's
    /// overloaded == makes the reference compare equal to null.
    /// </summary>
    [HideInInspector]
    public static GameObject pickedUpObj;
    private bool hoveringOverObj;
    private bool canPlaceTile;
    private int lastHoverItem;
    private int currentHoverSkill;
    private int lastSelectedAction;
    private int lastSelectedItem;
    private int expNotificationCounter;
    private int curAudioCounter;
    private Sprite[] hobbySprite;
    private Sprite[] buildIconSprite;
    private Sprite[] buildTopSprite;
    private Sprite[] blinkSprite;
    private Sprite[] mouthSprite;
    private Sprite[] portraitSprite;
    private Sprite[] portraitSpriteBlush;
    private Sprite[] portraitSpriteCry;
    private Sprite[] calendarEventSprite;
    private Sprite[] fishingRodSprite;
    private Sprite[] bugNetSprite;
    private Sprite[] pickaxeSprite;
    private Sprite[] axeSprite;
    private Sprite[] skinSprite;
    private Sprite[] hairSprite;
    private Sprite[] outfitSprite;
    private Sprite[] buildOptionTopSprite;
    private Sprite[] itemSprite;
    private Sprite[] statSprite;
    private bool hangingOut;
    private int tempHangOutCounter;
    private int partySize;
    private bool hangOutTalking;
    private bool canShift;
    private bool canReelIn;
    private GameObject potentialCatch;
    private bool canCatchFish;
    private Vector2 lastOutsidePos;
    private bool inventoryFull;
    private bool overStairsOrFlooring;
    private bool removingFence;
    private bool removingFloor;
    private bool placedWaterTile;
    private bool firstWaterColliderReset;
    private bool justPlacedPickedUpObject;
    private GameObject lastSelectedObj;
    private GameObject tempObjectToPlace;
    /// <summary>
    /// Each Vector2 is paired with a RaycastHit2D. Because both are fields rather than locals, the
    /// last query point and hit result stay readable until overwritten. A RaycastHit2D whose
    /// collider is null means nothing was hit.
    /// </summary>
    private Vector2 nonEmptySpace;
    private RaycastHit2D nonEmptySpaceHit;
    private Vector2 objCheckRay;
    private RaycastHit2D objCheckRayHit;
    private Vector2 shoppingDistrictRay;
    private RaycastHit2D shoppingDistrictRayHit;
    private bool comingFromBottom;
    private bool showingDialogue;
    private IEnumerator showDialogueCoroutine;
    private string curDialogueText;
    private string curTownsfolkName;
    private int curInventoryPage;
    /// <summary>
    /// Public and serialized, though hidden from the inspector.
    /// </summary>
    [HideInInspector]
    public Dialogue dialogue;
    private bool refreshingDew;
    private GameObject willowObj;
    private int startingChestCounter;
    /// <summary>
    /// Coroutine handles kept so each can be stopped by reference. They are null until one is
    /// stored.
    /// </summary>
    private IEnumerator errorMessageCoroutine;
    private IEnumerator disableExclamationCoroutine;
    /// <summary>
    /// Private and null until code assigns the component.
    /// </summary>
    private PlayerController playerController;
    /// <summary>
    /// Public and visible in the inspector, so its value comes from the scene when it is saved
    /// there.
    /// </summary>
    public bool debugMode;
    private string curLocation;
    private int curAction;
    private int steps;
    private int maxDayEXP;
    /// <summary>
    /// Two per-instance arrays of four, created with the component. adjacentObj starts with null
    /// entries and adjacentElevation with zeros, and they share index meaning with the static
    /// hasAdjacent.
    /// </summary>
    private GameObject[] adjacentObj = new GameObject[4];
    private int[] adjacentElevation = new int[4];
    /// <summary>
    /// Created with 2500 ints, all 0. Valid indexes are 0 to 2499; any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    private int[] bloomLevel = new int[2500];
    /// <summary>
    /// Private arrays without an initializer stay null until code creates them, and each one's
    /// length is fixed at that point.
    /// </summary>
    private int[] calendarEvents;
    private int[] eventInfoInt;
    private int[] eventInfoInt2;
    private string[] eventInfoString;
    private int[] farmAnimalLevel;
    private int[] townWishLevel;
    /// <summary>
    /// Public, so Unity serializes it. It comes from scene data, empty if nothing was saved, rather
    /// than staying null.
    /// </summary>
    public int[] townsfolkTomorrowLevel;
    /// <summary>
    /// Each array has a Temp twin held in its own field. The two stay independent unless code
    /// assigns one reference to the other, after which both names share the same storage.
    /// </summary>
    private int[] townsfolkHeartEXP;
    private int[] townsfolkHeartEXPTemp;
    private int[] hobbyEXP;
    private int[] hobbyEXPTemp;
    /// <summary>
    /// Six quest arrays, each null until created and each sized by its own new expression. One
    /// index is valid in all of them only when they were created with matching lengths.
    /// </summary>
    private int[] questId;
    private int[] questQ;
    private int[] questQCompleted;
    private int[] questTownsfolk;
    private int[] questType;
    private int[] questNeedToActivate;
}
