/*
 * Handles the quest board and the museum, plus moving the player between indoor and outdoor
 * scenes. Quests live in three parallel slot arrays (type, townsfolk, id, target quantity,
 * completed quantity). GenerateQuest fills a slot, RefreshQuestBoard draws all slots, and
 * ClaimQuestReward clears a slot and advances a bonus bar that spawns chests each time it fills.
 * Museum stands map the current room to a block of item ids in museumDonatedItem and inventory.
 * Door and stair coroutines fade out, swap which interior objects are active, move the player, and
 * restore the camera and the interacting flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Returns the outdoor spot in front of building a, offset right and down from its transform.
    /// Houses 0–19 use +0.1 x, and 20–39 use +0.2 except 22, 25, 27, 29 and 31, which use +0.1. Ids
    /// 40–43 are the casino, pet rescue, card shop and auction house. Any other id returns the zero
    /// vector. The z value is the offset y times 0.001, the same y-to-z scheme this file uses when
    /// placing the player.
    /// </summary>
    Vector3 GetOutsidePos(int a)
    {
        Vector3 pos = new Vector3();
        if (a < 20)
        {
            pos = new Vector3(townsfolkHouseObj[a].transform.position.x + 0.1f, townsfolkHouseObj[a].transform.position.y - 0.1f, (townsfolkHouseObj[a].transform.position.y - 0.1f) * .001f);
        }
        else if (a < 40)
        {
            if(a == 25 || a == 22 || a == 27 || a == 29 || a == 31)
                pos = new Vector3(townsfolkHouseObj[a].transform.position.x + 0.1f, townsfolkHouseObj[a].transform.position.y - 0.1f, (townsfolkHouseObj[a].transform.position.y - 0.1f) * .001f);
            else
                pos = new Vector3(townsfolkHouseObj[a].transform.position.x + 0.2f, townsfolkHouseObj[a].transform.position.y - 0.1f, (townsfolkHouseObj[a].transform.position.y - 0.1f) * .001f);
        }
        else if (a == 40)
        {
            pos = new Vector3(casinoObj.transform.position.x + 0.2f, casinoObj.transform.position.y - 0.1f, (casinoObj.transform.position.y - 0.1f) * .001f);
        }
        else if (a == 41)
        {
            pos = new Vector3(petRescueObj.transform.position.x + 0.1f, petRescueObj.transform.position.y - 0.1f, (petRescueObj.transform.position.y - 0.1f) * .001f);
        }
        else if (a == 42)
        {
            pos = new Vector3(cardShopObj.transform.position.x + 0.1f, cardShopObj.transform.position.y - 0.1f, (cardShopObj.transform.position.y - 0.1f) * .001f);
        }
        else if (a == 43)
        {
            pos = new Vector3(auctionHouseObj.transform.position.x + 0.2f, auctionHouseObj.transform.position.y - 0.1f, (auctionHouseObj.transform.position.y - 0.1f) * .001f);
        }
        return pos;
    }

    IEnumerator GoOutside2()
    {
        // Waits 0.1s for the door sound, then waits 0.4s while faded out so the scene swap below
        // happens off-screen.
        audio.PlayOneShot(doorSound,MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.1f);
        FadeOutFast();
        yield return new WaitForSeconds(0.4f);

        // Houses 22 and 27 are the only ones whose exit hides menuSaw.
        if (curHouse == 22 || curHouse == 27)
            menuSaw.SetActive(false);

        nightLightObj.SetActive(false);
        dayLightObj.SetActive(false);
        // The night light turns on once dayEXP is within 20 of maxDayEXP. For example, with a
        // maxDayEXP of 100, a dayEXP of 80 or more picks night.
        if(dayEXP >= maxDayEXP - 20)
            nightLightObj.SetActive(true);
        else
            dayLightObj.SetActive(true);

        menuTop.SetActive(true);

        Vector3 newOutsidePos = GetOutsidePos(curHouse);

        panelLocation.SetActive(false);
        // PlayerController.pos, the debug square and the transform are all set to the same spot,
        // with z derived from y, so they stay in sync after the jump.
        PlayerController.pos = new Vector2(newOutsidePos.x, newOutsidePos.y);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = new Vector3(newOutsidePos.x, newOutsidePos.y, newOutsidePos.y * .001f);
        // The camera sits 1 unit above the player outdoors, while OpenDoorFast places it 1 unit
        // below indoors.
        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 1, -5);

        if (hangingOut)
            QuickResumeHangout();

        // Mirrors the id ranges of GetOutsidePos and OpenDoorFast, so it hides whichever interior
        // OpenDoorFast showed for curHouse.
        if (curHouse < 40)
            IndoorParentObj[curHouse].SetActive(false);
        else if (curHouse == 40)
            casinoIndoorObj.SetActive(false);
        else if (curHouse == 41)
            petRescueIndoorObj.SetActive(false);
        else if (curHouse == 42)
            cardShopIndoorObj.SetActive(false);
        else if (curHouse == 43)
            auctionHouseIndoorObj.SetActive(false);

        menuActiveIngredients.SetActive(false);
        FadeInFast();
        yield return new WaitForSeconds(0.15f);

        // The location panel appears only when the town has a name.
        if (MenuScript.townName != string.Empty)
            ShowLocationPanel(MenuScript.townName);

        // Runs after the fade-in, with the player already outside, so the raycast finds the door
        // at the new position.
        CloseDoorBehindPlayer();
        isIndoor = false;

        // While the first cutscene is unplayed, interacting stays true here and WillowCutscene
        // starts. Otherwise control returns to the player.
        if(cutsceneLevel[0] == 0)
            StartCoroutine(WillowCutscene());
        else
            interacting = false;
    }

    /// <summary>
    /// Picks uniformly from 28 fixed item ids: 120–127 and 140–147, then 40–42, 60–62, 80–82 and
    /// 100–102. The list is built the same way each call, so the result never depends on game
    /// state.
    /// </summary>
    int GetRandomAvailableItem()
    {
        List<int> itemIdList = new List<int>();
        //for insects
        for (int i = 0; i <= 7; i++)
        {
            itemIdList.Add(120 + i);
            itemIdList.Add(140 + i);
        }
        //for mining, fishing, and logging
        for (int i = 0; i <= 2; i++)
        {
            itemIdList.Add(40 + i);
            itemIdList.Add(60 + i);
            itemIdList.Add(80 + i);
            itemIdList.Add(100 + i);
        }
        int id = 0;
        if (itemIdList.Count > 0)
            id = itemIdList[Random.Range(0, itemIdList.Count)];
        return id;
    }

    /// <summary>
    /// Builds a combined recipe id as tool × 40 + index: bubble pot 0–39, sizzle pan 40–79, chop
    /// board 80–119. For example, sizzle pan recipe 5 becomes 45. Returns 0 when nothing is
    /// unlocked.
    /// </summary>
    int GetRandomRecipeAlreadyUnlocked()
    {
        List<int> recipeIdList = new List<int>();
        for (int i = 0; i < 40; i++)
        {
            if (bubblePotRecipeUnlocked[i] != 0)
                recipeIdList.Add(i);
            if (sizzlePanRecipeUnlocked[i] != 0)
                recipeIdList.Add(i + (1 * 40));
            if (chopBoardRecipeUnlocked[i] != 0)
                recipeIdList.Add(i + (2 * 40));
        }
        int id = 0;
        if (recipeIdList.Count > 0)
            id = recipeIdList[Random.Range(0, recipeIdList.Count)];
        return id;
    }

    /// <summary>
    /// Opening the board clears all three pending-activation flags and hides the board's
    /// exclamation mark.
    /// </summary>
    void QuestBoard()
    {
        for (int i = 0; i < 3; i++)
        {
            questNeedToActivate[i] = 0;
            DisableQuestExcla();
        }
        RefreshQuestBoard();
        menuQuestBoard.SetActive(true);
        // Focuses the first claimable quest, if any, so it can be claimed right away.
        for(int i = 0; i < 3; i++)
        {
            if(questType[i] != 0 && questQCompleted[i] >= questQ[i])
            {
                SetButton(bQuest[i]);
                break;
            }
        }
    }

    /// <summary>
    /// Draws the three slots: type 0 hides the slot, a finished quest shows the dewdrop reward with
    /// a full green bar, and an unfinished one shows its icon, text and progress.
    /// </summary>
    void RefreshQuestBoard()
    {
        for (int i = 0; i < 3; i++)
        {
            if(questType[i] == 0)
            {
                bQuest[i].SetActive(false);
            }
            else
            {
                if(questQCompleted[i] >= questQ[i])
                {
                    // Caps the completed count at the target so overshooting progress still shows
                    // as exactly full.
                    questQCompleted[i] = questQ[i];
                    txtQuest[i].text = dialogue.GetQuestText(GetTownsfolkName(questTownsfolk[i]));
                    questIcon[i].sprite = dewdrop12;
                    questIcon[i].SetNativeSize();
                    questBar[i].localScale = new Vector2(1, 1);
                    questBar[i].GetComponent<Image>().sprite = barGreen;
                    txtQuestQ[i].text = "";
                }
                else
                {
                    questTownsfolkIcon[i].sprite = townsfolkSprite[questTownsfolk[i]];
                    if (questType[i] == 1)
                    {
                        questIcon[i].sprite = itemSprite[questId[i]];
                        txtQuest[i].text = dialogue.GetDeliveryText(GetTownsfolkName(questTownsfolk[i]), GetItemName(questId[i]));
                    }
                    else if (questType[i] == 2)
                    {
                        questIcon[i].sprite = hobbySprite[questId[i]];
                        txtQuest[i].text = dialogue.GetHobbyText(GetTownsfolkName(questTownsfolk[i]), questId[i], questQ[i]);
                    }
                    else if (questType[i] == 3)
                    {
                        questIcon[i].sprite = itemSprite[questId[i]];
                        txtQuest[i].text = dialogue.GetSellText(GetTownsfolkName(questTownsfolk[i]), GetItemNamePlural(questId[i]), questQ[i]);
                    }
                    else if (questType[i] == 4)
                    {
                        questIcon[i].sprite = recipeSprite[questId[i]];
                        txtQuest[i].text = dialogue.GetFoodText(GetTownsfolkName(questTownsfolk[i]), GetRecipeName(questId[i]));
                    }
                    
                    questIcon[i].SetNativeSize();
                    float questPercent = 0;
                    // Guards the division. For example, 2 of 5 gives questPercent 0.4 and the bar
                    // scales to 0.4 width.
                    if (questQ[i] > 0)
                    {
                        questPercent = questQCompleted[i];
                        questPercent /= questQ[i];
                    }
                    txtQuestQ[i].text = questQCompleted[i] + "/" + questQ[i];
                    questBar[i].localScale = new Vector2(questPercent, 1);
                    questBar[i].GetComponent<Image>().sprite = barYellow;
                }
                bQuest[i].SetActive(true);
            }
        }

        // The empty loop subtracts 2 until q is below 2, so q becomes questsCompleted mod 2.
        // Halving it gives the bonus bar: 5 completed gives 1, so the bar is 0.5 full.
        float q = questsCompleted;
        for(; q >= 2; q -= 2)
        {

        }
        q /= 2;
        questBonusBar.localScale = new Vector2(q, 1);
    }

    /// <summary>
    /// Fills the given slot with a random quest. Random.Range(1, 5) gives a type from 1 to 4, and
    /// type 4 (food) drops to 3 (sell) when no recipe is unlocked.
    /// </summary>
    void GenerateQuest(int slot)
    {
        questType[slot] = Random.Range(1, 5);
        if (GetTotalRecipesUnlocked() == 0 && questType[slot] == 4)
            questType[slot] = 3;
        
        List<int> townsfolkIdList = new List<int>();
        // Candidates are townsfolk 1–19 with a level above 0 and a discoverLevel entry at id + 120
        // equal to 2.
        for (int i = 1; i < 20; i++)
        {
            if (townsfolkLevel[i] > 0 && discoverLevel[i + 120] == 2)
            {
                townsfolkIdList.Add(i);
            }
        }
        //if there are already other quests for the same townsfolk remove them from the list
        for (int i = 0; i < 3; i++)
        {
            // Each townsfolk holds at most one quest. The slot's own old townsfolk is excluded too
            // if it is still set.
            if(questTownsfolk[i] != 0)
            {
                for(int j = 0; j < townsfolkIdList.Count; j++)
                {
                    if (townsfolkIdList[j] == questTownsfolk[i])
                    {
                        townsfolkIdList.RemoveAt(j);
                        break;
                    }
                }
            }            
        }

        //pick a townsfolk
        if(townsfolkIdList.Count > 0)
        {
            questTownsfolk[slot] = townsfolkIdList[Random.Range(0, townsfolkIdList.Count)];

            //assign quest
            if(questType[slot] == 1)
            {
                questId[slot] = GetRandomAvailableItem();
                questQ[slot] = 1;
                questQCompleted[slot] = 0;
            }
            else if (questType[slot] == 2)
            {
                questId[slot] = Random.Range(0, 6);
                if(questId[slot] == 0 || questId[slot] == 1)
                    questQ[slot] = Random.Range(6, 11);
                else
                    questQ[slot] = Random.Range(3, 6);
                questQCompleted[slot] = 0;
            }
            else if (questType[slot] == 3)
            {
                questId[slot] = GetRandomAvailableItem();
                questQ[slot] = Random.Range(3, 6);
                questQCompleted[slot] = 0;
            }
            else if (questType[slot] == 4)
            {
                questId[slot] = GetRandomRecipeAlreadyUnlocked();
                questQ[slot] = 1;
                questQCompleted[slot] = 0;
            }
            

            // Marks the slot as new and lights the board's exclamation mark until QuestBoard is
            // opened.
            questNeedToActivate[slot] = 1;
            EnableQuestExcla();
            print("Generated Quest.    " + "questType: " + questType[slot] + "     questId: " + questId[slot] + "    questTownsfolk:" + questTownsfolk[slot] + "questQ:" + questQ[slot]);
        }
        else
        {
            print("Could not generate quest. Not enough Townsfolk available.");
            // With no eligible townsfolk, the slot becomes empty (type 0) and RefreshQuestBoard
            // hides it.
            questType[slot] = 0;
        }
    }

    /// <summary>
    /// SendMessage goes to the board object only if it is assigned. Its script receives
    /// EnableExcla, and DisableExcla below.
    /// </summary>
    void EnableQuestExcla()
    {
        if(questBoardObj != null)
        {
            questBoardObj.SendMessage("EnableExcla");
        }
    }

    void DisableQuestExcla()
    {
        if (questBoardObj != null)
        {
            questBoardObj.SendMessage("DisableExcla");
        }
    }

    /// <summary>
    /// Acts only on finished quests: it pays 20 dewdrops and empties the slot. The board is redrawn
    /// before questsCompleted is incremented, so the bonus bar still shows the old fraction and
    /// AnimateQuest grows it from there.
    /// </summary>
    public void ClaimQuestReward(int a)
    {
        if(questQCompleted[a] >= questQ[a])
        {
            AddDewdrops(20);
            DeleteQuest(a);
            RefreshQuestBoard();
            SetButton(null);
            questsCompleted++;
            StartCoroutine(AnimateQuest());
        }        
    }

    /// <summary>
    /// Grows the bonus bar by 0.5 in steps of 0.01 every 0.01s, about 50 steps, ticking a sound
    /// every third step. The last scale written is one step short of the end, so a bar going from
    /// 0.5 toward 1 stops near 0.99, and the 0.98 check treats that as full.
    /// </summary>
    IEnumerator AnimateQuest()
    {
        float startX = questBonusBar.localScale.x;
        float endX = questBonusBar.localScale.x + 0.5f;
        int counter = 0;
        while (startX < endX)
        {
            questBonusBar.localScale = new Vector2(startX, 1);
            startX += 0.01f;
            if(counter % 3 == 0)
                audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
            counter++;
            yield return new WaitForSeconds(0.01f);
        }
        if(questBonusBar.localScale.x >= 0.98f)
        {
            // A full bar snaps to 1 and triggers the chest reward. Otherwise focus moves to the
            // next claimable quest.
            questBonusBar.localScale = new Vector2(1, 1);          
            StartCoroutine(BonusQuestReward());
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                if (questType[i] != 0 && questQCompleted[i] >= questQ[i])
                {
                    SetButton(bQuest[i]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Maps a game stat id to its display name. Ids 19–21 and any unlisted id return an empty
    /// string.
    /// </summary>
    string GetGameStatName(int id)
    {
        string name = string.Empty;
        switch (id)
        {
            case 0:
                name = "遇到镇民";
                break;
            case 1:
                name = "行走步数";
                break;
            case 2:
                name = "物品收集";
                break;
            case 3:
                name = "开采矿石";
                break;
            case 4:
                name = "砍伐树木";
                break;
            case 5:
                name = "捕获虫子";
                break;
            case 6:
                name = "钓鱼";
                break;
            case 7:
                name = "收获作物";
                break;
            case 8:
                name = "烹饪菜肴";
                break;
            case 9:
                name = "制作物品";
                break;
            case 10:
                name = "售出物品";
                break;
            case 11:
                name = "完成任务";
                break;
            case 12:
                name = "博物馆捐赠";
                break;
            case 13:
                name = "解锁蓝图";
                break;
            case 14:
                name = "小镇愿望";
                break;
            case 15:
                name = "获得露珠";
                break;
            case 16:
                name = "建筑捐赠";
                break;
            case 17:
                name = "经历事件";
                break;
            case 18:
                name = "收集卡牌";
                break;
            case 19:
                name = string.Empty;
                break;
            case 20:
                name = string.Empty;
                break;
            case 21:
                name = string.Empty;
                break;
        }
        return name;
    }

    /// <summary>
    /// Places one Fancy Chest prefab from Resources at a random open space and parents it under the
    /// main town object.
    /// </summary>
    void SpawnFancyChest()
    {
        List<Vector3> spawnPosList = GetOpenSpaces();
        int rand = Random.Range(0, spawnPosList.Count);
        GameObject newObject = Instantiate(Resources.Load<GameObject>("Object/Fancy Chest"), spawnPosList[rand], Quaternion.identity);
        newObject.name = "Fancy Chest";
        newObject.transform.SetParent(mainTownObj.transform);
    }

    /// <summary>
    /// Closes the board, then spawns 1–3 chests, since Random.Range(1, 4) excludes 4. Each chest
    /// gets a fade-out, a camera pan to a random open space, and a pause.
    /// </summary>
    IEnumerator BonusQuestReward()
    {

        menuQuestBoard.SetActive(false);
        yield return new WaitForSeconds(0.2f);

        //anim is complete, spawn chests
        List<Vector3> spawnPosList = GetOpenSpaces();
        int chestCount = Random.Range(1, 4);
        for (int i = 0; i < chestCount; i++)
        {
            int rand = Random.Range(0, spawnPosList.Count);
            FadeOutFast();
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(FocusCameraOnPos(spawnPosList[rand]));
            yield return new WaitForSeconds(0.1f);
            FadeInFast();

            yield return new WaitForSeconds(0.75f);
            GameObject g = Instantiate(Resources.Load<GameObject>("Object/Fancy Chest"), spawnPosList[rand], Quaternion.identity);
            g.name = "Fancy Chest";
            g.transform.SetParent(mainTownObj.transform);
            yield return new WaitForSeconds(0.75f);
            // Removing the used spot keeps later chests of this reward from landing on the same
            // spot.
            spawnPosList.RemoveAt(rand);
        }

        //anim is done, go back to the quest board
        FadeOutFast();
        yield return new WaitForSeconds(0.4f);
        // Returns the camera to the player, then reopens the board only if another quest is
        // claimable. Otherwise control goes back to the player.
        CameraScript.followingPlayer = true;
        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y, -5);
        FadeInFast();
        for (int i = 0; i < 3; i++)
        {
            if (questType[i] != 0 && questQCompleted[i] >= questQ[i])
            {
                menuQuestBoard.SetActive(true);
                SetButton(bQuest[i]);
                break;
            }
        }
        if(!menuQuestBoard.activeSelf)
            interacting = false;
    }

    /// <summary>
    /// Type 0 is what marks a slot as empty for RefreshQuestBoard and GenerateQuest. The activation
    /// flag is left as is.
    /// </summary>
    void DeleteQuest(int slot)
    {
        questType[slot] = 0;
        questTownsfolk[slot] = 0;
        questId[slot] = 0;
        questQ[slot] = 0;
        questQCompleted[slot] = 0;
    }

    /// <summary>
    /// Tests a point 0.05 above the player's feet. A zero-length Physics2D raycast with mask 1
    /// &lt;&lt; 16 returns a layer-16 collider covering that point, and that object gets CloseDoor.
    /// </summary>
    void CloseDoorBehindPlayer()
    {
        Vector2 pos = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f + 0.1f);
        RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero, 0, 1 << 16);
        if (hit)
        {
            hit.transform.gameObject.SendMessage("CloseDoor");
        }
    }

    /// <summary>
    /// Returns the spot outside the current museum room's door. Rooms 0–3 and 4–7 share the x
    /// values 114.5, 114.8, 115.2 and 115.5, with the same y. Any other room gives the origin.
    /// </summary>
    Vector3 GetMuseumMidRoomPos()
    {
        Vector3 pos = new Vector3(0, 0, 0);
        switch (curMuseumRoom)
        {
            case 0:
                pos = new Vector3(114.5f, 3.6f, 0 + (0.36f * 0.001f));
                break;
            case 1:
                pos = new Vector3(114.8f, 3.6f, 0 + (0.36f * 0.001f));                
                break;
            case 2:
                pos = new Vector3(115.2f, 3.6f, 0 + (0.36f * 0.001f));
                break;
            case 3:
                pos = new Vector3(115.5f, 3.6f, 0 + (0.36f * 0.001f));
                break;
            case 4:
                pos = new Vector3(114.5f, 3.6f, 0 + (0.36f * 0.001f));
                break;
            case 5:
                pos = new Vector3(114.8f, 3.6f, 0 + (0.36f * 0.001f));
                break;
            case 6:
                pos = new Vector3(115.2f, 3.6f, 0 + (0.36f * 0.001f));
                break;
            case 7:
                pos = new Vector3(115.5f, 3.6f, 0 + (0.36f * 0.001f));
                break;
        }
        return pos;
    }

    void OpenDoorFast(int curHouseNum)
    {
        // House 0 is the player's own house, so it is the only one that sets inMyHouse.
        curHouse = curHouseNum;

        if (curHouse == 0)
            inMyHouse = true;
        else
            inMyHouse = false;
        dayLightObj.SetActive(false);
        nightLightObj.SetActive(false);

        if(curHouseNum < 40)
            IndoorParentObj[curHouseNum].SetActive(true);
        else if (curHouseNum == 40)
            casinoIndoorObj.SetActive(true);
        else if (curHouseNum == 41)
            petRescueIndoorObj.SetActive(true);
        else if (curHouseNum == 42)
            cardShopIndoorObj.SetActive(true);
        else if (curHouseNum == 43)
            auctionHouseIndoorObj.SetActive(true);

        //if its the museum outside, determine whether to open the main door or the wing door
        
        if(curHouseNum == 21)
        {
            // The museum (house 21) picks its view from the player's height: y 2.8–4 shows the mid
            // hall of the current wing, and y 5.8–7 shows an exhibit room. In both cases the main
            // interior is hidden again.
            if (playerTransform.position.y > 2.8f && playerTransform.position.y < 4)
            {
                if (curMuseumWing == 1)
                    museumMidLeftObj.SetActive(true);
                else
                    museumMidRightObj.SetActive(true);
                museumRoomObj.SetActive(false);

                IndoorParentObj[curHouseNum].SetActive(false);
            }
            else if (playerTransform.position.y > 5.8f && playerTransform.position.y < 7)
            {
                museumRoomObj.SetActive(true);

                IndoorParentObj[curHouseNum].SetActive(false);
            }
            // The front-room stands are redrawn only in room 0 below y 3. All other cases redraw
            // the exhibit stands.
            if (curMuseumRoom == 0 && playerTransform.position.y < 3)
                RefreshMuseumFrontRoom();
            else
                RefreshMuseumRoom();
        }
        else if(curHouseNum == 20)
        {
            RefreshActiveIngredients();
            menuActiveIngredients.SetActive(true);
        }        

        //camera follow player slightly closer
        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y - 1, -5);
        // Both isIndoor and interacting are set without any fade, which is what makes this the
        // fast path.
        isIndoor = true;
        interacting = false;
    }

    /// <summary>
    /// Stair a = 1 leads to the left wing's mid hall at x 115.4, and a = 2 to the right wing's at x
    /// 114.6. Both set curMuseumWing, which LeaveMuseumRoom and OpenDoorFast read.
    /// goingThroughStairs and interacting are held for the whole transition.
    /// </summary>
    IEnumerator GoUpStairsMuseum(int a)
    {
        goingThroughStairs = true;
        interacting = true;
        FadeOutFast();
        // PlayerController.pos is nudged upward before the swap and again after the fade-in, while
        // the transform itself jumps only once.
        PlayerController.pos = new Vector2(playerTransform.position.x, playerTransform.position.y + 0.3f);
        yield return new WaitForSeconds(0.2f);
        if (a == 1)
        {
            Vector3 newPos = new Vector3(115.4f, 3f, 0.03f);
            museumRoomObj.SetActive(false);
            IndoorParentObj[21].SetActive(false);
            museumMidLeftObj.SetActive(true);
            museumMidRightObj.SetActive(false);
            PlayerController.pos = newPos;
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            curMuseumWing = 1;
            
        }
        else if (a == 2)
        {
            Vector3 newPos = new Vector3(114.6f, 3f, 0.03f);
            museumRoomObj.SetActive(false);
            IndoorParentObj[21].SetActive(false);
            museumMidRightObj.SetActive(true);
            PlayerController.pos = newPos;
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;            
            curMuseumWing = 2;
        }
        yield return new WaitForSeconds(0.15f);
        FadeInFast();
        PlayerController.pos = new Vector2(playerTransform.position.x, playerTransform.position.y + 0.1f);
        yield return new WaitForSeconds(0.2f);
        interacting = false;
        goingThroughStairs = false;
    }

    /// <summary>
    /// Both stairs land at y 0.8 under the stair they came from (x 115.4 or 114.6). They reopen the
    /// main interior and hide every upper room.
    /// </summary>
    IEnumerator GoDownStairsMuseum(int a)
    {
        goingThroughStairs = true;
        interacting = true;
        FadeOutFast();
        yield return new WaitForSeconds(0.3f);
        if (a == 1)
        {
            Vector3 newPos = new Vector3(115.4f, 0.8f, 0.008f);
            PlayerController.pos = newPos;
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            museumRoomObj.SetActive(false);
            IndoorParentObj[21].SetActive(true);
            museumMidLeftObj.SetActive(false);
            museumMidRightObj.SetActive(false);
        }
        else if (a == 2)
        {
            Vector3 newPos = new Vector3(114.6f, 0.8f, 0.008f);
            PlayerController.pos = newPos;
            debugSquare.position = PlayerController.pos;
            playerTransform.position = PlayerController.pos;
            museumRoomObj.SetActive(false);
            IndoorParentObj[21].SetActive(true);
            museumMidLeftObj.SetActive(false);
            museumMidRightObj.SetActive(false);
        }
        // The front room is refreshed, which also resets curMuseumRoom to 0 and sets the east-wing
        // blocker and the researcher chest.
        RefreshMuseumFrontRoom();
        curMuseumRoom = 0;
        FadeInFast();
        PlayerController.pos = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.3f);
        yield return new WaitForSeconds(0.4f);
        
        yield return new WaitForSeconds(0.1f);
        interacting = false;
        goingThroughStairs = false;
    }

    /// <summary>
    /// Gives the first item id for the current room: room 0 → 40, 1 → 80, 2 → 120, 3 → 140, 4 →
    /// 160, 5 → 200, 6 → 240, 7 → 280. Any other room gives 0.
    /// </summary>
    int GetMuseumStandBaseID()
    {
        int a = 0;
        switch (curMuseumRoom)
        {
            case 0:
                a = (1 * 40);
                break;
            case 1:
                a = (2 * 40);
                break;
            case 2:
                a = (3 * 40);
                break;
            case 3:
                a = (3 * 40) + 20;
                break;
            case 4:
                a = (4 * 40);
                break;
            case 5:
                a = (5 * 40);
                break;
            case 6:
                a = (6 * 40);
                break;
            case 7:
                a = (7 * 40);
                break;
        }
        return a;
    }

    void RefreshMuseumFrontRoom()
    {
        // Front-room stands show items 300–303. A donated item shows its sprite with the Museum
        // animation, an owned but undonated item shows sprite 390, and a missing one is blank.
        for(int i = 0; i < 4; i++)
        {
            if (museumDonatedItem[300 + i])
            {
                frontMuseumRoomSpriteRenderer[i].sprite = itemSprite[300 + i];
                frontMuseumRoomSpriteRenderer[i].GetComponent<Animation>().Play("Museum");
            }
            else if (inventory[300 + i] > 0)
            {
                frontMuseumRoomSpriteRenderer[i].sprite = itemSprite[390];
            }
            else
            {
                frontMuseumRoomSpriteRenderer[i].sprite = trans;
            }
        }
        curMuseumRoom = 0;
        int rand = Random.Range(0, 100);

        // The east wing opens at museum structure level 3.
        int[] levelInfo = GetUpgradeLevelAndRemainder(structureUpgradeEXP[21]);
        if (levelInfo[0] >= 3)
            eastWingBlocker.SetActive(false);
        else
            eastWingBlocker.SetActive(true);

        // A pending passive reward shows the closed chest with an exclamation mark. Otherwise the
        // chest appears open from level 6.
        if (passiveReward != 0)
        {
            researcherChestAnim.Play("passiveDew");
            researcherChestExcla.SetActive(true);
        }
        else
        {
            if(levelInfo[0] >= 6)
                researcherChestAnim.Play("passiveDewOpen");
            else
                researcherChestAnim.Play("passiveDew");
            researcherChestExcla.SetActive(false);
        }
    }

    /// <summary>
    /// Rooms 0–3 show 10 stands, rooms 4–5 show 20 and rooms 6–7 show 19. Unused stands of the 20
    /// are hidden. Each stand is blank, shows sprite 390 with museumExcla when owned but not
    /// donated, or shows the donated item.
    /// </summary>
    void RefreshMuseumRoom()
    {
        int startID = GetMuseumStandBaseID();
        int activeDoubleSpawns = 0;
        if (curMuseumRoom == 0)
            activeDoubleSpawns = 10;
        else if (curMuseumRoom == 1)
            activeDoubleSpawns = 10;
        else if (curMuseumRoom == 2)
            activeDoubleSpawns = 10;
        else if (curMuseumRoom == 3)
            activeDoubleSpawns = 10;
        else if (curMuseumRoom == 4)
            activeDoubleSpawns = 20;
        else if (curMuseumRoom == 5)
            activeDoubleSpawns = 20;
        else if (curMuseumRoom == 6)
            activeDoubleSpawns = 19;
        else if (curMuseumRoom == 7)
            activeDoubleSpawns = 19;

        int activeSingleSpawns = activeDoubleSpawns / 2;
        int oldStartID = startID;
        
        for(int i = 0; i < 20; i++)
        {
            // startID is reset each pass because rooms 0 and 1 shift it for their second half
            // only.
            startID = oldStartID;
            if (i < activeDoubleSpawns)
            {
                if((curMuseumRoom == 0 || curMuseumRoom == 1) && i >= activeSingleSpawns)
                {
                    // Rooms 0 and 1 split their 10 stands into two runs of 5: base+0 to base+4,
                    // then base+20 to base+24. For example, room 1 (base 80) uses ids 80–84 and
                    // 100–104.
                    startID = startID + 20 - activeSingleSpawns; 
                }                
                if (museumDonatedItem[startID + i])
                {
                    museumRoomSpriteRenderer[i].sprite = itemSprite[startID + i];
                    // Stopping first restarts the Museum animation from its start.
                    museumRoomSpriteRenderer[i].GetComponent<Animation>().Stop();
                    museumRoomSpriteRenderer[i].GetComponent<Animation>().Play("Museum");
                }
                else if (inventory[startID + i] > 0)
                {
                    museumRoomSpriteRenderer[i].sprite = itemSprite[390];
                    museumRoomSpriteRenderer[i].GetComponent<Animation>().Play("museumExcla");
                }
                else
                {
                    museumRoomSpriteRenderer[i].sprite = trans;
                }
                museumRoomStandObj[i].SetActive(true);
            }
            else
            {
                museumRoomStandObj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Moves the player into an exhibit room at (115, 6) with the collider off so nothing is
    /// touched mid-transition. The room stands are refreshed before the room is shown.
    /// </summary>
    IEnumerator OpenMuseumDoor()
    {
        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        FadeOutFast();
        playerTransform.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.21f);

        Vector2 newPos = new Vector2(115, 6);

        PlayerController.pos = new Vector2(newPos.x, newPos.y);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = new Vector3(newPos.x, newPos.y, newPos.y * 0.001f);
        
        museumMidLeftObj.SetActive(false);
        museumMidRightObj.SetActive(false);
        RefreshMuseumRoom();
        museumRoomObj.SetActive(true);

        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y - 1, -5);
        FadeInFast();
        yield return new WaitForSeconds(0.15f);
        // Nudges the player's target 0.1 up after the fade-in, which steps the player into the
        // room.
        PlayerController.pos = new Vector2(newPos.x, newPos.y + 0.1f);
        yield return new WaitForSeconds(0.11f);
        isIndoor = true;
        playerTransform.GetComponent<BoxCollider2D>().enabled = true;
        interacting = false;
    }

    /// <summary>
    /// Places the player at the door of curMuseumRoom in the mid hall of curMuseumWing, with the
    /// collider off until the door behind has closed.
    /// </summary>
    IEnumerator LeaveMuseumRoom()
    {
        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        FadeOutFast();
        playerTransform.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.21f);

        Vector3 newPos = GetMuseumMidRoomPos();
        PlayerController.pos = new Vector2(newPos.x, newPos.y);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = new Vector3(newPos.x, newPos.y, newPos.y * 0.001f);
        museumRoomObj.SetActive(false);

        if (curMuseumWing == 1)
            museumMidLeftObj.SetActive(true);
        else
            museumMidRightObj.SetActive(true);

        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 1, -5);

        FadeInFast();
        yield return new WaitForSeconds(0.1f);
        // Closes the door only after the fade-in, when the player stands at the mid-hall position.
        CloseDoorBehindPlayer();
        yield return new WaitForSeconds(0.05f);
        isIndoor = true;
        playerTransform.GetComponent<BoxCollider2D>().enabled = true;
        interacting = false;
    }
}
