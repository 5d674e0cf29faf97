using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour
{
    //////////////////////////
    // S H O P S            //
    //////////////////////////

    //General Shop (house 25): slots 0-2 offer the novice gloves, pickaxe and axe until the player has them, then furniture; slots 3-5 offer items.
    //A slot holding 0 is stocked anew here, a slot holding -1 is sold out.
    IEnumerator RefreshGeneralShop()
    {
        int level = GetUpgradeLevelAndRemainder(structureUpgradeEXP[25])[0];
        int tier = GetShopTier(level);
        List<int> furniture = new List<int>();
        for (int i = 0; i < 6; i++)
        {
            //Beds, tables, chairs, lamps, wallpapers and floors; more of each at 3, 6 and 10 stars
            furniture.AddRange(GetUnlockableBuildItems(240 + i * 40, 244 + i * 40 + tier * 3));
        }
        // Ids already on a shelf are dropped, so a restocked slot doesn't repeat furniture that
        // stays.
        furniture.RemoveAll(id => System.Array.IndexOf(generalShopItemID, id) != -1);

        for (int i = 0; i < 6; i++)
        {
            // A new shop level restocks all six slots, sold-out ones too; otherwise only slots
            // still at 0 are restocked.
            if (generalShopLevel != level || generalShopItemID[i] == 0)
            {
                if (i < 3 && toolLevel[i] == 0)
                {
                    // The first level of tool i: slot 0 gets 720, slot 1 gets 723, slot 2 gets
                    // 726.
                    generalShopItemID[i] = 720 + i * 3;
                    generalShopType[i] = 1;
                }
                else if (i < 3)
                {
                    // This is -1 when no furniture is left, which leaves the slot empty.
                    generalShopItemID[i] = TakeRandom(furniture);
                    generalShopType[i] = 1;
                }
                else
                {
                    // One time in four it is the animal food (282) that farm animals eat.
                    generalShopItemID[i] = Random.Range(0, 4) == 0 ? 282 : GetRandomAvailableItem();
                    generalShopType[i] = 0;
                }
            }
            Destroy(generalShopObj[i]);
        }
        // Stored after restocking so the next refresh at the same level keeps the stock.
        generalShopLevel = level;
        // Destroy takes effect at the end of the frame, so the old shelf objects are gone before
        // new ones with the same slot names are made.
        yield return null;

        //The general shop's shelves sit where the decor shop's do in its room
        Vector3 roomOffset = IndoorParentObj[25].transform.position - new Vector3(10 + 31 * 5, 0, 0);
        for (int i = 0; i < 6; i++)
        {
            if (generalShopItemID[i] != -1)
            {
                generalShopObj[i] = SpawnShopItem(i, generalShopItemID[i], generalShopType[i], GetDecorShopItemPos(i) + roomOffset, IndoorParentObj[25].transform);
            }
        }
    }

    //Decor Shop (house 31): shows its stock; a shop never stocked yet gets its first
    IEnumerator RefreshDecorShop()
    {
        // Any slot still at 0 means the shop was never stocked, and InitializeDecorShop then fills
        // all six.
        if (System.Array.IndexOf(decorShopItemID, 0) != -1)
        {
            InitializeDecorShop();
        }
        for (int i = 0; i < 6; i++)
        {
            Destroy(decorShopObj[i]);
        }
        // Waits a frame, as in the general shop, so the destroyed objects are gone before
        // spawning.
        yield return null;

        for (int i = 0; i < 6; i++)
        {
            if (decorShopItemID[i] != -1)
            {
                decorShopObj[i] = SpawnShopItem(i, decorShopItemID[i], decorShopType[i], GetDecorShopItemPos(i), IndoorParentObj[31].transform);
            }
        }
    }

    //New stock for the decor shop: town decorations, more of them at 3, 6 and 10 stars
    void InitializeDecorShop()
    {
        int tier = GetShopTier(GetUpgradeLevelAndRemainder(structureUpgradeEXP[31])[0]);
        List<int> decor = GetUnlockableBuildItems(640, 651);
        if (tier >= 1)
        {
            decor.AddRange(GetUnlockableBuildItems(201, 204));
        }
        if (tier >= 2)
        {
            decor.AddRange(GetUnlockableBuildItems(680, 685));
        }
        if (tier >= 3)
        {
            decor.AddRange(GetUnlockableBuildItems(484, 512));
        }
        for (int i = 0; i < 6; i++)
        {
            // With fewer than six unlockable decorations left, the rest get -1 and stay empty.
            decorShopItemID[i] = TakeRandom(decor);
            decorShopType[i] = 1;
        }
    }

    //0-3 by the stars of a shop: more to sell at 3, 6 and 10 stars
    int GetShopTier(int level)
    {
        if (level >= 10)
            return 3;
        if (level >= 6)
            return 2;
        if (level >= 3)
            return 1;
        return 0;
    }

    //Build items from first to last that the player has not unlocked yet
    List<int> GetUnlockableBuildItems(int first, int last)
    {
        List<int> ids = new List<int>();
        // Both ends are included; first greater than last gives an empty list.
        for (int id = first; id <= last; id++)
        {
            if (discoverLevel[id] == 0)
            {
                ids.Add(id);
            }
        }
        return ids;
    }

    //Removes and returns a random id of the list, -1 when it is empty
    int TakeRandom(List<int> ids)
    {
        if (ids.Count == 0)
        {
            return -1;
        }
        // The int overload excludes the upper bound, so index is 0..Count-1. Removing the entry
        // means repeated calls on one list never return the same entry twice.
        int index = Random.Range(0, ids.Count);
        int id = ids[index];
        ids.RemoveAt(index);
        return id;
    }

    //An item on a shop shelf: named by its slot, on the shop items layer, showing an item (type 0) or a build item (type 1)
    GameObject SpawnShopItem(int slot, int id, int type, Vector3 pos, Transform parent)
    {
        GameObject g = new GameObject(slot.ToString());
        g.layer = 26;
        g.transform.position = pos;
        g.transform.SetParent(parent);
        g.AddComponent<SpriteRenderer>().sprite = type == 0 ? itemSprite[id] : buildIconSprite[id];
        g.AddComponent<BoxCollider2D>().offset = new Vector2(0f, -0.05f);
        return g;
    }

    //Deluca's merchants (item, furniture, animal) and the auction house get new stock
    void InitDelucaShops()
    {
        // Twelve items: 280, 282 and 284-293; five are drawn.
        List<int> items = new List<int> { 280, 282 };
        for (int id = 284; id <= 293; id++)
        {
            items.Add(id);
        }
        List<int> furniture = GetUnlockableBuildItems(600, 613);
        furniture.AddRange(GetUnlockableBuildItems(480, 512));
        // The auction house has four spots, hence i < 4 below.
        List<int> auction = GetUnlockableBuildItems(520, 533);
        for (int i = 0; i < 5; i++)
        {
            delucaItemShopId[i] = TakeRandom(items);
            delucaFurnitureShopId[i] = TakeRandom(furniture);
            if (i < 4)
            {
                auctionHouseId[i] = TakeRandom(auction);
            }
        }

        //The animal merchant sells a pasture the player doesn't have yet, or an animal for a pasture they have
        List<int> animals = new List<int>();
        for (int t = 0; t < 4; t++)
        {
            // Pastures are build items 172-175, one per species. The animals of a discovered
            // pasture are t*3 to t*3+2, listed only while their level is 0.
            if (discoverLevel[172 + t] == 0)
            {
                animals.Add(172 + t);
            }
            else
            {
                for (int k = t * 3; k < t * 3 + 3; k++)
                {
                    if (farmAnimalLevel[k] == 0)
                    {
                        animals.Add(k);
                    }
                }
            }
        }
        // -1 when there is nothing left to sell.
        delucaAnimalShopId = TakeRandom(animals);

        RefreshDelucaShops();
    }

    //Shows Deluca's stock; sold slots (-1) are hidden
    void RefreshDelucaShops()
    {
        for (int i = 0; i < 5; i++)
        {
            delucaItemObj[i].SetActive(delucaItemShopId[i] != -1);
            if (delucaItemShopId[i] != -1)
            {
                delucaItemSpriteRenderer[i].sprite = itemSprite[delucaItemShopId[i]];
            }

            delucaFurnitureObj[i].SetActive(delucaFurnitureShopId[i] != -1);
            if (delucaFurnitureShopId[i] != -1)
            {
                delucaFurnitureSpriteRenderer[i].sprite = buildIconSprite[delucaFurnitureShopId[i]];
            }
        }

        for (int i = 0; i < 4; i++)
        {
            auctionHouseItemObj[i].SetActive(auctionHouseId[i] != -1);
            if (auctionHouseId[i] != -1)
            {
                auctionHouseSpriteRenderer[i].sprite = buildIconSprite[auctionHouseId[i]];
            }
        }

        //Under 100 is one of the 12 farm animals, over 100 a build item
        delucaAnimalObj.SetActive(delucaAnimalShopId != -1 && delucaAnimalShopId < 100);
        delucaBuildItemObj.SetActive(delucaAnimalShopId > 100);
        if (delucaAnimalShopId > 100)
        {
            delucaBuildItemSpriteRenderer.sprite = buildIconSprite[delucaAnimalShopId];
        }
        else if (delucaAnimalShopId != -1)
        {
            // Three animals per species: animal 7 shows sprite 2.
            delucaAnimalSpriteRenderer.sprite = animalSprite[delucaAnimalShopId / 3];
        }
    }

    //////////////////////////
    // M A R K E T P L A C E //
    //////////////////////////

    void RefreshItemStands()
    {
        for (int i = 0; i < 8; i++)
        {
            itemStandSpriteObj[i].SetActive(itemStand[i] != -1);
            if (itemStand[i] != -1)
            {
                itemStandSpriteObj[i].GetComponent<SpriteRenderer>().sprite = itemSprite[itemStand[i]];
            }
        }
    }

    //An empty stand opens the inventory to choose what to put on it; a filled one tells what is for sale there
    void ItemStand(int id)
    {
        if (itemStand[id] == -1)
        {
            // Set before the inventory opens so SelectInventorySlot knows where the chosen item
            // goes.
            curItemStand = id;
            placingItemStand = true;
            ChooseFromInventoryFor(adjacentObj[facingDir]);
        }
        else
        {
            TalkToSelf("这里摆着我的" + GetItemName(itemStand[id]) + "，售价" + itemStandValue[id] + "露珠。今天结束时就会卖出去！");
        }
    }

    //The arrow and the camera point at what the inventory is opened to choose for
    void ChooseFromInventoryFor(GameObject g)
    {
        verticalArrow.transform.position = new Vector3(g.transform.position.x + 0.01f, g.transform.position.y + 0.1f, (g.transform.position.y + 0.1f) * 0.001f);
        verticalArrow.SetActive(true);
        Camera.main.SendMessage("SetTarget", g.transform);
        Inventory();
    }

    //The choice is made: the inventory closes and the arrow and the camera come back to the player
    void EndChoosingFromInventory()
    {
        menuInventory.SetActive(false);
        verticalArrow.SetActive(false);
        Camera.main.SendMessage("SetTarget", playerTransform);
    }

    //An inventory slot's button: while choosing for an item stand, the kitchen or a hungry animal, the slot's item goes there
    public void SelectInventorySlot(int slot)
    {
        if (!placingItemStand && !addingIngredient && !givingAnimalFood)
        {
            return;
        }

        //The slots show the page's items that the player has, in order
        int id = 0;
        int n = 0;
        // Slot numbers count only the items the player owns on this page; with items 41 and 45
        // owned on page 1, slot 1 is item 45.
        for (int i = curInventoryPage * 40; i < curInventoryPage * 40 + 40; i++)
        {
            if (inventory[i] > 0)
            {
                if (n == slot)
                {
                    id = i;
                    break;
                }
                n++;
            }
        }

        // Checked before the shared decrement below. FeedAnimal takes the food itself, and a wrong
        // item is refused without spending anything.
        if (givingAnimalFood)
        {
            if (id != 282)
            {
                ErrorMessage(GetFarmAnimalName(curFarmAnimal) + "只吃" + GetItemName(282) + "！");
                return;
            }
            givingAnimalFood = false;
            EndChoosingFromInventory();
            errorMessageObj.SetActive(false);
            FeedAnimal(curFarmAnimal);
            return;
        }
        // One of the chosen item leaves the inventory for the stand or the counter.
        inventory[id]--;

        if (placingItemStand)
        {
            itemStand[curItemStand] = id;
            // The price is fixed when the item is put out, and the earnings at day's end use this
            // value.
            itemStandValue[curItemStand] = GetItemValue(id);
            isMyItemInItemStand[curItemStand] = true;
            RefreshItemStands();
            audio.PlayOneShot(placeItemSound, MenuScript.soundEffectsVolume);
            placingItemStand = false;
            interacting = false;
            EndChoosingFromInventory();
        }
        else
        {
            AddIngredient(id);
            RefreshInventory();
            // The counter has nine spots, and choosing ends once they are full. Otherwise focus
            // stays on the slot, or moves to the one before it (or to the page's top button) when
            // that slot is no longer shown.
            if (GetTotalActiveIngredients() == 9)
            {
                addingIngredient = false;
                interacting = false;
                EndChoosingFromInventory();
            }
            else if (inventorySlotObj[slot].activeSelf)
            {
                SetButton(inventorySlotObj[slot]);
            }
            else
            {
                SetButton(slot > 0 ? inventorySlotObj[slot - 1] : inventoryTopButton[curInventoryPage]);
            }
        }
    }

    //End of the day: what the player put on the stands is sold and the stands are cleared
    void ResetMarketplace()
    {
        int sold = 0;
        int earned = 0;
        for (int i = 0; i < 8; i++)
        {
            // Only the player's own items earn; every stand is cleared either way.
            if (itemStand[i] != -1 && isMyItemInItemStand[i])
            {
                sold++;
                earned += itemStandValue[i];
                for (int q = 0; q < 3; q++)
                {
                    // Each sold item advances a selling quest (type 3) for that item until the
                    // quest is complete.
                    if (questType[q] == 3 && questId[q] == itemStand[i] && questQCompleted[q] < questQ[q])
                    {
                        AddQuestProgress(q);
                    }
                }
            }
            itemStand[i] = -1;
            isMyItemInItemStand[i] = false;
            itemStandValue[i] = 0;
        }

        if (sold > 0)
        {
            AddDewdrops(earned);
            itemsSold += sold;
            AddToPersonalGoals("Sell", sold);
        }
        RefreshItemStands();
    }

    //////////////////////////
    // M U S E U M          //
    //////////////////////////

    //The museum's donation box (6 stars) collects dewdrops, more from 10 stars on
    void SetResearcherReward()
    {
        int[] levelInfo = GetUpgradeLevelAndRemainder(structureUpgradeEXP[21]);
        if (levelInfo[0] >= 6)
        {
            // 9999 marks the box as full and is the item sprite spawned when it opens. Below 6
            // stars nothing is set.
            passiveReward = 9999;
            passiveQ = levelInfo[0] >= 10 ? 100 : 50;
        }
    }

    void OpenResearcherChest()
    {
        if (passiveReward != 0)
        {
            audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
            SpawnItemSprite(9999, adjacentObj[facingDir].transform.position);
            AddDewdrops(passiveQ);
            TalkToSelf("捐赠箱里有" + passiveQ + "露珠！");
            // Stays empty until SetResearcherReward fills it again.
            passiveReward = 0;
            passiveQ = 0;
            researcherChestAnim.Play("passiveDewOpen");
            researcherChestExcla.SetActive(false);
        }
        else if (GetUpgradeLevelAndRemainder(structureUpgradeEXP[21])[0] >= 6)
        {
            TalkToSelf("捐赠箱现在是空的。过几天再来看看吧！");
        }
        else
        {
            TalkToSelf("一个上了锁的捐赠箱。博物馆升级到6星后就能打开了。");
        }
    }

    //////////////////////////
    // K I T C H E N        //
    //////////////////////////

    int GetTotalActiveIngredients()
    {
        int total = 0;
        for (int i = 0; i < 9; i++)
        {
            // 0 marks an empty counter spot.
            if (activeIngredients[i] != 0)
            {
                total++;
            }
        }
        return total;
    }

    //Recipe ids: bubble pot 0-39, sizzle pan 40-79, chop board 80-119
    void UnlockNewRecipe(int id)
    {
        recipeIconObjImage.sprite = recipeSprite[id];
        NewRecipeUnlocked();
    }

    void CookSizzlePan()
    {
        CookRecipe(sizzlePanRecipe, sizzlePanRecipeUnlocked, 40);
    }

    void CookChopBoard()
    {
        CookRecipe(chopBoardRecipe, chopBoardRecipeUnlocked, 80);
    }

    //Cooks the recipe that the ingredients on the counter make, for the kitchen object whose recipes start at the given id
    void CookRecipe(List<Recipe> recipes, int[] recipeUnlocked, int firstId)
    {
        // A recipe takes two ingredients, so one or none can never match.
        if (GetTotalActiveIngredients() <= 1)
        {
            ErrorMessage("我没有足够的烹饪材料！");
            return;
        }

        int match = -1;
        bool isNewRecipe = false;
        // Walks from the highest recipe down and stops at the first match not yet unlocked, so a
        // new recipe wins over known ones. If every match is known, the loop runs out and the
        // lowest-index match stays.
        for (int i = 39; i >= 0; i--)
        {
            bool matches;
            if (recipes[i].ingredientId[0] == recipes[i].ingredientId[1])
            {
                matches = ActiveIngredientExists2(recipes[i].ingredientId[0]);
            }
            else
            {
                matches = ActiveIngredientExists(recipes[i].ingredientId[0]) && ActiveIngredientExists(recipes[i].ingredientId[1]);
            }
            if (matches)
            {
                match = i;
                if (recipeUnlocked[i] == 0)
                {
                    isNewRecipe = true;
                    break;
                }
            }
        }

        if (match == -1)
        {
            ErrorMessage("我不能用这些材料制作出食谱！我该试试其他组合……");
        }
        else if (!OpenSpaceInPantry())
        {
            ErrorMessage("The pantry is full!");
        }
        else
        {
            int id = firstId + match;
            bool masterpiece = false;
            int roll = Random.Range(0, 100);
            if (GetUpgradeLevelAndRemainder(structureUpgradeEXP[20])[0] >= 10)
            {
                roll += 5;
            }
            // The roll is 0-99, so a masterpiece comes 1 time in 100. With the kitchen (house 20)
            // at 10 stars, the +5 lets rolls 94-99 pass, 6 in 100.
            if (roll >= 99)
            {
                masterpiece = true;
            }
            AddDayEXP(3);
            AddToPersonalGoals("Hobby_Perform", 6);
            if (masterpiece)
            {
                AddEXP(6, 30);
                recipeMasterpiecesCooked[id]++;
            }
            else
            {
                AddEXP(6, 10);
            }
            if (isNewRecipe)
            {
                UnlockNewRecipe(id);
            }
            AddItemToPantry(id, masterpiece);
            ShowPickupRecipe(id);
            recipeTimesCooked[id]++;
            // recipeUnlocked counts from 0 for this kitchen object, while the counters above use
            // the shared id; sizzle pan match 3 is id 43.
            recipeUnlocked[match] = 1;
            // Ingredients are used only when a dish is made; no match or a full pantry leaves the
            // counter as it was.
            RemoveSpecificIngredient(recipes[match].ingredientId[0]);
            RemoveSpecificIngredient(recipes[match].ingredientId[1]);
            RefreshActiveIngredients();
        }
    }

    //////////////////////////
    // F A R M   A N I M A L S //
    //////////////////////////

    private int curFarmAnimal;

    //Farm animals 0-2 are chickens, 3-5 cows, 6-8 pigs, 9-11 sheep. A hungry animal is given food from the inventory.
    void GiveAnimalFood(int id)
    {
        if (inventory[282] > 0)
        {
            curFarmAnimal = id;
            givingAnimalFood = true;
            NotificationMessage(GetFarmAnimalName(id) + "饿了。选一份" + GetItemName(282) + "喂它吧！");
            ChooseFromInventoryFor(adjacentObj[facingDir]);
        }
        else
        {
            TalkToSelf(GetFarmAnimalName(id) + "饿了。我得先买些" + GetItemName(282) + "才行！");
        }
    }

    //It eats one Animal Food, grows a level and has its drop ready
    void FeedAnimal(int id)
    {
        inventory[282]--;
        AudioClip[] animalSound = { chickenSound, cowSound, pigSound, sheepSound };
        audio.PlayOneShot(animalSound[id / 3], MenuScript.soundEffectsVolume);
        farmAnimalWant[id] = 0;
        farmAnimalLevel[id]++;
        //Egg, milk, shroom or fleece; the golden one is likelier the higher the animal's level
        farmAnimalDrop[id] = 241 + (id / 3) * 2 + (Random.Range(0, 100) < farmAnimalLevel[id] ? 1 : 0);
        farmAnimalObj[id].SendMessage("InitDrop");
        AddDayEXP(2);
        AddEXP(5, 2);
        TalkToSelf(GetFarmAnimalName(id) + "吃得津津有味！" + "（等级" + farmAnimalLevel[id] + ")");
    }

    IEnumerator AnimAcquireAnimalDrop(int id)
    {
        int[] spriteIndex = { 1, 2, 10, 11, 5, 4, 8, 7 };
        // Animators are off so the two pickup frames set by hand stay; spriteIndex holds two
        // frames per facing direction.
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        SetSpriteIndex(spriteIndex[facingDir * 2]);
        yield return new WaitForSeconds(0.2f);

        int drop = farmAnimalDrop[id];
        AddItem(drop, 1);
        SpawnItemSprite(drop, farmAnimalObj[id].transform.position);
        audio.PlayOneShot(itemSound, MenuScript.soundEffectsVolume);
        // Cleared before InitNormal so the animal no longer has a drop to give.
        farmAnimalDrop[id] = 0;
        farmAnimalObj[id].SendMessage("InitNormal");

        SetSpriteIndex(spriteIndex[facingDir * 2 + 1]);
        yield return new WaitForSeconds(0.2f);
        AddDayEXP(2);
        // Golden drops have even ids (242, 244, 246, 248) and give 5 EXP; base drops give 2.
        AddEXP(5, drop % 2 == 0 ? 5 : 2);
        itemsGathered++;
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        // interacting stays set while an unlock window is open or the player is immobilized.
        if (menuUnlock.activeSelf == false && currentlyImmobilized == false)
        {
            interacting = false;
        }
        AdjacentElevationCheck();
    }

    //////////////////////////
    // T O O L S  &  I T E M S //
    //////////////////////////

    //A tool lying in the world (720-734); the unlock window raises its tool level
    void AcquireTool(int id)
    {
        // Hidden before AdjacentObjectCheck so the check no longer finds the tool.
        adjacentObj[facingDir].SetActive(false);
        AdjacentObjectCheck();
        Unlock(id);
    }

    //Debug: every tool one level up
    void AddToolLevels()
    {
        for (int i = 0; i < 5; i++)
        {
            if (toolLevel[i] < 3)
            {
                toolLevel[i]++;
                // Tool i at level L is item 720 + i*3 + L - 1, so tool 2 reaching level 3 is 728.
                discoverLevel[720 + i * 3 + toolLevel[i] - 1] = 1;
            }
        }
    }

    //Inventory page a holds the items a*40 .. a*40+39
    bool HaveItemsInCategory(int a)
    {
        // Page 2 covers 80-119.
        for (int id = a * 40; id < a * 40 + 40; id++)
        {
            if (inventory[id] > 0)
            {
                return true;
            }
        }
        return false;
    }

    //Debug
    void AddRandomItemToInventory()
    {
        AddItem(GetRandomAvailableItem(), 10);
    }
}
