using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
    private System.Collections.IEnumerator SetData2(GameData gameData)
    {
        this.forestSpritesFound = gameData.forestSpritesFound;
        for (int i = 0; i < 18; i++)
        {
            this.pantryItem[i] = -1;
        }
        this.maxDayEXP = gameData.maxDayEXP;
        bool flag = this.maxDayEXP == 0;
        if (flag)
        {
            this.maxDayEXP = 100;
        }
        bool flag2 = this.maxDayEXP == 125;
        if (flag2)
        {
            this.bonusPlus.SetActive(true);
            this.barDayProgress.sprite = this.sliceBarBG1;
        }
        else
        {
            this.bonusPlus.SetActive(false);
            this.barDayProgress.sprite = this.sliceBarBG0;
        }
        bool flag3 = gameData.townsfolkHasDesk == null;
        if (flag3)
        {
            townsfolkHasDesk = new int[20];
        }
        else
        {
            townsfolkHasDesk = gameData.townsfolkHasDesk;
        }
        bool flag4 = gameData.savedMailSenderId == null || gameData.savedMailSenderId.Length < 20;
        if (flag4)
        {
            this.savedMailSenderId = new int[20];
        }
        else
        {
            this.savedMailSenderId = gameData.savedMailSenderId;
        }
        bool flag5 = gameData.savedMailRewardId == null;
        if (flag5)
        {
            this.savedMailRewardId = new int[20];
        }
        else
        {
            this.savedMailRewardId = gameData.savedMailRewardId;
        }
        bool flag6 = gameData.savedMailRewardQ == null;
        if (flag6)
        {
            this.savedMailRewardQ = new int[20];
        }
        else
        {
            this.savedMailRewardQ = gameData.savedMailRewardQ;
        }
        bool flag7 = gameData.savedMailType == null;
        if (flag7)
        {
            this.savedMailType = new int[20];
        }
        else
        {
            this.savedMailType = gameData.savedMailType;
        }
        bool flag8 = gameData.savedMailIndexI == null;
        if (flag8)
        {
            this.savedMailIndexI = new int[20];
        }
        else
        {
            this.savedMailIndexI = gameData.savedMailIndexI;
        }
        bool flag9 = gameData.savedMailIndexA == null;
        if (flag9)
        {
            this.savedMailIndexA = new int[20];
        }
        else
        {
            this.savedMailIndexA = gameData.savedMailIndexA;
        }
        for (int i = 0; i < 20; i++)
        {
            bool flag10 = this.savedMailSenderId[i] != 0;
            if (flag10)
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
        bool flag11 = this.tarottUnlock == null;
        if (flag11)
        {
            this.tarottUnlock = new int[24];
        }
        poemString = gameData.poemString;
        bool flag12 = poemString == null;
        if (flag12)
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
        bool flag13 = gameData.decorShopItemID == null;
        if (flag13)
        {
            this.decorShopItemID = new int[6];
        }
        else
        {
            this.decorShopItemID = gameData.decorShopItemID;
        }
        bool flag14 = gameData.decorShopType == null;
        if (flag14)
        {
            this.decorShopType = new int[6];
        }
        else
        {
            this.decorShopType = gameData.decorShopType;
        }
        this.museumMilestone = gameData.museumMilestone;
        bool flag15 = gameData.hobbyMilestone == null;
        if (flag15)
        {
            this.hobbyMilestone = new int[20];
        }
        else
        {
            this.hobbyMilestone = gameData.hobbyMilestone;
        }
        bool flag16 = gameData.townsfolkMilestone == null;
        if (flag16)
        {
            this.townsfolkMilestone = new int[20];
        }
        else
        {
            this.townsfolkMilestone = gameData.townsfolkMilestone;
        }
        bool flag17 = gameData.timesFlirted == null;
        if (flag17)
        {
            this.timesFlirted = new int[20];
        }
        else
        {
            this.timesFlirted = gameData.timesFlirted;
        }
        bool flag18 = gameData.timesDated == null;
        if (flag18)
        {
            this.timesDated = new int[20];
        }
        else
        {
            this.timesDated = gameData.timesDated;
        }
        bool flag19 = gameData.spawnedDelucaFishPos == null;
        if (flag19)
        {
            this.spawnedDelucaFishPos = new Vector2[9];
        }
        else
        {
            this.spawnedDelucaFishPos = gameData.spawnedDelucaFishPos;
        }
        bool flag20 = gameData.farmAnimalLevel == null;
        if (flag20)
        {
            this.farmAnimalLevel = new int[12];
        }
        else
        {
            this.farmAnimalLevel = gameData.farmAnimalLevel;
        }
        bool flag21 = gameData.farmAnimalWant == null;
        if (flag21)
        {
            this.farmAnimalWant = new int[12];
        }
        else
        {
            this.farmAnimalWant = gameData.farmAnimalWant;
        }
        bool flag22 = gameData.farmAnimalDrop == null;
        if (flag22)
        {
            this.farmAnimalDrop = new int[12];
        }
        else
        {
            this.farmAnimalDrop = gameData.farmAnimalDrop;
        }
        bool flag23 = gameData.delucaItemShopId == null;
        if (flag23)
        {
            this.delucaItemShopId = new int[5];
        }
        else
        {
            this.delucaItemShopId = gameData.delucaItemShopId;
        }
        bool flag24 = gameData.auctionHouseId == null;
        if (flag24)
        {
            this.auctionHouseId = new int[4];
        }
        else
        {
            this.auctionHouseId = gameData.auctionHouseId;
        }
        bool flag25 = gameData.delucaFurnitureShopId == null;
        if (flag25)
        {
            this.delucaFurnitureShopId = new int[5];
        }
        else
        {
            this.delucaFurnitureShopId = gameData.delucaFurnitureShopId;
        }
        this.delucaAnimalShopId = gameData.delucaAnimalShopId;
        bool flag26 = gameData.eventScore == null;
        if (flag26)
        {
            this.eventScore = new int[200];
        }
        else
        {
            this.eventScore = gameData.eventScore;
        }
        bool flag27 = gameData.calendarEvents == null;
        if (flag27)
        {
            this.calendarEvents = new int[112];
        }
        else
        {
            this.calendarEvents = gameData.calendarEvents;
        }
        bool flag28 = gameData.townWish == null;
        if (flag28)
        {
            this.townWish = new int[4];
        }
        else
        {
            this.townWish = gameData.townWish;
        }
        bool flag29 = gameData.townWishLevel == null;
        if (flag29)
        {
            this.townWishLevel = new int[200];
        }
        else
        {
            this.townWishLevel = gameData.townWishLevel;
        }
        bool flag30 = gameData.questId == null;
        if (flag30)
        {
            this.questId = new int[3];
        }
        else
        {
            this.questId = gameData.questId;
        }
        bool flag31 = gameData.questQ == null;
        if (flag31)
        {
            this.questQ = new int[3];
        }
        else
        {
            this.questQ = gameData.questQ;
        }
        bool flag32 = gameData.questQCompleted == null;
        if (flag32)
        {
            this.questQCompleted = new int[3];
        }
        else
        {
            this.questQCompleted = gameData.questQCompleted;
        }
        bool flag33 = gameData.questTownsfolk == null;
        if (flag33)
        {
            this.questTownsfolk = new int[3];
        }
        else
        {
            this.questTownsfolk = gameData.questTownsfolk;
        }
        bool flag34 = gameData.questType == null;
        if (flag34)
        {
            this.questType = new int[3];
        }
        else
        {
            this.questType = gameData.questType;
        }
        bool flag35 = gameData.questNeedToActivate == null;
        if (flag35)
        {
            this.questNeedToActivate = new int[3];
        }
        else
        {
            this.questNeedToActivate = gameData.questNeedToActivate;
        }
        bool flag36 = gameData.alreadyDonatedToday == null;
        if (flag36)
        {
            this.alreadyDonatedToday = new bool[60];
        }
        else
        {
            this.alreadyDonatedToday = gameData.alreadyDonatedToday;
        }
        bool flag37 = gameData.structureUpgradeEXP == null;
        if (flag37)
        {
            structureUpgradeEXP = new int[60];
        }
        else
        {
            structureUpgradeEXP = gameData.structureUpgradeEXP;
        }
        this.generalShopLevel = gameData.generalShopLevel;
        bool flag38 = gameData.generalShopItemID == null;
        if (flag38)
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
        bool flag39 = gameData.townsfolkTalkedTo == null;
        if (flag39)
        {
            townsfolkTalkedTo = new int[50];
        }
        else
        {
            townsfolkTalkedTo = gameData.townsfolkTalkedTo;
        }
        this.curMuseumWing = gameData.curMuseumWing;
        this.curMuseumRoom = gameData.curMuseumRoom;
        bool flag40 = gameData.townsfolkLevel == null;
        if (flag40)
        {
            townsfolkLevel = new int[50];
        }
        else
        {
            townsfolkLevel = gameData.townsfolkLevel;
        }
        bool flag41 = gameData.townsfolkRomanceLevel == null;
        if (flag41)
        {
            townsfolkRomanceLevel = new int[50];
        }
        else
        {
            townsfolkRomanceLevel = gameData.townsfolkRomanceLevel;
        }
        bool flag42 = gameData.title != null;
        if (flag42)
        {
            MenuScript.title = gameData.title;
        }
        else
        {
            MenuScript.title = " ";
        }
        bool flag43 = gameData.daysPlayed == 0;
        if (flag43)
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
        bool flag44 = gameData.wallpaper != null;
        if (flag44)
        {
            this.wallpaper = gameData.wallpaper;
        }
        bool flag45 = gameData.flooring != null;
        if (flag45)
        {
            this.flooring = gameData.flooring;
        }
        bool flag46 = this.hobbyEXP == null;
        if (flag46)
        {
            this.hobbyEXP = new int[10];
            this.hobbyEXPTemp = new int[10];
        }
        bool flag47 = this.townsfolkHeartEXP == null;
        if (flag47)
        {
            this.townsfolkHeartEXP = new int[50];
            this.townsfolkHeartEXPTemp = new int[50];
        }
        bool flag48 = gameData.discoverLevel != null;
        if (flag48)
        {
            discoverLevel = gameData.discoverLevel;
        }
        else
        {
            discoverLevel = new int[1000];
        }
        bool flag49 = gameData.museumDonatedItem == null;
        if (flag49)
        {
            this.museumDonatedItem = new bool[400];
        }
        else
        {
            this.museumDonatedItem = gameData.museumDonatedItem;
        }
        bool flag50 = this.townsfolkTomorrowLevel == null;
        if (flag50)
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
        bool flag51 = gameData.bloomLevel != null;
        if (flag51)
        {
            this.bloomLevel = gameData.bloomLevel;
        }
        bool flag52 = this.mapData == string.Empty;
        if (flag52)
        {
            this.mapData = this.GetStartingMap();
        }
        this.tilledSoilCollider.enabled = true;
        this.passiveBonusArray = new PassiveBonus[3];
        bool flag53 = gameData.passiveBonusIds != null;
        if (flag53)
        {
            for (int l = 0; l < 3; l++)
            {
                bool flag54 = gameData.passiveBonusIds[l] != -1;
                if (flag54)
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
        bool flag55 = gameData.townsfolkRequestLvl != null;
        if (flag55)
        {
            this.townsfolkRequestLvl = this.ArrayToArray2D(gameData.townsfolkRequestLvl);
        }
        bool flag56 = gameData.townsfolkRequestLvlFirstTime != null;
        if (flag56)
        {
            this.townsfolkRequestLvlFirstTime = this.ArrayToArray2D(gameData.townsfolkRequestLvlFirstTime);
        }
        bool flag57 = gameData.townsfolkPositions != null;
        if (flag57)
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
        bool flag58 = gameData.farmAnimalPositions != null;
        if (flag58)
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
        bool flag59 = gameData.gobbyPositions != null;
        if (flag59)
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
        bool flag60 = gameData.bubblePotRecipeUnlocked != null;
        if (flag60)
        {
            this.bubblePotRecipeUnlocked = gameData.bubblePotRecipeUnlocked;
        }
        bool flag61 = gameData.sizzlePanRecipeUnlocked != null;
        if (flag61)
        {
            this.sizzlePanRecipeUnlocked = gameData.sizzlePanRecipeUnlocked;
        }
        bool flag62 = gameData.chopBoardRecipeUnlocked != null;
        if (flag62)
        {
            this.chopBoardRecipeUnlocked = gameData.chopBoardRecipeUnlocked;
        }
        bool flag63 = gameData.pantryItem != null;
        if (flag63)
        {
            this.pantryItem = gameData.pantryItem;
        }
        bool flag64 = gameData.activeIngredients != null;
        if (flag64)
        {
            this.activeIngredients = gameData.activeIngredients;
        }
        bool flag65 = gameData.bubblePotRecipeUnlocked != null;
        if (flag65)
        {
            this.recipeTimesCooked = gameData.recipeTimesCooked;
        }
        else
        {
            this.recipeTimesCooked = new int[120];
        }
        bool flag66 = gameData.sizzlePanRecipeUnlocked != null;
        if (flag66)
        {
            this.recipeMasterpiecesCooked = gameData.recipeMasterpiecesCooked;
        }
        else
        {
            this.recipeMasterpiecesCooked = new int[120];
        }
        bool flag67 = gameData.isMasterpiece != null;
        if (flag67)
        {
            this.isMasterpiece = gameData.isMasterpiece;
        }
        else
        {
            this.isMasterpiece = new bool[18];
        }
        this.curPersonalGoalBook = gameData.curPersonalGoalBook;
        this.curPersonalGoalPage = gameData.curPersonalGoalPage;
        bool flag68 = gameData.personalGoalExp == null;
        if (flag68)
        {
            this.personalGoalExp = new int[5];
        }
        else
        {
            this.personalGoalExp = gameData.personalGoalExp;
        }
        bool flag69 = gameData.personalGoalExpCap == null;
        if (flag69)
        {
            this.personalGoalExpCap = new int[5];
        }
        else
        {
            this.personalGoalExpCap = gameData.personalGoalExpCap;
        }
        bool flag70 = gameData.tempPersonalGoalExp == null;
        if (flag70)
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
        bool flag = this.inventory != null;
        if (!flag)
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
        bool flag2 = this.itemStand != null;
        if (!flag2)
        {
            this.itemStand = new int[8];
            for (int j = 0; j < 8; j++)
            {
                this.itemStand[j] = -1;
            }
        }
        bool flag3 = this.isMyItemInItemStand != null;
        if (!flag3)
        {
            this.isMyItemInItemStand = new bool[8];
            for (int k = 0; k < 8; k++)
            {
                this.isMyItemInItemStand[k] = false;
            }
        }
        bool flag4 = this.itemStandValue != null;
        if (!flag4)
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
        bool activeSelf = this.MarketplaceObj.activeSelf;
        if (activeSelf)
        {
            this.RefreshItemStands();
        }
        bool flag5 = this.mailList.Count > 0 && this.mailboxObj != null;
        if (flag5)
        {
            this.mailboxObj.SendMessage("EnableExcla", SendMessageOptions.DontRequireReceiver);
        }
        this.showingEXPstat = -1;
        this.RefreshPlayer();
        this.PopulateValidRecipes();
        bool flag6 = day == 0 || cutsceneLevel[0] == 0;
        if (flag6)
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
        bool flag7 = this.playerTransform.position.x < 8f;
        if (flag7)
        {
            curHouse = 0;
        }
    }

    private string GetStartingMap()
    {
        string text = string.Empty;
        for (int i = 0; i < 50; i++)
        {
            for (int j = 0; j < 50; j++)
            {
                text += '0';
            }
        }
        return text;
    }

    public void Donate()
    {
        bool flag = false;
        bool flag2 = this.curDonationID == 999;
        if (flag2)
        {
            bool flag3 = actualDew >= this.curDonationQ;
            if (flag3)
            {
                flag = true;
            }
        }
        else
        {
            bool flag4 = this.inventory[this.curDonationID] >= this.curDonationQ;
            if (flag4)
            {
                flag = true;
            }
        }
        bool flag5 = flag;
        if (flag5)
        {
            this.audio.PlayOneShot(this.clickSelect, MenuScript.soundEffectsVolume);
            this.doneDonating = false;
            this.eventSystem.SetSelectedGameObject(null);
            this.bDonate.SetActive(false);
            this.alreadyDonatedToday[this.curDonatingStructure] = true;
            bool flag6 = this.curDonationID == 999;
            if (flag6)
            {
                this.RemoveDewdrops(this.curDonationQ);
            }
            else
            {
                int[] array = this.inventory;
                int curDonationID = this.curDonationID;
                array[curDonationID] -= this.curDonationQ;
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
        bool flag = newInfo[0] > info[0];
        if (flag)
        {
            levelUp = true;
            startX = 0.66f;
            endX = 1f;
        }
        else
        {
            bool flag2 = newInfo[1] == 1;
            if (flag2)
            {
                startX = 0f;
                endX = 0.33f;
            }
            else
            {
                bool flag3 = newInfo[1] == 2;
                if (flag3)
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
            bool flag4 = counter % 3 == 0;
            if (flag4)
            {
                this.audio.PlayOneShot(this.expTick, MenuScript.soundEffectsVolume);
            }
            counter++;
            yield return new WaitForSeconds(0.01f);
        }
        startX += 0.01f;
        int[] array = structureUpgradeEXP;
        int curDonatingStructure = this.curDonatingStructure;
        array[curDonatingStructure]++;
        bool flag5 = levelUp;
        if (flag5)
        {
            this.audio.PlayOneShot(this.levelupSound, MenuScript.soundEffectsVolume);
            this.donateBarAnim.Play();
            bool flag6 = newInfo[0] == 10;
            if (flag6)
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
            bool flag7 = newInfo[0] == 3 && info[0] == 2;
            if (flag7)
            {
                bool flag8 = this.curDonatingStructure == 21;
                if (flag8)
                {
                    this.RefreshMuseumFrontRoom();
                }
                else
                {
                    bool flag9 = this.curDonatingStructure == 28;
                    if (flag9)
                    {
                        this.InitDelucaShops();
                    }
                }
                this.txtDonateNext.text = this.GetNextDonationUpgradeText(this.curDonatingStructure, newInfo[0]);
            }
            else
            {
                bool flag10 = newInfo[0] == 6 && info[0] == 5;
                if (flag10)
                {
                    bool flag11 = this.curDonatingStructure == 21;
                    if (flag11)
                    {
                        this.SetResearcherReward();
                        this.RefreshMuseumFrontRoom();
                    }
                    this.txtDonateNext.text = this.GetNextDonationUpgradeText(this.curDonatingStructure, newInfo[0]);
                }
                else
                {
                    bool flag12 = newInfo[0] == 10 && info[0] == 9;
                    if (flag12)
                    {
                        bool flag13 = this.curDonatingStructure == 21;
                        if (flag13)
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
        bool flag = this.townsfolkHouseObj[this.curDonatingStructure] != null;
        if (flag)
        {
            this.townsfolkHouseObj[this.curDonatingStructure].SendMessage("CloseDoor", SendMessageOptions.DontRequireReceiver);
            CameraScript.followingPlayer = false;
            Camera.main.transform.position = new Vector3(this.townsfolkHouseObj[this.curDonatingStructure].transform.position.x + 0.2f, this.townsfolkHouseObj[this.curDonatingStructure].transform.position.y + 0.5f, -5f);
        }
        bool flag2 = dayEXP >= this.maxDayEXP - 20;
        if (flag2)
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
        while (flag && Camera.main.transform.position.y > this.townsfolkHouseObj[this.curDonatingStructure].transform.position.y)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.01f, Camera.main.transform.position.z);
            yield return new WaitForSeconds(0.005f);
        }
        yield return new WaitForSeconds(0.02f);
        this.audio.PlayOneShot(this.levelupSound, MenuScript.soundEffectsVolume);
        if (flag)
        {
            this.townsfolkHouseObj[this.curDonatingStructure].SendMessage("SetSprite", structureUpgradeEXP[this.curDonatingStructure]);
        }
        yield return new WaitForSeconds(0.4f);
        this.FadeOutFast();
        yield return new WaitForSeconds(0.4f);
        CameraScript.followingPlayer = true;
        Camera.main.transform.position = this.playerTransform.position;
        bool flag3 = dayEXP >= this.maxDayEXP - 20;
        if (flag3)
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
