/*
 * Builds the donation and recipe-book menus of the partial GameScript class, plus a few settings
 * handlers and short coroutines. DonationMenu works out which structure index the player is
 * donating to and reads a level and remainder for it from structureUpgradeEXP. It then calls
 * SetNextDonation to choose the cost and GetNextDonationUpgradeText to choose the next-milestone
 * text. The recipe book shows one of three 40-slot recipe sets, chosen by curRecipePage: 0, 1, or
 * any other value. Those pages use offsets 0, 40 and 80 into the shared sprite, name and counter
 * tables. InstantlyCookRecipe uses the same page and offset to spend inventory and add a dish to
 * the pantry, and the volume and vsync handlers store their new values in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using UnityEngine.EventSystems;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Fills and opens the donation panel for the structure the player is at. It picks
	/// curDonatingStructure, reads the upgrade info, then sets the name, icon, progress bar, level
	/// text, cost button, stars and milestone text, and finally decides whether the donate button
	/// is shown. Structure indices below 50 are buildings and use build-item tables at offset 140;
	/// indices 50 to 52 are outdoor locations with their own icon table.
	/// </summary>
	void DonationMenu ()
	{
		// Set before anything else, so the flag is already true whichever structure is found
		// below.
		doneDonating = true;
		if (isIndoor == true) {
			// Indoors, the structure index is the current house number.
			curDonatingStructure = curHouse;
		} else {
			if (curLocation == "Town") {
				// The ray starts 0.05 units below the player's position. With a zero direction and
				// zero distance, the cast acts as a point test at that spot, and the mask 1 << 25
				// limits it to layer 25.
				var rayOrigin = new Vector2 (playerTransform.position.x, playerTransform.position.y-0.05f);
				RaycastHit2D hit = Physics2D.Raycast (rayOrigin, Vector2.zero, 0f, 1 << 25);
				if (hit) {
					string name = hit.collider.transform.gameObject.name;
					// In Town, only a hit on the object with this exact name sets an index. Any
					// other object, or no hit, leaves curDonatingStructure at whatever value it
					// held before.
					if (name == "Air Balloon Platform") {
						curDonatingStructure = 28;
					}
				}
			} else if (curLocation == "Forest Entrance") {
				// Each of the three named outdoor locations has a fixed structure index, and the
				// display and milestone switches below use those same indices.
				curDonatingStructure = 50;
			} else if (curLocation == "Cavern Entrance") {
				curDonatingStructure = 51;
			} else if (curLocation == "Deluca") {
				curDonatingStructure = 52;
			}
		}
		// Element 0 is used as the structure's level and element 1 as a remainder of 0, 1 or 2,
		// which selects both the bar fill and the cost.
		int[] structureInfo = GetUpgradeLevelAndRemainder (structureUpgradeEXP [curDonatingStructure]);
		int returnLevel = structureInfo[0];
		// A level of 0 is shown as 1 for the text and stars only. SetNextDonation still receives
		// the raw structureInfo, so its cost tier is based on the unadjusted level.
		if (returnLevel == 0) {
			returnLevel = 1;
		}
		int returnRemainder = structureInfo[1];
		print ("curDonatingStructure: " + curDonatingStructure);
		// Location indices map to locationBuildIconSprite by subtracting 50, so 50 uses element 0
		// and 52 uses element 2.
		if (curDonatingStructure >= 50) {
			if (curDonatingStructure == 50) {
				txtDonateName.text = "Endless Forest";
			} else if (curDonatingStructure == 51) {
				txtDonateName.text = "Dust Cavern";
			} else if (curDonatingStructure == 52) {
				txtDonateName.text = "Port City Deluca";
			}
			donateImage.sprite = locationBuildIconSprite [curDonatingStructure - 50];
		} else {
			// Buildings reuse the build-item name and icon tables, shifted by 140. For example,
			// structure 28 reads entry 168 from both.
			txtDonateName.text = GetBuildItemName ( 140 + curDonatingStructure );
			donateImage.sprite = buildIconSprite [140 + curDonatingStructure];
		}
		donateImage.SetNativeSize ();
		float amountToFill = 0;
		// The remainder fills the bar in thirds: 0 gives an empty bar, 1 gives 0.33 and 2 gives
		// 0.66. Any other value also leaves it at 0.
		if (returnRemainder == 1) {
			amountToFill = 0.33f;
		} else if (returnRemainder == 2) {
			amountToFill = 0.66f;
		}
		// Level 10 is the cap. The bar is forced full and the text switches to the completed
		// message instead of the under-construction one.
		if (returnLevel == 10) {
			txtDonateLevel.text = "Level MAX";
			donateBar.GetComponent<RectTransform> ().localScale = new Vector2 (1f, 1f);
			txtEmptyDonate.text = "建筑100%完成";
		} else {
			txtDonateLevel.text = "等级" + returnLevel;
			donateBar.GetComponent<RectTransform> ().localScale = new Vector2 (amountToFill, 1f);
			txtEmptyDonate.text = "正 在 建 设 中 … … ";
		}

		// This must run before the button text is built, because it sets curDonationID and
		// curDonationQ, which that text reads.
		SetNextDonation(structureInfo);
		// 999 marks a dewdrop cost rather than an item ID, so the label shows only the amount and
		// no item name is looked up.
		if (curDonationID == 999) {
			txtDonateButton.text = "捐赠露珠" + curDonationQ;
		} else {
			txtDonateButton.text = "捐赠" + GetItemName (curDonationID) + " x" + curDonationQ;
		}

		// Ten star images, filled up to the displayed level. For example, returnLevel 3 fills
		// stars 0, 1 and 2 and leaves 3 through 9 empty.
		for (int i = 0; i < 10; i ++) {
			if (returnLevel > i) {
				starImage [i].sprite = fullStar;
			} else {
				starImage [i].sprite = emptyStar;
			}
		}
		txtDonateNext.text = GetNextDonationUpgradeText (curDonatingStructure, returnLevel);
		menuDonate.SetActive(true);
		print ("curDonatingStructure: " + curDonatingStructure + "   alreadyDonatedToday.length: " + alreadyDonatedToday.Length);
		// The donate button shows only when this structure has no donation recorded today and is
		// below level 10. Otherwise it is hidden and SetButton gets null.
		if (alreadyDonatedToday [curDonatingStructure] == false && returnLevel != 10) {
			bDonate.SetActive (true);
			SetButton (bDonate);
		} else {
			bDonate.SetActive (false);
			SetButton (null);
		}
	}

	/// <summary>
	/// Returns the two-line milestone text for a structure index and its current level. The
	/// thresholds name the next milestone: levels below 3 describe the 3-star reward, 3 to 5 the
	/// 6-star reward, and 6 to 9 the 10-star reward. For example, houseNum 28 at level 4 returns
	/// the 6-star text.
	/// </summary>
	string GetNextDonationUpgradeText (int houseNum, int level)
	{
		// This default, the max-star text, is returned at level 10 or above, and for any houseNum
		// without a case below.
		string tempReturn = "最大星级\n升级完成。";

		switch (houseNum) {
        case 20:
            if (level < 3)
            {
                tempReturn = "3星\n解锁嘶嘶锅。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n解锁砧板。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n增加烹饪出杰作品质菜肴的几率5%。";
            }
            break;
        case 21:
            if (level < 3)
            {
                tempReturn = "3星\n解锁西厢。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n解锁被动露珠捐赠箱。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n增加被动露珠捐赠。";
            }
            break;
        case 22:
            if (level < 3)
            {
                tempReturn = "3星\n制作时有15%几率获得额外一块木板。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n制作时有20%几率获得额外一块木板。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n制作时有25%几率获得额外一块木板。";
            }
            break;
        case 23:
            if (level < 3)
            {
                tempReturn = "3星\n解锁新的小镇愿望。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n解锁新的小镇愿望。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n解锁新的小镇愿望。";
            }
            break;
        case 25:
            if (level < 3)
            {
                tempReturn = "3星\n解锁更多的家具和物品。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n解锁更多的家具和物品。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n解锁更多的家具和物品。";
            }
            break;
        case 27:
            if (level < 3)
            {
                tempReturn = "3星\n制作时有15%几率获得额外一块砖块。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n制作时有20%几率获得额外一块砖块。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n制作时有25%几率获得额外一块砖块。";
            }
            break;
        case 28:
            if (level < 3)
            {
                tempReturn = "3星\n解锁港口城市德卢卡。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n解锁大图书馆。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n解锁大师铁匠铺。";
            }
            break;
        case 29:
            if (level < 3)
            {
                tempReturn = "3星\n增加甜甜圈和咖啡赋予的被动奖励。";
            }
            else if (level < 6)
            {
                tempReturn = "6星\n增加甜甜圈和咖啡赋予的被动奖励。";
            }
            else if (level < 10)
            {
                tempReturn = "10星\n增加被动奖励的持续时间。";
            }
            break;
        case 31:
            if (level < 3)
			{
                tempReturn = "3星\n增加额外的装饰！";
			}
			else if (level < 6)
			{
                tempReturn = "6星\n增加更多的装饰！";
			}
			else if (level < 10)
			{
                tempReturn = "10星\n增加超多的装饰！";
			}
			break;

        case 50:
			if (level < 3)
			{
                tempReturn = "3星\n增加找到果树的几率。";
			}
			else if (level < 6)
			{
                tempReturn = "6星\n增加找到魔法树的几率。";
			}
			else if (level < 10)
			{
                tempReturn = "10星\n增加找到黄金树的几率。";
			}
			break;

		case 51:
			if (level < 3)
			{
                tempReturn = "3星\n开采魔尘塔时获得双倍的魔尘。";
			}
			else if (level < 6)
			{
                tempReturn = "6星\n增加找到魔石的几率。";
			}
			else if (level < 10)
			{
                tempReturn = "10星\n增加找到山铜的几率。";
			}
			break;

		case 52:
			if (level < 3)
			{
                tempReturn = "3星\n解锁宠物急救。";
			}
			else if (level < 6)
			{
                tempReturn = "6星\n解锁卡牌店。";
			}
			else if (level < 10)
			{
                tempReturn = "10星\n解锁拍卖行。";
			}
			break;
		}

		return tempReturn;
	}

	/// <summary>
	/// Picks the cost of the next donation from the level and remainder in info, setting
	/// curDonationID and curDonationQ, then sets the cost icon to match. Each target level has
	/// three remainder steps. Remainder 0 always costs dewdrops (ID 999) at 50 times the target
	/// level. Remainder 1 and 2 cost items from two separate ID series (60 to 62 and 100 to 102),
	/// where the ID rises every three levels and the quantity steps 5, 10, 15.
	/// </summary>
	void SetNextDonation (int[] info)
	{
		// The switch is keyed on the level being worked toward, one above the current level. For
		// example, info {4, 1} gives level 5 and remainder 1, which costs item 61 at quantity 5.
		int level = info [0] + 1;
        int remainder = info[1];
        // Only target levels 2 to 10 and remainders 0 to 2 are handled. Any other combination,
        // such as a current level of 0 or 10, leaves curDonationID and curDonationQ unchanged from
        // the previous call.
        switch (level)
        {
            case 2:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 100;
                        break;
                    case 1:
                        curDonationID = 60;
                        curDonationQ = 5;
                        break;
                    case 2:
                        curDonationID = 100;
                        curDonationQ = 5;
                        break;
                }
                break;

            case 3:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 150;
                        break;
                    case 1:
                        curDonationID = 60;
                        curDonationQ = 10;
                        break;
                    case 2:
                        curDonationID = 100;
                        curDonationQ = 10;
                        break;
                }
                break;

            case 4:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 200;
                        break;
                    case 1:
                        curDonationID = 60;
                        curDonationQ = 15;
                        break;
                    case 2:
                        curDonationID = 100;
                        curDonationQ = 15;
                        break;
                }
                break;

            case 5:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 250;
                        break;
                    case 1:
                        curDonationID = 61;
                        curDonationQ = 5;
                        break;
                    case 2:
                        curDonationID = 101;
                        curDonationQ = 5;
                        break;
                }
                break;

            case 6:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 300;
                        break;
                    case 1:
                        curDonationID = 61;
                        curDonationQ = 10;
                        break;
                    case 2:
                        curDonationID = 101;
                        curDonationQ = 10;
                        break;
                }
                break;

            case 7:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 350;
                        break;
                    case 1:
                        curDonationID = 61;
                        curDonationQ = 15;
                        break;
                    case 2:
                        curDonationID = 101;
                        curDonationQ = 15;
                        break;
                }
                break;

            case 8:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 400;
                        break;
                    case 1:
                        curDonationID = 62;
                        curDonationQ = 5;
                        break;
                    case 2:
                        curDonationID = 102;
                        curDonationQ = 5;
                        break;
                }
                break;

            case 9:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 450;
                        break;
                    case 1:
                        curDonationID = 62;
                        curDonationQ = 10;
                        break;
                    case 2:
                        curDonationID = 102;
                        curDonationQ = 10;
                        break;
                }
                break;

            case 10:
                switch (remainder)
                {
                    case 0:
                        curDonationID = 999;
                        curDonationQ = 500;
                        break;
                    case 1:
                        curDonationID = 62;
                        curDonationQ = 15;
                        break;
                    case 2:
                        curDonationID = 102;
                        curDonationQ = 15;
                        break;
                }
                break;
        }
        // The icon is chosen after the switch so it reflects the final curDonationID. The dewdrop
        // ID 999 is never used as an index into itemSprite.
        if (curDonationID == 999)
        {
            donateCostImage.sprite = dewdrop12;
        }
        else
        {
            donateCostImage.sprite = itemSprite[curDonationID];
        }
	}

	/// <summary>
	/// Opens the recipe book on page 0 with the first top button selected. The page is reset before
	/// RefreshRecipeMenu runs, so the refresh always draws page 0.
	/// </summary>
	void RecipeMenu ()
	{
		audio.PlayOneShot (paperSound, MenuScript.soundEffectsVolume);
		curRecipePage = 0;
		menuRecipes.SetActive (true);
		SetButton (topRecipeButton [0]);
		RefreshRecipeMenu ();
		menuActiveIngredients.SetActive (false);
	}

	/// <summary>
	/// Marks every slot of all three 40-recipe sets as unlocked by writing 1, the value that
	/// HoverRecipeButton and InstantlyCookRecipe test for.
	/// </summary>
	void UnlockAllRecipes (){
		for (int i = 0; i < 40; i++) {
			bubblePotRecipeUnlocked [i] = 1;
			sizzlePanRecipeUnlocked [i] = 1;
			chopBoardRecipeUnlocked [i] = 1;
		}
	}

	/// <summary>
	/// Counts unlocked recipes across all three sets, treating any nonzero flag as unlocked, so the
	/// result ranges from 0 to 120.
	/// </summary>
	int GetTotalRecipesUnlocked ()
	{
		int tempReturn = 0;
		for (int i = 0; i < 40; i++) {
			if (bubblePotRecipeUnlocked [i] != 0) {
				tempReturn++;
			}
			if (sizzlePanRecipeUnlocked [i] != 0) {
				tempReturn++;
			}
			if (chopBoardRecipeUnlocked [i] != 0) {
				tempReturn++;
			}
		}
		return tempReturn;
	}

	/// <summary>
	/// Redraws the 40 recipe slots, page title, kitchen icon and unlocked count for curRecipePage.
	/// Page 0 uses kitchenObjSprite 1, page 1 uses 2, and every other value uses 3.
	/// </summary>
	void RefreshRecipeMenu (){
		int numUnlocked = 0;
		if (curRecipePage == 0) {
			numUnlocked = 0;
			txtRecipePage.text = "泡泡锅食谱";
			kitchenObjImage.sprite = kitchenObjSprite [1];
			// Locked slots show emptyPlate. Unlocked slots show the recipe sprite at the page's
			// offset and add to the count shown as "n/40".
			for (int i = 0; i < 40; i++) {
				if (bubblePotRecipeUnlocked [i] == 0) {
					recipeImage [i].sprite = emptyPlate;
				} else {
					recipeImage [i].sprite = recipeSprite [i];
					numUnlocked++;
				}
			}
			txtRecipesUnlocked.text = numUnlocked + "/40";
		} else if (curRecipePage == 1) {
			numUnlocked = 0;
			txtRecipePage.text = "嘶嘶盘食谱";
			kitchenObjImage.sprite = kitchenObjSprite [2];
			for (int i = 0; i < 40; i++) {
				if (sizzlePanRecipeUnlocked [i] == 0) {
					recipeImage [i].sprite = emptyPlate;
				} else {
					// Sprites for the second set start at 40, so slot i here shows recipeSprite[i
					// + 40].
					recipeImage [i].sprite = recipeSprite [i + 40];
					numUnlocked++;
				}
			}
			txtRecipesUnlocked.text = numUnlocked + "/40";
		} else {
			numUnlocked = 0;
			txtRecipePage.text = "剁剁板食谱";
			kitchenObjImage.sprite = kitchenObjSprite [3];
			for (int i = 0; i < 40; i++) {
				if (chopBoardRecipeUnlocked [i] == 0) {
					recipeImage [i].sprite = emptyPlate;
				} else {
					recipeImage [i].sprite = recipeSprite [i + 80];
					numUnlocked++;
				}
			}
			txtRecipesUnlocked.text = numUnlocked + "/40";
		}
	}

	/// <summary>
	/// Maps a global recipe index from 0 to 119 to its English name, and returns an empty string
	/// for any other value. Indices 0 to 39 belong to the first page's set, 40 to 79 to the second
	/// and 80 to 119 to the third, matching the offsets used elsewhere.
	/// </summary>
	string GetRecipeName (int a){
		string tempName = string.Empty;
		switch (a){
			case 0:	tempName = "Slime Pudding"; break;
			case 1:	tempName = "Bubbly Dragon"; break;
			case 2:	tempName = "Giant Slime"; break;
			case 3:	tempName = "Plumberry Fizz"; break;
			case 4:	tempName = "Tart Platter"; break;
			case 5:	tempName = "Leaky Muffin"; break;
			case 6:	tempName = "Sweet Crisps"; break;
			case 7:	tempName = "Mellow Fishcake"; break;
			case 8:	tempName = "Frosted Peachy Pie"; break;
			case 9:	tempName = "Salted Peachpop"; break;
			case 10: tempName = "Bubbled Potato"; break;
			case 11: tempName = "Candy Fireball"; break;
			case 12: tempName = "Golden Tower"; break;
			case 13: tempName = "Pointy Stew"; break;
			case 14: tempName = "Corn Pudding"; break;
			case 15: tempName = "Dynamo Pop"; break;
			case 16: tempName = "Sour Sticks"; break;
			case 17: tempName = "Tiny Cake"; break;
			case 18: tempName = "Salty Sour Chowder"; break;
			case 19: tempName = "Melonfish Loaf"; break;
			case 20: tempName = "Goop Juice"; break;
			case 21: tempName = "Toadpie Cornfield"; break;
			case 22: tempName = "Motato Soup"; break;
			case 23: tempName = "Flaky Yapa Cake"; break;
			case 24: tempName = "Fruit Mini Donuts"; break;
			case 25: tempName = "Sweet Corn Dip"; break;
			case 26: tempName = "Motato Juice"; break;
			case 27: tempName = "Bubbled Moonfish"; break;
			case 28: tempName = "Moon Jello"; break;
			case 29: tempName = "Pickled Poppers"; break;
			case 30: tempName = "Rich Cake"; break;
			case 31: tempName = "Spectral Soda"; break;
			case 32: tempName = "Yapa Dip"; break;
			case 33: tempName = "Yapa Shroom"; break;
			case 34: tempName = "Petal Platter"; break;
			case 35: tempName = "Crescent Lollipop"; break;
			case 36: tempName = "Spooky Brew"; break;
			case 37: tempName = "Ghost-Boiled Egg"; break;
			case 38: tempName = "Solemn Delight"; break;
			case 39: tempName = "Bubbledrop Goo"; break;
			case 40: tempName = "Flaky Fillets"; break;
			case 41: tempName = "Solemn Burger"; break;
			case 42: tempName = "Fried Fishballs"; break;
			case 43: tempName = "Fruity Milkshake"; break;
			case 44: tempName = "Fried Fillets"; break;
			case 45: tempName = "Breaded Fish"; break;
			case 46: tempName = "Trout Potato Sticks"; break;
			case 47: tempName = "Fire Curry Fish"; break;
			case 48: tempName = "Spicy Fillets"; break;
			case 49: tempName = "Dynamite Salad"; break;
			case 50: tempName = "Spicy Fries"; break;
			case 51: tempName = "Peach Plum Bowl"; break;
			case 52: tempName = "Plum Fillets"; break;
			case 53: tempName = "Sweet Glazed Fries"; break;
			case 54: tempName = "Sugar Corn"; break;
			case 55: tempName = "Peachot Soup"; break;
			case 56: tempName = "Crunchy Fillets"; break;
			case 57: tempName = "Peppered Fish Fry"; break;
			case 58: tempName = "Wrapped Cornfish"; break;
			case 59: tempName = "Champion Skewers"; break;
			case 60: tempName = "Gobble Fillets"; break;
			case 61: tempName = "Sharp Lollipop"; break;
			case 62: tempName = "Prickly Motatos"; break;
			case 63: tempName = "Stinky Fish Dish"; break;
			case 64: tempName = "Seasalt Fillets"; break;
			case 65: tempName = "Corn Cod Pudding"; break;
			case 66: tempName = "Red Cod Gelatin"; break;
			case 67: tempName = "Barb Fritter"; break;
			case 68: tempName = "Spikey Fillets"; break;
			case 69: tempName = "Wart Cake"; break;
			case 70: tempName = "Purple Fluff"; break;
			case 71: tempName = "Sapphire Crunch"; break;
			case 72: tempName = "Salty Fried Egg"; break;
			case 73: tempName = "Golden Kabob"; break;
			case 74: tempName = "Rock Burger"; break;
			case 75: tempName = "Rockfish Salad"; break;
			case 76: tempName = "Crispy Sea Slugs"; break;
			case 77: tempName = "Slug Milkshake"; break;
			case 78: tempName = "Deluxe Pleurodon"; break;
			case 79: tempName = "Ancient Fillets"; break;
			case 80: tempName = "Carrot Cake"; break;
			case 81: tempName = "Yummy Platter"; break;
			case 82: tempName = "Jumbo Carrot"; break;
			case 83: tempName = "Fresh Fish"; break;
			case 84: tempName = "Garden Salad"; break;
			case 85: tempName = "Fruit Salad"; break;
			case 86: tempName = "Peachot Rings"; break;
			case 87: tempName = "Crusted Fish"; break;
			case 88: tempName = "Salty Fries"; break;
			case 89: tempName = "Plum Potato"; break;
			case 90: tempName = "Gummy Sticks"; break;
			case 91: tempName = "Sweet Spicy Fish"; break;
			case 92: tempName = "Buttered Corn"; break;
			case 93: tempName = "Sweet Glazed Corn"; break;
			case 94: tempName = "Heart Platter"; break;
			case 95: tempName = "Fire Fillet"; break;
			case 96: tempName = "Spiced Motato Blend"; break;
			case 97: tempName = "Fresh Tart"; break;
			case 98: tempName = "Golden Juice"; break;
			case 99: tempName = "Stuffed Eggplant"; break;
			case 100: tempName = "Giant Eggplant"; break;
			case 101: tempName = "Bellplant Sauce"; break;
			case 102: tempName = "Sour Blitz"; break;
			case 103: tempName = "Onion Fish Delight"; break;
			case 104: tempName = "Mighty Onion"; break;
			case 105: tempName = "Savory Chop Bowl"; break;
			case 106: tempName = "Fruit Rolls"; break;
			case 107: tempName = "Sea Cucumber"; break;
			case 108: tempName = "Salty Pickle Slices"; break;
			case 109: tempName = "Crunchy Platter"; break;
			case 110: tempName = "Goop Salad"; break;
			case 111: tempName = "Wizard Cake"; break;
			case 112: tempName = "Onion Curry"; break;
			case 113: tempName = "Savory Frog Legs"; break;
			case 114: tempName = "Cave Salad"; break;
			case 115: tempName = "Stuffed Kacoomba"; break;
			case 116: tempName = "King's Snack"; break;
			case 117: tempName = "Abyssal Salad"; break;
			case 118: tempName = "Pirate's Booty"; break;
			case 119: tempName = "Legendary Carrot"; break;
		}
		return tempName;
	}

	/// <summary>
	/// Shows the hover panel for slot i, which runs from 0 to 39 on the current page. It moves the
	/// pointer, plays the move sound and the slot's animation, then fills in the recipe's name and
	/// its two ingredients' icons and names.
	/// </summary>
	public void HoverRecipeButton (int i){

		SetPointerOnButton (recipeImage[i].GetComponent<RectTransform>());
		audio.PlayOneShot (clickMove, MenuScript.soundEffectsVolume);
		recipeImage [i].GetComponent<Animation> ().Play ();
		panelHoverRecipe.SetActive (true);
		if (curRecipePage == 0) {
			// A recipe counts as unlocked here only when its flag equals exactly 1. Otherwise the
			// name shows "???", both ingredient images use the trans sprite and the ingredient
			// text is cleared.
			if (bubblePotRecipeUnlocked [i] == 1) {
				txtRecipeName.text = GetRecipeName (i);
				recipeIngredientsImage [0].sprite = itemSprite [bubblePotRecipe [i].ingredientId [0]];
				recipeIngredientsImage [1].sprite = itemSprite [bubblePotRecipe [i].ingredientId [1]];
				txtRecipeIngredients.text = GetItemName (bubblePotRecipe [i].ingredientId [0])+ " + " + GetItemName (bubblePotRecipe [i].ingredientId [1]);
			} else {
				txtRecipeName.text = "???";
				recipeIngredientsImage [0].sprite = trans;
				recipeIngredientsImage [1].sprite = trans;
				txtRecipeIngredients.text = string.Empty;
			}
			// The cook and masterpiece counters are filled in whether or not the recipe is
			// unlocked.
			txtTimesCooked.text = string.Empty + recipeTimesCooked[i];
			txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[i];
		} else if (curRecipePage == 1) {
			if (sizzlePanRecipeUnlocked [i] == 1) {
				// Names and counters use the global index. For example, slot 5 on this page reads
				// GetRecipeName(45) and recipeTimesCooked[45].
				txtRecipeName.text = GetRecipeName (i + 40);
				recipeIngredientsImage [0].sprite = itemSprite [sizzlePanRecipe [i].ingredientId [0]];
				recipeIngredientsImage [1].sprite = itemSprite [sizzlePanRecipe [i].ingredientId [1]];				
				txtRecipeIngredients.text = GetItemName (sizzlePanRecipe [i].ingredientId [0])+ " + " + GetItemName (sizzlePanRecipe [i].ingredientId [1]);
			} else {
				txtRecipeName.text = "???";
				recipeIngredientsImage [0].sprite = trans;
				recipeIngredientsImage [1].sprite = trans;
				txtRecipeIngredients.text = string.Empty;
			}
			txtTimesCooked.text = string.Empty + recipeTimesCooked[i+40];
			txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[i + 40];
		} else {
			if (chopBoardRecipeUnlocked [i] == 1) {
				txtRecipeName.text = GetRecipeName (i + 80);	
				recipeIngredientsImage [0].sprite = itemSprite [chopBoardRecipe [i].ingredientId [0]];
				recipeIngredientsImage [1].sprite = itemSprite [chopBoardRecipe [i].ingredientId [1]];
				txtRecipeIngredients.text = GetItemName (chopBoardRecipe [i].ingredientId [0])+ " + " + GetItemName (chopBoardRecipe [i].ingredientId [1]);			} else {
				txtRecipeName.text = "???";
				recipeIngredientsImage [0].sprite = trans;
				recipeIngredientsImage [1].sprite = trans;
				txtRecipeIngredients.text = string.Empty;
			}
			txtTimesCooked.text = string.Empty + recipeTimesCooked[i+80];
			txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked[i + 80];
		}
	}

	/// <summary>
	/// Cooks recipe slot a from the current page straight from the inventory. The order is: the
	/// recipe must be unlocked (a locked slot does nothing), then the ingredients must be present,
	/// then the pantry must have space. Only then does it roll quality, grant rewards, update
	/// counters, add the dish to the pantry and consume the ingredients. If an ingredient or space
	/// check fails, an error message is shown and no state changes.
	/// </summary>
	public void InstantlyCookRecipe (int a){
		if (curRecipePage == 0) {
			if (bubblePotRecipeUnlocked [a] == 1) {
				bool hasIngredients = true;
				// When both ingredient IDs are equal, the single inventory entry must hold at
				// least 2, because the consume loop below decrements that same entry twice.
				if (bubblePotRecipe [a].ingredientId [0] == bubblePotRecipe [a].ingredientId [1]) {
					if (inventory [bubblePotRecipe [a].ingredientId [0]] < 2) {
						hasIngredients = false;
					}
				} else {
					for (int i = 0; i < 2; i++) {
						if (inventory [bubblePotRecipe [a].ingredientId [i]] < 1) {
							hasIngredients = false;
						}
					}
				}
				if (hasIngredients == true) {
					// The pantry check comes after the ingredient check, so a full pantry is
					// reported only when the ingredients are available.
					if (OpenSpaceInPantry ()) {
						bool newMasterpiece = false;
						// The roll is an integer from 0 to 99, and only 99 or above makes a
						// masterpiece, a 1 in 100 chance. Once structure 20 reaches level 10, the
						// roll gets +5, so rolls of 94 to 99 qualify, a 6 in 100 chance.
						int qualityRoll = UnityEngine.Random.Range (0, 100);
						int[] structureInfo = GetUpgradeLevelAndRemainder (structureUpgradeEXP [20]);
						if (structureInfo [0] >= 10) {
							qualityRoll += 5;
						}
						if (qualityRoll >= 99) {
							newMasterpiece = true;
						}
						// Every successful cook gives day EXP and goal progress. A masterpiece
						// gives 30 instead of 10 in the AddEXP call with 6 as its first argument.
						AddDayEXP (3);
						AddToPersonalGoals ("Hobby_Perform", 6);
						if (newMasterpiece == true) {
							AddEXP (6, 30);
							recipeMasterpiecesCooked [a]++;
						} else {
							AddEXP (6, 10);
						}
						recipeTimesCooked [a]++;
						// The pantry receives the global recipe index, which for this page equals
						// the slot number.
						AddItemToPantry (a, newMasterpiece);
						// Ingredients are taken only after the dish is added, so any failure path
						// above leaves the inventory untouched.
						for (int i = 0; i < 2; i++) {
							inventory [bubblePotRecipe [a].ingredientId [i]]--;
						}					
						// The counters in the hover panel are refreshed so they show the new
						// totals straight away.
						txtTimesCooked.text = string.Empty + recipeTimesCooked [a];
						txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked [a];
					} else {
						ErrorMessage ("The pantry is full!");
					}
				} else {
					ErrorMessage ("材料不足！");
				}
			}
		} else if (curRecipePage == 1) {
			if (sizzlePanRecipeUnlocked [a] == 1) {
				bool hasIngredients = true;
				// Each of the two ingredient entries must be nonzero.
				for (int i = 0; i < 2; i++) {
					if (inventory [sizzlePanRecipe [a].ingredientId [i]] == 0) {
						hasIngredients = false;
					}
				}
				if (hasIngredients == true) {
					if (OpenSpaceInPantry ()) {
						bool newMasterpiece = false;
						int qualityRoll = UnityEngine.Random.Range (0, 100);
						int[] structureInfo = GetUpgradeLevelAndRemainder (structureUpgradeEXP [20]);
						if (structureInfo [0] >= 10) {
							qualityRoll += 5;
						}
						if (qualityRoll >= 99) {
							newMasterpiece = true;
						}
						AddDayEXP (3);
						AddToPersonalGoals ("Hobby_Perform", 6);
						if (newMasterpiece == true) {
							AddEXP (6, 30);
							recipeMasterpiecesCooked [a+40]++;
						} else {
							AddEXP (6, 10);
						}
						recipeTimesCooked [a+40]++;
						// The offset of 40 turns the slot into the global index shared by the
						// counters, the names and the pantry item.
						AddItemToPantry (a+40, newMasterpiece);
						for (int i = 0; i < 2; i++) {
							inventory [sizzlePanRecipe [a].ingredientId [i]]--;
						}
						txtTimesCooked.text = string.Empty + recipeTimesCooked [a+40];
						txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked [a+40];
					} else {
						ErrorMessage ("The pantry is full!");
					}
				} else {
					ErrorMessage ("材料不足！");
				}
			}
		} else {
			if (chopBoardRecipeUnlocked [a] == 1) {
				bool hasIngredients = true;
				for (int i = 0; i < 2; i++) {
					if (inventory [chopBoardRecipe [a].ingredientId [i]] == 0) {
						hasIngredients = false;
					}
				}
				if (hasIngredients == true) {
					if (OpenSpaceInPantry ()) {
						bool newMasterpiece = false;
						int qualityRoll = UnityEngine.Random.Range (0, 100);
						int[] structureInfo = GetUpgradeLevelAndRemainder (structureUpgradeEXP [20]);
						if (structureInfo [0] >= 10) {
							qualityRoll += 5;
						}
						if (qualityRoll >= 99) {
							newMasterpiece = true;
						}
						AddDayEXP (3);
						AddToPersonalGoals ("Hobby_Perform", 6);
						if (newMasterpiece == true) {
							AddEXP (6, 30);
							recipeMasterpiecesCooked [a+80]++;
						} else {
							AddEXP (6, 10);
						}
						recipeTimesCooked [a+80]++;
						AddItemToPantry (a+80, newMasterpiece);
						for (int i = 0; i < 2; i++) {
							inventory [chopBoardRecipe [a].ingredientId [i]]--;
						}
						txtTimesCooked.text = string.Empty + recipeTimesCooked [a+80];
						txtMasterpiecesCooked.text = string.Empty + recipeMasterpiecesCooked [a+80];
					} else {
						ErrorMessage ("The pantry is full!");
					}
				} else {
					ErrorMessage ("材料不足！");
				}
			}
		}
	}

	/// <summary>
	/// Hover handler for buttons with no extra details: it only moves the pointer to the button and
	/// plays the move sound.
	/// </summary>
	public void HoverButtonEmpty (RectTransform t)
	{
		SetPointerOnButton (t);
		audio.PlayOneShot (clickMove, MenuScript.soundEffectsVolume);
	}

	/// <summary>
	/// Coroutine that waits 0.2 seconds of scaled time before calling FadeIn. It must be started
	/// with StartCoroutine to have any effect.
	/// </summary>
	IEnumerator DelayedFadeIn ()
	{
		yield return new WaitForSeconds (0.2f);
		FadeIn ();
	}

	/// <summary>
	/// Coroutine that waits 0.2 seconds, then runs SetElevation followed by AdjacentElevationCheck.
	/// </summary>
	IEnumerator DelayedSetElevation ()
	{
		yield return new WaitForSeconds (0.2f);
		SetElevation ();
		AdjacentElevationCheck ();
		// After the elevation steps, the current house's door is opened at once if the player's x
		// position is beyond 9.
		if (playerTransform.position.x > 9f) {
			OpenDoorFast (curHouse);
		}
	}

	void ResetWaterCollider ()
	{
	}

	/// <summary>
	/// Returns the starting-chest reward for index a, using the constructor arguments listed per
	/// case. Any index outside 0 to 10 gets the default ChestReward(0, 1).
	/// </summary>
	ChestReward GetStartingChest (int a){
		ChestReward returnItem = new ChestReward (0, 1);
		switch (a) {
		case 0:	returnItem = new ChestReward (-1, 100);	break;
		case 1:	returnItem = new ChestReward (0, 10);	break;
		case 2:	returnItem = new ChestReward (60, 80);	break;
		case 3:	returnItem = new ChestReward (100, 80);	break;
		case 4:	returnItem = new ChestReward (1, 10);	break;
		case 5: returnItem = new ChestReward (0, 0); break;
		case 6: returnItem = new ChestReward (0, 0); break;
		case 7: returnItem = new ChestReward (0, 0); break;
		case 8: returnItem = new ChestReward (0, 0); break;
		case 9: returnItem = new ChestReward (0, 0); break;
		case 10: returnItem = new ChestReward (0, 0); break;
		}
		// startingChestCounter goes up on every call, including calls that fall back to the
		// default.
		startingChestCounter++;
		return returnItem;
	}

	/// <summary>
	/// Applies the toggle's state at once: vSyncCount 1 when on, 0 when off. The same 1 or 0 is
	/// saved under the "vsync" key so the choice persists.
	/// </summary>
	public void ChangeVSYNC (Toggle toggle){
		if (toggle.isOn == true) {
			QualitySettings.vSyncCount = 1;
			print ("vsync on");
			PlayerPrefs.SetInt ("vsync", 1);
		} else {
			print ("vsync off");
			QualitySettings.vSyncCount = 0;
			PlayerPrefs.SetInt ("vsync", 0);
		}
	}

	/// <summary>
	/// Steps music volume by 0.1: up when a is 1, down for any other value. The new value is stored
	/// in PlayerPrefs and pushed to the music box and the ambience source. The label shows it as a
	/// rounded percentage; for example, 0.3 displays as 30%.
	/// </summary>
	public void ChangeMusicVolume (int a){
		audio.PlayOneShot (clickSelect, MenuScript.soundEffectsVolume);
		if (a == 1) {
			if (MenuScript.musicVolume < 1f) {
				MenuScript.musicVolume += 0.1f;
			}
		} else {
			if (MenuScript.musicVolume > 0f) {
				MenuScript.musicVolume -= 0.1f;
			}
		}
		// Lower clamp only: float steps of 0.1 can leave a value just under zero, which this
		// resets to exactly 0.
		if (MenuScript.musicVolume < 0f) {
			MenuScript.musicVolume = 0f;
		}
		txtMusicVolume.text = "音乐：" + Mathf.Round(MenuScript.musicVolume * 100f) + "%";
		PlayerPrefs.SetFloat ("musicVolume", MenuScript.musicVolume);
		// musicBox receives a ChangeVolume message, and the ambience source is set directly to the
		// same music volume.
		musicBox.SendMessage ("ChangeVolume");
		ambienceAudio.volume = MenuScript.musicVolume;
	}

	/// <summary>
	/// Same 0.1 stepping, lower clamp, label and PlayerPrefs save as the music handler, applied to
	/// the sound-effects volume.
	/// </summary>
	public void ChangeSoundEffectsVolume (int a){
		// The click plays before the change, so it is heard at the previous effects volume.
		audio.PlayOneShot (clickSelect, MenuScript.soundEffectsVolume);
		if (a == 1) {
			if (MenuScript.soundEffectsVolume < 1f) {
				MenuScript.soundEffectsVolume += 0.1f;
			}
		} else {
			if (MenuScript.soundEffectsVolume > 0f) {
				MenuScript.soundEffectsVolume -= 0.1f;
			}
		}
		if (MenuScript.soundEffectsVolume < 0f) {
			MenuScript.soundEffectsVolume = 0f;
		}
		txtSoundEffectsVolume.text = "音效：" + Mathf.Round(MenuScript.soundEffectsVolume * 100f) + "%";
		PlayerPrefs.SetFloat ("soundEffectsVolume", MenuScript.soundEffectsVolume);
	}
}
