/*
 * Tracks the player's five active personal goals and each townsfolk's fifteen building requests,
 * and drives the menus that show progress and pay rewards. Game events call AddToPersonalGoals,
 * which only buffers progress in tempPersonalGoalExp. MyPersonalGoals later opens the menu, draws
 * it from the committed values, and runs CheckPersonalGoals to merge the buffer, animate
 * completions and move to the next page once all five goals are done. Goals come from a fixed
 * table indexed by book, page and slot. For requests, CheckIfTownsfolkRequestsAreFulfilled first
 * re-checks each one against the world (room contents, wallpaper, flooring, house distances,
 * elevation), then TownsfolkRequest2 shows one page of five and rewards the newly met ones; both
 * flows use animatingPersonalGoals to mark an animation in progress.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Buffers progress for event types that carry no extra data. Each of the five slots whose type
	/// matches and whose committed exp is still under its cap gets one pending point. The cap test
	/// reads the committed value, so pending points can run past the cap; CheckPersonalGoals clamps
	/// the value when the goal completes. Unrecognised strings are ignored.
	/// </summary>
	private void AddToPersonalGoals(string s)
	{
		if (s == "Compliment" || s == "Saw" || s == "Smelt" || s == "Read_Mail" || s == "Town_Event" || s == "Talk_Gobby")
		{
			for (int i = 0; i < 5; i++)
			{
				if (personalGoalExp[i] < personalGoalExpCap[i] && personalGoalArray[i].type == s)
				{
					tempPersonalGoalExp[i]++;
				}
			}
		}
		else if (s == "PickFruit_Townsfolk")
		{
			// Fruit picking counts toward a goal only while hanging out with the townsfolk whose
			// id is stored in that goal's value0.
			for (int j = 0; j < 5; j++)
			{
				if (personalGoalExp[j] < personalGoalExpCap[j] && personalGoalArray[j].type == s && personalGoalArray[j].value0 == curTownsfolkHangingOutId)
				{
					tempPersonalGoalExp[j]++;
				}
			}
		}
	}

	/// <summary>
	/// For Hobby_Perform, Hobby_LumberMill and Hobby_Smelter, id is matched against the goal's
	/// value0 and one point is added. For Sell, Dewdrops and Spend_Dewdrops, id is an amount added
	/// in full: selling 3 items with a Sell goal at 7 leaves 3 pending.
	/// </summary>
	private void AddToPersonalGoals(string s, int id)
	{
		// While hanging out, a hobby action also credits Hobby_Perform_Townsfolk goals that match
		// both the hobby id in value0 and the current companion in value1.
		if (hangingOut && s == "Hobby_Perform")
		{
			for (int i = 0; i < 5; i++)
			{
				if (personalGoalExp[i] < personalGoalExpCap[i] && personalGoalArray[i].type == "Hobby_Perform_Townsfolk" && personalGoalArray[i].value0 == id && personalGoalArray[i].value1 == curTownsfolkHangingOutId)
				{
					tempPersonalGoalExp[i]++;
				}
			}
		}
		// This is a plain if, not an else-if, so the same action can credit both the companion
		// goal above and a plain Hobby_Perform goal for the same hobby.
		if (s == "Hobby_Perform")
		{
			for (int j = 0; j < 5; j++)
			{
				if (personalGoalExp[j] < personalGoalExpCap[j] && personalGoalArray[j].type == s && personalGoalArray[j].value0 == id)
				{
					tempPersonalGoalExp[j]++;
				}
			}
		}
		else if (s == "Sell")
		{
			for (int k = 0; k < 5; k++)
			{
				if (personalGoalExp[k] < personalGoalExpCap[k] && personalGoalArray[k].type == s)
				{
					tempPersonalGoalExp[k] += id;
				}
			}
		}
		else if (s == "Dewdrops")
		{
			for (int l = 0; l < 5; l++)
			{
				if (personalGoalExp[l] < personalGoalExpCap[l] && personalGoalArray[l].type == s)
				{
					tempPersonalGoalExp[l] += id;
				}
			}
		}
		else if (s == "Spend_Dewdrops")
		{
			for (int m = 0; m < 5; m++)
			{
				if (personalGoalExp[m] < personalGoalExpCap[m] && personalGoalArray[m].type == s)
				{
					tempPersonalGoalExp[m] += id;
				}
			}
		}
		else if (s == "Hobby_LumberMill")
		{
			for (int n = 0; n < 5; n++)
			{
				if (personalGoalExp[n] < personalGoalExpCap[n] && personalGoalArray[n].type == s && personalGoalArray[n].value0 == id)
				{
					tempPersonalGoalExp[n]++;
				}
			}
		}
		else if (s == "Hobby_Smelter")
		{
			for (int i = 0; i < 5; i++)
			{
				if (personalGoalExp[i] < personalGoalExpCap[i] && personalGoalArray[i].type == s && personalGoalArray[i].value0 == id)
				{
					tempPersonalGoalExp[i]++;
				}
			}
		}
	}

	/// <summary>
	/// q is the quantity gathered. A Collect goal whose value0 equals the item id gains all q
	/// pending points at once.
	/// </summary>
	private void AddToPersonalGoals(string s, int id, int q)
	{
		if (s == "Collect")
		{
			for (int i = 0; i < 5; i++)
			{
				if (personalGoalExp[i] < personalGoalExpCap[i] && personalGoalArray[i].type == s && personalGoalArray[i].value0 == id)
				{
					tempPersonalGoalExp[i] += q;
				}
			}
		}
	}

	/// <summary>
	/// Locks the five goal buttons and clears the selection before showing the menu, so input
	/// cannot interrupt the animation. RefreshPersonalGoals draws the state before pending progress
	/// is merged, and CheckPersonalGoals then animates what changed.
	/// </summary>
	private void MyPersonalGoals()
	{
		animatingPersonalGoals = true;
		txtPersonalGoalDesc.text = string.Empty;
		SetButton(null);
		for (int i = 0; i < 5; i++)
		{
			bPersonalGoal[i].GetComponent<Button>().interactable = false;
		}
		curActionObj.SetActive(false);
		menuPersonalGoals.SetActive(true);
		RefreshPersonalGoals();
		StartCoroutine(CheckPersonalGoals());
	}

	/// <summary>
	/// Commits pending progress slot by slot and pauses after each completion, so the pops play one
	/// after another.
	/// </summary>
	private IEnumerator CheckPersonalGoals()
	{
		bool completedOne = false;
		int completedCount = 0;
		// Yielding first lets the menu activated in the same frame by MyPersonalGoals show its
		// pre-merge state before any slot changes.
		yield return new WaitForSeconds(0.01f);
		for (int j = 0; j < 5; j++)
		{
			if (personalGoalExp[j] < personalGoalExpCap[j])
			{
				// These state-based types ignore the pending buffer and overwrite progress with a
				// current measurement, so their progress can also go down when the measurement
				// drops.
				if (personalGoalArray[j].type == "Hobby_Level")
				{
					tempPersonalGoalExp[j] = hobbyEXPPackage[personalGoalArray[j].value0].level;
					personalGoalExp[j] = tempPersonalGoalExp[j];
				}
				else if (personalGoalArray[j].type == "Donate_Museum")
				{
					tempPersonalGoalExp[j] = museumDonations;
					personalGoalExp[j] = tempPersonalGoalExp[j];
				}
				else if (personalGoalArray[j].type == "Meet")
				{
					tempPersonalGoalExp[j] = GetTownsfolkMet();
					personalGoalExp[j] = tempPersonalGoalExp[j];
				}
				else if (personalGoalArray[j].type == "Tool_Silver")
				{
					tempPersonalGoalExp[j] = GetNumberOfSilverTools();
					personalGoalExp[j] = tempPersonalGoalExp[j];
				}
				else if (personalGoalArray[j].type == "Tool_Gold")
				{
					tempPersonalGoalExp[j] = GetNumberOfGoldenTools();
					personalGoalExp[j] = tempPersonalGoalExp[j];
				}
				else if (personalGoalArray[j].type == "Town_Beauty")
				{
					tempPersonalGoalExp[j] = townBeautyLvl;
					personalGoalExp[j] = tempPersonalGoalExp[j];
				}
				else
				{
					// Event-based types add the buffered points. For example, exp 8 plus pending 4
					// with cap 10 gives 12, which is clamped to 10 below.
					personalGoalExp[j] += tempPersonalGoalExp[j];
				}
				// Cleared after use so the same points are never merged twice.
				tempPersonalGoalExp[j] = 0;
				if (personalGoalExp[j] >= personalGoalExpCap[j])
				{
					completedOne = true;
					audio.PlayOneShot(personalGoalSound, MenuScript.soundEffectsVolume);
					yield return new WaitForSeconds(0.2f);
					// The clamp happens after the sound and the pause; the value stored afterwards
					// is exactly the cap.
					personalGoalExp[j] = personalGoalExpCap[j];
					bPersonalGoalAnim[j].Play("goalPop");
					completedCount++;
					yield return new WaitForSeconds(0.4f);
				}
			}
			else
			{
				// Slots completed on an earlier visit count toward the total without replaying
				// their pop.
				completedCount++;
			}
		}
		txtPersonalGoalsComplete.text = completedCount + "/5 Complete";
		// When all five are complete, advances the page while it is below 25, pays 100 dewdrops
		// and spawns a chest. Both progress arrays are zeroed here because InitPersonalGoals does
		// not reset them.
		if (completedCount == 5)
		{
			if (curPersonalGoalPage < 25)
			{
				curPersonalGoalPage++;
				for (int k = 0; k < 5; k++)
				{
					bPersonalGoalAnim[k].Play("goalDissipate");
					personalGoalExp[k] = 0;
					tempPersonalGoalExp[k] = 0;
					yield return new WaitForSeconds(0.2f);
				}
				yield return new WaitForSeconds(0.2f);
				AddDewdrops(100);
				menuPersonalGoals.SetActive(false);
				// InitPersonalGoals reads curPersonalGoalPage, so it must run after the increment
				// above.
				InitPersonalGoals();
				SpawnFancyChest();
				NotificationMessage("A Special Chest has spawned somewhere in " + TownName() + "...");
				yield return new WaitForSeconds(0.2f);
				animatingPersonalGoals = false;
				// The menu was closed by this coroutine, so interacting is cleared along with the
				// animation flag.
				interacting = false;
			}
		}
		else
		{
			if (completedOne)
			{
				// The pause only happens after a pop, so the last animation finishes before the
				// buttons are enabled again.
				yield return new WaitForSeconds(0.6f);
			}
			for (int i = 0; i < 5; i++)
			{
				bPersonalGoal[i].GetComponent<Button>().interactable = true;
			}
			animatingPersonalGoals = false;
			SetButton(bPersonalGoal[0]);
		}
		yield break;
	}

	/// <summary>
	/// Maps a global goal index to its definition. The index is slot + page*5 + book*25, so book 0,
	/// page 2, slot 1 gives 11. Any index outside 0–99, including negative ones, gets the default
	/// goal. Type strings must match exactly the ones tested in AddToPersonalGoals,
	/// CheckPersonalGoals and RefreshPersonalGoals.
	/// </summary>
	private PersonalGoal GetPersonalGoal(int a)
	{
		PersonalGoal result;
		switch (a)
		{
		case 0:
			result = new PersonalGoal("收集5株杂草", "Collect", 240, 5);
			break;
		case 1:
			result = new PersonalGoal("伐木达到3级", "Hobby_Level", 2, 3);
			break;
		case 2:
			result = new PersonalGoal("捕捉4只虫子", "Hobby_Perform", 3, 4);
			break;
		case 3:
			result = new PersonalGoal("称赞居民3次", "Compliment", 3);
			break;
		case 4:
			result = new PersonalGoal("收集5个黏黏果", "Collect", 120, 5);
			break;
		case 5:
			result = new PersonalGoal("收集10块石头", "Collect", 80, 10);
			break;
		case 6:
			result = new PersonalGoal("收集10根木头", "Collect", 40, 10);
			break;
		case 7:
			result = new PersonalGoal("在伐木场制造5块木板", "Hobby_LumberMill", 60, 5);
			break;
		case 8:
			result = new PersonalGoal("在冶炼坊制造5块普通砖块", "Hobby_Smelter", 100, 5);
			break;
		case 9:
			result = new PersonalGoal("与杜德利一起捕捉5条鱼", "Hobby_Perform_Townsfolk", 4, 3, 5);
			break;
		case 10:
			result = new PersonalGoal("收集10根胡萝卜", "Collect", 140, 10);
			break;
		case 11:
			result = new PersonalGoal("收集10枚李果", "Collect", 121, 5);
			break;
		case 12:
			result = new PersonalGoal("捕虫达到5级", "Hobby_Level", 3, 5);
			break;
		case 13:
			result = new PersonalGoal("在市场出售10件商品", "Sell", 10);
			break;
		case 14:
			result = new PersonalGoal("在酒馆烹饪10道菜肴", "Hobby_Perform", 6, 10);
			break;
		case 15:
			result = new PersonalGoal("收集10抔泥土", "Collect", 1, 10);
			break;
		case 16:
			result = new PersonalGoal("收获10作物", "Hobby_Perform", 5, 10);
			break;
		case 17:
			result = new PersonalGoal("与薇洛一起采摘5个水果", "PickFruit_Townsfolk", 1, 5);
			break;
		case 18:
			result = new PersonalGoal("收集8个桃果", "Collect", 122, 8);
			break;
		case 19:
			result = new PersonalGoal("阅读5封信件", "Read_Mail", 5);
			break;
		case 20:
			result = new PersonalGoal("称赞居民10次", "Compliment", 10);
			break;
		case 21:
			result = new PersonalGoal("钓鱼达到16级", "Hobby_Level", 4, 16);
			break;
		case 22:
			result = new PersonalGoal("捐献25件物品给博物馆", "Donate_Museum", 25);
			break;
		case 23:
			result = new PersonalGoal("收集3枚德卢卡硬币", "Collect", 280, 3);
			break;
		case 24:
			result = new PersonalGoal("收集1块陨石", "Collect", 283, 1);
			break;
		case 25:
			result = new PersonalGoal("收集15根魔木", "Collect", 41, 15);
			break;
		case 26:
			result = new PersonalGoal("收集15块魔石", "Collect", 81, 15);
			break;
		case 27:
			result = new PersonalGoal("在伐木场制造5块高档木板", "Hobby_LumberMill", 61, 5);
			break;
		case 28:
			result = new PersonalGoal("在冶炼坊制造5块高档砖块", "Hobby_Smelter", 101, 5);
			break;
		case 29:
			result = new PersonalGoal("捕虫达到18级", "Hobby_Level", 3, 18);
			break;
		case 30:
			result = new PersonalGoal("参与3场城镇活动", "Town_Event", 3);
			break;
		case 31:
			result = new PersonalGoal("收集10个金铃", "Collect", 123, 10);
			break;
		case 32:
			result = new PersonalGoal("收集10根玉米", "Collect", 143, 10);
			break;
		case 33:
			result = new PersonalGoal("农务达到20级", "Hobby_Level", 5, 20);
			break;
		case 34:
			result = new PersonalGoal("制造达到20级", "Hobby_Level", 7, 20);
			break;
		case 35:
			result = new PersonalGoal("收集20株杂草。", "Collect", 240, 30);
			break;
		case 36:
			result = new PersonalGoal("在市场出售25件商品", "Sell", 25);
			break;
		case 37:
			result = new PersonalGoal("与艾许一起开采10块矿石", "Hobby_Perform_Townsfolk", 1, 6, 10);
			break;
		case 38:
			result = new PersonalGoal("与巴布西一起烹饪10道菜肴", "Hobby_Perform_Townsfolk", 6, 5, 10);
			break;
		case 39:
			result = new PersonalGoal("开采5块山铜", "Collect", 82, 5);
			break;
		case 40:
			result = new PersonalGoal("采集达到25级", "Hobby_Level", 0, 25);
			break;
		case 41:
			result = new PersonalGoal("采矿达到25级", "Hobby_Level", 1, 25);
			break;
		case 42:
			result = new PersonalGoal("伐木达到25级", "Hobby_Level", 2, 25);
			break;
		case 43:
			result = new PersonalGoal("与8名居民见面", "Meet", 8);
			break;
		case 44:
			result = new PersonalGoal("至少拥有3件银工具", "Tool_Silver", 3);
			break;
		case 45:
			result = new PersonalGoal("阅读10封信件", "Read_Mail", 10);
			break;
		case 46:
			result = new PersonalGoal("收集15枚酸灵果", "Collect", 124, 15);
			break;
		case 47:
			result = new PersonalGoal("收集15个红西柿", "Collect", 144, 15);
			break;
		case 48:
			result = new PersonalGoal("与道顿抓10只虫子", "Hobby_Perform_Townsfolk", 3, 2, 10);
			break;
		case 49:
			result = new PersonalGoal("收集8块完美木板", "Collect", 62, 8);
			break;
		case 50:
			result = new PersonalGoal("收集20根木头", "Collect", 40, 40);
			break;
		case 51:
			result = new PersonalGoal("收集40块石头", "Collect", 80, 40);
			break;
		case 52:
			result = new PersonalGoal("捕捉20只虫子", "Hobby_Perform", 3, 20);
			break;
		case 53:
			result = new PersonalGoal("捕捉20条鱼", "Hobby_Perform", 4, 20);
			break;
		case 54:
			result = new PersonalGoal("在市场出售50件商品", "Sell", 50);
			break;
		case 55:
			result = new PersonalGoal("烹饪达到20级", "Hobby_Level", 6, 30);
			break;
		case 56:
			result = new PersonalGoal("获得1000滴露珠", "Dewdrops", 1000);
			break;
		case 57:
			result = new PersonalGoal("与巴布西一起捕捉10条鱼", "Hobby_Perform_Townsfolk", 4, 5, 10);
			break;
		case 58:
			result = new PersonalGoal("拥有所有5件银工具", "Tool_Silver", 5);
			break;
		case 59:
			result = new PersonalGoal("称赞居民15次", "Compliment", 15);
			break;
		case 60:
			result = new PersonalGoal("捐献40件物品给博物馆", "Donate_Museum", 40);
			break;
		case 61:
			result = new PersonalGoal("收集10枚德卢卡硬币", "Collect", 280, 10);
			break;
		case 62:
			result = new PersonalGoal("花费1500滴露珠", "Spend_Dewdrops", 1500);
			break;
		case 63:
			result = new PersonalGoal("收集20块高档砖块", "Collect", 101, 20);
			break;
		case 64:
			result = new PersonalGoal("收集10块完美砖块", "Collect", 102, 10);
			break;
		case 65:
			result = new PersonalGoal("收集20根茄子", "Collect", 145, 20);
			break;
		case 66:
			result = new PersonalGoal("收集20个糊糊果", "Collect", 125, 20);
			break;
		case 67:
			result = new PersonalGoal("从10名戈哔处得到道具", "Talk_Gobby", 10);
			break;
		case 68:
			result = new PersonalGoal("小镇美观点大于等于3000", "Town_Beauty", 3000);
			break;
		case 69:
			result = new PersonalGoal("捕捉50只虫子", "Hobby_Perform", 3, 50);
			break;
		case 70:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 71:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 72:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 73:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 74:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 75:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 76:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 77:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 78:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 79:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 80:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 81:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 82:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 83:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 84:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 85:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 86:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 87:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 88:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 89:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 90:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 91:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 92:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 93:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 94:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 95:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 96:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 97:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 98:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		case 99:
			result = new PersonalGoal(string.Empty, string.Empty, 0, 0);
			break;
		default:
			result = new PersonalGoal("收集1株杂草。", "Collect", 240, 1);
			break;
		}
		return result;
	}

	/// <summary>
	/// Allocates a fresh five-slot array for the current book and page and copies each goal's cap
	/// into personalGoalExpCap. The caller must reset the exp arrays itself.
	/// </summary>
	private void InitPersonalGoals()
	{
		personalGoalArray = new PersonalGoal[5];
		for (int i = 0; i < 5; i++)
		{
			personalGoalArray[i] = GetPersonalGoal(i + curPersonalGoalPage * 5 + curPersonalGoalBook * 25);
			personalGoalExpCap[i] = personalGoalArray[i].cap;
		}
	}

	/// <summary>
	/// Redraws the five slots from committed progress: completed slots play SetNormal, the rest
	/// play SetFaded.
	/// </summary>
	private void RefreshPersonalGoals()
	{
		int completedCount = 0;
		for (int i = 0; i < 5; i++)
		{
			// Collect uses value0 as an item sprite index, and townsfolk goals show the
			// companion's head via value1. Hobby goals index hobbyGoalSprite by value0, and the
			// remaining listed types use fixed entries. Types with no branch here keep whatever
			// sprite the slot already had.
			if (personalGoalArray[i].type == "Collect")
			{
				personalGoalSpriteImage[i].sprite = itemSprite[personalGoalArray[i].value0];
			}
			else if (personalGoalArray[i].type == "Hobby_Perform")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[personalGoalArray[i].value0];
			}
			else if (personalGoalArray[i].type == "Hobby_Perform_Townsfolk")
			{
				personalGoalSpriteImage[i].sprite = townsfolkHeadSprite[personalGoalArray[i].value1];
			}
			else if (personalGoalArray[i].type == "Hobby_Level")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[personalGoalArray[i].value0];
			}
			else if (personalGoalArray[i].type == "Sell")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[9];
			}
			else if (personalGoalArray[i].type == "Donate_Museum")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[12];
			}
			else if (personalGoalArray[i].type == "Meet")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[13];
			}
			else if (personalGoalArray[i].type == "Tool_Silver")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[14];
			}
			else if (personalGoalArray[i].type == "Tool_Gold")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[15];
			}
			else if (personalGoalArray[i].type == "Talk_Gobby")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[16];
			}
			else if (personalGoalArray[i].type == "Town_Beauty")
			{
				personalGoalSpriteImage[i].sprite = hobbyGoalSprite[17];
			}
			else if (personalGoalArray[i].type == "Compliment")
			{
				personalGoalSpriteImage[i].sprite = heartSprite;
			}
			if (personalGoalExp[i] < personalGoalExpCap[i])
			{
				bPersonalGoalAnim[i].Play("SetFaded");
			}
			else
			{
				bPersonalGoalAnim[i].Play("SetNormal");
				completedCount++;
			}
			// Written on every pass; the value left after the loop is the full count.
			txtPersonalGoalsComplete.text = completedCount + "/5 Complete";
			// Called after the sprite is swapped so icons of different sizes keep their own pixel
			// size.
			personalGoalSpriteImage[i].SetNativeSize();
		}
		// Shows a one-based global page number; book 1, page 3 gives #29.
		txtPersonalGoalsTitle.text = "我的个人目标#" + (curPersonalGoalPage + curPersonalGoalBook * 25 + 1);
		// Lights the top-track nodes up to and including the current page; page 2 lights nodes 0,
		// 1 and 2.
		for (int j = 0; j < 25; j++)
		{
			if (curPersonalGoalPage >= j)
			{
				personalGoalTopNodeImage[j].sprite = personalGoalTopNodeSprite1;
			}
			else
			{
				personalGoalTopNodeImage[j].sprite = personalGoalTopNodeSprite0;
			}
		}
	}

	/// <summary>
	/// Entry point for the request menu; TownsfolkRequest2 also calls it again to move to the next
	/// page.
	/// </summary>
	private void TownsfolkRequest()
	{
		StartCoroutine(TownsfolkRequest2());
	}

	/// <summary>
	/// a is a slot from 0 to 4. Shows committed progress, so pending points that are not yet merged
	/// do not appear.
	/// </summary>
	public void HoverPersonalGoal(int a)
	{
		txtPersonalGoalDesc.text = personalGoalArray[a].desc + " (" + personalGoalExp[a] + "/" + personalGoalExpCap[a] + ")";
		SetPointerOnButton(bPersonalGoal[a].GetComponent<RectTransform>());
	}

	/// <summary>
	/// townsfolkRequestLvl holds 0 for hidden, 1 for open but unmet, and 2 for met.
	/// townsfolkRequestLvlFirstTime holds 0 for never met, 1 for met but not yet rewarded, and 2
	/// for rewarded. This coroutine re-checks the requests, picks a page, opens requests, draws
	/// them and pays rewards.
	/// </summary>
	private IEnumerator TownsfolkRequest2()
	{
		// Waits for the re-check to finish so the display uses fresh statuses.
		yield return StartCoroutine(CheckIfTownsfolkRequestsAreFulfilled(curHouse));
		yield return new WaitForSeconds(0.001f);
		// The page is the one holding the first request that is unmet or met but unrewarded. If
		// all 15 are met and rewarded, it stays at the last page. For example, with 0–4 rewarded
		// and 6 unmet, page 1 is chosen.
		int page = 2;
		for (int i = 0; i < 15; i++)
		{
			if (townsfolkRequestLvl[curHouse, i] != 2 || townsfolkRequestLvlFirstTime[curHouse, i] == 1)
			{
				if (i < 5)
				{
					page = 0;
				}
				else if (i < 10)
				{
					page = 1;
				}
				else
				{
					page = 2;
				}
				break;
			}
		}
		for (int j = 0; j < 3; j++)
		{
			if (j == page)
			{
				requestTopNodeImage[j].sprite = nodeSprite3;
			}
			else
			{
				requestTopNodeImage[j].sprite = nodeSprite2;
			}
		}
		// Opens hidden requests on the page until two are open, counting ones that are already
		// open. Statuses [2,1,0,0,0] open slot 2 and stop, leaving slots 3 and 4 hidden; met
		// requests do not count toward the two.
		int openCount = 0;
		for (int k = 0; k < 5; k++)
		{
			if (townsfolkRequestLvl[curHouse, k + page * 5] == 0)
			{
				townsfolkRequestLvl[curHouse, k + page * 5] = 1;
				openCount++;
			}
			else if (townsfolkRequestLvl[curHouse, k + page * 5] == 1)
			{
				openCount++;
			}
			if (openCount == 2)
			{
				break;
			}
		}
		for (int l = 0; l < 5; l++)
		{
			requestAnim[l].enabled = false;
			// Met-but-unrewarded is tested before the status, so such a request is first drawn as
			// unmet and the loop below can animate it turning complete.
			if (townsfolkRequestLvlFirstTime[curHouse, l + page * 5] == 1)
			{
				TownsfolkRequest request = GetTownsfolkRequest(curHouse, l + page * 5);
				checkmarkNote[l].gameObject.SetActive(true);
				panelComplete[l].SetActive(false);
				checkmarkNote[l].sprite = checkmarkRed;
				requestImage[l].sprite = buildIconSprite[request.id];
				txtRequest[l].text = request.desc;
			}
			else if (townsfolkRequestLvl[curHouse, l + page * 5] == 0)
			{
				checkmarkNote[l].sprite = checkmarkRed;
				panelComplete[l].SetActive(false);
				requestImage[l].sprite = requestEmptySprite;
				txtRequest[l].text = "???";
			}
			else if (townsfolkRequestLvl[curHouse, l + page * 5] == 1)
			{
				TownsfolkRequest request = GetTownsfolkRequest(curHouse, l + page * 5);
				panelComplete[l].SetActive(false);
				checkmarkNote[l].sprite = checkmarkRed;
				requestImage[l].sprite = buildIconSprite[request.id];
				txtRequest[l].text = request.desc;
			}
			else if (townsfolkRequestLvl[curHouse, l + page * 5] == 2)
			{
				TownsfolkRequest request = GetTownsfolkRequest(curHouse, l + page * 5);
				panelComplete[l].SetActive(true);
				checkmarkNote[l].sprite = checkmarkGreen;
				requestImage[l].sprite = buildIconSprite[request.id];
				txtRequest[l].text = request.desc;
			}
		}
		txtRequestName.text = GetTownsfolkName(curHouse) + "'s Requests";
		txtRequestPercent.text = GetRequestPercent(curHouse) + "%";
		menuRequests.SetActive(true);
		// Pays each request that is met for the first time. It is marked rewarded before the
		// animation, so it is paid once; a request whose condition later fails keeps firstTime 2
		// and is not paid again.
		for (int m = 0; m < 5; m++)
		{
			if (townsfolkRequestLvlFirstTime[curHouse, m + page * 5] != 2 && townsfolkRequestLvl[curHouse, m + page * 5] == 2)
			{
				yield return new WaitForSeconds(0.1f);
				townsfolkRequestLvlFirstTime[curHouse, m + page * 5] = 2;
				requestAnim[m].enabled = true;
				requestAnim[m].Play("Complete");
				audio.PlayOneShot(personalGoalSound, MenuScript.soundEffectsVolume);
				yield return new WaitForSeconds(0.2f);
				AddDewdrops(100);
			}
		}
		int completedCount = 0;
		// On pages 0 and 1, once all five are met and rewarded, restarts the whole flow after a
		// second so the next page is selected. The flag stays set until a later pass clears it.
		if (page != 2)
		{
			for (int n = 0; n < 5; n++)
			{
				if (townsfolkRequestLvlFirstTime[curHouse, n + page * 5] == 2 && townsfolkRequestLvl[curHouse, n + page * 5] == 2)
				{
					completedCount++;
				}
			}
			if (completedCount == 5)
			{
				yield return new WaitForSeconds(1f);
				TownsfolkRequest();
			}
			else
			{
				yield return new WaitForSeconds(0.1f);
				animatingPersonalGoals = false;
			}
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
			animatingPersonalGoals = false;
		}
		yield break;
	}

	/// <summary>
	/// Recomputes the status of every non-hidden request for one townsfolk from the world. A type
	/// with no branch leaves its status unchanged. A request met for the first time moves firstTime
	/// from 0 to 1, and a met request falls back to 1 when its condition no longer holds.
	/// </summary>
	private IEnumerator CheckIfTownsfolkRequestsAreFulfilled(int townsfolk)
	{
		for (int i = 0; i < 15; i++)
		{
			if (townsfolkRequestLvl[townsfolk, i] != 0)
			{
				TownsfolkRequest request = GetTownsfolkRequest(townsfolk, i);
				if (request.type == "I")
				{
					if (request.info == 0)
					{
						if (GetTotalObjectsIndoor(townsfolk, request.id) >= 1)
						{
							townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else
						{
							townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
					else if (GetTotalObjectsIndoor(townsfolk, request.id) >= 2)
					{
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "O")
				{
					if (request.info == 0)
					{
						if (GetTotalObjectsAdjacentOutdoor(townsfolk, request.id) >= 1)
						{
							townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else
						{
							townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
					else if (GetTotalObjectsAdjacentOutdoor(townsfolk, request.id) >= 2)
					{
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "W")
				{
					// W and F compare the stored wallpaper or flooring index plus 240 or 280 with
					// id, so wallpaper 3 satisfies a request with id 243.
					if (240 + wallpaper[townsfolk] == request.id)
					{
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "F")
				{
					if (280 + flooring[townsfolk] == request.id)
					{
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "P")
				{
					// For P, id names another house. Ids from 160 upward first drop by 20, then
					// 120 is subtracted, so 125 gives house 5 and 165 gives house 25. The request
					// stays unmet if either house is absent.
					if (request.id >= 160)
					{
						request.id -= 20;
					}
					if (townsfolkHouseObj[townsfolk] == null || townsfolkHouseObj[request.id - 120] == null)
					{
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
					else
					{
						int distance = GetDistanceBetweenTwoStructures(townsfolk, request.id - 120);
						// A negative info is a maximum distance and a positive one a minimum: info
						// -4 needs a distance of at most 4, and info 6 needs at least 6.
						if (request.info < 0)
						{
							request.info *= -1;
							if (distance <= request.info)
							{
								townsfolkRequestLvl[townsfolk, i] = 2;
							}
							else
							{
								townsfolkRequestLvl[townsfolk, i] = 1;
							}
						}
						else if (distance >= request.info)
						{
							townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else
						{
							townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
				}
				else if (request.type == "E")
				{
					// E is met when the elevation level found at the house's position equals info.
					int houseElevation = GetElevationAtPosForRequest(townsfolkHouseObj[townsfolk].transform.position);
					if (houseElevation == request.info)
					{
						townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				if (townsfolkRequestLvl[townsfolk, i] == 2 && townsfolkRequestLvlFirstTime[townsfolk, i] == 0)
				{
					townsfolkRequestLvlFirstTime[townsfolk, i] = 1;
				}
			}
		}
		// Yields a brief wait before ending, so the caller's yield on this coroutine resumes only
		// after the scan.
		yield return new WaitForSeconds(0.0001f);
		yield break;
	}

	/// <summary>
	/// Each zero-length raycast acts as a point query on one layer mask. The first mask is tested
	/// first, so a point hit by both returns 2, and no hit returns 0.
	/// </summary>
	private int GetElevationAtPosForRequest(Vector3 pos)
	{
		Vector2 point = new Vector2(pos.x, pos.y);
		RaycastHit2D hit = Physics2D.Raycast(point, Vector2.zero, 0f, 1048576);
		if (hit)
		{
			return 2;
		}
		hit = Physics2D.Raycast(point, Vector2.zero, 0f, 524288);
		if (hit)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Counts matching build objects in a townsfolk's room by sampling a 9-by-8 grid of points 0.1
	/// apart. A point counts when the name of the object hit equals GetBuildItemName(objectId). The
	/// room starts at x = 10 + 5*townsfolk, so townsfolk 2 samples x from 19.6 to 20.4 and y from
	/// 0.05 to 0.75.
	/// </summary>
	private int GetTotalObjectsIndoor(int townsfolk, int objectId)
	{
		int roomX = 10 + townsfolk * 5;
		Vector2 corner = new Vector2(roomX - 0.4f, 0.05f);
		int count = 0;
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < 9; j++)
			{
				Vector2 origin = new Vector2(corner.x + j * 0.1f, corner.y + i * 0.1f);
				RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 1024);
				if (hit && hit.transform.gameObject.name == GetBuildItemName(objectId))
				{
					count++;
				}
			}
		}
		// The result counts sample points, not distinct objects, so an object covering several
		// points adds once per point.
		return count;
	}
}
