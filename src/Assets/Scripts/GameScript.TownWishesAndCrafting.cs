/*
 * Runs the town-wish board, the player's sitting on chairs, the lumber mill, smelter and forge
 * crafting stations, cooking-recipe setup and the 18-slot food pantry, all as members of
 * GameScript. InitTownWishes fills the four townWish slots, RefreshTownWishes draws them, and
 * SelectTownWish spends dewdrops to raise a wish's townWishLevel, which in turn limits what later
 * InitTownWishes calls can offer. The Saw, Smelt and Forge coroutines check inventory, turn two
 * input items into one output item, refresh or reopen their station's menu, and can chain into the
 * next craft while Submit is held. PopulateValidRecipes must run before cooking so the three
 * recipe lists hold their generated and unique entries.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Maps a wish id to an index in townWishesSprite, packing the three id bands together: ids
	/// from 0 map unchanged, ids from 50 start at 16, and ids from 100 start at 32. For example, 53
	/// gives 19 and 104 gives 36.
	/// </summary>
	private int GetTownWishSpriteID(int id)
	{
		int result = 0;
		if (id >= 100)
		{
			result = id - 100 + 32;
		}
		else if (id >= 50)
		{
			result = id - 50 + 16;
		}
		else
		{
			result = id;
		}
		return result;
	}

	/// <summary>
	/// A townWish entry of -1 marks an empty slot, and its button is hidden.
	/// </summary>
	private void RefreshTownWishes()
	{
		for (int i = 0; i < 4; i++)
		{
			if (townWish[i] == -1)
			{
				bTownWishes[i].SetActive(false);
				continue;
			}
			bTownWishes[i].SetActive(true);
			townWishesImage[i].sprite = townWishesSprite[GetTownWishSpriteID(townWish[i])];
			txtTownWishesName[i].text = GetTownWishName(townWish[i]);
			txtTownWishesCost[i].text = string.Empty + GetTownWishCost(townWish[i]);
		}
		// Only the first visible wish button is passed to SetButton; when all four slots are
		// empty, none is.
		for (int j = 0; j < 4; j++)
		{
			if (bTownWishes[j].activeSelf)
			{
				SetButton(bTownWishes[j].gameObject);
				break;
			}
		}
	}

	/// <summary>
	/// Cost depends only on the id band: under 50 costs 200, 50 to 99 costs 350, and 100 or more
	/// costs 500.
	/// </summary>
	private int GetTownWishCost(int id)
	{
		int result = 0;
		if (id < 50)
		{
			result = 200;
		}
		else if (id < 100)
		{
			result = 350;
		}
		else
		{
			result = 500;
		}
		return result;
	}

	/// <summary>
	/// Does nothing for an empty slot. On purchase, the wish's level goes up, the slot is emptied,
	/// and the board is redrawn without that wish.
	/// </summary>
	public void SelectTownWish(int i)
	{
		if (townWish[i] != -1)
		{
			int townWishCost = GetTownWishCost(townWish[i]);
			if (actualDew >= townWishCost)
			{
				audio.PlayOneShot(purchaseSound, MenuScript.soundEffectsVolume);
				townWishLevel[townWish[i]]++;
				RemoveDewdrops(townWishCost);
				townWish[i] = -1;
				RefreshTownWishes();
				townWishesMade++;
			}
			else
			{
				ErrorMessage("我没有足够的露珠！");
			}
		}
	}

	/// <summary>
	/// Fills the four wish slots from three pools whose contents depend on the upgrade level read
	/// from structureUpgradeEXP[23]. An id enters its pool only while its townWishLevel is below
	/// that tier's cap.
	/// </summary>
	private void InitTownWishes()
	{
		List<int> basicWishes = new List<int>();
		List<int> boostWishes = new List<int>();
		List<int> friendWishes = new List<int>();
		int[] upgradeLevelAndRemainder = GetUpgradeLevelAndRemainder(structureUpgradeEXP[23]);
		int maxId = 6;
		int maxLevel = 9;
		// Basic pool tiers: level 10 or higher allows ids 0 to 5 below level 9, level 6 to 9
		// allows ids 0 to 5 below 6, level 3 to 5 allows ids 0 to 4 below 4, and lower levels
		// allow ids 0 to 3 below 3.
		if (upgradeLevelAndRemainder[0] >= 10)
		{
			maxId = 6;
			maxLevel = 9;
		}
		else if (upgradeLevelAndRemainder[0] >= 6)
		{
			maxId = 6;
			maxLevel = 6;
		}
		else if (upgradeLevelAndRemainder[0] >= 3)
		{
			maxId = 5;
			maxLevel = 4;
		}
		else
		{
			maxId = 4;
			maxLevel = 3;
		}
		for (int i = 0; i < maxId; i++)
		{
			if (townWishLevel[i] < maxLevel)
			{
				basicWishes.Add(i);
			}
		}
		// Boost pool tiers: level 10 or higher allows ids 50 to 58 below level 5, level 6 to 9
		// allows ids 50 to 55 below 4, level 3 to 5 allows ids 50 to 53 below 4, and lower levels
		// allow ids 50 to 53 below 3.
		if (upgradeLevelAndRemainder[0] >= 10)
		{
			maxId = 59;
			maxLevel = 5;
		}
		else if (upgradeLevelAndRemainder[0] >= 6)
		{
			maxId = 56;
			maxLevel = 4;
		}
		else if (upgradeLevelAndRemainder[0] >= 3)
		{
			maxId = 54;
			maxLevel = 4;
		}
		else
		{
			maxId = 54;
			maxLevel = 3;
		}
		for (int j = 50; j < maxId; j++)
		{
			if (townWishLevel[j] < maxLevel)
			{
				boostWishes.Add(j);
			}
		}
		maxId = 112;
		if (upgradeLevelAndRemainder[0] >= 10)
		{
			maxLevel = 3;
		}
		else if (upgradeLevelAndRemainder[0] >= 6)
		{
			maxLevel = 2;
		}
		else if (upgradeLevelAndRemainder[0] >= 3)
		{
			maxLevel = 1;
		}
		else
		{
			maxLevel = 1;
		}
		// Friend ids 100 to 111 also need the matching townsfolkLevel above 2. The index is offset
		// by 99, so id 100 checks townsfolkLevel[1].
		for (int k = 100; k < maxId; k++)
		{
			if (townWishLevel[k] < maxLevel && townsfolkLevel[k - 99] > 2)
			{
				friendWishes.Add(k);
			}
		}
		// Each slot rolls 0 to 99. Below 10 it tries the friend pool first, below 35 it tries
		// boost, and otherwise it takes basic. Whichever pools remain then serve as fallbacks in
		// the order basic, boost, friend. For example, a roll of 5 with an empty friend pool falls
		// to boost. Picks are removed from their pool, so the four slots never repeat an id. A
		// slot stays -1 only when all three pools are empty.
		for (int l = 0; l < 4; l++)
		{
			int roll = Random.Range(0, 100);
			int wish = -1;
			if (roll < 10 && friendWishes.Count > 0)
			{
				int index = Random.Range(0, friendWishes.Count);
				wish = friendWishes[index];
				friendWishes.RemoveAt(index);
			}
			if (roll < 35 && wish == -1 && boostWishes.Count > 0)
			{
				int index = Random.Range(0, boostWishes.Count);
				wish = boostWishes[index];
				boostWishes.RemoveAt(index);
			}
			if (wish == -1 && basicWishes.Count > 0)
			{
				int index = Random.Range(0, basicWishes.Count);
				wish = basicWishes[index];
				basicWishes.RemoveAt(index);
			}
			if (wish == -1 && boostWishes.Count > 0)
			{
				int index = Random.Range(0, boostWishes.Count);
				wish = boostWishes[index];
				boostWishes.RemoveAt(index);
			}
			if (wish == -1 && friendWishes.Count > 0)
			{
				int index = Random.Range(0, friendWishes.Count);
				wish = friendWishes[index];
				friendWishes.RemoveAt(index);
			}
			townWish[l] = wish;
		}
	}

	/// <summary>
	/// Returns an empty string for any id without a case. Only id 112 uses the stranger name, which
	/// falls back to "Stranger" when MenuScript.strangerName is null or empty.
	/// </summary>
	private string GetTownWishName(int id)
	{
		string wishName = string.Empty;
		string strangerName = "Stranger";
		if (MenuScript.strangerName != null && MenuScript.strangerName != string.Empty)
		{
			strangerName = MenuScript.strangerName;
		}
		switch (id)
		{
		case 0:
			wishName = "可种植水果树 +2！";
			break;
		case 1:
			wishName = "可种植作物 +2！";
			break;
		case 2:
			wishName = "鱼卵 +1！";
			break;
		case 3:
			wishName = "虫卵 +1！";
			break;
		case 4:
			wishName = "杂草要多卖5颗露珠！";
			break;
		case 5:
			wishName = "可用的城镇装饰+5！";
			break;
		case 50:
			wishName = "取 得 额 外 的 水 果 的 几 率 +10%。 ";
			break;
		case 51:
			wishName = "收获额外的蔬菜的几率+10%。";
			break;
		case 52:
			wishName = "捕获额外的鱼的几率+10%。";
			break;
		case 53:
			wishName = "捕获额外的虫的几率+10%。";
			break;
		case 54:
			wishName = "潜在的陨石掉落+1";
			break;
		case 55:
			wishName = "从鸡的身上获得额外的物品的几率+10%。";
			break;
		case 56:
			wishName = "从奶牛的身上获得额外的物品的几率+10%。";
			break;
		case 57:
			wishName = "从猪的身上获得额外的物品的几率+10%。";
			break;
		case 58:
			wishName = "从羊的身上获得额外的物品的几率+10%。";
			break;
		case 100:
			wishName = "与薇洛闲逛时发现的露珠+5";
			break;
		case 101:
			wishName = "与道顿闲逛时发现的露珠+5";
			break;
		case 102:
			wishName = "与杜德利闲逛时发现的露珠+5";
			break;
		case 103:
			wishName = "与劳拉闲逛时发现的露珠+5";
			break;
		case 104:
			wishName = "与巴布西闲逛时发现的露珠+5";
			break;
		case 105:
			wishName = "与艾许闲逛时发现的露珠+5";
			break;
		case 106:
			wishName = "与莉莉丝闲逛时发现的露珠+5";
			break;
		case 107:
			wishName = "与查娜闲逛时发现的露珠+5";
			break;
		case 108:
			wishName = "与泰里克闲逛时发现的露珠+5";
			break;
		case 109:
			wishName = "与梅尔闲逛时发现的露珠+5";
			break;
		case 110:
			wishName = "与马克西米兰闲逛时发现的露珠+5";
			break;
		case 111:
			wishName = "与伊利斯闲逛时发现的露珠+5";
			break;
		case 112:
			wishName = "+5 Dewdrops found when hanging out with " + strangerName;
			break;
		}
		return wishName;
	}

	private void ChairResponse(int chairID)
	{
		SitOnChair(chairID);
	}

	/// <summary>
	/// Saves the pre-sit position so StopSitting can restore it. The seat is then nudged 0.1 units
	/// by facingDir: 0 lowers y, 1 lowers x, 2 raises y, and any other value raises x.
	/// </summary>
	private void SitOnChair(int id)
	{
		sitting = true;
		audio.PlayOneShot(sitSound, MenuScript.soundEffectsVolume);
		lastPositionBeforeSitting = playerTransform.position;
		Vector3 seatPosition;
		if (facingDir == 0)
		{
			// z is always derived from the current y as y*0.001, so a player at y = 5 gets z =
			// 0.005.
			seatPosition = new Vector3(playerTransform.position.x, playerTransform.position.y - 0.1f, playerTransform.position.y * 0.001f);
		}
		else if (facingDir == 1)
		{
			seatPosition = new Vector3(playerTransform.position.x - 0.1f, playerTransform.position.y, playerTransform.position.y * 0.001f);
		}
		else if (facingDir == 2)
		{
			seatPosition = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.1f, playerTransform.position.y * 0.001f);
		}
		else
		{
			seatPosition = new Vector3(playerTransform.position.x + 0.1f, playerTransform.position.y, playerTransform.position.y * 0.001f);
		}
		// The new position goes through the static PlayerController.pos, and the sit itself is
		// handled by the player object's SitOnChair message handler.
		PlayerController.pos = seatPosition;
		playerTransform.SendMessage("SitOnChair", id);
	}

	/// <summary>
	/// Deactivating and then reactivating the object makes Unity treat it as newly enabled, so the
	/// bonus text replays even if it is already showing.
	/// </summary>
	private void BonusItemText()
	{
		txtBonusObj.SetActive(false);
		txtBonusObj.SetActive(true);
	}

	/// <summary>
	/// The interacting flag is cleared only after DelayedSetInteracting's delay, not right away.
	/// </summary>
	private void StopSitting()
	{
		PlayerController.pos = lastPositionBeforeSitting;
		playerTransform.SendMessage("StopSitting");
		sitting = false;
		StartCoroutine(DelayedSetInteracting());
	}

	/// <summary>
	/// Slot 10 is treated as slot 0. Slot 0 turns inventory[40] into item 60, slot 1 turns 41 into
	/// 61, and any other slot turns 42 into 62. The output id minus 20 is therefore the input's
	/// inventory index. Without at least two inputs, nothing is crafted, but the tail still runs
	/// the delay and the interaction check.
	/// </summary>
	private IEnumerator Saw(int slot)
	{
		if (slot == 10)
		{
			slot -= 10;
		}
		bool hasMaterials = false;
		int lootID = 0;
		if (slot == 0)
		{
			if (inventory[40] >= 2)
			{
				lootID = 60;
				hasMaterials = true;
			}
		}
		else if (slot == 1)
		{
			if (inventory[41] >= 2)
			{
				lootID = 61;
				hasMaterials = true;
			}
		}
		else if (inventory[42] >= 2)
		{
			lootID = 62;
			hasMaterials = true;
		}
		if (hasMaterials)
		{
			// The three body animators are paused so SetSpriteIndex can hold a fixed frame, index
			// 5 and then 4, during the craft. They are turned back on at the end.
			skinSpriteObj.GetComponent<Animator>().enabled = false;
			hairSpriteObj.GetComponent<Animator>().enabled = false;
			outfitSpriteObj.GetComponent<Animator>().enabled = false;
			SetSpriteIndex(5);
			yield return new WaitForSeconds(0.2f);
			// A bonus second item comes when the roll is under 10. The lumber mill's upgrade level
			// from structureUpgradeEXP[22] lowers the roll by 5, 10 or 15 at levels 3, 6 and 10,
			// which gives chances of 10%, 15%, 20% or 25%. For example, at level 6 a roll of 18
			// becomes 8 and grants two items.
			int rand = Random.Range(0, 100);
			int[] upgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[22]);
			if (upgrade[0] >= 10)
			{
				rand -= 15;
			}
			else if (upgrade[0] >= 6)
			{
				rand -= 10;
			}
			else if (upgrade[0] >= 3)
			{
				rand -= 5;
			}
			if (rand < 10)
			{
				audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
				BonusItemText();
				AddItem(lootID, 2);
			}
			else
			{
				AddItem(lootID, 1);
			}
			AddEXP(7, 2);
			sawIcon[slot].GetComponent<Animation>().Play();
			SpawnItemSprite(lootID, adjacentObj[facingDir].transform.position);
			audio.PlayOneShot(sawSound, MenuScript.soundEffectsVolume);
			SetSpriteIndex(4);
			AddDayEXP(3);
			AddToPersonalGoals("Hobby_LumberMill", lootID);
			// Two inputs are always consumed, even when the bonus doubles the output.
			inventory[lootID - 20] -= 2;
			itemsCrafted++;
			// When fewer than two inputs remain, InitLumberMill redoes the full setup, which also
			// updates the indoor object's sprites. Otherwise only the counts are redrawn.
			if (inventory[lootID - 20] < 2)
			{
				InitLumberMill();
			}
			else
			{
				RefreshSawMenu();
			}
			yield return new WaitForSeconds(0.2f);
			axeObj.SetActive(false);
			skinSpriteObj.GetComponent<Animator>().enabled = true;
			hairSpriteObj.GetComponent<Animator>().enabled = true;
			outfitSpriteObj.GetComponent<Animator>().enabled = true;
		}
		// While Submit is held and the day's EXP is below its cap, Interact is called again to
		// chain the next craft. Otherwise interacting is cleared unless the player is immobilized.
		yield return new WaitForSeconds(0.15f);
		if (Input.GetButton("Submit") && dayEXP < maxDayEXP)
		{
			interacting = false;
			Interact();
		}
		else if (!currentlyImmobilized)
		{
			interacting = false;
		}
	}

	/// <summary>
	/// Follows the same flow as Saw. Slots map inventory 80, 81 and 82 to items 100, 101 and 102.
	/// The bonus chance scales with structureUpgradeEXP[27], and the smelter reuses sawIcon for its
	/// feedback.
	/// </summary>
	private IEnumerator Smelt(int slot)
	{
		if (slot == 10)
		{
			slot -= 10;
		}
		bool hasMaterials = false;
		int lootID = 0;
		if (slot == 0)
		{
			if (inventory[80] >= 2)
			{
				lootID = 100;
				hasMaterials = true;
			}
		}
		else if (slot == 1)
		{
			if (inventory[81] >= 2)
			{
				lootID = 101;
				hasMaterials = true;
			}
		}
		else if (inventory[82] >= 2)
		{
			lootID = 102;
			hasMaterials = true;
		}
		if (hasMaterials)
		{
			skinSpriteObj.GetComponent<Animator>().enabled = false;
			hairSpriteObj.GetComponent<Animator>().enabled = false;
			outfitSpriteObj.GetComponent<Animator>().enabled = false;
			SetSpriteIndex(5);
			yield return new WaitForSeconds(0.2f);
			int rand = Random.Range(0, 100);
			int[] upgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[27]);
			if (upgrade[0] >= 10)
			{
				rand -= 15;
			}
			else if (upgrade[0] >= 6)
			{
				rand -= 10;
			}
			else if (upgrade[0] >= 3)
			{
				rand -= 5;
			}
			if (rand < 10)
			{
				audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
				BonusItemText();
				AddItem(lootID, 2);
			}
			else
			{
				AddItem(lootID, 1);
			}
			AddEXP(7, 2);
			sawIcon[slot].GetComponent<Animation>().Play();
			SpawnItemSprite(lootID, adjacentObj[facingDir].transform.position);
			audio.PlayOneShot(smeltSound, MenuScript.soundEffectsVolume);
			SetSpriteIndex(4);
			AddDayEXP(3);
			AddToPersonalGoals("Hobby_Smelter", lootID);
			inventory[lootID - 20] -= 2;
			itemsCrafted++;
			if (inventory[lootID - 20] < 2)
			{
				InitSmelter();
			}
			else
			{
				RefreshSmelter();
			}
			yield return new WaitForSeconds(0.2f);
			axeObj.SetActive(false);
			skinSpriteObj.GetComponent<Animator>().enabled = true;
			hairSpriteObj.GetComponent<Animator>().enabled = true;
			outfitSpriteObj.GetComponent<Animator>().enabled = true;
		}
		yield return new WaitForSeconds(0.15f);
		if (Input.GetButton("Submit") && dayEXP < maxDayEXP)
		{
			interacting = false;
			Interact();
		}
		else if (!currentlyImmobilized)
		{
			interacting = false;
		}
	}

	/// <summary>
	/// Follows the same flow as Saw but has four slots: 43, 44, 83 and 84 map to items 63, 64, 103
	/// and 104. There is no bonus roll, and it grants AddEXP(7, 4) instead of (7, 2).
	/// </summary>
	private IEnumerator Forge(int slot)
	{
		if (slot == 10)
		{
			slot -= 10;
		}
		bool hasMaterials = false;
		int lootID = 0;
		if (slot == 0)
		{
			if (inventory[43] >= 2)
			{
				lootID = 63;
				hasMaterials = true;
			}
		}
		else if (slot == 1)
		{
			if (inventory[44] >= 2)
			{
				lootID = 64;
				hasMaterials = true;
			}
		}
		else if (slot == 2)
		{
			if (inventory[83] >= 2)
			{
				lootID = 103;
				hasMaterials = true;
			}
		}
		else if (inventory[84] >= 2)
		{
			lootID = 104;
			hasMaterials = true;
		}
		if (hasMaterials)
		{
			skinSpriteObj.GetComponent<Animator>().enabled = false;
			hairSpriteObj.GetComponent<Animator>().enabled = false;
			outfitSpriteObj.GetComponent<Animator>().enabled = false;
			SetSpriteIndex(5);
			yield return new WaitForSeconds(0.2f);
			AddItem(lootID, 1);
			AddEXP(7, 4);
			forgeIcon[slot].GetComponent<Animation>().Play();
			SpawnItemSprite(lootID, adjacentObj[facingDir].transform.position);
			audio.PlayOneShot(forgeSound, MenuScript.soundEffectsVolume);
			SetSpriteIndex(4);
			AddDayEXP(3);
			inventory[lootID - 20] -= 2;
			itemsCrafted++;
			if (inventory[lootID - 20] < 2)
			{
				InitForge();
			}
			else
			{
				RefreshForge();
			}
			yield return new WaitForSeconds(0.2f);
			axeObj.SetActive(false);
			skinSpriteObj.GetComponent<Animator>().enabled = true;
			hairSpriteObj.GetComponent<Animator>().enabled = true;
			outfitSpriteObj.GetComponent<Animator>().enabled = true;
		}
		yield return new WaitForSeconds(0.15f);
		if (Input.GetButton("Submit") && dayEXP < maxDayEXP)
		{
			interacting = false;
			Interact();
		}
		else if (!currentlyImmobilized)
		{
			interacting = false;
		}
	}

	private void RefreshSawMenu()
	{
		for (int i = 0; i < 3; i++)
		{
			txtSawQ[i].text = string.Empty + inventory[40 + i];
		}
	}

	/// <summary>
	/// Passes the three log counts to the indoor lumber mill object, when one exists, before
	/// opening menuSaw.
	/// </summary>
	private void InitLumberMill()
	{
		if (lumberMillIndoorObj != null)
		{
			lumberMillIndoorObj.SendMessage("RefreshSawSprites", new int[3] { inventory[40], inventory[41], inventory[42] });
		}
		RefreshSawMenu();
		menuSaw.SetActive(true);
	}

	/// <summary>
	/// The smelter shares the saw menu's txtSawQ labels, so its counts replace the lumber mill's in
	/// the same three fields.
	/// </summary>
	private void RefreshSmelter()
	{
		for (int i = 0; i < 3; i++)
		{
			txtSawQ[i].text = string.Empty + inventory[80 + i];
		}
	}

	private void InitSmelter()
	{
		if (smelterIndoorObj != null)
		{
			smelterIndoorObj.SendMessage("RefreshSawSprites", new int[3] { inventory[80], inventory[81], inventory[82] });
		}
		RefreshSmelter();
		menuSaw.SetActive(true);
	}

	private void RefreshForge()
	{
		txtForgeQ[0].text = string.Empty + inventory[43];
		txtForgeQ[1].text = string.Empty + inventory[44];
		txtForgeQ[2].text = string.Empty + inventory[83];
		txtForgeQ[3].text = string.Empty + inventory[84];
	}

	/// <summary>
	/// Shows each forge entry only when its input count is above zero, then writes the counts.
	/// </summary>
	private void InitForge()
	{
		if (inventory[43] > 0)
		{
			forgeObj[0].SetActive(true);
		}
		else
		{
			forgeObj[0].SetActive(false);
		}
		if (inventory[44] > 0)
		{
			forgeObj[1].SetActive(true);
		}
		else
		{
			forgeObj[1].SetActive(false);
		}
		if (inventory[83] > 0)
		{
			forgeObj[2].SetActive(true);
		}
		else
		{
			forgeObj[2].SetActive(false);
		}
		if (inventory[84] > 0)
		{
			forgeObj[3].SetActive(true);
		}
		else
		{
			forgeObj[3].SetActive(false);
		}
		RefreshForge();
		menuForge.SetActive(true);
	}

	/// <summary>
	/// After 0.2 seconds, control is released only if the unlock menu is not open. While that menu
	/// is open, interacting and menuOpen stay set.
	/// </summary>
	private IEnumerator DelayedSetInteracting()
	{
		yield return new WaitForSeconds(0.2f);
		if (!menuUnlock.activeSelf)
		{
			interacting = false;
			menuOpen = false;
			AdjacentElevationCheck();
		}
	}

	private void AddUniqueBubblePotRecipes()
	{
		bubblePotRecipe.Add(new Recipe(32, new int[2] { 126, 240 }));
		bubblePotRecipe.Add(new Recipe(33, new int[2] { 126, 245 }));
		bubblePotRecipe.Add(new Recipe(34, new int[2] { 127, 251 }));
		bubblePotRecipe.Add(new Recipe(35, new int[2] { 127, 254 }));
		bubblePotRecipe.Add(new Recipe(36, new int[2] { 128, 244 }));
		bubblePotRecipe.Add(new Recipe(37, new int[2] { 128, 241 }));
		bubblePotRecipe.Add(new Recipe(38, new int[2] { 129, 249 }));
		bubblePotRecipe.Add(new Recipe(39, new int[2] { 129, 252 }));
	}

	private void AddUniqueSizzlePanRecipes()
	{
		sizzlePanRecipe.Add(new Recipe(32, new int[2] { 176, 241 }));
		sizzlePanRecipe.Add(new Recipe(33, new int[2] { 176, 249 }));
		sizzlePanRecipe.Add(new Recipe(34, new int[2] { 177, 252 }));
		sizzlePanRecipe.Add(new Recipe(35, new int[2] { 177, 255 }));
		sizzlePanRecipe.Add(new Recipe(36, new int[2] { 178, 246 }));
		sizzlePanRecipe.Add(new Recipe(37, new int[2] { 178, 243 }));
		sizzlePanRecipe.Add(new Recipe(38, new int[2] { 179, 250 }));
		sizzlePanRecipe.Add(new Recipe(39, new int[2] { 179, 253 }));
	}

	private void AddUniqueChopBoardRecipes()
	{
		chopBoardRecipe.Add(new Recipe(32, new int[2] { 146, 243 }));
		chopBoardRecipe.Add(new Recipe(33, new int[2] { 146, 250 }));
		chopBoardRecipe.Add(new Recipe(34, new int[2] { 147, 253 }));
		chopBoardRecipe.Add(new Recipe(35, new int[2] { 147, 241 }));
		chopBoardRecipe.Add(new Recipe(36, new int[2] { 148, 256 }));
		chopBoardRecipe.Add(new Recipe(37, new int[2] { 148, 240 }));
		chopBoardRecipe.Add(new Recipe(38, new int[2] { 149, 245 }));
		chopBoardRecipe.Add(new Recipe(39, new int[2] { 149, 251 }));
	}

	/// <summary>
	/// Builds 32 generated recipes, ids 0 to 31, for each of the three tools, then appends ids 32
	/// to 39 from the unique-recipe methods. If the lists start empty, each list index equals its
	/// recipe id. Each pass adds four recipes: main with itself, main with side, main with side+1,
	/// and main+1 with extra.
	/// </summary>
	private void PopulateValidRecipes()
	{
		int mainIngredient = 120;
		int sideIngredient = 140;
		int extraIngredient = 160;
		int recipeId = 0;
		for (int i = 0; i < 8; i++)
		{
			bubblePotRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, mainIngredient }));
			recipeId++;
			bubblePotRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, sideIngredient }));
			recipeId++;
			bubblePotRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, sideIngredient + 1 }));
			recipeId++;
			bubblePotRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient + 1, extraIngredient }));
			recipeId++;
			mainIngredient++;
			// The side ingredient advances after each even pass, and extra advances by 2 after
			// each odd pass. For the bubble pot, pass 0 gives (120,120), (120,140), (120,141) and
			// (121,160), and pass 1 gives (121,121), (121,141), (121,142) and (122,160).
			if (i % 2 == 0)
			{
				sideIngredient++;
			}
			if (i % 2 != 0)
			{
				extraIngredient += 2;
			}
		}
		AddUniqueBubblePotRecipes();
		// The sizzle pan swaps the bases of the bubble pot: main starts at 160 and extra at 120.
		mainIngredient = 160;
		sideIngredient = 140;
		extraIngredient = 120;
		recipeId = 0;
		for (int j = 0; j < 8; j++)
		{
			sizzlePanRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, mainIngredient }));
			recipeId++;
			sizzlePanRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, sideIngredient }));
			recipeId++;
			sizzlePanRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, sideIngredient + 1 }));
			recipeId++;
			sizzlePanRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient + 1, extraIngredient }));
			recipeId++;
			mainIngredient++;
			if (j % 2 == 0)
			{
				sideIngredient++;
			}
			if (j % 2 != 0)
			{
				extraIngredient += 2;
			}
		}
		AddUniqueSizzlePanRecipes();
		// The chop board starts main at 140 and side at 120.
		mainIngredient = 140;
		sideIngredient = 120;
		extraIngredient = 160;
		recipeId = 0;
		for (int k = 0; k < 8; k++)
		{
			chopBoardRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, mainIngredient }));
			recipeId++;
			chopBoardRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, sideIngredient }));
			recipeId++;
			chopBoardRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient, sideIngredient + 1 }));
			recipeId++;
			chopBoardRecipe.Add(new Recipe(recipeId, new int[2] { mainIngredient + 1, extraIngredient }));
			recipeId++;
			mainIngredient++;
			if (k % 2 == 0)
			{
				sideIngredient++;
			}
			if (k % 2 != 0)
			{
				extraIngredient += 2;
			}
		}
		AddUniqueChopBoardRecipes();
	}

	/// <summary>
	/// Scans all nine activeIngredients slots and reports whether any of them holds id.
	/// </summary>
	private bool ActiveIngredientExists(int id)
	{
		bool result = false;
		for (int i = 0; i < 9; i++)
		{
			if (activeIngredients[i] == id)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns true only when id fills two or more of the nine slots; a single copy gives false.
	/// </summary>
	private bool ActiveIngredientExists2(int id)
	{
		bool result = false;
		int count = 0;
		for (int i = 0; i < 9; i++)
		{
			if (activeIngredients[i] == id)
			{
				count++;
			}
		}
		if (count >= 2)
		{
			result = true;
		}
		return result;
	}

	private void FoodPantry()
	{
		audio.PlayOneShot(pantrySound, MenuScript.soundEffectsVolume);
		menuPantryStock.SetActive(true);
		RefreshPantry();
	}

	/// <summary>
	/// Each of the 18 slots is drawn in one of three ways. A value of 999 plays the "recipeDewdrop"
	/// animation. A value of -1 plays "Empty" with the transparent sprite. Any other value shows
	/// recipeSprite at that id. The animator is turned off for real recipes so it cannot overwrite
	/// the assigned sprite.
	/// </summary>
	private void RefreshPantry()
	{
		for (int i = 0; i < 18; i++)
		{
			if (pantryItem[i] == 999)
			{
				pantryItemImage[i].GetComponent<Animator>().enabled = true;
				pantryItemImage[i].GetComponent<Animator>().Play("recipeDewdrop");
				if (isMasterpiece[i])
				{
					masterpieceObj[i].SetActive(true);
				}
				else
				{
					masterpieceObj[i].SetActive(false);
				}
			}
			else if (pantryItem[i] != -1)
			{
				pantryItemImage[i].GetComponent<Animator>().enabled = false;
				pantryItemImage[i].sprite = recipeSprite[pantryItem[i]];
				if (isMasterpiece[i])
				{
					masterpieceObj[i].SetActive(true);
				}
				else
				{
					masterpieceObj[i].SetActive(false);
				}
			}
			else
			{
				pantryItemImage[i].GetComponent<Animator>().enabled = true;
				pantryItemImage[i].GetComponent<Animator>().Play("Empty");
				pantryItemImage[i].sprite = trans;
				masterpieceObj[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Fills the first empty slot. When all 18 are taken, it silently does nothing;
	/// OpenSpaceInPantry reports in advance whether a slot is free.
	/// </summary>
	private void AddItemToPantry(int id, bool masterpiece)
	{
		for (int i = 0; i < 18; i++)
		{
			if (pantryItem[i] == -1)
			{
				pantryItem[i] = id;
				isMasterpiece[i] = masterpiece;
				break;
			}
		}
	}

	/// <summary>
	/// Starts at a random slot and walks forward, wrapping from 17 to 0, then clears the first
	/// filled slot it finds. For example, a start of 16 with slots 16 and 17 empty checks slot 0
	/// next. If the pantry is empty, nothing changes.
	/// </summary>
	private void RemoveRandomPantryItem()
	{
		int slot = Random.Range(0, 18);
		for (int i = 0; i < 18; i++)
		{
			if (pantryItem[slot] != -1)
			{
				pantryItem[slot] = -1;
				break;
			}
			slot++;
			if (slot == 18)
			{
				slot = 0;
			}
		}
	}

	/// <summary>
	/// Pickup notification 3 is used for recipes. Any running hide coroutine is stopped first, so
	/// an earlier timer cannot hide this new notification early. The new enumerator is kept so the
	/// next call can stop it in turn.
	/// </summary>
	private void ShowPickupRecipe(int i)
	{
		if (disableAddItemCoroutine[3] != null)
		{
			StopCoroutine(disableAddItemCoroutine[3]);
		}
		disableAddItemCoroutine[3] = DisablePickupObj(3);
		pickupNotificationAnim[3].Play("pickupShake");
		txtPickupNotification[3].text = GetRecipeName(i);
		pickupNotificationSprite[3].sprite = recipeSprite[i];
		StartCoroutine(disableAddItemCoroutine[3]);
		pickupNotificationObj[3].SetActive(true);
	}

	private bool OpenSpaceInPantry()
	{
		bool result = false;
		for (int i = 0; i < 18; i++)
		{
			if (pantryItem[i] == -1)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// This method and Masterpiece share one panel and text field. The panel is switched off and on
	/// so it replays even if it is still showing.
	/// </summary>
	private void NewRecipeUnlocked()
	{
		txtNewRecipeUnlocked.text = "解 锁 新 的 配 方 ！ ";
		audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
		panelNewRecipeUnlocked.SetActive(false);
		panelNewRecipeUnlocked.SetActive(true);
	}

	private void Masterpiece()
	{
		txtNewRecipeUnlocked.text = "Masterpiece!";
		audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
		panelNewRecipeUnlocked.SetActive(false);
		panelNewRecipeUnlocked.SetActive(true);
	}

	/// <summary>
	/// Passes the bubble pot's recipe list and unlocked flags to CookRecipe, with the tool index 0.
	/// </summary>
	private void CookBubblePot()
	{
		CookRecipe(bubblePotRecipe, bubblePotRecipeUnlocked, 0);
	}
}
