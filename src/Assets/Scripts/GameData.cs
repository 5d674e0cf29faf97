/*
 * Holds the whole state of one save as public fields, which JsonUtility turns into JSON and back
 * through SaveData.Save and SaveData.Load. Save first overwrites playerName from
 * MenuScript.playerName, and Load copies it back out. JsonUtility writes only public fields of
 * serializable types, so every value here is a number, string, bool, Vector2 or one-dimensional
 * array of these. Several groups of arrays below share the field layout of small classes
 * elsewhere, one array per field.
 */
using UnityEngine;

//one save file (games0..2.json), written with JsonUtility
[System.Serializable]
public class GameData
{
    //player
    public string playerName;
    public string townName;
    public string title;
    public int skin;
    public int hair;
    public int color;
    public int outfit;
    public int type;
    /// <summary>
    /// JsonUtility writes a Vector2 as an object with x and y members, and the same holds for each
    /// element of the Vector2 arrays further down.
    /// </summary>
    public Vector2 playerPos;
    public string curLocation;
    public int curHouse;
    public int steps;

    //time
    public int daysPlayed;
    public int day;
    public int week;
    public int season;
    public int year;
    public int dayEXP;
    public int maxDayEXP;
    public int dew;

    //map
    public string mapString;
    public string mapObjectString;
    public string indoorMapObjectString;
    public int[] bloomLevel;
    /// <summary>
    /// chestRewardID and chestRewardQ match ChestReward's two fields, id and q, one array per
    /// field.
    /// </summary>
    public int[] chestRewardID;
    public int[] chestRewardQ;
    public int[] wallpaper;
    public int[] flooring;

    //inventory and tools
    public int[] inventory;
    public int[] toolLevel;
    public int[] discoverLevel;
    public int[] cutsceneLevel;

    //hobbies
    public int[] hobbyEXP;
    public int[] hobbyEXPTemp;
    public int[] hobbyMilestone;
    /// <summary>
    /// passiveBonusIds and passiveBonusExp match the id and exp fields of PassiveBonus, one array
    /// per field.
    /// </summary>
    public int[] passiveBonusIds;
    public int[] passiveBonusExp;
    public int passiveReward;
    public int passiveQ;

    //townsfolk
    public int[] townsfolkLevel;
    public int[] townsfolkTalkedTo;
    public int[] townsfolkRomanceLevel;
    public int[] townsfolkTomorrowLevel;
    public int[] townsfolkHeartEXP;
    public int[] townsfolkHeartEXPTemp;
    public int[] townsfolkMilestone;
    public int[] townsfolkHasDesk;
    public int[] townsfolkRequestLvl;
    public int[] townsfolkRequestLvlFirstTime;
    public Vector2[] townsfolkPositions;
    public int[] timesFlirted;
    public int[] timesDated;
    public bool complimentedToday;
    public bool canHangOutToday;
    public int coffeesHadToday;
    public string[] poemString;

    //mail
    public int[] savedMailSenderId;
    /// <summary>
    /// Together with savedMailSenderId above, these six arrays match Mail's six fields in the same
    /// order: senderId, rewardId, rewardQ, type, indexI and indexA.
    /// </summary>
    public int[] savedMailRewardId;
    public int[] savedMailRewardQ;
    public int[] savedMailType;
    public int[] savedMailIndexI;
    public int[] savedMailIndexA;

    //quests
    public int questsCompleted;
    public int[] questId;
    public int[] questQ;
    public int[] questQCompleted;
    public int[] questTownsfolk;
    public int[] questType;
    public int[] questNeedToActivate;

    //town
    public int townBeautyLvl;
    public int[] structureUpgradeEXP;
    public bool[] alreadyDonatedToday;
    public int[] townWish;
    public int[] townWishLevel;

    //museum
    public int curMuseumWing;
    public int curMuseumRoom;
    public bool[] museumDonatedItem;
    public int museumMilestone;

    //shops
    public int generalShopLevel;
    public int[] generalShopItemID;
    public int[] generalShopType;
    public int[] decorShopItemID;
    public int[] decorShopType;
    public int[] delucaItemShopId;
    public int[] delucaFurnitureShopId;
    public int delucaAnimalShopId;
    public int[] auctionHouseId;
    public int[] itemStand;
    public int[] itemStandValue;
    public bool[] isMyItemInItemStand;
    public Vector2[] spawnedDelucaFishPos;

    //casino and cards
    public bool usedSlotMachineThisWeek;
    public int[] casinoSlotId;
    public int[] casinoSpinId;
    public int[] tarottUnlock;

    //events
    public int[] calendarEvents;
    public int[] eventScore;
    public int newEventScore;
    public bool didEventToday;
    public bool showedEventCutsceneToday;
    public int[] eventInfoInt;
    public int[] eventInfoInt2;
    public string[] eventInfoString;

    //farm animals and gobbies
    public int[] farmAnimalLevel;
    public int[] farmAnimalWant;
    public int[] farmAnimalDrop;
    public Vector2[] farmAnimalPositions;
    public Vector2[] gobbyPositions;
    public int[] gobbyIds;
    public int[] gobbyRewards;

    //exploring
    public int enteredForestCount;
    public int enteredCavernCount;
    public bool exploredForestToday;
    public bool exploredCavernToday;
    public int forestSpritesFound;

    //cooking
    public int[] bubblePotRecipeUnlocked;
    public int[] sizzlePanRecipeUnlocked;
    public int[] chopBoardRecipeUnlocked;
    public int[] recipeTimesCooked;
    public int[] recipeMasterpiecesCooked;
    public bool[] isMasterpiece;
    public int[] pantryItem;
    public int[] activeIngredients;

    //personal goals
    public int curPersonalGoalBook;
    public int curPersonalGoalPage;
    public int[] personalGoalExp;
    public int[] personalGoalExpCap;
    public int[] tempPersonalGoalExp;

    //stats
    public int itemsGathered;
    public int oresMined;
    public int treesChopped;
    public int bugsCaught;
    public int fishCaught;
    public int cropsHarvested;
    public int itemsCrafted;
    public int museumDonations;
    public int townWishesMade;
    public int itemsSold;
    public int dewdropsEarned;
    public int structureDonations;
    public int eventsExperienced;
}
