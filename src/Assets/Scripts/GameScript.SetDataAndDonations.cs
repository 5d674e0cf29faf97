/*
 * Loads a saved GameData into GameScript, starts the play session, and runs structure donations.
 * SetData2 copies saved values into fields, substituting fixed-size defaults for most arrays that
 * are missing, and rebuilds mail, experience packages and passive bonuses. It then calls
 * InitPersonalGoals, waits briefly and calls BeginGame, which resets menus, caches components,
 * loads sprite sheets and starts either the first-time or the regular init coroutine. Donate
 * spends dew or an item for curDonatingStructure and hands off to AnimateDonate, which adds one
 * upgrade point and animates the bar and stars. Both keep the doneDonating flag false until the
 * sequence finishes.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Coroutine that turns a loaded save into live state. A null array in the save becomes a
    /// zero-filled array of fixed length, while a non-null array is assigned by reference, so later
    /// in-place edits to these fields also change the GameData object. The single 0.01 s wait near
    /// the end means BeginGame runs on a later frame than the field assignments.
    /// </summary>
    private IEnumerator SetData2(GameData gameData)
    {
        forestSpritesFound = gameData.forestSpritesFound;
        // All 18 pantry slots are set to -1 first, so they stay -1 unless the save carries its own
        // pantryItem array further down.
        for (int i = 0; i < 18; i++)
        {
            pantryItem[i] = -1;
        }
        maxDayEXP = gameData.maxDayEXP;
        // A stored value of 0 is read as unset, so the daily bar cap falls back to 100.
        if (maxDayEXP == 0)
        {
            maxDayEXP = 100;
        }
        // Only a cap of exactly 125 shows the bonus marker and the alternate bar sprite; every
        // other value, including the 100 fallback, uses the normal sprite.
        if (maxDayEXP == 125)
        {
            bonusPlus.SetActive(true);
            barDayProgress.sprite = sliceBarBG1;
        }
        else
        {
            bonusPlus.SetActive(false);
            barDayProgress.sprite = sliceBarBG0;
        }
        // Each null-check block below follows the same rule: a missing array is replaced with a
        // zero-filled array of the length shown.
        if (gameData.townsfolkHasDesk == null)
        {
            townsfolkHasDesk = new int[20];
        }
        else
        {
            townsfolkHasDesk = gameData.townsfolkHasDesk;
        }
        // Unlike the other mail arrays, the sender array is also replaced when it holds fewer than
        // 20 entries. It is then all zeros, so the loop below restores no mail.
        if (gameData.savedMailSenderId == null || gameData.savedMailSenderId.Length < 20)
        {
            savedMailSenderId = new int[20];
        }
        else
        {
            savedMailSenderId = gameData.savedMailSenderId;
        }
        if (gameData.savedMailRewardId == null)
        {
            savedMailRewardId = new int[20];
        }
        else
        {
            savedMailRewardId = gameData.savedMailRewardId;
        }
        if (gameData.savedMailRewardQ == null)
        {
            savedMailRewardQ = new int[20];
        }
        else
        {
            savedMailRewardQ = gameData.savedMailRewardQ;
        }
        if (gameData.savedMailType == null)
        {
            savedMailType = new int[20];
        }
        else
        {
            savedMailType = gameData.savedMailType;
        }
        if (gameData.savedMailIndexI == null)
        {
            savedMailIndexI = new int[20];
        }
        else
        {
            savedMailIndexI = gameData.savedMailIndexI;
        }
        if (gameData.savedMailIndexA == null)
        {
            savedMailIndexA = new int[20];
        }
        else
        {
            savedMailIndexA = gameData.savedMailIndexA;
        }
        // The six mail arrays are parallel and indexed by slot 0 to 19. A sender id of 0 marks an
        // empty slot. Mail objects are appended to mailList without clearing it first, so this
        // loop assumes mailList starts empty.
        for (int i = 0; i < 20; i++)
        {
            if (savedMailSenderId[i] != 0)
            {
                mailList.Add(new Mail(savedMailSenderId[i], savedMailRewardId[i], savedMailRewardQ[i], savedMailType[i], savedMailIndexI[i], savedMailIndexA[i]));
            }
        }
        questsCompleted = gameData.questsCompleted;
        steps = gameData.steps;
        curLocation = gameData.curLocation;
        // The saved location is overwritten, so every load starts in "Town" whatever curLocation
        // the save held.
        curLocation = "Town";
        enteredForestCount = gameData.enteredForestCount;
        enteredCavernCount = gameData.enteredCavernCount;
        tarottUnlock = gameData.tarottUnlock;
        // This block and the next check the field after copying it, which gives the same result as
        // checking gameData.
        if (tarottUnlock == null)
        {
            tarottUnlock = new int[24];
        }
        poemString = gameData.poemString;
        if (poemString == null)
        {
            poemString = new string[5];
        }
        townBeautyLvl = gameData.townBeautyLvl;
        usedSlotMachineThisWeek = gameData.usedSlotMachineThisWeek;
        casinoSlotId = gameData.casinoSlotId;
        casinoSpinId = gameData.casinoSpinId;
        didEventToday = gameData.didEventToday;
        newEventScore = gameData.newEventScore;
        showedEventCutsceneToday = gameData.showedEventCutsceneToday;
        exploredForestToday = gameData.exploredForestToday;
        exploredCavernToday = gameData.exploredCavernToday;
        itemsGathered = gameData.itemsGathered;
        oresMined = gameData.oresMined;
        treesChopped = gameData.treesChopped;
        bugsCaught = gameData.bugsCaught;
        fishCaught = gameData.fishCaught;
        cropsHarvested = gameData.cropsHarvested;
        itemsCrafted = gameData.itemsCrafted;
        museumDonations = gameData.museumDonations;
        townWishesMade = gameData.townWishesMade;
        itemsSold = gameData.itemsSold;
        dewdropsEarned = gameData.dewdropsEarned;
        structureDonations = gameData.structureDonations;
        eventsExperienced = gameData.eventsExperienced;
        passiveReward = gameData.passiveReward;
        passiveQ = gameData.passiveQ;
        eventInfoInt = gameData.eventInfoInt;
        eventInfoInt2 = gameData.eventInfoInt2;
        eventInfoString = gameData.eventInfoString;
        if (gameData.decorShopItemID == null)
        {
            decorShopItemID = new int[6];
        }
        else
        {
            decorShopItemID = gameData.decorShopItemID;
        }
        if (gameData.decorShopType == null)
        {
            decorShopType = new int[6];
        }
        else
        {
            decorShopType = gameData.decorShopType;
        }
        museumMilestone = gameData.museumMilestone;
        if (gameData.hobbyMilestone == null)
        {
            hobbyMilestone = new int[20];
        }
        else
        {
            hobbyMilestone = gameData.hobbyMilestone;
        }
        if (gameData.townsfolkMilestone == null)
        {
            townsfolkMilestone = new int[20];
        }
        else
        {
            townsfolkMilestone = gameData.townsfolkMilestone;
        }
        if (gameData.timesFlirted == null)
        {
            timesFlirted = new int[20];
        }
        else
        {
            timesFlirted = gameData.timesFlirted;
        }
        if (gameData.timesDated == null)
        {
            timesDated = new int[20];
        }
        else
        {
            timesDated = gameData.timesDated;
        }
        if (gameData.spawnedDelucaFishPos == null)
        {
            spawnedDelucaFishPos = new Vector2[9];
        }
        else
        {
            spawnedDelucaFishPos = gameData.spawnedDelucaFishPos;
        }
        if (gameData.farmAnimalLevel == null)
        {
            farmAnimalLevel = new int[12];
        }
        else
        {
            farmAnimalLevel = gameData.farmAnimalLevel;
        }
        if (gameData.farmAnimalWant == null)
        {
            farmAnimalWant = new int[12];
        }
        else
        {
            farmAnimalWant = gameData.farmAnimalWant;
        }
        if (gameData.farmAnimalDrop == null)
        {
            farmAnimalDrop = new int[12];
        }
        else
        {
            farmAnimalDrop = gameData.farmAnimalDrop;
        }
        if (gameData.delucaItemShopId == null)
        {
            delucaItemShopId = new int[5];
        }
        else
        {
            delucaItemShopId = gameData.delucaItemShopId;
        }
        if (gameData.auctionHouseId == null)
        {
            auctionHouseId = new int[4];
        }
        else
        {
            auctionHouseId = gameData.auctionHouseId;
        }
        if (gameData.delucaFurnitureShopId == null)
        {
            delucaFurnitureShopId = new int[5];
        }
        else
        {
            delucaFurnitureShopId = gameData.delucaFurnitureShopId;
        }
        delucaAnimalShopId = gameData.delucaAnimalShopId;
        if (gameData.eventScore == null)
        {
            eventScore = new int[200];
        }
        else
        {
            eventScore = gameData.eventScore;
        }
        if (gameData.calendarEvents == null)
        {
            calendarEvents = new int[112];
        }
        else
        {
            calendarEvents = gameData.calendarEvents;
        }
        if (gameData.townWish == null)
        {
            townWish = new int[4];
        }
        else
        {
            townWish = gameData.townWish;
        }
        if (gameData.townWishLevel == null)
        {
            townWishLevel = new int[200];
        }
        else
        {
            townWishLevel = gameData.townWishLevel;
        }
        if (gameData.questId == null)
        {
            questId = new int[3];
        }
        else
        {
            questId = gameData.questId;
        }
        if (gameData.questQ == null)
        {
            questQ = new int[3];
        }
        else
        {
            questQ = gameData.questQ;
        }
        if (gameData.questQCompleted == null)
        {
            questQCompleted = new int[3];
        }
        else
        {
            questQCompleted = gameData.questQCompleted;
        }
        if (gameData.questTownsfolk == null)
        {
            questTownsfolk = new int[3];
        }
        else
        {
            questTownsfolk = gameData.questTownsfolk;
        }
        if (gameData.questType == null)
        {
            questType = new int[3];
        }
        else
        {
            questType = gameData.questType;
        }
        if (gameData.questNeedToActivate == null)
        {
            questNeedToActivate = new int[3];
        }
        else
        {
            questNeedToActivate = gameData.questNeedToActivate;
        }
        if (gameData.alreadyDonatedToday == null)
        {
            alreadyDonatedToday = new bool[60];
        }
        else
        {
            alreadyDonatedToday = gameData.alreadyDonatedToday;
        }
        if (gameData.structureUpgradeEXP == null)
        {
            structureUpgradeEXP = new int[60];
        }
        else
        {
            structureUpgradeEXP = gameData.structureUpgradeEXP;
        }
        generalShopLevel = gameData.generalShopLevel;
        // A missing item-id array resets both shop arrays together. Ids become -1 and types become
        // 0, so an empty shop is marked by -1 rather than by 0.
        if (gameData.generalShopItemID == null)
        {
            generalShopItemID = new int[6];
            generalShopType = new int[6];
            for (int i = 0; i < 6; i++)
            {
                generalShopItemID[i] = -1;
                generalShopType[i] = 0;
            }
        }
        else
        {
            generalShopItemID = gameData.generalShopItemID;
            generalShopType = gameData.generalShopType;
        }
        if (gameData.townsfolkTalkedTo == null)
        {
            townsfolkTalkedTo = new int[50];
        }
        else
        {
            townsfolkTalkedTo = gameData.townsfolkTalkedTo;
        }
        curMuseumWing = gameData.curMuseumWing;
        curMuseumRoom = gameData.curMuseumRoom;
        if (gameData.townsfolkLevel == null)
        {
            townsfolkLevel = new int[50];
        }
        else
        {
            townsfolkLevel = gameData.townsfolkLevel;
        }
        if (gameData.townsfolkRomanceLevel == null)
        {
            townsfolkRomanceLevel = new int[50];
        }
        else
        {
            townsfolkRomanceLevel = gameData.townsfolkRomanceLevel;
        }
        // The title lives on the static MenuScript, not on this instance. A missing title becomes
        // a single space.
        if (gameData.title != null)
        {
            MenuScript.title = gameData.title;
        }
        else
        {
            MenuScript.title = " ";
        }
        // This writes 1 back into the save object itself before copying, so daysPlayed is never 0
        // after a load.
        if (gameData.daysPlayed == 0)
        {
            gameData.daysPlayed = 1;
        }
        complimentedToday = gameData.complimentedToday;
        canHangOutToday = gameData.canHangOutToday;
        curHouse = gameData.curHouse;
        dayEXP = gameData.dayEXP;
        daysPlayed = gameData.daysPlayed;
        day = gameData.day;
        week = gameData.week;
        season = gameData.season;
        year = gameData.year;
        playerPos = gameData.playerPos;
        // The saved 2D position becomes a 3D position whose z grows with y; y = 10 gives z = 0.01.
        // The same vector is applied to the static PlayerController.pos, the debug square and the
        // player transform.
        PlayerController.pos = new Vector3(playerPos.x, playerPos.y, playerPos.y * 0.001f);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = new Vector3(playerPos.x, playerPos.y, playerPos.y * 0.001f);
        mapData = gameData.mapString;
        mapDataObjectString = gameData.mapObjectString;
        indoorMapDataObjectString = gameData.indoorMapObjectString;
        toolLevel = gameData.toolLevel;
        cutsceneLevel = gameData.cutsceneLevel;
        inventory = gameData.inventory;
        itemStandValue = gameData.itemStandValue;
        itemStand = gameData.itemStand;
        isMyItemInItemStand = gameData.isMyItemInItemStand;
        chestRewardID = gameData.chestRewardID;
        chestRewardQ = gameData.chestRewardQ;
        hobbyEXP = gameData.hobbyEXP;
        hobbyEXPTemp = gameData.hobbyEXPTemp;
        townsfolkHeartEXP = gameData.townsfolkHeartEXP;
        townsfolkHeartEXPTemp = gameData.townsfolkHeartEXPTemp;
        townsfolkTomorrowLevel = gameData.townsfolkTomorrowLevel;
        // Wallpaper, flooring, bloom level and the three recipe-unlock arrays keep whatever value
        // the field already had when the save has none. They are not replaced with a new array.
        if (gameData.wallpaper != null)
        {
            wallpaper = gameData.wallpaper;
        }
        if (gameData.flooring != null)
        {
            flooring = gameData.flooring;
        }
        // The temp arrays are replaced only when the main array is null. A save with hobbyEXP
        // present but hobbyEXPTemp missing keeps a null temp array.
        if (hobbyEXP == null)
        {
            hobbyEXP = new int[10];
            hobbyEXPTemp = new int[10];
        }
        if (townsfolkHeartEXP == null)
        {
            townsfolkHeartEXP = new int[50];
            townsfolkHeartEXPTemp = new int[50];
        }
        if (gameData.discoverLevel != null)
        {
            discoverLevel = gameData.discoverLevel;
        }
        else
        {
            discoverLevel = new int[1000];
        }
        if (gameData.museumDonatedItem == null)
        {
            museumDonatedItem = new bool[400];
        }
        else
        {
            museumDonatedItem = gameData.museumDonatedItem;
        }
        if (townsfolkTomorrowLevel == null)
        {
            townsfolkTomorrowLevel = new int[50];
        }
        // Packages are derived for only the first 10 hobbies and the first 20 townsfolk, even
        // though the townsfolk experience array holds 50 entries.
        for (int j = 0; j < 10; j++)
        {
            hobbyEXPPackage[j] = GetHeartExpPackage(hobbyEXP[j]);
        }
        for (int k = 0; k < 20; k++)
        {
            townsfolkHeartExpPackage[k] = GetHeartExpPackage(townsfolkHeartEXP[k]);
        }
        if (gameData.bloomLevel != null)
        {
            bloomLevel = gameData.bloomLevel;
        }
        // An empty saved map string is replaced by an all-'0' 50x50 map from GetStartingMap.
        if (mapData == string.Empty)
        {
            mapData = GetStartingMap();
        }
        tilledSoilCollider.enabled = true;
        // The array is always rebuilt with three slots. Slot id -1 with 0 experience marks an
        // empty bonus.
        passiveBonusArray = new PassiveBonus[3];
        if (gameData.passiveBonusIds != null)
        {
            for (int l = 0; l < 3; l++)
            {
                // For an empty slot, the save's own arrays are also rewritten to -1 and 0, so the
                // GameData object is normalised as well.
                if (gameData.passiveBonusIds[l] != -1)
                {
                    passiveBonusArray[l] = new PassiveBonus(gameData.passiveBonusIds[l], gameData.passiveBonusExp[l]);
                }
                else
                {
                    passiveBonusArray[l] = new PassiveBonus(-1, 0);
                    gameData.passiveBonusIds[l] = -1;
                    gameData.passiveBonusExp[l] = 0;
                }
            }
        }
        else
        {
            for (int m = 0; m < 3; m++)
            {
                passiveBonusArray[m] = new PassiveBonus(-1, 0);
            }
        }
        coffeesHadToday = gameData.coffeesHadToday;
        // The save stores this table flattened. ArrayToArray2D rebuilds its two-dimensional form,
        // and the field is left untouched when the save has none.
        if (gameData.townsfolkRequestLvl != null)
        {
            townsfolkRequestLvl = ArrayToArray2D(gameData.townsfolkRequestLvl);
        }
        if (gameData.townsfolkRequestLvlFirstTime != null)
        {
            townsfolkRequestLvlFirstTime = ArrayToArray2D(gameData.townsfolkRequestLvlFirstTime);
        }
        if (gameData.townsfolkPositions != null)
        {
            townsfolkPositions = gameData.townsfolkPositions;
        }
        else
        {
            // When no positions are saved, each entry is set to (-999, -999) rather than the
            // origin. The same marker is used for farm animals and gobbies below.
            townsfolkPositions = new Vector2[50];
            for (int l = 0; l < 50; l++)
            {
                townsfolkPositions[l] = new Vector2(-999f, -999f);
            }
        }
        if (gameData.farmAnimalPositions != null)
        {
            farmAnimalPositions = gameData.farmAnimalPositions;
        }
        else
        {
            farmAnimalPositions = new Vector2[24];
            for (int l = 0; l < 24; l++)
            {
                farmAnimalPositions[l] = new Vector2(-999f, -999f);
            }
        }
        // Gobby positions, ids and rewards are treated as one unit: all three come from the save
        // when positions exist, otherwise all three are recreated with 20 entries.
        if (gameData.gobbyPositions != null)
        {
            gobbyPositions = gameData.gobbyPositions;
            gobbyIds = gameData.gobbyIds;
            gobbyRewards = gameData.gobbyRewards;
        }
        else
        {
            gobbyPositions = new Vector2[20];
            gobbyIds = new int[20];
            gobbyRewards = new int[20];
            for (int l = 0; l < 20; l++)
            {
                gobbyPositions[l] = new Vector2(-999f, -999f);
            }
        }
        if (gameData.bubblePotRecipeUnlocked != null)
        {
            bubblePotRecipeUnlocked = gameData.bubblePotRecipeUnlocked;
        }
        if (gameData.sizzlePanRecipeUnlocked != null)
        {
            sizzlePanRecipeUnlocked = gameData.sizzlePanRecipeUnlocked;
        }
        if (gameData.chopBoardRecipeUnlocked != null)
        {
            chopBoardRecipeUnlocked = gameData.chopBoardRecipeUnlocked;
        }
        if (gameData.pantryItem != null)
        {
            pantryItem = gameData.pantryItem;
        }
        if (gameData.activeIngredients != null)
        {
            activeIngredients = gameData.activeIngredients;
        }
        if (gameData.bubblePotRecipeUnlocked != null)
        {
            recipeTimesCooked = gameData.recipeTimesCooked;
        }
        else
        {
            recipeTimesCooked = new int[120];
        }
        if (gameData.sizzlePanRecipeUnlocked != null)
        {
            recipeMasterpiecesCooked = gameData.recipeMasterpiecesCooked;
        }
        else
        {
            recipeMasterpiecesCooked = new int[120];
        }
        if (gameData.isMasterpiece != null)
        {
            isMasterpiece = gameData.isMasterpiece;
        }
        else
        {
            isMasterpiece = new bool[18];
        }
        curPersonalGoalBook = gameData.curPersonalGoalBook;
        curPersonalGoalPage = gameData.curPersonalGoalPage;
        if (gameData.personalGoalExp == null)
        {
            personalGoalExp = new int[5];
        }
        else
        {
            personalGoalExp = gameData.personalGoalExp;
        }
        if (gameData.personalGoalExpCap == null)
        {
            personalGoalExpCap = new int[5];
        }
        else
        {
            personalGoalExpCap = gameData.personalGoalExpCap;
        }
        if (gameData.tempPersonalGoalExp == null)
        {
            tempPersonalGoalExp = new int[5];
        }
        else
        {
            tempPersonalGoalExp = gameData.tempPersonalGoalExp;
        }
        // Personal goals are initialised only after all goal arrays above are assigned.
        InitPersonalGoals();
        yield return new WaitForSeconds(0.01f);
        BeginGame();
        yield break;
    }

    /// <summary>
    /// Puts the scene into its starting play state after SetData2 has filled the fields. It closes
    /// menus and dialogue prompts, caches component references, loads every sprite sheet by
    /// Resources path, refreshes inventory, dew, bonuses and the player, then launches the intro or
    /// the normal init coroutine.
    /// </summary>
    private void BeginGame()
    {
        isIndoor = false;
        this.refreshingDew = false;
        // Dew is read from the active save slot on MenuScript rather than from a field set by
        // SetData2. The displayed and actual values start equal.
        dew = MenuScript.gameData[MenuScript.curSave].dew;
        actualDew = dew;
        interacting = false;
        menuOpen = false;
        this.menuEditMode.SetActive(false);
        this.menuBuildOptions.SetActive(false);
        this.dayLightObj.SetActive(true);
        this.buttonYes.SetActive(false);
        this.menuSaw.SetActive(false);
        this.menuForge.SetActive(false);
        this.buttonNo.SetActive(false);
        answeringMiniQuestion = false;
        this.Dialogue_Arrow.SetActive(false);
        // A missing inventory becomes 400 zeroed counts indexed by item id. Donate indexes this
        // array with curDonationID.
        if (this.inventory == null)
        {
            this.inventory = new int[400];
        }
        // Each of the 20 inventory slot objects must have the icon Image as child 0 and the
        // quantity TMP_Text as child 1. Otherwise GetChild or the cached reference fails.
        for (int i = 0; i < 20; i++)
        {
            this.inventorySprite[i] = this.inventorySlotObj[i].transform.GetChild(0).GetComponent<Image>();
            this.txtInventoryQ[i] = this.inventorySlotObj[i].transform.GetChild(1).GetComponent<TMP_Text>();
        }
        this.particlePlace = this.particlePlaceTransform.GetComponent<ParticleSystem>();
        this.particleChopWood = this.particleChopWoodObj.GetComponent<ParticleSystem>();
        this.particleWater = this.particleWaterObj.GetComponent<ParticleSystem>();
        // Default item stands hold 8 slots with id -1 for empty, not owned by the player, and
        // value 0.
        if (this.itemStand == null)
        {
            this.itemStand = new int[8];
            for (int j = 0; j < 8; j++)
            {
                this.itemStand[j] = -1;
            }
        }
        if (this.isMyItemInItemStand == null)
        {
            this.isMyItemInItemStand = new bool[8];
            for (int k = 0; k < 8; k++)
            {
                this.isMyItemInItemStand[k] = false;
            }
        }
        if (this.itemStandValue == null)
        {
            this.itemStandValue = new int[8];
            for (int l = 0; l < 8; l++)
            {
                this.itemStandValue[l] = 0;
            }
        }
        this.dialogue = new Dialogue();
        this.ResetWaterCollider();
        this.editRoomSelector.SetActive(false);
        // Resources.LoadAll returns every sprite stored under each Resources path. A path with
        // nothing under it yields an empty array rather than an error.
        this.kitchenObjSprite = Resources.LoadAll<Sprite>("kitchenObj");
        this.townsfolkSmallSprite = Resources.LoadAll<Sprite>("townsfolkSmallSprite");
        this.townsfolkHeadSprite = Resources.LoadAll<Sprite>("townsfolkHeads");
        this.hobbyGoalSprite = Resources.LoadAll<Sprite>("hobbyGoalSprite");
        this.spriteBeautyFlower = Resources.LoadAll<Sprite>("BeautyFlower");
        this.tarottMonsterSprite = Resources.LoadAll<Sprite>("tarottCard");
        this.locationBuildIconSprite = Resources.LoadAll<Sprite>("locationBuildIcon");
        this.CavernEdgeNodeSprites = Resources.LoadAll<Sprite>("cavernEdgeNode");
        this.forestEdgeNodeSprites = Resources.LoadAll<Sprite>("forestEdgeNode");
        this.townWishesSprite = Resources.LoadAll<Sprite>("townWishes");
        this.recipeSprite = Resources.LoadAll<Sprite>("recipes");
        this.hobbySprite = Resources.LoadAll<Sprite>("hobbySprite");
        this.blinkSprite = Resources.LoadAll<Sprite>("blink");
        this.mouthSprite = Resources.LoadAll<Sprite>("mouth");
        this.portraitSprite = Resources.LoadAll<Sprite>("portraits");
        this.portraitSpriteBlush = Resources.LoadAll<Sprite>("portraitsBlush");
        this.portraitSpriteCry = Resources.LoadAll<Sprite>("portraitsCrying");
        this.calendarEventSprite = Resources.LoadAll<Sprite>("eventIcon");
        this.buildIconSprite = Resources.LoadAll<Sprite>("Build_Icons");
        this.buildTopSprite = Resources.LoadAll<Sprite>("Build_Top_Icons");
        this.fishingRodSprite = Resources.LoadAll<Sprite>("fishingRod");
        this.axeSprite = Resources.LoadAll<Sprite>("axe");
        this.pickaxeSprite = Resources.LoadAll<Sprite>("pickaxe");
        this.bugNetSprite = Resources.LoadAll<Sprite>("bugNet");
        // The player's look is chosen by building the Resources path from the save's appearance
        // numbers. Skin 2 loads "player/skin2".
        this.skinSprite = Resources.LoadAll<Sprite>("player/skin" + MenuScript.gameData[MenuScript.curSave].skin);
        // Hair combines style and colour; hair 3 with color 1 produces the path "player/hair3c1".
        this.hairSprite = Resources.LoadAll<Sprite>(string.Concat(new object[]
        {
            "player/hair",
            MenuScript.gameData[MenuScript.curSave].hair,
            "c",
            MenuScript.gameData[MenuScript.curSave].color
        }));
        this.outfitSprite = Resources.LoadAll<Sprite>("player/outfit" + MenuScript.gameData[MenuScript.curSave].outfit);
        // Party slot 0 is always the player object.
        this.partyObj[0] = this.playerTransform.gameObject;
        this.itemSprite = Resources.LoadAll<Sprite>("itemSprite");
        this.statSprite = Resources.LoadAll<Sprite>("statSprite");
        this.menuInventory.SetActive(false);
        this.menuJournal.SetActive(false);
        this.menuMain.SetActive(false);
        this.menuEditMode.SetActive(false);
        this.menuCalendar.SetActive(false);
        this.menuRecipes.SetActive(false);
        this.menuPantryStock.SetActive(false);
        this.menuBuildOptions.SetActive(false);
        this.menuTalk.SetActive(false);
        talking = false;
        this.canFindDewdrops = true;
        this.RefreshInventory();
        this.RefreshDew();
        this.RefreshPassiveBonuses();
        this.tileHoverObj.gameObject.SetActive(false);
        // Item stands are refreshed only when the marketplace object is active at this point.
        if (this.MarketplaceObj.activeSelf)
        {
            this.RefreshItemStands();
        }
        // A pending-mail marker is shown when at least one mail was restored. DontRequireReceiver
        // keeps SendMessage quiet if no component on the mailbox handles EnableExcla.
        if (this.mailList.Count > 0 && this.mailboxObj != null)
        {
            this.mailboxObj.SendMessage("EnableExcla", SendMessageOptions.DontRequireReceiver);
        }
        this.showingEXPstat = -1;
        this.RefreshPlayer();
        this.PopulateValidRecipes();
        // A day of 0, or a first cutscene level still at 0, is treated as a new game and runs
        // InitFirstTime. Any other save runs InitGame.
        if (day == 0 || cutsceneLevel[0] == 0)
        {
            base.StartCoroutine(this.InitFirstTime());
        }
        else
        {
            base.StartCoroutine(this.InitGame());
        }
        // StartCoroutine runs the chosen init coroutine up to its first yield before returning.
        // The resets below therefore happen after that first part has already run.
        for (int l = 0; l < 3; l++)
        {
            this.addItemArray[l] = -1;
        }
        this.tilledSoilCollider.enabled = true;
        this.verticalArrow.SetActive(false);
        // A player whose x position is below 8 is assigned house 0.
        if (this.playerTransform.position.x < 8f)
        {
            curHouse = 0;
        }
    }

    /// <summary>
    /// Builds the default map as 50 rows of 50 '0' characters, a 2500-character string. Each
    /// character is appended one at a time.
    /// </summary>
    private string GetStartingMap()
    {
        string map = string.Empty;
        for (int i = 0; i < 50; i++)
        {
            for (int j = 0; j < 50; j++)
            {
                map += '0';
            }
        }
        return map;
    }

    /// <summary>
    /// Handles the donate button for the structure in curDonatingStructure. The cost is
    /// curDonationQ of item curDonationID, or of dew when the id is 999. Either the resource is
    /// spent and AnimateDonate starts, or an error is shown and doneDonating is set back to true.
    /// </summary>
    public void Donate()
    {
        bool canAfford = false;
        // Id 999 is compared against actualDew and paid through RemoveDewdrops. Any other id is
        // read from and deducted directly from inventory.
        if (curDonationID == 999)
        {
            if (actualDew >= curDonationQ)
            {
                canAfford = true;
            }
        }
        else
        {
            if (inventory[curDonationID] >= curDonationQ)
            {
                canAfford = true;
            }
        }
        // The structure is flagged as donated today and the cost is removed before the animation
        // starts, so this resource is spent even before the upgrade point is added at the end of
        // AnimateDonate.
        if (canAfford)
        {
            audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
            doneDonating = false;
            eventSystem.SetSelectedGameObject(null);
            // The donate button is hidden and UI selection is cleared, so no second donation can
            // be triggered while the animation runs.
            bDonate.SetActive(false);
            alreadyDonatedToday[curDonatingStructure] = true;
            if (curDonationID == 999)
            {
                RemoveDewdrops(curDonationQ);
            }
            else
            {
                inventory[curDonationID] -= curDonationQ;
            }
            structureDonations++;
            StartCoroutine(AnimateDonate());
        }
        else
        {
            // On failure nothing is spent. doneDonating is set to true so anything waiting on the
            // flag can continue.
            doneDonating = true;
            ErrorMessage("捐赠不起！");
        }
    }

    /// <summary>
    /// Animates one upgrade point for the current structure. GetUpgradeLevelAndRemainder is called
    /// on the experience before and after the point; index 0 is compared as the level and index 1
    /// picks which third of the bar to fill. The experience is incremented only after the bar
    /// animation, and on level up the coroutine waits for ShowStructureUpgrade before setting
    /// doneDonating.
    /// </summary>
    private IEnumerator AnimateDonate()
    {
        audio.PlayOneShot(upgradeSound, MenuScript.soundEffectsVolume);
        int[] info = GetUpgradeLevelAndRemainder(structureUpgradeEXP[curDonatingStructure]);
        int[] newInfo = GetUpgradeLevelAndRemainder(structureUpgradeEXP[curDonatingStructure] + 1);
        float startX = 0f;
        float endX = 0f;
        bool levelUp = false;
        print("newInfo[0]:" + newInfo[0] + "info[0]:" + info[0]);
        // When the level rises, the last third of the bar (0.66 to 1) is filled.
        if (newInfo[0] > info[0])
        {
            levelUp = true;
            startX = 0.66f;
            endX = 1f;
        }
        else
        {
            // Without a level change, a remainder of 1 fills 0 to 0.33 and a remainder of 2 fills
            // 0.33 to 0.66. Any other remainder leaves both bounds at 0, so the loop below does
            // not run.
            if (newInfo[1] == 1)
            {
                startX = 0f;
                endX = 0.33f;
            }
            else
            {
                if (newInfo[1] == 2)
                {
                    startX = 0.33f;
                    endX = 0.66f;
                }
            }
        }
        // The bar grows by 0.01 every 0.01 s, so a third takes about 33 steps. Starting the
        // counter at 3 plays a tick on the first step and on every third step after, about 11
        // ticks per third.
        int counter = 3;
        while (startX < endX)
        {
            donateBar.localScale = new Vector2(startX, 1f);
            startX += 0.01f;
            if (counter % 3 == 0)
            {
                audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
            }
            counter++;
            yield return new WaitForSeconds(0.01f);
        }
        startX += 0.01f;
        // The point is committed only here, after the animation. Stopping the coroutine earlier
        // leaves the resource spent but the experience unchanged.
        structureUpgradeEXP[curDonatingStructure]++;
        if (levelUp)
        {
            audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
            donateBarAnim.Play();
            // Level 10 is the top level: the bar stays full and the max texts are shown. Lower
            // levels empty the bar and show the new level number.
            if (newInfo[0] == 10)
            {
                donateBar.localScale = new Vector2(1f, 1f);
                txtDonateLevel.text = "Level MAX";
                txtEmptyDonate.text = "建筑100%完成";
            }
            else
            {
                donateBar.localScale = new Vector2(0f, 1f);
                txtDonateLevel.text = "等级" + newInfo[0];
                txtEmptyDonate.text = "正 在 建 设 中 … … ";
            }
            // Only the level steps 2 to 3, 5 to 6 and 9 to 10 run structure-specific refreshes and
            // update the next-upgrade text. Structure 21 refreshes the museum front room, and from
            // level 6 also sets the researcher reward; structure 28 initialises shops at level 3.
            if (newInfo[0] == 3 && info[0] == 2)
            {
                if (curDonatingStructure == 21)
                {
                    RefreshMuseumFrontRoom();
                }
                else
                {
                    if (curDonatingStructure == 28)
                    {
                        InitDelucaShops();
                    }
                }
                txtDonateNext.text = GetNextDonationUpgradeText(curDonatingStructure, newInfo[0]);
            }
            else
            {
                if (newInfo[0] == 6 && info[0] == 5)
                {
                    if (curDonatingStructure == 21)
                    {
                        SetResearcherReward();
                        RefreshMuseumFrontRoom();
                    }
                    txtDonateNext.text = GetNextDonationUpgradeText(curDonatingStructure, newInfo[0]);
                }
                else
                {
                    if (newInfo[0] == 10 && info[0] == 9)
                    {
                        if (curDonatingStructure == 21)
                        {
                            SetResearcherReward();
                            RefreshMuseumFrontRoom();
                        }
                        txtDonateNext.text = GetNextDonationUpgradeText(curDonatingStructure, newInfo[0]);
                    }
                }
            }
            // Stars are indexed from 0, so reaching level 3 fills and animates starImage[2].
            starImage[newInfo[0] - 1].sprite = fullStar;
            starImage[newInfo[0] - 1].GetComponent<Animation>().Play();
            yield return new WaitForSeconds(0.2f);
            // doneDonating is set only after the ShowStructureUpgrade coroutine finishes.
            yield return StartCoroutine(ShowStructureUpgrade(newInfo[0]));
            doneDonating = true;
        }
        else
        {
            // Without a level up, the sequence ends after a short pause.
            yield return new WaitForSeconds(0.2f);
            doneDonating = true;
        }
        yield break;
    }

    /// <summary>
    /// Plays the structure upgrade scene for curDonatingStructure. Menus are closed and the scene
    /// fades in. If the structure has a house object, the camera is detached from the player,
    /// panned down onto it, and the new sprite is applied. The camera is then restored to the
    /// player and DonationMenu is reopened.
    /// </summary>
    private IEnumerator UpgradeStructure()
    {
        // Structures without a house object skip the door, camera pan and sprite change, but still
        // get the fades, sound and lighting changes.
        bool hasHouse = townsfolkHouseObj[curDonatingStructure] != null;
        if (hasHouse)
        {
            townsfolkHouseObj[curDonatingStructure].SendMessage("CloseDoor", SendMessageOptions.DontRequireReceiver);
            CameraScript.followingPlayer = false;
            // The camera starts 0.5 above the house and 0.2 to its right, at z = -5.
            Camera.main.transform.position = new Vector3(townsfolkHouseObj[curDonatingStructure].transform.position.x + 0.2f, townsfolkHouseObj[curDonatingStructure].transform.position.y + 0.5f, -5f);
        }
        // The light object used depends on how far the day has gone: with a cap of 100, a dayEXP
        // of 80 or more turns on the night light, otherwise the day light. The same test later
        // turns it off again.
        if (dayEXP >= maxDayEXP - 20)
        {
            nightLightObj.SetActive(true);
        }
        else
        {
            dayLightObj.SetActive(true);
        }
        menuDonate.SetActive(false);
        menuActiveIngredients.SetActive(false);
        menuSaw.SetActive(false);
        menuForge.SetActive(false);
        FadeInFast();
        // The camera moves down 0.01 every 0.005 s until it reaches the house's y, about 50 steps
        // from the 0.5 offset.
        while (hasHouse && Camera.main.transform.position.y > townsfolkHouseObj[curDonatingStructure].transform.position.y)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.01f, Camera.main.transform.position.z);
            yield return new WaitForSeconds(0.005f);
        }
        yield return new WaitForSeconds(0.02f);
        audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
        if (hasHouse)
        {
            // The house receives the structure's full experience total, not the level, as the
            // argument of its SetSprite message.
            townsfolkHouseObj[curDonatingStructure].SendMessage("SetSprite", structureUpgradeEXP[curDonatingStructure]);
        }
        yield return new WaitForSeconds(0.4f);
        FadeOutFast();
        yield return new WaitForSeconds(0.4f);
        // Camera following is restored and the camera jumps to the player position, which also
        // carries the player's z value.
        CameraScript.followingPlayer = true;
        Camera.main.transform.position = playerTransform.position;
        if (dayEXP >= maxDayEXP - 20)
        {
            nightLightObj.SetActive(false);
        }
        else
        {
            dayLightObj.SetActive(false);
        }
        yield return new WaitForSeconds(0.4f);
        FadeInFast();
        // The donation menu is reopened once the upgrade scene has faded back in.
        DonationMenu();
        yield break;
    }
}
