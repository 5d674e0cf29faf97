/*
 * Drives the journal screens, the options toggle, the step-by-step exit to the title scene and the
 * writing of the save file. The hover and tab methods write into shared journal widgets: title
 * text, progress text, a progress bar scaled on X, and a pointer placed on the focused button. The
 * journal tabs draw their numbers from private counters such as GetTotalHobbyLevel, RefreshStats
 * and GetGameCompletionPercent. Saving runs in a fixed order: activate the town, scan map objects
 * into mapDataObjectString and indoorMapDataObjectString, then SaveGame copies game state into
 * MenuScript.gameData[MenuScript.curSave], serializes it with JsonUtility and writes one of three
 * JSON files.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Rendering;
using System.Linq;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Shows one hobby's name and level in the shared journal header and sets the bar to the
    /// progress within the current level. The index i is used the same way for hobbyEXPPackage and
    /// bHobby, so the two arrays must stay in the same order.
    /// </summary>
    public void HoverHobby(int i)
    {
        HoverAudio();
        panelHobbyDesc.GetComponent<Animation>().Play();
        txtJournal.text = GetHobbyName(i);
        txtJournalProgress.text = "Lv." + hobbyEXPPackage[i].level;
        SetPointerOnButton(bHobby[i].GetComponent<RectTransform>());
        // The remainder is cast to float before dividing so the division is not done on integers;
        // a remainder of 30 with a cap of 120 gives an X scale of 0.25.
        barJournal.localScale = new Vector3(((float)hobbyEXPPackage[i].remainder / hobbyEXPPackage[i].cap), 1, 1);
    }

    /// <summary>
    /// Button index i maps to townsfolk slot i+1 in townsfolkLevel, townsfolkHeartExpPackage and
    /// the name, description and unlock lookups, while bTownsfolk stays indexed by i. A level above
    /// 1 counts as met. A met townsfolk shows name and description; otherwise the name is masked
    /// and the description panel shows the unlock hint. The heart level is shown in both cases.
    /// </summary>
    public void HoverTownsfolk(int i)
    {
        HoverAudio();
        panelHobbyDesc.GetComponent<Animation>().Play();
        panelTownsfolkDesc.SetActive(true);
        if(townsfolkLevel[i+1] > 1)
        {
            txtJournal.text = GetTownsfolkName(i+1);
            txtJournalProgress.text = "Heart Lv."+townsfolkHeartExpPackage[i+1].level;
            txtTownsfolkName.text = GetTownsfolkName(i+1);
            txtTownsfolkDesc.text = GetTownsfolkDesc(i+1);
        }
        else
        {
            txtJournal.text = "???";
            txtJournalProgress.text = "Heart Lv." + townsfolkHeartExpPackage[i+1].level;
            txtTownsfolkName.text = "???";
            txtTownsfolkDesc.text = GetTownsfolkUnlock(i+1);
        }
        SetPointerOnButton(bTownsfolk[i].GetComponent<RectTransform>());
    }

    /// <summary>
    /// Plays the click sound, then moves focus into the chosen tab's grid: 0 selects the first
    /// townsfolk button and 1 the first hobby button. Any other value only plays the sound.
    /// </summary>
    public void SelectJournalTopButton(int i)
    {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        if (i == 0)
        {
            SetButton(bTownsfolk[0]);
        }
        else if (i == 1)
        {
            SetButton(bHobby[0]);
        }
    }

    /// <summary>
    /// Switches the journal to the townsfolk tab. It hides the description panel that
    /// HoverTownsfolk opens, and it shows the count from GetTownsfolkMet against 13.
    /// </summary>
    public void JournalTownsfolk()
    {
        HoverAudio();
        journalTopImage.sprite = journalTopSpriteTownsfolk;
        // Thirteen portraits are drawn. Portrait i checks townsfolkLevel[i+1] but takes
        // townsfolkSmallSprite[i], which is the same offset of one that HoverTownsfolk uses. An
        // unmet slot gets the shared empty sprite.
        for (int i = 0; i < 13; i++)
        {
            if(townsfolkLevel[i+1] > 1)
            {
                townsfolkJournalImage[i].sprite = townsfolkSmallSprite[i];
            }
            else
            {
                townsfolkJournalImage[i].sprite = emptyTownsfolkSmallSprite;
            }
        }
        panelTownsfolkDesc.SetActive(false);
        panelHobbyDesc.GetComponent<Animation>().Play();
        panelJournalTownsfolk.SetActive(true);
        panelJournalHobbies.SetActive(false);
        panelJournalStats.SetActive(false);
        SetPointerOnButton(bJournalTop[0].GetComponent<RectTransform>());
        txtJournal.text = "遇到镇民";
        txtJournalProgress.text = GetTownsfolkMet() + "/13";
    }

    /// <summary>
    /// Switches to the hobbies tab. The bar is the sum of all ten hobby levels over 990; a total of
    /// 495 gives a scale of 0.5. It also refreshes each hobby's level label, so the labels only
    /// update when this tab is opened.
    /// </summary>
    public void JournalHobbies()
    {
        HoverAudio();
        journalTopImage.sprite = journalTopSpriteHobby;
        panelHobbyDesc.GetComponent<Animation>().Play();
        panelJournalTownsfolk.SetActive(false);
        panelJournalHobbies.SetActive(true);
        panelJournalStats.SetActive(false);
        SetPointerOnButton(bJournalTop[1].GetComponent<RectTransform>());
        txtJournal.text = "My Hobbies";
        int temp = GetTotalHobbyLevel();
        txtJournalProgress.text = "Total Lvl: " + temp + "/990";
        barJournal.localScale = new Vector3(temp / 990.0f, 1, 1);
        for(int i = 0; i < 10; i++)
        {
            txtHobbyLevel[i].text = "Lv."+hobbyEXPPackage[i].level.ToString();
        }
    }

    /// <summary>
    /// Counts how many of the first 24 tarottUnlock entries are above zero. RefreshStats shows this
    /// count in the statistics column.
    /// </summary>
    private int GetTarottMonstersUnlocked()
    {
        int i = 0;
        for (int j = 0; j < 24; j++)
        {
            if (tarottUnlock[j] > 0)
            {
                i += 1;
            }
        }
        return i;
    }

    /// <summary>
    /// Builds the two text columns of the statistics tab. Each column is one string with a value on
    /// each line, so a value's row depends only on its place in the concatenation. Adding or
    /// removing a value shifts every row below it.
    /// </summary>
    private void RefreshStats()
    {
        int townsfolkMet = 0;//number of villagers met
        // This met count runs over slots 0 to 19 with the same level > 1 test as GetTownsfolkMet.
        for(int j = 0; j < 20; j++)
        {
            if(townsfolkLevel[j] > 1)
            {
                townsfolkMet += 1;
            }
        }
        int timesCooked = 0;
        int numRecipeUnlocked = 0;
        int numTarottUnlocked = GetTarottMonstersUnlocked();
        // recipeTimesCooked is read as three blocks of 40, at offsets 0, 40 and 80, so it needs at
        // least 120 entries. Each unlock array counts a recipe only when its flag is exactly 1, so
        // the total can reach 120, the same divisor GetGameCompletionPercent uses for recipes.
        for(int j = 0; j < 40; j++)
        {
            timesCooked += recipeTimesCooked[j] + recipeTimesCooked[j + 40] + recipeTimesCooked[j + 80];
            if (bubblePotRecipeUnlocked[j] == 1)
            {
                numRecipeUnlocked += 1;
            }
            if (sizzlePanRecipeUnlocked[j] == 1)
            {
                numRecipeUnlocked += 1;
            }
            if (chopBoardRecipeUnlocked[j] == 1)
            {
                numRecipeUnlocked += 1;
            }
        }
        int itemsDiscovered = 0;
        // An item counts as discovered when its discoverLevel is above zero. The loop covers the
        // whole array, whatever its length.
        for(int j = 0; j < discoverLevel.Length; j++)
        {
            if(discoverLevel[j] > 0)
            {
                itemsDiscovered += 1;
            }
        }
        string dewdropsText = string.Empty;
        // Values of 10000 or more are shortened with integer division, which truncates: 12345
        // becomes "12K". Values below that are shown in full, so 9999 stays "9999". Steps use the
        // same rule below.
        if(dewdropsEarned >= 10000)
        {
            int tempDew = dewdropsEarned / 1000;
            dewdropsText = tempDew.ToString() + "K";
        }
        else
        {
            dewdropsText = dewdropsEarned.ToString();
        }
        string stepsText = string.Empty;
        if(steps >= 10000)
        {
            int tempStep = steps / 1000;
            stepsText = tempStep.ToString() + "K";
        }
        else
        {
            stepsText = steps.ToString();
        }
        // First column, eleven lines: townsfolk met, steps, gathering counters, recipes unlocked
        // and the total number of times cooked.
        txtJournalStats[0].text = townsfolkMet + "\n" + stepsText + "\n" + itemsGathered + "\n" + oresMined + "\n" + treesChopped + "\n" + bugsCaught + "\n" + fishCaught + "\n" + cropsHarvested + "\n"
            + itemsCrafted + "\n" + numRecipeUnlocked + "\n" + timesCooked;
        // Second column, nine values followed by three blank lines.
        txtJournalStats[1].text = questsCompleted + "\n" + museumDonations + "\n" + itemsDiscovered + "\n" + townWishesMade + "\n" + itemsSold + "\n" + dewdropsText + "\n" + structureDonations + "\n" + eventsExperienced + "\n" + numTarottUnlocked + "\n\n\n";
    }

    /// <summary>
    /// Opens the statistics tab. RefreshStats runs first so the columns are current when the panel
    /// becomes visible.
    /// </summary>
    public void JournalStats()
    {
        journalTopImage.sprite = journalTopSpriteStats;
        HoverAudio();
        panelHobbyDesc.GetComponent<Animation>().Play();
        RefreshStats();
        panelJournalTownsfolk.SetActive(false);
        panelJournalHobbies.SetActive(false);
        panelJournalStats.SetActive(true);
        SetPointerOnButton(bJournalTop[2].GetComponent<RectTransform>());
        txtJournal.text = "游 戏 完 成 度 ";
        // The completion fraction drives both the bar and the label. The label rounds the
        // percentage, so 0.256 shows as 26%.
        float temp = GetGameCompletionPercent();
        int progress = (int)Mathf.Round(temp * 100);
        txtJournalProgress.text = (progress)+"%";
        barJournal.localScale = new Vector3(temp, 1, 1);
    }

    /// <summary>
    /// Sums the level of the first ten hobbyEXPPackage entries. This is the total that
    /// JournalHobbies divides by 990.
    /// </summary>
    private int GetTotalHobbyLevel()
    {
        int temp = 0;
        for (int i = 0; i < 10; i++)
        {
            temp += hobbyEXPPackage[i].level;
        }
        return temp;
    }

    /// <summary>
    /// Counts which of five discoverLevel slots have been discovered, one slot for each tool the
    /// comments name, giving 0 to 5. GetNumberOfGoldenTools does the same with the slots one index
    /// higher.
    /// </summary>
    private int GetNumberOfSilverTools()
    {
        int temp = 0;
        if (discoverLevel[721] > 0) { temp += 1; }//pickaxe
        if (discoverLevel[724] > 0) { temp += 1; }//axe
        if (discoverLevel[727] > 0) { temp += 1; }//net
        if (discoverLevel[730] > 0) { temp += 1; }//rod
        if (discoverLevel[733] > 0) { temp += 1; }//shovel
        return temp;
    }

    private int GetNumberOfGoldenTools()
    {
        int temp = 0;
        if (discoverLevel[722] > 0) { temp += 1; }//pickaxe
        if (discoverLevel[725] > 0) { temp += 1; }//axe
        if (discoverLevel[728] > 0) { temp += 1; }//net
        if (discoverLevel[731] > 0) { temp += 1; }//rod
        if (discoverLevel[734] > 0) { temp += 1; }//shovel
        return temp;
    }

    /// <summary>
    /// Counts townsfolk slots 0 to 19 whose level is above 1. JournalTownsfolk shows this against a
    /// fixed 13.
    /// </summary>
    private int GetTownsfolkMet()
    {
        int tempMet = 0;
        for (int i = 0; i < 20; i++)
        {
            if (townsfolkLevel[i] > 1)
            {
                tempMet += 1;
            }
        }
        return tempMet;
    }

    /// <summary>
    /// Averages four progress ratios with equal weight: museum donations over 118, recipes unlocked
    /// over 120, town wishes over 138 and structure donations over 330. For example, 59 donations
    /// and 60 recipes with no wishes or structures give (0.5 + 0.5 + 0 + 0) / 4 = 0.25, which
    /// JournalStats shows as 25%.
    /// </summary>
    private float GetGameCompletionPercent()
    {
        float museumDonationPercent = museumDonations / 118.0f;//118

        float recipesUnlockedPercent = GetTotalRecipesUnlocked() / 120.0f;

        float wishMadePercent = townWishesMade / 138.0f;//138

        float structureDonationPercent = structureDonations / 330.0f;
        float completePercent = (museumDonationPercent + recipesUnlockedPercent + wishMadePercent + structureDonationPercent) / 4.0f;
        print("percentFinal: " + completePercent);
        return completePercent;
    }

    /// <summary>
    /// Works as a toggle. If the options menu is open it returns to the main menu. Otherwise it
    /// refreshes every label from current settings before opening the menu and putting focus on the
    /// lower-music button.
    /// </summary>
    public void Options()//toggles options panel
    {
        if (menuOptions.activeSelf)
        {
            menuMain.SetActive(true);
            menuOptions.SetActive(false);
        }
        else
        {
            // The volumes are read as fractions and shown as rounded percentages, so 0.75 shows as
            // 75%.
            txtSoundEffectsVolume.text = "音效：" + Mathf.Round(MenuScript.soundEffectsVolume * 100) + "%";
            txtMusicVolume.text = "音乐：" + Mathf.Round(MenuScript.musicVolume * 100) + "%";
            txtResolution.text = resolutionX + "x" + resolutionY;
            if (Screen.fullScreen)
            {
                //fullscreen button text set to fullscreen
                txtFullscreen.text = "全 屏 ： 开 ";
            }
            else
            {
                //set text to windowed
                txtFullscreen.text = "全屏：关";
            }
            // curAudioCounter is reset each time the menu opens, so it starts from zero on every
            // visit.
            curAudioCounter = 0;
            menuOptions.SetActive(true);
            menuInventory.SetActive(false);
            menuMain.SetActive(false);
            SetButton(bLowerMusic);
        }
    }

    /// <summary>
    /// Moves the player one step back toward the town rather than quitting at once. The Endless
    /// Forest returns to the Forest Entrance, the Dust Cavern to the Cavern Entrance, and the
    /// entrances and Deluca return to the Town. Setting interacting before each trip blocks other
    /// input during the move. The Grand Library and Master Forge also return to the Town, but only
    /// when the player is not hanging out.
    /// </summary>
    public void QuitGame()
    {
        if (hangingOut)
        {
            if (curLocation == "Endless Forest")
            {
                interacting = true;
                TravelToLocation("Forest Entrance");
            }
            else if (curLocation == "Dust Cavern")
            {
                interacting = true;
                TravelToLocation("Cavern Entrance");
            }
            else if (curLocation == "Deluca" || curLocation == "Forest Entrance" || curLocation == "Cavern Entrance")
            {
                interacting = true;
                TravelToLocation("Town");
            }
            else
            {
                // While hanging out anywhere else, the first press ends the hangout instead of
                // quitting.
                StopHangout();
            }
        }
        else if (curLocation == "Endless Forest")
        {
            interacting = true;
            TravelToLocation("Forest Entrance");
        }
        else if (curLocation == "Dust Cavern")
        {
            interacting = true;
            TravelToLocation("Cavern Entrance");
        }
        else if (curLocation == "Deluca" || curLocation == "Forest Entrance" || curLocation == "Cavern Entrance" || curLocation == "Grand Library" || curLocation == "Master Forge")
        {
            interacting = true;
            TravelToLocation("Town");
        }
        else if (!quittingGame)
        {
            if (curLocation == "Town")
            {
                quittingGame = true;
                interacting = true;
                FadeOutFast();
                musicBox.SendMessage("FadeOut");
                StartCoroutine(QuitGame2());
            }
        }
    }

    /// <summary>
    /// The first wait gives the fade started in QuitGame time to run. The world is then reset to
    /// the town layout: the town is active, the other areas are hidden and the farm animals are
    /// disabled. This must happen before the scans, because the object strings must be in place
    /// before SaveGame, which stores them. Only after saving does it load the title scene.
    /// </summary>
    IEnumerator QuitGame2()
    {
        yield return new WaitForSeconds(0.45f);

        mainTownObj.SetActive(true);
        forestEntrance.SetActive(false);
        CavernEntrance.SetActive(false);
        forestParentObj.SetActive(false);
        CavernParentObj.SetActive(false);
        delucaObj.SetActive(false);
        grandLibraryObj.SetActive(false);
        masterForgeObj.SetActive(false);
        DisableFarmAnimals();
        yield return new WaitForSeconds(0.1f);

        yield return new WaitForSeconds(0.01f);
        mapDataObjectString = ScanMapForObjects();
        indoorMapDataObjectString = ScanIndoorMapForObjects();
        SaveGame();
        SceneManager.LoadScene(sceneName: "Scene0");
    }

    /// <summary>
    /// Saves at once, without fading or leaving the scene. It forces the same town-only layout as
    /// QuitGame2 so the scans read the town, but it does not disable farm animals and it leaves the
    /// other areas hidden afterwards.
    /// </summary>
    private void QuickSave()
    {
        print("QuickSave");
        mainTownObj.SetActive(true);
        forestEntrance.SetActive(false);
        CavernEntrance.SetActive(false);
        forestParentObj.SetActive(false);
        CavernParentObj.SetActive(false);
        delucaObj.SetActive(false);
        grandLibraryObj.SetActive(false);
        masterForgeObj.SetActive(false);
        mapDataObjectString = ScanMapForObjects();
        indoorMapDataObjectString = ScanIndoorMapForObjects();
        SaveGame();
        NotificationMessage("My progress has been saved!");
    }

    void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Flattens a 20-by-15 grid in row-major order, so [j,k] goes to j*15+k; [2,4] lands at 34. The
    /// grid must be at least 20 by 15. SaveGame uses this for the townsfolk request levels because
    /// it stores them as flat arrays.
    /// </summary>
    private int[] Array2DToArray(int[,] array2d)
    {
        int[] tempArray = new int[300];
        for (int j = 0; j < 20; j++)
        {
            for (int k = 0; k < 15; k++)
            {
                tempArray[j * 15 + k] = array2d[j, k];
            }
        }
        return tempArray;
    }

    /// <summary>
    /// Reverses Array2DToArray: b counts columns up to 15 and moves a to the next row, so flat
    /// index 34 goes back to [2,4]. The input needs at least 300 entries.
    /// </summary>
    private int[,] ArrayToArray2D(int[] array)
    {
        int[,] tempArray = new int[20, 15];
        int a = 0;
        int b = 0;
        for (int j = 0; j < 300; j++)
        {
            tempArray[a, b] = array[j];
            b += 1;
            if (b == 15)
            {
                b = 0;
                a += 1;
            }
        }
        return tempArray;
    }

    /// <summary>
    /// Collects all game state into the current slot's gameData entry and writes it as JSON. The
    /// caller must set mapDataObjectString and indoorMapDataObjectString beforehand, since this
    /// method saves them as they are, while the tile map string is built here through GetMapData.
    /// </summary>
    private void SaveGame()
    {
        // The array is rebuilt on every save. A fish object that is missing is stored as (0,0) so
        // all nine slots always hold a value.
        spawnedDelucaFishPos = new Vector2[9];
        for (int i = 0; i < 9; i++)
        {
            if (spawnedDelucaFishObj[i] != null)
            {
                spawnedDelucaFishPos[i] = spawnedDelucaFishObj[i].transform.position;
            }
            else
            {
                spawnedDelucaFishPos[i] = new Vector2(0, 0);
            }
        }

        //game data
        passiveBonusIds = new int[3];
        // The three passive bonuses are split into parallel id and exp arrays, which keeps each
        // field in a flat array of ints.
        passiveBonusExp = new int[3];
        for(int i = 0; i < 3; i++)
        {
            passiveBonusIds[i] = passiveBonusArray[i].id;
            passiveBonusExp[i] = passiveBonusArray[i].exp;
        }
        // A position is only overwritten when its object exists. A missing townsfolk, farm animal
        // or gobby keeps the position it had before. The same holds for the two loops below.
        for (int i = 0; i < 20; i++)
        {
            if (spawnedTownsfolkObj[i] != null)
            {
                townsfolkPositions[i] = spawnedTownsfolkObj[i].transform.position;
            }
        }

        for (int i = 0; i < 12; i++)
        {
            if (farmAnimalObj[i] != null)
            {
                farmAnimalPositions[i] = farmAnimalObj[i].transform.position;
            }
        }
        for (int i = 0; i < 20; i++)
        {
            if (spawnedGobbyObj[i] != null)
            {
                gobbyPositions[i] = spawnedGobbyObj[i].transform.position;
            }
        }

        // Mail is saved into 20 fixed parallel slots. Only the first 20 entries of mailList are
        // written. Unused slots are set to zero so mail from an earlier save cannot remain in
        // them.
        for(int i = 0; i < 20; i++)
        {
            if (i < mailList.Count)
            {
                savedMailSenderId[i] = mailList[i].senderId;
                savedMailRewardId[i] = mailList[i].rewardId;
                savedMailRewardQ[i] = mailList[i].rewardQ;
                savedMailType[i] = mailList[i].type;
                savedMailIndexI[i] = mailList[i].indexI;
                savedMailIndexA[i] = mailList[i].indexA;
            }
            else
            {
                savedMailSenderId[i] = 0;
                savedMailRewardId[i] = 0;
                savedMailRewardQ[i] = 0;
                savedMailType[i] = 0;
                savedMailIndexI[i] = 0;
                savedMailIndexA[i] = 0;
            }
        }

        MenuScript.gameData[MenuScript.curSave].decorShopItemID = decorShopItemID;
        MenuScript.gameData[MenuScript.curSave].decorShopType = decorShopType;
        MenuScript.gameData[MenuScript.curSave].hobbyMilestone = hobbyMilestone;
        MenuScript.gameData[MenuScript.curSave].townsfolkMilestone = townsfolkMilestone;
        MenuScript.gameData[MenuScript.curSave].museumMilestone = museumMilestone;
        MenuScript.gameData[MenuScript.curSave].townsfolkHasDesk = townsfolkHasDesk;
        MenuScript.gameData[MenuScript.curSave].savedMailSenderId = savedMailSenderId;
        MenuScript.gameData[MenuScript.curSave].savedMailRewardId = savedMailRewardId;
        MenuScript.gameData[MenuScript.curSave].savedMailRewardQ = savedMailRewardQ;
        MenuScript.gameData[MenuScript.curSave].savedMailType = savedMailType;
        MenuScript.gameData[MenuScript.curSave].savedMailIndexI = savedMailIndexI;
        MenuScript.gameData[MenuScript.curSave].savedMailIndexA = savedMailIndexA;
        MenuScript.gameData[MenuScript.curSave].timesFlirted = timesFlirted;
        MenuScript.gameData[MenuScript.curSave].timesDated = timesDated;
        MenuScript.gameData[MenuScript.curSave].townsfolkRomanceLevel = townsfolkRomanceLevel;
        MenuScript.gameData[MenuScript.curSave].spawnedDelucaFishPos = spawnedDelucaFishPos;
        MenuScript.gameData[MenuScript.curSave].farmAnimalLevel = farmAnimalLevel;
        MenuScript.gameData[MenuScript.curSave].farmAnimalWant = farmAnimalWant;
        MenuScript.gameData[MenuScript.curSave].farmAnimalDrop = farmAnimalDrop;
        MenuScript.gameData[MenuScript.curSave].auctionHouseId = auctionHouseId;
        MenuScript.gameData[MenuScript.curSave].delucaItemShopId = delucaItemShopId;
        MenuScript.gameData[MenuScript.curSave].delucaFurnitureShopId = delucaFurnitureShopId;
        MenuScript.gameData[MenuScript.curSave].delucaAnimalShopId = delucaAnimalShopId;
        MenuScript.gameData[MenuScript.curSave].didEventToday = didEventToday;
        MenuScript.gameData[MenuScript.curSave].newEventScore = newEventScore;
        MenuScript.gameData[MenuScript.curSave].eventScore = eventScore;
        MenuScript.gameData[MenuScript.curSave].curPersonalGoalBook = curPersonalGoalBook;
        MenuScript.gameData[MenuScript.curSave].curPersonalGoalPage = curPersonalGoalPage;
        MenuScript.gameData[MenuScript.curSave].personalGoalExp = personalGoalExp;
        MenuScript.gameData[MenuScript.curSave].personalGoalExpCap = personalGoalExpCap;
        MenuScript.gameData[MenuScript.curSave].tempPersonalGoalExp = tempPersonalGoalExp;
        MenuScript.gameData[MenuScript.curSave].poemString = poemString;
        MenuScript.gameData[MenuScript.curSave].tarottUnlock = tarottUnlock;
        MenuScript.gameData[MenuScript.curSave].townBeautyLvl = townBeautyLvl;
        MenuScript.gameData[MenuScript.curSave].usedSlotMachineThisWeek = usedSlotMachineThisWeek;
        MenuScript.gameData[MenuScript.curSave].casinoSpinId = casinoSpinId;
        MenuScript.gameData[MenuScript.curSave].casinoSlotId = casinoSlotId;
        MenuScript.gameData[MenuScript.curSave].enteredCavernCount = enteredCavernCount;
        MenuScript.gameData[MenuScript.curSave].enteredForestCount = enteredForestCount;
        MenuScript.gameData[MenuScript.curSave].eventInfoInt2 = eventInfoInt2;
        MenuScript.gameData[MenuScript.curSave].eventInfoInt = eventInfoInt;
        MenuScript.gameData[MenuScript.curSave].eventInfoString = eventInfoString;
        MenuScript.gameData[MenuScript.curSave].showedEventCutsceneToday = showedEventCutsceneToday;
        MenuScript.gameData[MenuScript.curSave].calendarEvents = calendarEvents;
        MenuScript.gameData[MenuScript.curSave].curLocation = curLocation;
        MenuScript.gameData[MenuScript.curSave].exploredForestToday = exploredForestToday;
        MenuScript.gameData[MenuScript.curSave].exploredCavernToday = exploredCavernToday;
        MenuScript.gameData[MenuScript.curSave].maxDayEXP = maxDayEXP;
        MenuScript.gameData[MenuScript.curSave].townWish = townWish;
        MenuScript.gameData[MenuScript.curSave].townWishLevel = townWishLevel;

        MenuScript.gameData[MenuScript.curSave].passiveReward = passiveReward;
        MenuScript.gameData[MenuScript.curSave].passiveQ = passiveQ;
        MenuScript.gameData[MenuScript.curSave].eventsExperienced = eventsExperienced;
        MenuScript.gameData[MenuScript.curSave].itemsGathered = itemsGathered;
        MenuScript.gameData[MenuScript.curSave].oresMined = oresMined;
        MenuScript.gameData[MenuScript.curSave].treesChopped = treesChopped;
        MenuScript.gameData[MenuScript.curSave].bugsCaught = bugsCaught;
        MenuScript.gameData[MenuScript.curSave].fishCaught = fishCaught;
        MenuScript.gameData[MenuScript.curSave].cropsHarvested = cropsHarvested;
        MenuScript.gameData[MenuScript.curSave].itemsCrafted = itemsCrafted;
        MenuScript.gameData[MenuScript.curSave].museumDonations = museumDonations;
        MenuScript.gameData[MenuScript.curSave].townWishesMade = townWishesMade;
        MenuScript.gameData[MenuScript.curSave].itemsSold = itemsSold;
        MenuScript.gameData[MenuScript.curSave].dewdropsEarned = dewdropsEarned;
        MenuScript.gameData[MenuScript.curSave].structureDonations = structureDonations;
        MenuScript.gameData[MenuScript.curSave].steps = steps;



        MenuScript.gameData[MenuScript.curSave].questsCompleted = questsCompleted;
        MenuScript.gameData[MenuScript.curSave].questNeedToActivate = questNeedToActivate;
        MenuScript.gameData[MenuScript.curSave].questId = questId;
        MenuScript.gameData[MenuScript.curSave].questQ = questQ;
        MenuScript.gameData[MenuScript.curSave].questQCompleted = questQCompleted;
        MenuScript.gameData[MenuScript.curSave].questTownsfolk = questTownsfolk;
        MenuScript.gameData[MenuScript.curSave].questType = questType;
        MenuScript.gameData[MenuScript.curSave].alreadyDonatedToday = alreadyDonatedToday;
        MenuScript.gameData[MenuScript.curSave].museumDonatedItem = museumDonatedItem;
        MenuScript.gameData[MenuScript.curSave].townsfolkTalkedTo = townsfolkTalkedTo;
        MenuScript.gameData[MenuScript.curSave].forestSpritesFound = forestSpritesFound;
        MenuScript.gameData[MenuScript.curSave].structureUpgradeEXP = structureUpgradeEXP;
        MenuScript.gameData[MenuScript.curSave].isMasterpiece = isMasterpiece;
        MenuScript.gameData[MenuScript.curSave].recipeTimesCooked = recipeTimesCooked;
        MenuScript.gameData[MenuScript.curSave].recipeMasterpiecesCooked = recipeMasterpiecesCooked;
        MenuScript.gameData[MenuScript.curSave].bubblePotRecipeUnlocked = bubblePotRecipeUnlocked;
        MenuScript.gameData[MenuScript.curSave].sizzlePanRecipeUnlocked = sizzlePanRecipeUnlocked;
        MenuScript.gameData[MenuScript.curSave].chopBoardRecipeUnlocked = chopBoardRecipeUnlocked;
        MenuScript.gameData[MenuScript.curSave].activeIngredients = activeIngredients;
        MenuScript.gameData[MenuScript.curSave].pantryItem = pantryItem;
        // The request-level grids are flattened with Array2DToArray, using 300 entries each, so
        // they can go into the save data as flat arrays.
        MenuScript.gameData[MenuScript.curSave].townsfolkRequestLvl = Array2DToArray(townsfolkRequestLvl);
        MenuScript.gameData[MenuScript.curSave].townsfolkRequestLvlFirstTime = Array2DToArray(townsfolkRequestLvlFirstTime);
        MenuScript.gameData[MenuScript.curSave].wallpaper = wallpaper;
        MenuScript.gameData[MenuScript.curSave].flooring = flooring;
        MenuScript.gameData[MenuScript.curSave].passiveBonusIds = passiveBonusIds;
        MenuScript.gameData[MenuScript.curSave].passiveBonusExp = passiveBonusExp;
        MenuScript.gameData[MenuScript.curSave].townsfolkPositions = townsfolkPositions;
        MenuScript.gameData[MenuScript.curSave].farmAnimalPositions = farmAnimalPositions;
        MenuScript.gameData[MenuScript.curSave].gobbyPositions = gobbyPositions;
        MenuScript.gameData[MenuScript.curSave].gobbyIds = gobbyIds;
        MenuScript.gameData[MenuScript.curSave].gobbyRewards = gobbyRewards;
        MenuScript.gameData[MenuScript.curSave].coffeesHadToday = coffeesHadToday;
        MenuScript.gameData[MenuScript.curSave].title = MenuScript.title;
        MenuScript.gameData[MenuScript.curSave].complimentedToday = complimentedToday;
        MenuScript.gameData[MenuScript.curSave].canHangOutToday = canHangOutToday;
        MenuScript.gameData[MenuScript.curSave].townsfolkTomorrowLevel = townsfolkTomorrowLevel;
        MenuScript.gameData[MenuScript.curSave].hobbyEXP = hobbyEXP;
        MenuScript.gameData[MenuScript.curSave].hobbyEXPTemp = hobbyEXPTemp;
        MenuScript.gameData[MenuScript.curSave].townsfolkHeartEXP = townsfolkHeartEXP;
        MenuScript.gameData[MenuScript.curSave].townsfolkHeartEXPTemp = townsfolkHeartEXPTemp;
        MenuScript.gameData[MenuScript.curSave].generalShopLevel = generalShopLevel;
        MenuScript.gameData[MenuScript.curSave].playerName = MenuScript.playerName;
        MenuScript.gameData[MenuScript.curSave].townsfolkLevel = townsfolkLevel;
        MenuScript.gameData[MenuScript.curSave].curHouse = curHouse;
        MenuScript.gameData[MenuScript.curSave].generalShopItemID = generalShopItemID;
        MenuScript.gameData[MenuScript.curSave].generalShopType = generalShopType;
        MenuScript.gameData[MenuScript.curSave].dew = dew;
        MenuScript.gameData[MenuScript.curSave].discoverLevel = discoverLevel;
        MenuScript.gameData[MenuScript.curSave].daysPlayed = daysPlayed;
        MenuScript.gameData[MenuScript.curSave].day = day;
        MenuScript.gameData[MenuScript.curSave].week = week;
        MenuScript.gameData[MenuScript.curSave].season = season;
        MenuScript.gameData[MenuScript.curSave].year = year;
        MenuScript.gameData[MenuScript.curSave].inventory = inventory;
        MenuScript.gameData[MenuScript.curSave].dayEXP = dayEXP;
        MenuScript.gameData[MenuScript.curSave].toolLevel = toolLevel;
        MenuScript.gameData[MenuScript.curSave].cutsceneLevel = cutsceneLevel;
        MenuScript.gameData[MenuScript.curSave].chestRewardID = chestRewardID;
        MenuScript.gameData[MenuScript.curSave].chestRewardQ = chestRewardQ;
        MenuScript.gameData[MenuScript.curSave].curMuseumWing = curMuseumWing;
        MenuScript.gameData[MenuScript.curSave].curMuseumRoom = curMuseumRoom;
        Vector3 currentPosition = playerTransform.position;
        // The player position is rounded to one decimal, so an x of 3.47 is saved as 3.5.
        MenuScript.gameData[MenuScript.curSave].playerPos = new Vector2((float)Math.Round(currentPosition.x, 1), (float)Math.Round(currentPosition.y, 1));
        MenuScript.gameData[MenuScript.curSave].itemStand = itemStand;
        MenuScript.gameData[MenuScript.curSave].townName = MenuScript.townName;
        MenuScript.gameData[MenuScript.curSave].isMyItemInItemStand = isMyItemInItemStand;
        MenuScript.gameData[MenuScript.curSave].itemStandValue = itemStandValue;
        mapData = GetMapData();
        MenuScript.gameData[MenuScript.curSave].bloomLevel = bloomLevel;
        MenuScript.gameData[MenuScript.curSave].mapString = mapData;
        MenuScript.gameData[MenuScript.curSave].mapObjectString = mapDataObjectString;
        MenuScript.gameData[MenuScript.curSave].indoorMapObjectString = indoorMapDataObjectString;
        // Only the entry for the active slot is serialized. curSave 0 and 1 choose their own
        // files, and every other value writes games2.json.
        string jsonString = JsonUtility.ToJson(MenuScript.gameData[MenuScript.curSave]);
        string path = string.Empty;
        if (MenuScript.curSave == 0)
        {
            path = Path.Combine(Application.persistentDataPath, "games0.json");
        }
        else if (MenuScript.curSave == 1)
        {
            path = Path.Combine(Application.persistentDataPath, "games1.json");
        }
        else
        {
            path = Path.Combine(Application.persistentDataPath, "games2.json");
        }
        StreamWriter writer = File.CreateText(path);//clears existing save
        writer.Close();
        File.WriteAllText(path, jsonString);
    }

    /// <summary>
    /// Samples a 50-by-50 grid of world points, 0.1 apart, starting from (-2.4, -2.55) and shifted
    /// down by 0.05. For each tile layer it builds one character per cell, row by row. The nine
    /// strings of 2500 characters are joined in a fixed order, for 22500 characters in all, so any
    /// reader must use the same order and size.
    /// </summary>
    private string GetMapData()
    {
        int i = 0;
        int j = 0;
        float startPosX = -2.4f;//-2.4
        float startPosY = -2.55f;//-2.55
        string fenceMap = string.Empty;
        string waterMap = string.Empty;
        string flooringMap = string.Empty;
        string tilledSoilMap = string.Empty;
        string elevationEdges1Map = string.Empty;
        string elevationEdges2Map = string.Empty;
        string elevationHeight1Map = string.Empty;
        string elevationHeight2Map = string.Empty;
        string stairsMap = string.Empty;
        for (j = 0; j < 50; j++)
        {
            for (i = 0; i < 50; i++)
            {
                // Every layer is checked at the cell that tilemapElevationEdges1 gives for the
                // point, so all layers must share the same grid. For i=3 and j=2 the point is
                // (-2.1, -2.35), moved to (-2.1, -2.4), and it becomes character 2*50+3 = 103 of
                // each segment.
                Vector3Int coordinates = tilemapElevationEdges1.WorldToCell(new Vector3(startPosX + i * 0.1f, startPosY + j * 0.1f, 0.0f) - new Vector3(0, 0.05f, 0));
                if (tilemapFence.HasTile(coordinates))
                {
                    fenceMap += '1';
                }
                else
                {
                    fenceMap += '0';
                }
                if (tilemapWater.HasTile(coordinates))
                {
                    waterMap += '1';
                }
                else
                {
                    waterMap += '0';
                }
                // Flooring is stored in three states: '1' for flooringTile 0, 3 or 4, '2' for
                // flooringTile 1, and '0' for any other tile or for no tile. Stairs are only
                // recorded where flooring exists, so a stairs tile on a cell with no flooring is
                // saved as '0'.
                if (tilemapFlooring.HasTile(coordinates))
                {
                    if (tilemapFlooring.GetTile(coordinates) == flooringTile[0] ||
                        tilemapFlooring.GetTile(coordinates) == flooringTile[3] ||
                        tilemapFlooring.GetTile(coordinates) == flooringTile[4])
                    {
                        flooringMap += '1';
                    }
                    else if (tilemapFlooring.GetTile(coordinates) == flooringTile[1])
                    {
                        flooringMap += '2';
                    }
                    else
                    {
                        flooringMap += '0';
                    }
                    if (tilemapStairs.HasTile(coordinates))
                    {
                        stairsMap += '1';
                    }
                    else
                    {
                        stairsMap += '0';
                    }
                }
                else
                {
                    flooringMap += '0';
                    stairsMap += '0';
                }
                if (tilemapTilledSoil.HasTile(coordinates))
                {
                    tilledSoilMap += '1';
                }
                else
                {
                    tilledSoilMap += '0';
                }
                if (tilemapElevationEdges1.HasTile(coordinates))
                {
                    elevationEdges1Map += '1';
                }
                else
                {
                    elevationEdges1Map += '0';
                }
                if (tilemapElevationEdges2.HasTile(coordinates))
                {
                    elevationEdges2Map += '1';
                }
                else
                {
                    elevationEdges2Map += '0';
                }
                if (tilemapElevationHeight1.HasTile(coordinates))
                {
                    elevationHeight1Map += '1';
                }
                else
                {
                    elevationHeight1Map += '0';
                }
                if (tilemapElevationHeight2.HasTile(coordinates))
                {
                    elevationHeight2Map += '1';
                }
                else
                {
                    elevationHeight2Map += '0';
                }
            }
        }
        return fenceMap + waterMap + flooringMap + tilledSoilMap + elevationEdges1Map + elevationEdges2Map + elevationHeight1Map + elevationHeight2Map + stairsMap;
    }

    /// <summary>
    /// Maps a tool level to its name prefix. Level 0 and any value outside 1 to 3 give an empty
    /// string.
    /// </summary>
    private string GetToolLevelPrefix(int i)
    {
        string temp = string.Empty;
        switch (i)
        {
            case 0:
                temp = string.Empty;
                break;
            case 1:
                temp = "Novice";
                break;
            case 2:
                temp = "Silver";
                break;
            case 3:
                temp = "Master";
                break;
        }
        return temp;
    }

    /// <summary>
    /// Maps a tool slot from 0 to 4 to its display name. Any other index gives an empty string.
    /// RefreshToolMenu passes the slot index here, not the level.
    /// </summary>
    private string GetToolName(int i)
    {
        string temp = string.Empty;
        switch (i)
        {
            case 0:
                temp = "Gloves";
                break;
            case 1:
                temp = "Pickaxe";
                break;
            case 2:
                temp = "Axe";
                break;
            case 3:
                temp = "Bug Net";
                break;
            case 4:
                temp = "Fishing Rod";
                break;
        }
        return temp;
    }

    /// <summary>
    /// Swaps the inventory icons for the tools panel and redraws all five tools. A tool with level
    /// 0 shows a placeholder. Any other tool shows the prefix and name, so slot 1 at level 2 reads
    /// "Silver Pickaxe".
    /// </summary>
    private void RefreshToolMenu()
    {
        panelInventoryIcons.SetActive(false);
        panelTools.SetActive(true);
        for (int k = 0; k < 5; k++)
        {
            if (toolLevel[k] == 0)
            {
                txtToolName[k].text = "没有工具";
            }
            else
            {
                txtToolName[k].text = GetToolLevelPrefix(toolLevel[k]) + " " + GetToolName(k);
            }
            // Each tool has three icons, stored one after another at a + k*3. The first toolLevel
            // of them are drawn in the normal color and the rest faded. Slot 1 at level 2 lights
            // icons 3 and 4 and fades icon 5.
            for (int a = 0; a < 3; a++)
            {
                if(a < toolLevel[k])
                {
                    toolIconImage[a + k * 3].color = colorNormal;
                }
                else
                {
                    toolIconImage[a + k * 3].color = colorFaded;
                }
            }
        }
    }
}
