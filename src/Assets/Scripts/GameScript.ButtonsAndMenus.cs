using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
    private Vector3 lastMousePosition;
    private IEnumerator fadeCoroutine;

    // ---------------------------------------------------------------------------------------------
    // Buttons and pointer
    // ---------------------------------------------------------------------------------------------
    private void SetButton(GameObject g)
    {
        // Unity's EventSystem ignores a request to select the object that is already selected, so
        // clearing first makes g get its select events and highlight again even when it was
        // already selected.
        eventSystem.SetSelectedGameObject(null);
        eventSystem.SetSelectedGameObject(g);
        // AlwaysSelectedButton reselects this object. SetButton(null) clears it, so closing a menu
        // that way leaves nothing to fall back to.
        lastSelectedObj = g;
    }

    private void SetPointerOnButton(RectTransform t)
    {
        curActionObj.transform.SetParent(t);
        int xOffset = 0;
        // Buttons 12 wide or narrower move the pointer one unit further left. Width 12 gives x =
        // -7, width 40 gives -20.
        if (t.rect.width <= 12)
        {
            xOffset = -1;
        }
        // Half the button's width to the left of its pivot, at the same height.
        curActionObj.GetComponent<RectTransform>().localPosition = new Vector2((t.rect.width / 2f * -1f) + xOffset, 0f);
        curActionObj.SetActive(true);
        curActionSpriteAnim.Play();
    }

    private IEnumerator DelayedSetButton(GameObject g)
    {
        yield return new WaitForSeconds(0.2f);
        SetButton(g);
    }

    //A click on empty space must not leave the controller without a selected button
    private void AlwaysSelectedButton()
    {
        // A button that has since been hidden is not reselected.
        if (eventSystem.currentSelectedGameObject == null && lastSelectedObj != null && lastSelectedObj.activeInHierarchy)
        {
            SetButton(lastSelectedObj);
        }
    }

    private bool TopButtonSelected()
    {
        for (int i = 0; i < inventoryTopButton.Length; i++)
        {
            if (eventSystem.currentSelectedGameObject == inventoryTopButton[i])
            {
                return true;
            }
        }
        return false;
    }

    //gameType 0 = mouse, 1 = keyboard/controller
    private void DynamicMouseToControllerSystem()
    {
        // Mouse movement wins over keys in the same frame. Controller mode is entered only when
        // the mouse stayed still and an axis or Submit, Cancel or Jump was used.
        if (Input.mousePosition != lastMousePosition)
        {
            lastMousePosition = Input.mousePosition;
            if (MenuScript.gameType != 0)
            {
                MenuScript.gameType = 0;
                Cursor.visible = true;
                pointerHandSpriteObj.SetActive(false);
                graphicRaycaster.enabled = true;
            }
            // Runs on every mouse move, not only on the switch to mouse mode.
            SetClickWhiteBox(lastMousePosition);
        }
        else if (MenuScript.gameType != 1 && (Input.GetAxisRaw("Horizontal") != 0 || Input.GetAxisRaw("Vertical") != 0
            || Input.GetButtonDown("Submit") || Input.GetButtonDown("Cancel") || Input.GetButtonDown("Jump")))
        {
            MenuScript.gameType = 1;
            Cursor.visible = false;
            pointerHandSpriteObj.SetActive(true);
            // With the raycaster off, the hidden cursor can no longer hover or click UI, so only
            // the event system's selection drives the menus.
            graphicRaycaster.enabled = false;
        }
    }

    // ---------------------------------------------------------------------------------------------
    // Fades
    // ---------------------------------------------------------------------------------------------
    private void FadeIn()
    {
        fadeObj.GetComponent<Animation>().Play("fadeIn");
        // doneFading turns true 0.6 s after the clip starts, timed here and not by the clip.
        SetDoneFading(0.6f);
    }

    private void FadeOut()
    {
        // Stopping the pending timer keeps an earlier fade-in from setting doneFading back to true
        // in the middle of this fade-out. A fade-out never sets doneFading to true itself.
        doneFading = false;
        if (fadeCoroutine != null) StopCoroutine(fadeCoroutine);
        fadeObj.GetComponent<Animation>().Play("fadeOut");
    }

    private void FadeInFast()
    {
        fadeObj.GetComponent<Animation>().Play("fadeInFast");
        SetDoneFading(0.2f);
    }

    private void FadeOutFast()
    {
        doneFading = false;
        if (fadeCoroutine != null) StopCoroutine(fadeCoroutine);
        fadeObj.GetComponent<Animation>().Play("fadeOutFast");
    }

    private void SetDoneFading(float t)
    {
        if (fadeCoroutine != null) StopCoroutine(fadeCoroutine);
        // The enumerator is kept so StopCoroutine can stop this exact run. Only one timer is ever
        // pending, and a later call restarts the wait.
        fadeCoroutine = DoneFading(t);
        StartCoroutine(fadeCoroutine);
    }

    private IEnumerator DoneFading(float t)
    {
        yield return new WaitForSeconds(t);
        doneFading = true;
    }

    // ---------------------------------------------------------------------------------------------
    // Cancel / back button
    // ---------------------------------------------------------------------------------------------
    private void Cancel()
    {
        // Every entry must be assigned, or the activeSelf check in the loop below throws. The
        // array is rebuilt on each call.
        GameObject[] interactionMenus = { menuBuy, menuDonate, menuRecipes, menuPantryStock, menuCoffeeShop, menuMail, menuQuestBoard, menuTownWishes,
            menuTownBeauty, menuTownBeauty2, menuRequests, menuPersonalGoals, menuCardBinder, menuCasino, menuMuseum,
            menuScoreEventInfo, menuScoreEventRewards, menuCalendar, menuEventAdded };

        // Only the first matching case below is closed per press, so this order decides what
        // Cancel backs out of first.
        if (sitting)
        {
            menuTownWishes.SetActive(false);
            StopSitting();
            return;
        }
        if (panelMiniQuestion.activeSelf)
        {
            NoToMiniQuestion();
            return;
        }
        if (menuInteract.activeSelf)
        {
            audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
            menuInteract.SetActive(false);
            // Clears lastSelectedObj as well, so AlwaysSelectedButton won't reselect a button of
            // the menu just closed.
            SetButton(null);
            StartCoroutine(DelayedSetInteracting());
            return;
        }
        if (menuInventory.activeSelf)
        {
            CloseInventory();
            return;
        }
        if (menuJournal.activeSelf)
        {
            audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
            menuJournal.SetActive(false);
            menuMain.SetActive(true);
            SetButton(bJournal);
            return;
        }
        if (menuOptions.activeSelf)
        {
            audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
            Options();
            SetButton(bOptions);
            return;
        }
        if (menuMain.activeSelf)
        {
            audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
            menuMain.SetActive(false);
            SetButton(null);
            menuOpen = false;
            return;
        }
        if (building)
        {
            //Back from placing to the edit mode buttons; a picked up object has to be put down first
            if (pickedUpObj == null)
            {
                audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
                if (tempObjectToPlace != null)
                {
                    //The Marketplace, Town Square, Air Balloon Platform and pastures are the scene's own objects, kept to be placed later
                    if (tempObjectToPlace == MarketplaceObj || tempObjectToPlace == townSquareObj || tempObjectToPlace == airBalloonPlatformObj || System.Array.IndexOf(animalPastureObj, tempObjectToPlace) >= 0)
                        tempObjectToPlace.SetActive(false);
                    else
                        Destroy(tempObjectToPlace);
                }
                building = false;
                inEditMode = true;
                tileHoverObj.gameObject.SetActive(false);
                editRoomSelector.SetActive(false);
                whiteSquareObj.SetActive(false);
                menuBuildCost.SetActive(false);
                panelLimit.SetActive(false);
                DisableMoveArrows();
                EnableBuildButtons();
                // curAction indexes bActionIndoor indoors and bAction outdoors.
                SetButton(isIndoor ? bActionIndoor[curAction] : bAction[curAction]);
            }
            // While an object is picked up, Cancel does nothing but still returns, so nothing
            // further down can react.
            return;
        }
        if (menuBuildOptions.activeSelf)
        {
            audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
            menuBuildOptions.SetActive(false);
            EnableBuildButtons();
            SetButton(isIndoor ? bActionIndoor[curAction] : bAction[curAction]);
            return;
        }
        if (inEditMode && menuEditMode.activeSelf)
        {
            EditMode();
            return;
        }
        if (menuAirBalloon.activeSelf)
        {
            closeAirBalloonMenu();
            return;
        }
        for (int i = 0; i < interactionMenus.Length; i++)
        {
            if (interactionMenus[i].activeSelf)
            {
                // During the personal goals animation, gambling or appraising, the press is
                // swallowed and the menu stays open.
                if (!animatingPersonalGoals && !gambling && !appraising)
                {
                    audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
                    interactionMenus[i].SetActive(false);
                    verticalArrow.SetActive(false);
                    SetButton(null);
                    //The recipe book hid the kitchen counter's ingredients
                    if (curHouse == 20 && isIndoor)
                    {
                        menuActiveIngredients.SetActive(true);
                    }
                    StartCoroutine(DelayedSetInteracting());
                }
                return;
            }
        }

        //Nothing open: the main menu
        if (!interacting && !talking && !menuOpen && !inEditMode && !fishing && !menuUnlock.activeSelf && !menuKeyboard.activeSelf)
        {
            audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);
            menuOpen = true;
            menuMain.SetActive(true);
            SetButton(bInventory);
        }
    }

    // ---------------------------------------------------------------------------------------------
    // Unlock window
    // ---------------------------------------------------------------------------------------------
    //id: < 1000 build items and tools (discoverLevel), 1000+ tarott cards, 5000+ farm animals
    private void Unlock(int id)
    {
        interacting = true;
        menuOpen = true;
        // The window can't be accepted until EnableAcceptUnlock sets this again 0.3 s later.
        canAcceptUnlock = false;
        audio.PlayOneShot(unlockSound, MenuScript.soundEffectsVolume);

        if (id >= 5000)
        {
            txtUnlock.text = "新动物！";
            txtUnlockName.text = GetFarmAnimalName(id - 5000);
            // Three animal ids share one sprite, e.g. id 5007 is animal 7 and uses sprite 2.
            unlockImage.sprite = animalSprite[(id - 5000) / 3];
        }
        else if (id >= 1000)
        {
            tarottUnlock[id - 1000] = 1;
            txtUnlock.text = "新卡牌！";
            // The name lookup is 1-based while tarottUnlock and the sprites are 0-based: id 1000
            // gives name 1 and index 0.
            txtUnlockName.text = GetTarottMonsterName(id - 1000 + 1);
            unlockImage.sprite = tarottMonsterSprite[id - 1000];
        }
        else
        {
            // Only raises an undiscovered item to 1. A higher level already reached is kept.
            if (discoverLevel[id] == 0)
            {
                discoverLevel[id] = 1;
            }
            if (id >= 720 && id < 735)
            {
                //720 gloves, 723 pickaxe, 726 axe, 729 bug net, 732 fishing rod: novice, silver, golden
                toolLevel[(id - 720) / 3] = Mathf.Max(toolLevel[(id - 720) / 3], (id - 720) % 3 + 1);
                txtUnlock.text = "新工具！";
            }
            else
            {
                txtUnlock.text = "新蓝图！";
            }
            txtUnlockName.text = GetBuildItemName(id);
            unlockImage.sprite = buildIconSprite[id];
        }

        menuUnlock.SetActive(true);
        StartCoroutine(EnableAcceptUnlock());
    }

    private IEnumerator EnableAcceptUnlock()
    {
        yield return new WaitForSeconds(0.3f);
        canAcceptUnlock = true;
    }

    private void AskMiniQuestion(string s, int type)
    {
        answeringMiniQuestion = true;
        interacting = true;
        miniQuestionType = type;
        txtQuestionDestroy.text = s;
        buttonYes.SetActive(true);
        buttonNo.SetActive(true);
        panelMiniQuestion.SetActive(true);
        StartCoroutine(DelayedSetButton(buttonYes));
    }

    // ---------------------------------------------------------------------------------------------
    // Talking
    // ---------------------------------------------------------------------------------------------
    private string TownName()
    {
        return MenuScript.townName;
    }

    private string Name()
    {
        return MenuScript.playerName;
    }

    //The interact menu's Talk button, and the talk that a cutscene starts with whoever stands in front of the player
    public void Talk()
    {
        GameObject g = adjacentObj[facingDir];
        string name = g.name;
        // These tags replace the object's own name as the talk key.
        if (g.tag == "gobby")
        {
            name = "Gobby";
        }
        else if (g.tag == "gobbyTraveler")
        {
            name = "Gobby Traveler";
        }
        else if (g.tag == "gobbyMerchant")
        {
            name = "Gobby Merchant";
        }
        menuInteract.SetActive(false);
        talking = true;
        tdc = 0;
        NPCScript npc = g.GetComponent<NPCScript>();
        if (npc != null)
        {
            npc.Random_Look = false;
        }
        // DontRequireReceiver lets objects without a FacePlayer method be talked to without an
        // error.
        g.SendMessage("FacePlayer", playerTransform.position, SendMessageOptions.DontRequireReceiver);
        BeginTalk(name);
    }

    //The interact menu's Compliment (Flirt, Date) and Hang Out buttons
    public void Compliment()
    {
        menuInteract.SetActive(false);
        talking = true;
        complimenting = true;
        tdc = 0;
        BeginComplimentTalk(adjacentObj[facingDir].name);
    }

    public void Hangout()
    {
        hangOutObj = adjacentObj[facingDir];
        curTownsfolkHangingOutName = hangOutObj.name;
        curTownsfolkHangingOutId = GetTownsfolkID(curTownsfolkHangingOutName);
        // Cleared as soon as the hangout talk starts, not when it ends.
        canHangOutToday = false;
        menuInteract.SetActive(false);
        talking = true;
        tdc = 0;
        BeginHangoutTalk(curTownsfolkHangingOutName);
    }

    private void TalkToSpecificTownsfolk(string name)
    {
        menuInteract.SetActive(false);
        talking = true;
        tdc = 0;
        BeginTalk(name);
    }

    // ---------------------------------------------------------------------------------------------
    // Hanging out
    // ---------------------------------------------------------------------------------------------
    //The townsfolk steps out of the scene for a cutscene; QuickResumeHangout brings them back beside the player
    private void QuickStopHangout()
    {
        hangOutObj.SetActive(false);
    }

    private void QuickResumeHangout()
    {
        hangOutObj.SetActive(true);
        // Moved before the message so the position it reports matches where the object now stands.
        hangOutObj.transform.position = playerTransform.position;
        // Unlike FacePlayer, these messages require a receiver, so hangOutObj must have
        // LastPosition and StopHangout handlers.
        hangOutObj.SendMessage("LastPosition", playerTransform.position);
    }

    private void StopHangout()
    {
        hangingOut = false;
        // Reactivated here in case QuickStopHangout hid it during a cutscene.
        hangOutObj.SetActive(true);
        playerController.StopHangout();
        hangOutObj.SendMessage("StopHangout");
    }

    //The townsfolk level from which they live in town: hangouts and event talks
    private int GetTownsfolkHangoutThreshold(int id)
    {
        // Ids not listed, 12 among them, get 99.
        int level = 99;
        switch (id)
        {
            case 1: level = 6; break;   //Willow
            case 2: level = 5; break;   //Dalton
            case 3: level = 3; break;   //Dudley
            case 4: level = 5; break;   //Laura
            case 5: level = 3; break;   //Bubsy
            case 6: level = 7; break;   //Ash
            case 7: level = 8; break;   //Lilith
            case 8: level = 10; break;  //Zana
            case 9: level = 3; break;   //Terric
            case 10: level = 9; break;  //Mel
            case 11: level = 18; break; //Maximilian
            case 13: level = 8; break;  //Stranger
        }
        return level;
    }

    // ---------------------------------------------------------------------------------------------
    // Interactables
    // ---------------------------------------------------------------------------------------------
    private void Calendar()
    {
        audio.PlayOneShot(paperSound, MenuScript.soundEffectsVolume);
        txtCalendarTitle.text = GetSeasonName(season) + ", Year " + year;
        for (int i = 0; i < 28; i++)
        {
            // calendarEvents is flat with 28 days per season: season 2, day index 4 reads entry
            // 60. 0 means no event, and any other value picks the sprite.
            int e = calendarEvents[season * 28 + i];
            calendarObj[i].SetActive(e > 0);
            if (e > 0)
            {
                calendarObj[i].GetComponent<Image>().sprite = calendarEventSprite[e];
            }
        }
        // Day of year is 1-based. Day 31 in season 1 gives 31 - 1 - 28 = 2, the third button. The
        // day must lie inside the current season, or bCalendar is indexed out of range.
        int today = GetDayOfYear() - 1 - season * 28;
        curAudioCounter = 0;
        HoverCalendar(today);
        menuCalendar.SetActive(true);
        SetButton(bCalendar[today]);
    }

    //A day's button on the calendar: the pointer moves to it and names that day's event
    public void HoverCalendar(int i)
    {
        HoverAudio();
        calendarPointer.transform.position = bCalendar[i].transform.position;
        txtCalendarSelectedEvent.text = GetEventName(calendarEvents[season * 28 + i]);
    }

    private void AirBalloonMenu()
    {
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        txtAirBalloonTownName.text = TownName();
        //The balloon's 3rd, 6th and 10th star open Deluca, the Grand Library and the Master Forge
        int level = GetUpgradeLevelAndRemainder(structureUpgradeEXP[28])[0];
        bDestination[1].SetActive(level >= 3);
        bDestination[4].SetActive(level >= 6);
        bDestination[5].SetActive(level >= 10);
        menuAirBalloon.SetActive(true);
        SetButton(bDestination[0]);
    }

    //The destinations in the order of bDestination
    public void SelectDestination(int a)
    {
        string[] destination = { "Town", "Deluca", "Forest Entrance", "Cavern Entrance", "Grand Library", "Master Forge" };
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        menuAirBalloon.SetActive(false);
        TravelToLocation(destination[a]);
    }

    private void Bed()
    {
        AskMiniQuestion("要睡觉了吗？", 0);
    }

    //Seat ids as PlayerController plays them: 0 = seated facing down
    private void SitOnBench()
    {
        SitOnChair(0);
    }

    //Town wishes are made from the mayor's chair in my office
    private void SitInMayorsChair()
    {
        SitOnChair(0);
        RefreshTownWishes();
        menuTownWishes.SetActive(true);
    }

    private void TownBeauty()
    {
        audio.PlayOneShot(paperSound, MenuScript.soundEffectsVolume);
        oldTownBeautyLvl = townBeautyLvl;
        txtTownBeautyLvl.text = townBeautyLvl.ToString();
        txtTownBeautyTag.text = GetTownBeautyTag(townBeautyLvl);
        SetBeautyFlowers(townBeautyLvl);
        panelTownBeauty.SetActive(false);
        menuOldTownBeauty.SetActive(false);
        bAppraise.SetActive(true);
        menuTownBeauty.SetActive(true);
        SetButton(bAppraise);
    }

    //What the town holds, against the limits the build menu keeps
    private void TownBeauty2()
    {
        audio.PlayOneShot(paperSound, MenuScript.soundEffectsVolume);
        txtTownObjectsName.text = TownName();
        txtTownObjects.text = "Houses: " + GetTotalHouses()
            + "\nStructures: " + GetTotalStructures()
            + "\nTrees: " + GetTotalTrees()[0] + "/30"
            + "\nOres: " + GetTotalOres()[0] + "/30"
            + "\nFruits: " + GetTotalFruitTrees()[0] + "/" + (6 + townWishLevel[0] * 2)
            + "\nCrops: " + GetTotalCrops()[0] + "/" + (6 + townWishLevel[1] * 2)
            + "\nDecor: " + GetTotalTownDecor()[0] + "/" + (15 + townWishLevel[5] * 5);
        menuTownBeauty2.SetActive(true);
    }

    private void DisableMoveArrows()
    {
        for (int i = 0; i < moveArrowObj.Length; i++)
        {
            moveArrowObj[i].SetActive(false);
        }
        longMoveArrowObj.SetActive(false);
    }

    // ---------------------------------------------------------------------------------------------
    // Refresh
    // ---------------------------------------------------------------------------------------------
    //dew holds actualDew at once; the number shown counts towards it
    private void RefreshDew()
    {
        int shownDew = dew;
        dew = actualDew;
        if (!refreshingDew)
        {
            StartCoroutine(RefreshDew2(shownDew));
        }
    }

    private IEnumerator RefreshDew2(int shownDew)
    {
        refreshingDew = true;
        dewdropAnim.Play();
        // The loop compares against dew on each pass, so a RefreshDew during the count retargets
        // this run instead of starting a second one.
        while (shownDew != dew)
        {
            // Each step is a tenth of the remaining gap, at least 1, so the count never
            // overshoots. Example: 0 to 250 goes 25, 47, 67, and so on, every 0.02 s.
            int step = Mathf.Max(1, Mathf.Abs(dew - shownDew) / 10);
            shownDew += dew > shownDew ? step : -step;
            txtDew.text = shownDew.ToString();
            yield return new WaitForSeconds(0.02f);
        }
        txtDew.text = dew.ToString();
        // The inventory's figure changes only once the count has finished.
        txtInventoryDew.text = dew.ToString();
        refreshingDew = false;
    }

    //Page a (top button a) holds the items a*40 .. a*40+39; page 9 is the tools
    private void RefreshInventory()
    {
        panelTools.SetActive(false);
        panelInventoryIcons.SetActive(true);
        int slot = 0;
        // Items with zero quantity are skipped, so the shown slots are packed to the front.
        // inventorySlotObj needs a slot for every owned item on the page, up to 40.
        for (int id = curInventoryPage * 40; id < curInventoryPage * 40 + 40; id++)
        {
            if (inventory[id] > 0)
            {
                inventorySlotObj[slot].SetActive(true);
                inventorySprite[slot].sprite = itemSprite[id];
                txtInventoryQ[slot].text = inventory[id].ToString();
                slot++;
            }
        }
        // Hides the slots left over from a page that had more items.
        for (; slot < inventorySlotObj.Length; slot++)
        {
            inventorySlotObj[slot].SetActive(false);
        }
    }

    private void RefreshPlayer()
    {
        playerSkin.sprite = skinSprite[0];
        playerHair.sprite = hairSprite[0];
        playerOutfit.sprite = outfitSprite[0];
        SetSpriteIndex(0);
    }

    // ---------------------------------------------------------------------------------------------
    // Names
    // ---------------------------------------------------------------------------------------------
    //day 1 = Monday
    private string GetDayName(int a)
    {
        // Values outside 1..7 give an empty name, as do unlisted values in the switches below.
        string dayName = string.Empty;
        switch (a)
        {
            case 1: dayName = "Monday"; break;
            case 2: dayName = "Tuesday"; break;
            case 3: dayName = "Wednesday"; break;
            case 4: dayName = "Thursday"; break;
            case 5: dayName = "Friday"; break;
            case 6: dayName = "Saturday"; break;
            case 7: dayName = "Sunday"; break;
        }
        return dayName;
    }

    private string GetSeasonName(int a)
    {
        string s = string.Empty;
        switch (a)
        {
            case 0: s = "Spring"; break;
            case 1: s = "Summer"; break;
            case 2: s = "Autumn"; break;
            case 3: s = "Winter"; break;
        }
        return s;
    }

    private string GetHobbyName(int a)
    {
        string s = string.Empty;
        switch (a)
        {
            case 0: s = "Gathering"; break;
            case 1: s = "Mining"; break;
            case 2: s = "Woodcutting"; break;
            case 3: s = "Bug Catching"; break;
            case 4: s = "Fishing"; break;
            case 5: s = "Farming"; break;
            case 6: s = "Cooking"; break;
            case 7: s = "Crafting"; break;
            case 8: s = "Merchanting"; break;
            case 9: s = "Tarott Monster"; break;
        }
        return s;
    }

    //Score events carry their own name; 121..139: a date with that townsfolk
    private string GetEventName(int id)
    {
        string s = string.Empty;
        // A score event with the same id wins over the date range and the fixed events below.
        // Example: 125 is a date with townsfolk 5. Any other id gives an empty name.
        ScoreEvent e = GetScoreEvent(id);
        if (e != null)
        {
            s = e.name;
        }
        else if (id > 120 && id < 140)
        {
            s = "与" + GetTownsfolkName(id - 120) + "约会";
        }
        else if (id == 1)
        {
            s = "农民节";
        }
        else if (id == 2)
        {
            s = "黑暗物质日";
        }
        return s;
    }

    private string GetIndoorName(int houseNum)
    {
        if (houseNum < 20)
        {
            // Houses below 20 map to build item 120 + houseNum, and from 20 on to 140 + houseNum:
            // house 5 is item 125, house 20 is item 160.
            return GetBuildItemName(120 + houseNum) + " Indoor";
        }
        return GetBuildItemName(140 + houseNum) + " Indoor";
    }

    private string GetInventoryTopButtonName(int a)
    {
        string s = string.Empty;
        switch (a)
        {
            case 0: s = "Earth"; break;
            case 1: s = "Wood & Plank"; break;
            case 2: s = "Ore & Brick"; break;
            case 3: s = "Fruit & Crop"; break;
            case 4: s = "Fish"; break;
            case 5: s = "Bug"; break;
            case 6: s = "Misc"; break;
            case 7: s = "Misc 2"; break;
            case 8: s = "Key Items"; break;
            case 9: s = "Tools"; break;
        }
        return s;
    }

    //The player's type, chosen at character creation
    private string GetPersonalityText()
    {
        string s = string.Empty;
        switch (MenuScript.curType)
        {
            case 0: s = "对一切都充满好奇的英雄。"; break;
            case 1: s = "心地善良的英雄。"; break;
            case 2: s = "爱搞恶作剧的英雄。"; break;
            case 3: s = "富有创造力的英雄。"; break;
            case 4: s = "对谁都很友好的英雄。"; break;
            case 5: s = "伶牙俐齿的英雄。"; break;
            case 6: s = "海盗出身的英雄。"; break;
            case 7: s = "热爱读书的英雄。"; break;
        }
        return s;
    }
}
