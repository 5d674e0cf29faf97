using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
    private IEnumerator SetData2(GameData gameData)
    {
        this.forestSpritesFound = gameData.forestSpritesFound;
        for (int i = 0; i < 18; i++)
        {
            this.pantryItem[i] = -1;
        }
        this.maxDayEXP = gameData.maxDayEXP;
        if (this.maxDayEXP == 0)
        {
            this.maxDayEXP = 100;
        }
        if (this.maxDayEXP == 125)
        {
            this.bonusPlus.SetActive(true);
            this.barDayProgress.sprite = this.sliceBarBG1;
        }
        else
        {
            this.bonusPlus.SetActive(false);
            this.barDayProgress.sprite = this.sliceBarBG0;
        }
        if (gameData.townsfolkHasDesk == null)
        {
            townsfolkHasDesk = new int[20];
        }
        else
        {
            townsfolkHasDesk = gameData.townsfolkHasDesk;
        }
        if (gameData.savedMailSenderId == null || gameData.savedMailSenderId.Length < 20)
        {
            this.savedMailSenderId = new int[20];
        }
        else
        {
            this.savedMailSenderId = gameData.savedMailSenderId;
        }
        if (gameData.savedMailRewardId == null)
        {
            this.savedMailRewardId = new int[20];
        }
        else
        {
            this.savedMailRewardId = gameData.savedMailRewardId;
        }
        if (gameData.savedMailRewardQ == null)
        {
            this.savedMailRewardQ = new int[20];
        }
        else
        {
            this.savedMailRewardQ = gameData.savedMailRewardQ;
        }
        if (gameData.savedMailType == null)
        {
            this.savedMailType = new int[20];
        }
        else
        {
            this.savedMailType = gameData.savedMailType;
        }
        if (gameData.savedMailIndexI == null)
        {
            this.savedMailIndexI = new int[20];
        }
        else
        {
            this.savedMailIndexI = gameData.savedMailIndexI;
        }
        if (gameData.savedMailIndexA == null)
        {
            this.savedMailIndexA = new int[20];
        }
        else
        {
            this.savedMailIndexA = gameData.savedMailIndexA;
        }
        for (int i = 0; i < 20; i++)
        {
            if (this.savedMailSenderId[i] != 0)
            {
                this.mailList.Add(new Mail(this.savedMailSenderId[i], this.savedMailRewardId[i], this.savedMailRewardQ[i], this.savedMailType[i], this.savedMailIndexI[i], this.savedMailIndexA[i]));
            }
        }
        this.questsCompleted = gameData.questsCompleted;
        this.steps = gameData.steps;
        this.curLocation = gameData.curLocation;
        this.curLocation = "Town";
        this.enteredForestCount = gameData.enteredForestCount;
        this.enteredCavernCount = gameData.enteredCavernCount;
        this.tarottUnlock = gameData.tarottUnlock;
        if (this.tarottUnlock == null)
        {
            this.tarottUnlock = new int[24];
        }
        poemString = gameData.poemString;
        if (poemString == null)
        {
            poemString = new string[5];
        }
        townBeautyLvl = gameData.townBeautyLvl;
        this.usedSlotMachineThisWeek = gameData.usedSlotMachineThisWeek;
        this.casinoSlotId = gameData.casinoSlotId;
        this.casinoSpinId = gameData.casinoSpinId;
        this.didEventToday = gameData.didEventToday;
        this.newEventScore = gameData.newEventScore;
        this.showedEventCutsceneToday = gameData.showedEventCutsceneToday;
        this.exploredForestToday = gameData.exploredForestToday;
        this.exploredCavernToday = gameData.exploredCavernToday;
        this.itemsGathered = gameData.itemsGathered;
        this.oresMined = gameData.oresMined;
        this.treesChopped = gameData.treesChopped;
        this.bugsCaught = gameData.bugsCaught;
        this.fishCaught = gameData.fishCaught;
        this.cropsHarvested = gameData.cropsHarvested;
        this.itemsCrafted = gameData.itemsCrafted;
        this.museumDonations = gameData.museumDonations;
        this.townWishesMade = gameData.townWishesMade;
        this.itemsSold = gameData.itemsSold;
        this.dewdropsEarned = gameData.dewdropsEarned;
        this.structureDonations = gameData.structureDonations;
        this.eventsExperienced = gameData.eventsExperienced;
        this.passiveReward = gameData.passiveReward;
        this.passiveQ = gameData.passiveQ;
        this.eventInfoInt = gameData.eventInfoInt;
        this.eventInfoInt2 = gameData.eventInfoInt2;
        this.eventInfoString = gameData.eventInfoString;
        if (gameData.decorShopItemID == null)
        {
            this.decorShopItemID = new int[6];
        }
        else
        {
            this.decorShopItemID = gameData.decorShopItemID;
        }
        if (gameData.decorShopType == null)
        {
            this.decorShopType = new int[6];
        }
        else
        {
            this.decorShopType = gameData.decorShopType;
        }
        this.museumMilestone = gameData.museumMilestone;
        if (gameData.hobbyMilestone == null)
        {
            this.hobbyMilestone = new int[20];
        }
        else
        {
            this.hobbyMilestone = gameData.hobbyMilestone;
        }
        if (gameData.townsfolkMilestone == null)
        {
            this.townsfolkMilestone = new int[20];
        }
        else
        {
            this.townsfolkMilestone = gameData.townsfolkMilestone;
        }
        if (gameData.timesFlirted == null)
        {
            this.timesFlirted = new int[20];
        }
        else
        {
            this.timesFlirted = gameData.timesFlirted;
        }
        if (gameData.timesDated == null)
        {
            this.timesDated = new int[20];
        }
        else
        {
            this.timesDated = gameData.timesDated;
        }
        if (gameData.spawnedDelucaFishPos == null)
        {
            this.spawnedDelucaFishPos = new Vector2[9];
        }
        else
        {
            this.spawnedDelucaFishPos = gameData.spawnedDelucaFishPos;
        }
        if (gameData.farmAnimalLevel == null)
        {
            this.farmAnimalLevel = new int[12];
        }
        else
        {
            this.farmAnimalLevel = gameData.farmAnimalLevel;
        }
        if (gameData.farmAnimalWant == null)
        {
            this.farmAnimalWant = new int[12];
        }
        else
        {
            this.farmAnimalWant = gameData.farmAnimalWant;
        }
        if (gameData.farmAnimalDrop == null)
        {
            this.farmAnimalDrop = new int[12];
        }
        else
        {
            this.farmAnimalDrop = gameData.farmAnimalDrop;
        }
        if (gameData.delucaItemShopId == null)
        {
            this.delucaItemShopId = new int[5];
        }
        else
        {
            this.delucaItemShopId = gameData.delucaItemShopId;
        }
        if (gameData.auctionHouseId == null)
        {
            this.auctionHouseId = new int[4];
        }
        else
        {
            this.auctionHouseId = gameData.auctionHouseId;
        }
        if (gameData.delucaFurnitureShopId == null)
        {
            this.delucaFurnitureShopId = new int[5];
        }
        else
        {
            this.delucaFurnitureShopId = gameData.delucaFurnitureShopId;
        }
        this.delucaAnimalShopId = gameData.delucaAnimalShopId;
        if (gameData.eventScore == null)
        {
            this.eventScore = new int[200];
        }
        else
        {
            this.eventScore = gameData.eventScore;
        }
        if (gameData.calendarEvents == null)
        {
            this.calendarEvents = new int[112];
        }
        else
        {
            this.calendarEvents = gameData.calendarEvents;
        }
        if (gameData.townWish == null)
        {
            this.townWish = new int[4];
        }
        else
        {
            this.townWish = gameData.townWish;
        }
        if (gameData.townWishLevel == null)
        {
            this.townWishLevel = new int[200];
        }
        else
        {
            this.townWishLevel = gameData.townWishLevel;
        }
        if (gameData.questId == null)
        {
            this.questId = new int[3];
        }
        else
        {
            this.questId = gameData.questId;
        }
        if (gameData.questQ == null)
        {
            this.questQ = new int[3];
        }
        else
        {
            this.questQ = gameData.questQ;
        }
        if (gameData.questQCompleted == null)
        {
            this.questQCompleted = new int[3];
        }
        else
        {
            this.questQCompleted = gameData.questQCompleted;
        }
        if (gameData.questTownsfolk == null)
        {
            this.questTownsfolk = new int[3];
        }
        else
        {
            this.questTownsfolk = gameData.questTownsfolk;
        }
        if (gameData.questType == null)
        {
            this.questType = new int[3];
        }
        else
        {
            this.questType = gameData.questType;
        }
        if (gameData.questNeedToActivate == null)
        {
            this.questNeedToActivate = new int[3];
        }
        else
        {
            this.questNeedToActivate = gameData.questNeedToActivate;
        }
        if (gameData.alreadyDonatedToday == null)
        {
            this.alreadyDonatedToday = new bool[60];
        }
        else
        {
            this.alreadyDonatedToday = gameData.alreadyDonatedToday;
        }
        if (gameData.structureUpgradeEXP == null)
        {
            structureUpgradeEXP = new int[60];
        }
        else
        {
            structureUpgradeEXP = gameData.structureUpgradeEXP;
        }
        this.generalShopLevel = gameData.generalShopLevel;
        if (gameData.generalShopItemID == null)
        {
            this.generalShopItemID = new int[6];
            this.generalShopType = new int[6];
            for (int i = 0; i < 6; i++)
            {
                this.generalShopItemID[i] = -1;
                this.generalShopType[i] = 0;
            }
        }
        else
        {
            this.generalShopItemID = gameData.generalShopItemID;
            this.generalShopType = gameData.generalShopType;
        }
        if (gameData.townsfolkTalkedTo == null)
        {
            townsfolkTalkedTo = new int[50];
        }
        else
        {
            townsfolkTalkedTo = gameData.townsfolkTalkedTo;
        }
        this.curMuseumWing = gameData.curMuseumWing;
        this.curMuseumRoom = gameData.curMuseumRoom;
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
        if (gameData.title != null)
        {
            MenuScript.title = gameData.title;
        }
        else
        {
            MenuScript.title = " ";
        }
        if (gameData.daysPlayed == 0)
        {
            gameData.daysPlayed = 1;
        }
        this.complimentedToday = gameData.complimentedToday;
        canHangOutToday = gameData.canHangOutToday;
        curHouse = gameData.curHouse;
        dayEXP = gameData.dayEXP;
        daysPlayed = gameData.daysPlayed;
        day = gameData.day;
        week = gameData.week;
        season = gameData.season;
        year = gameData.year;
        playerPos = gameData.playerPos;
        PlayerController.pos = new Vector3(playerPos.x, playerPos.y, playerPos.y * 0.001f);
        this.debugSquare.position = PlayerController.pos;
        this.playerTransform.position = new Vector3(playerPos.x, playerPos.y, playerPos.y * 0.001f);
        this.mapData = gameData.mapString;
        this.mapDataObjectString = gameData.mapObjectString;
        this.indoorMapDataObjectString = gameData.indoorMapObjectString;
        this.toolLevel = gameData.toolLevel;
        cutsceneLevel = gameData.cutsceneLevel;
        this.inventory = gameData.inventory;
        this.itemStandValue = gameData.itemStandValue;
        this.itemStand = gameData.itemStand;
        this.isMyItemInItemStand = gameData.isMyItemInItemStand;
        this.chestRewardID = gameData.chestRewardID;
        this.chestRewardQ = gameData.chestRewardQ;
        this.hobbyEXP = gameData.hobbyEXP;
        this.hobbyEXPTemp = gameData.hobbyEXPTemp;
        this.townsfolkHeartEXP = gameData.townsfolkHeartEXP;
        this.townsfolkHeartEXPTemp = gameData.townsfolkHeartEXPTemp;
        this.townsfolkTomorrowLevel = gameData.townsfolkTomorrowLevel;
        if (gameData.wallpaper != null)
        {
            this.wallpaper = gameData.wallpaper;
        }
        if (gameData.flooring != null)
        {
            this.flooring = gameData.flooring;
        }
        if (this.hobbyEXP == null)
        {
            this.hobbyEXP = new int[10];
            this.hobbyEXPTemp = new int[10];
        }
        if (this.townsfolkHeartEXP == null)
        {
            this.townsfolkHeartEXP = new int[50];
            this.townsfolkHeartEXPTemp = new int[50];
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
            this.museumDonatedItem = new bool[400];
        }
        else
        {
            this.museumDonatedItem = gameData.museumDonatedItem;
        }
        if (this.townsfolkTomorrowLevel == null)
        {
            this.townsfolkTomorrowLevel = new int[50];
        }
        for (int j = 0; j < 10; j++)
        {
            this.hobbyEXPPackage[j] = this.GetHeartExpPackage(this.hobbyEXP[j]);
        }
        for (int k = 0; k < 20; k++)
        {
            this.townsfolkHeartExpPackage[k] = this.GetHeartExpPackage(this.townsfolkHeartEXP[k]);
        }
        if (gameData.bloomLevel != null)
        {
            this.bloomLevel = gameData.bloomLevel;
        }
        if (this.mapData == string.Empty)
        {
            this.mapData = this.GetStartingMap();
        }
        this.tilledSoilCollider.enabled = true;
        this.passiveBonusArray = new PassiveBonus[3];
        if (gameData.passiveBonusIds != null)
        {
            for (int l = 0; l < 3; l++)
            {
                if (gameData.passiveBonusIds[l] != -1)
                {
                    this.passiveBonusArray[l] = new PassiveBonus(gameData.passiveBonusIds[l], gameData.passiveBonusExp[l]);
                }
                else
                {
                    this.passiveBonusArray[l] = new PassiveBonus(-1, 0);
                    gameData.passiveBonusIds[l] = -1;
                    gameData.passiveBonusExp[l] = 0;
                }
            }
        }
        else
        {
            for (int m = 0; m < 3; m++)
            {
                this.passiveBonusArray[m] = new PassiveBonus(-1, 0);
            }
        }
        this.coffeesHadToday = gameData.coffeesHadToday;
        if (gameData.townsfolkRequestLvl != null)
        {
            this.townsfolkRequestLvl = this.ArrayToArray2D(gameData.townsfolkRequestLvl);
        }
        if (gameData.townsfolkRequestLvlFirstTime != null)
        {
            this.townsfolkRequestLvlFirstTime = this.ArrayToArray2D(gameData.townsfolkRequestLvlFirstTime);
        }
        if (gameData.townsfolkPositions != null)
        {
            this.townsfolkPositions = gameData.townsfolkPositions;
        }
        else
        {
            this.townsfolkPositions = new Vector2[50];
            for (int l = 0; l < 50; l++)
            {
                this.townsfolkPositions[l] = new Vector2(-999f, -999f);
            }
        }
        if (gameData.farmAnimalPositions != null)
        {
            this.farmAnimalPositions = gameData.farmAnimalPositions;
        }
        else
        {
            this.farmAnimalPositions = new Vector2[24];
            for (int l = 0; l < 24; l++)
            {
                this.farmAnimalPositions[l] = new Vector2(-999f, -999f);
            }
        }
        if (gameData.gobbyPositions != null)
        {
            this.gobbyPositions = gameData.gobbyPositions;
            this.gobbyIds = gameData.gobbyIds;
            this.gobbyRewards = gameData.gobbyRewards;
        }
        else
        {
            this.gobbyPositions = new Vector2[20];
            this.gobbyIds = new int[20];
            this.gobbyRewards = new int[20];
            for (int l = 0; l < 20; l++)
            {
                this.gobbyPositions[l] = new Vector2(-999f, -999f);
            }
        }
        if (gameData.bubblePotRecipeUnlocked != null)
        {
            this.bubblePotRecipeUnlocked = gameData.bubblePotRecipeUnlocked;
        }
        if (gameData.sizzlePanRecipeUnlocked != null)
        {
            this.sizzlePanRecipeUnlocked = gameData.sizzlePanRecipeUnlocked;
        }
        if (gameData.chopBoardRecipeUnlocked != null)
        {
            this.chopBoardRecipeUnlocked = gameData.chopBoardRecipeUnlocked;
        }
        if (gameData.pantryItem != null)
        {
            this.pantryItem = gameData.pantryItem;
        }
        if (gameData.activeIngredients != null)
        {
            this.activeIngredients = gameData.activeIngredients;
        }
        if (gameData.bubblePotRecipeUnlocked != null)
        {
            this.recipeTimesCooked = gameData.recipeTimesCooked;
        }
        else
        {
            this.recipeTimesCooked = new int[120];
        }
        if (gameData.sizzlePanRecipeUnlocked != null)
        {
            this.recipeMasterpiecesCooked = gameData.recipeMasterpiecesCooked;
        }
        else
        {
            this.recipeMasterpiecesCooked = new int[120];
        }
        if (gameData.isMasterpiece != null)
        {
            this.isMasterpiece = gameData.isMasterpiece;
        }
        else
        {
            this.isMasterpiece = new bool[18];
        }
        this.curPersonalGoalBook = gameData.curPersonalGoalBook;
        this.curPersonalGoalPage = gameData.curPersonalGoalPage;
        if (gameData.personalGoalExp == null)
        {
            this.personalGoalExp = new int[5];
        }
        else
        {
            this.personalGoalExp = gameData.personalGoalExp;
        }
        if (gameData.personalGoalExpCap == null)
        {
            this.personalGoalExpCap = new int[5];
        }
        else
        {
            this.personalGoalExpCap = gameData.personalGoalExpCap;
        }
        if (gameData.tempPersonalGoalExp == null)
        {
            this.tempPersonalGoalExp = new int[5];
        }
        else
        {
            this.tempPersonalGoalExp = gameData.tempPersonalGoalExp;
        }
        this.InitPersonalGoals();
        yield return new WaitForSeconds(0.01f);
        this.BeginGame();
        yield break;
    }

    private void BeginGame()
    {
        isIndoor = false;
        this.refreshingDew = false;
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
        if (this.inventory == null)
        {
            this.inventory = new int[400];
        }
        for (int i = 0; i < 20; i++)
        {
            this.inventorySprite[i] = this.inventorySlotObj[i].transform.GetChild(0).GetComponent<Image>();
            this.txtInventoryQ[i] = this.inventorySlotObj[i].transform.GetChild(1).GetComponent<TMP_Text>();
        }
        this.particlePlace = this.particlePlaceTransform.GetComponent<ParticleSystem>();
        this.particleChopWood = this.particleChopWoodObj.GetComponent<ParticleSystem>();
        this.particleWater = this.particleWaterObj.GetComponent<ParticleSystem>();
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
        this.skinSprite = Resources.LoadAll<Sprite>("player/skin" + MenuScript.gameData[MenuScript.curSave].skin);
        this.hairSprite = Resources.LoadAll<Sprite>(string.Concat(new object[]
        {
            "player/hair",
            MenuScript.gameData[MenuScript.curSave].hair,
            "c",
            MenuScript.gameData[MenuScript.curSave].color
        }));
        this.outfitSprite = Resources.LoadAll<Sprite>("player/outfit" + MenuScript.gameData[MenuScript.curSave].outfit);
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
        if (this.MarketplaceObj.activeSelf)
        {
            this.RefreshItemStands();
        }
        if (this.mailList.Count > 0 && this.mailboxObj != null)
        {
            this.mailboxObj.SendMessage("EnableExcla", SendMessageOptions.DontRequireReceiver);
        }
        this.showingEXPstat = -1;
        this.RefreshPlayer();
        this.PopulateValidRecipes();
        if (day == 0 || cutsceneLevel[0] == 0)
        {
            base.StartCoroutine(this.InitFirstTime());
        }
        else
        {
            base.StartCoroutine(this.InitGame());
        }
        for (int l = 0; l < 3; l++)
        {
            this.addItemArray[l] = -1;
        }
        this.tilledSoilCollider.enabled = true;
        this.verticalArrow.SetActive(false);
        if (this.playerTransform.position.x < 8f)
        {
            curHouse = 0;
        }
    }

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

    public void Donate()
    {
        bool canAfford = false;
        if (this.curDonationID == 999)
        {
            if (actualDew >= this.curDonationQ)
            {
                canAfford = true;
            }
        }
        else
        {
            if (this.inventory[this.curDonationID] >= this.curDonationQ)
            {
                canAfford = true;
            }
        }
        if (canAfford)
        {
            this.audio.PlayOneShot(this.clickSelect, MenuScript.soundEffectsVolume);
            this.doneDonating = false;
            this.eventSystem.SetSelectedGameObject(null);
            this.bDonate.SetActive(false);
            this.alreadyDonatedToday[this.curDonatingStructure] = true;
            if (this.curDonationID == 999)
            {
                this.RemoveDewdrops(this.curDonationQ);
            }
            else
            {
                this.inventory[this.curDonationID] -= this.curDonationQ;
            }
            this.structureDonations++;
            base.StartCoroutine(this.AnimateDonate());
        }
        else
        {
            this.doneDonating = true;
            this.ErrorMessage("捐赠不起！");
        }
    }

    private IEnumerator AnimateDonate()
    {
        this.audio.PlayOneShot(this.upgradeSound, MenuScript.soundEffectsVolume);
        int[] info = this.GetUpgradeLevelAndRemainder(structureUpgradeEXP[this.curDonatingStructure]);
        int[] newInfo = this.GetUpgradeLevelAndRemainder(structureUpgradeEXP[this.curDonatingStructure] + 1);
        float startX = 0f;
        float endX = 0f;
        bool levelUp = false;
        print("newInfo[0]:" + newInfo[0] + "info[0]:" + info[0]);
        if (newInfo[0] > info[0])
        {
            levelUp = true;
            startX = 0.66f;
            endX = 1f;
        }
        else
        {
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
        int counter = 3;
        while (startX < endX)
        {
            this.donateBar.localScale = new Vector2(startX, 1f);
            startX += 0.01f;
            if (counter % 3 == 0)
            {
                this.audio.PlayOneShot(this.expTick, MenuScript.soundEffectsVolume);
            }
            counter++;
            yield return new WaitForSeconds(0.01f);
        }
        startX += 0.01f;
        structureUpgradeEXP[this.curDonatingStructure]++;
        if (levelUp)
        {
            this.audio.PlayOneShot(this.levelupSound, MenuScript.soundEffectsVolume);
            this.donateBarAnim.Play();
            if (newInfo[0] == 10)
            {
                this.donateBar.localScale = new Vector2(1f, 1f);
                this.txtDonateLevel.text = "Level MAX";
                this.txtEmptyDonate.text = "建筑100%完成";
            }
            else
            {
                this.donateBar.localScale = new Vector2(0f, 1f);
                this.txtDonateLevel.text = "等级" + newInfo[0];
                this.txtEmptyDonate.text = "正 在 建 设 中 … … ";
            }
            if (newInfo[0] == 3 && info[0] == 2)
            {
                if (this.curDonatingStructure == 21)
                {
                    this.RefreshMuseumFrontRoom();
                }
                else
                {
                    if (this.curDonatingStructure == 28)
                    {
                        this.InitDelucaShops();
                    }
                }
                this.txtDonateNext.text = this.GetNextDonationUpgradeText(this.curDonatingStructure, newInfo[0]);
            }
            else
            {
                if (newInfo[0] == 6 && info[0] == 5)
                {
                    if (this.curDonatingStructure == 21)
                    {
                        this.SetResearcherReward();
                        this.RefreshMuseumFrontRoom();
                    }
                    this.txtDonateNext.text = this.GetNextDonationUpgradeText(this.curDonatingStructure, newInfo[0]);
                }
                else
                {
                    if (newInfo[0] == 10 && info[0] == 9)
                    {
                        if (this.curDonatingStructure == 21)
                        {
                            this.SetResearcherReward();
                            this.RefreshMuseumFrontRoom();
                        }
                        this.txtDonateNext.text = this.GetNextDonationUpgradeText(this.curDonatingStructure, newInfo[0]);
                    }
                }
            }
            this.starImage[newInfo[0] - 1].sprite = this.fullStar;
            this.starImage[newInfo[0] - 1].GetComponent<Animation>().Play();
            yield return new WaitForSeconds(0.2f);
            yield return base.StartCoroutine(this.ShowStructureUpgrade(newInfo[0]));
            this.doneDonating = true;
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
            this.doneDonating = true;
        }
        yield break;
    }

    private IEnumerator UpgradeStructure()
    {
        bool hasHouse = this.townsfolkHouseObj[this.curDonatingStructure] != null;
        if (hasHouse)
        {
            this.townsfolkHouseObj[this.curDonatingStructure].SendMessage("CloseDoor", SendMessageOptions.DontRequireReceiver);
            CameraScript.followingPlayer = false;
            Camera.main.transform.position = new Vector3(this.townsfolkHouseObj[this.curDonatingStructure].transform.position.x + 0.2f, this.townsfolkHouseObj[this.curDonatingStructure].transform.position.y + 0.5f, -5f);
        }
        if (dayEXP >= this.maxDayEXP - 20)
        {
            this.nightLightObj.SetActive(true);
        }
        else
        {
            this.dayLightObj.SetActive(true);
        }
        this.menuDonate.SetActive(false);
        this.menuActiveIngredients.SetActive(false);
        this.menuSaw.SetActive(false);
        this.menuForge.SetActive(false);
        this.FadeInFast();
        while (hasHouse && Camera.main.transform.position.y > this.townsfolkHouseObj[this.curDonatingStructure].transform.position.y)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.01f, Camera.main.transform.position.z);
            yield return new WaitForSeconds(0.005f);
        }
        yield return new WaitForSeconds(0.02f);
        this.audio.PlayOneShot(this.levelupSound, MenuScript.soundEffectsVolume);
        if (hasHouse)
        {
            this.townsfolkHouseObj[this.curDonatingStructure].SendMessage("SetSprite", structureUpgradeEXP[this.curDonatingStructure]);
        }
        yield return new WaitForSeconds(0.4f);
        this.FadeOutFast();
        yield return new WaitForSeconds(0.4f);
        CameraScript.followingPlayer = true;
        Camera.main.transform.position = this.playerTransform.position;
        if (dayEXP >= this.maxDayEXP - 20)
        {
            this.nightLightObj.SetActive(false);
        }
        else
        {
            this.dayLightObj.SetActive(false);
        }
        yield return new WaitForSeconds(0.4f);
        this.FadeInFast();
        this.DonationMenu();
        yield break;
    }
}
