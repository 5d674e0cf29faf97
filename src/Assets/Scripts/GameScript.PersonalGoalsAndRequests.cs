using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
	private void AddToPersonalGoals(string s)
	{
		if (s == "Compliment" || s == "Saw" || s == "Smelt" || s == "Read_Mail" || s == "Town_Event" || s == "Talk_Gobby")
		{
			for (int i = 0; i < 5; i++)
			{
				if (this.personalGoalExp[i] < this.personalGoalExpCap[i] && this.personalGoalArray[i].type == s)
				{
					this.tempPersonalGoalExp[i]++;
				}
			}
		}
		else if (s == "PickFruit_Townsfolk")
		{
			for (int j = 0; j < 5; j++)
			{
				if (this.personalGoalExp[j] < this.personalGoalExpCap[j] && this.personalGoalArray[j].type == s && this.personalGoalArray[j].value0 == this.curTownsfolkHangingOutId)
				{
					this.tempPersonalGoalExp[j]++;
				}
			}
		}
	}

	private void AddToPersonalGoals(string s, int id)
	{
		if (this.hangingOut && s == "Hobby_Perform")
		{
			for (int i = 0; i < 5; i++)
			{
				if (this.personalGoalExp[i] < this.personalGoalExpCap[i] && this.personalGoalArray[i].type == "Hobby_Perform_Townsfolk" && this.personalGoalArray[i].value0 == id && this.personalGoalArray[i].value1 == this.curTownsfolkHangingOutId)
				{
					this.tempPersonalGoalExp[i]++;
				}
			}
		}
		if (s == "Hobby_Perform")
		{
			for (int j = 0; j < 5; j++)
			{
				if (this.personalGoalExp[j] < this.personalGoalExpCap[j] && this.personalGoalArray[j].type == s && this.personalGoalArray[j].value0 == id)
				{
					this.tempPersonalGoalExp[j]++;
				}
			}
		}
		else if (s == "Sell")
		{
			for (int k = 0; k < 5; k++)
			{
				if (this.personalGoalExp[k] < this.personalGoalExpCap[k] && this.personalGoalArray[k].type == s)
				{
					this.tempPersonalGoalExp[k] += id;
				}
			}
		}
		else if (s == "Dewdrops")
		{
			for (int l = 0; l < 5; l++)
			{
				if (this.personalGoalExp[l] < this.personalGoalExpCap[l] && this.personalGoalArray[l].type == s)
				{
					this.tempPersonalGoalExp[l] += id;
				}
			}
		}
		else if (s == "Spend_Dewdrops")
		{
			for (int m = 0; m < 5; m++)
			{
				if (this.personalGoalExp[m] < this.personalGoalExpCap[m] && this.personalGoalArray[m].type == s)
				{
					this.tempPersonalGoalExp[m] += id;
				}
			}
		}
		else if (s == "Hobby_LumberMill")
		{
			for (int n = 0; n < 5; n++)
			{
				if (this.personalGoalExp[n] < this.personalGoalExpCap[n] && this.personalGoalArray[n].type == s && this.personalGoalArray[n].value0 == id)
				{
					this.tempPersonalGoalExp[n]++;
				}
			}
		}
		else if (s == "Hobby_Smelter")
		{
			for (int i = 0; i < 5; i++)
			{
				if (this.personalGoalExp[i] < this.personalGoalExpCap[i] && this.personalGoalArray[i].type == s && this.personalGoalArray[i].value0 == id)
				{
					this.tempPersonalGoalExp[i]++;
				}
			}
		}
	}

	private void AddToPersonalGoals(string s, int id, int q)
	{
		if (s == "Collect")
		{
			for (int i = 0; i < 5; i++)
			{
				if (this.personalGoalExp[i] < this.personalGoalExpCap[i] && this.personalGoalArray[i].type == s && this.personalGoalArray[i].value0 == id)
				{
					this.tempPersonalGoalExp[i] += q;
				}
			}
		}
	}

	private void MyPersonalGoals()
	{
		this.animatingPersonalGoals = true;
		this.txtPersonalGoalDesc.text = string.Empty;
		this.SetButton(null);
		for (int i = 0; i < 5; i++)
		{
			this.bPersonalGoal[i].GetComponent<Button>().interactable = false;
		}
		this.curActionObj.SetActive(false);
		this.menuPersonalGoals.SetActive(true);
		this.RefreshPersonalGoals();
		base.StartCoroutine(this.CheckPersonalGoals());
	}

	private IEnumerator CheckPersonalGoals()
	{
		bool completedOne = false;
		int completedCount = 0;
		yield return new WaitForSeconds(0.01f);
		for (int j = 0; j < 5; j++)
		{
			if (this.personalGoalExp[j] < this.personalGoalExpCap[j])
			{
				if (this.personalGoalArray[j].type == "Hobby_Level")
				{
					this.tempPersonalGoalExp[j] = this.hobbyEXPPackage[this.personalGoalArray[j].value0].level;
					this.personalGoalExp[j] = this.tempPersonalGoalExp[j];
				}
				else if (this.personalGoalArray[j].type == "Donate_Museum")
				{
					this.tempPersonalGoalExp[j] = this.museumDonations;
					this.personalGoalExp[j] = this.tempPersonalGoalExp[j];
				}
				else if (this.personalGoalArray[j].type == "Meet")
				{
					this.tempPersonalGoalExp[j] = this.GetTownsfolkMet();
					this.personalGoalExp[j] = this.tempPersonalGoalExp[j];
				}
				else if (this.personalGoalArray[j].type == "Tool_Silver")
				{
					this.tempPersonalGoalExp[j] = this.GetNumberOfSilverTools();
					this.personalGoalExp[j] = this.tempPersonalGoalExp[j];
				}
				else if (this.personalGoalArray[j].type == "Tool_Gold")
				{
					this.tempPersonalGoalExp[j] = this.GetNumberOfGoldenTools();
					this.personalGoalExp[j] = this.tempPersonalGoalExp[j];
				}
				else if (this.personalGoalArray[j].type == "Town_Beauty")
				{
					this.tempPersonalGoalExp[j] = townBeautyLvl;
					this.personalGoalExp[j] = this.tempPersonalGoalExp[j];
				}
				else
				{
					this.personalGoalExp[j] += this.tempPersonalGoalExp[j];
				}
				this.tempPersonalGoalExp[j] = 0;
				if (this.personalGoalExp[j] >= this.personalGoalExpCap[j])
				{
					completedOne = true;
					this.audio.PlayOneShot(this.personalGoalSound, MenuScript.soundEffectsVolume);
					yield return new WaitForSeconds(0.2f);
					this.personalGoalExp[j] = this.personalGoalExpCap[j];
					this.bPersonalGoalAnim[j].Play("goalPop");
					completedCount++;
					yield return new WaitForSeconds(0.4f);
				}
			}
			else
			{
				completedCount++;
			}
		}
		this.txtPersonalGoalsComplete.text = completedCount + "/5 Complete";
		if (completedCount == 5)
		{
			if (this.curPersonalGoalPage < 25)
			{
				this.curPersonalGoalPage++;
				for (int k = 0; k < 5; k++)
				{
					this.bPersonalGoalAnim[k].Play("goalDissipate");
					this.personalGoalExp[k] = 0;
					this.tempPersonalGoalExp[k] = 0;
					yield return new WaitForSeconds(0.2f);
				}
				yield return new WaitForSeconds(0.2f);
				this.AddDewdrops(100);
				this.menuPersonalGoals.SetActive(false);
				this.InitPersonalGoals();
				this.SpawnFancyChest();
				this.NotificationMessage("A Special Chest has spawned somewhere in " + this.TownName() + "...");
				yield return new WaitForSeconds(0.2f);
				this.animatingPersonalGoals = false;
				interacting = false;
			}
		}
		else
		{
			if (completedOne)
			{
				yield return new WaitForSeconds(0.6f);
			}
			for (int i = 0; i < 5; i++)
			{
				this.bPersonalGoal[i].GetComponent<Button>().interactable = true;
			}
			this.animatingPersonalGoals = false;
			this.SetButton(this.bPersonalGoal[0]);
		}
		yield break;
	}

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

	private void InitPersonalGoals()
	{
		this.personalGoalArray = new PersonalGoal[5];
		for (int i = 0; i < 5; i++)
		{
			this.personalGoalArray[i] = this.GetPersonalGoal(i + this.curPersonalGoalPage * 5 + this.curPersonalGoalBook * 25);
			this.personalGoalExpCap[i] = this.personalGoalArray[i].cap;
		}
	}

	private void RefreshPersonalGoals()
	{
		int completedCount = 0;
		for (int i = 0; i < 5; i++)
		{
			if (this.personalGoalArray[i].type == "Collect")
			{
				this.personalGoalSpriteImage[i].sprite = this.itemSprite[this.personalGoalArray[i].value0];
			}
			else if (this.personalGoalArray[i].type == "Hobby_Perform")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[this.personalGoalArray[i].value0];
			}
			else if (this.personalGoalArray[i].type == "Hobby_Perform_Townsfolk")
			{
				this.personalGoalSpriteImage[i].sprite = this.townsfolkHeadSprite[this.personalGoalArray[i].value1];
			}
			else if (this.personalGoalArray[i].type == "Hobby_Level")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[this.personalGoalArray[i].value0];
			}
			else if (this.personalGoalArray[i].type == "Sell")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[9];
			}
			else if (this.personalGoalArray[i].type == "Donate_Museum")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[12];
			}
			else if (this.personalGoalArray[i].type == "Meet")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[13];
			}
			else if (this.personalGoalArray[i].type == "Tool_Silver")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[14];
			}
			else if (this.personalGoalArray[i].type == "Tool_Gold")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[15];
			}
			else if (this.personalGoalArray[i].type == "Talk_Gobby")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[16];
			}
			else if (this.personalGoalArray[i].type == "Town_Beauty")
			{
				this.personalGoalSpriteImage[i].sprite = this.hobbyGoalSprite[17];
			}
			else if (this.personalGoalArray[i].type == "Compliment")
			{
				this.personalGoalSpriteImage[i].sprite = this.heartSprite;
			}
			if (this.personalGoalExp[i] < this.personalGoalExpCap[i])
			{
				this.bPersonalGoalAnim[i].Play("SetFaded");
			}
			else
			{
				this.bPersonalGoalAnim[i].Play("SetNormal");
				completedCount++;
			}
			this.txtPersonalGoalsComplete.text = completedCount + "/5 Complete";
			this.personalGoalSpriteImage[i].SetNativeSize();
		}
		this.txtPersonalGoalsTitle.text = "我的个人目标#" + (this.curPersonalGoalPage + this.curPersonalGoalBook * 25 + 1);
		for (int j = 0; j < 25; j++)
		{
			if (this.curPersonalGoalPage >= j)
			{
				this.personalGoalTopNodeImage[j].sprite = this.personalGoalTopNodeSprite1;
			}
			else
			{
				this.personalGoalTopNodeImage[j].sprite = this.personalGoalTopNodeSprite0;
			}
		}
	}

	private void TownsfolkRequest()
	{
		base.StartCoroutine(this.TownsfolkRequest2());
	}

	public void HoverPersonalGoal(int a)
	{
		this.txtPersonalGoalDesc.text = string.Concat(new object[]
		{
			this.personalGoalArray[a].desc,
			" (",
			this.personalGoalExp[a],
			"/",
			this.personalGoalExpCap[a],
			")"
		});
		this.SetPointerOnButton(this.bPersonalGoal[a].GetComponent<RectTransform>());
	}

	private IEnumerator TownsfolkRequest2()
	{
		yield return base.StartCoroutine(this.CheckIfTownsfolkRequestsAreFulfilled(curHouse));
		yield return new WaitForSeconds(0.001f);
		int page = 2;
		for (int i = 0; i < 15; i++)
		{
			if (this.townsfolkRequestLvl[curHouse, i] != 2 || this.townsfolkRequestLvlFirstTime[curHouse, i] == 1)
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
				this.requestTopNodeImage[j].sprite = this.nodeSprite3;
			}
			else
			{
				this.requestTopNodeImage[j].sprite = this.nodeSprite2;
			}
		}
		int openCount = 0;
		for (int k = 0; k < 5; k++)
		{
			if (this.townsfolkRequestLvl[curHouse, k + page * 5] == 0)
			{
				this.townsfolkRequestLvl[curHouse, k + page * 5] = 1;
				openCount++;
			}
			else if (this.townsfolkRequestLvl[curHouse, k + page * 5] == 1)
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
			this.requestAnim[l].enabled = false;
			if (this.townsfolkRequestLvlFirstTime[curHouse, l + page * 5] == 1)
			{
				TownsfolkRequest request = this.GetTownsfolkRequest(curHouse, l + page * 5);
				this.checkmarkNote[l].gameObject.SetActive(true);
				this.panelComplete[l].SetActive(false);
				this.checkmarkNote[l].sprite = this.checkmarkRed;
				this.requestImage[l].sprite = this.buildIconSprite[request.id];
				this.txtRequest[l].text = request.desc;
			}
			else if (this.townsfolkRequestLvl[curHouse, l + page * 5] == 0)
			{
				this.checkmarkNote[l].sprite = this.checkmarkRed;
				this.panelComplete[l].SetActive(false);
				this.requestImage[l].sprite = this.requestEmptySprite;
				this.txtRequest[l].text = "???";
			}
			else if (this.townsfolkRequestLvl[curHouse, l + page * 5] == 1)
			{
				TownsfolkRequest request = this.GetTownsfolkRequest(curHouse, l + page * 5);
				this.panelComplete[l].SetActive(false);
				this.checkmarkNote[l].sprite = this.checkmarkRed;
				this.requestImage[l].sprite = this.buildIconSprite[request.id];
				this.txtRequest[l].text = request.desc;
			}
			else if (this.townsfolkRequestLvl[curHouse, l + page * 5] == 2)
			{
				TownsfolkRequest request = this.GetTownsfolkRequest(curHouse, l + page * 5);
				this.panelComplete[l].SetActive(true);
				this.checkmarkNote[l].sprite = this.checkmarkGreen;
				this.requestImage[l].sprite = this.buildIconSprite[request.id];
				this.txtRequest[l].text = request.desc;
			}
		}
		this.txtRequestName.text = this.GetTownsfolkName(curHouse) + "'s Requests";
		this.txtRequestPercent.text = this.GetRequestPercent(curHouse) + "%";
		this.menuRequests.SetActive(true);
		for (int m = 0; m < 5; m++)
		{
			if (this.townsfolkRequestLvlFirstTime[curHouse, m + page * 5] != 2 && this.townsfolkRequestLvl[curHouse, m + page * 5] == 2)
			{
				yield return new WaitForSeconds(0.1f);
				this.townsfolkRequestLvlFirstTime[curHouse, m + page * 5] = 2;
				this.requestAnim[m].enabled = true;
				this.requestAnim[m].Play("Complete");
				this.audio.PlayOneShot(this.personalGoalSound, MenuScript.soundEffectsVolume);
				yield return new WaitForSeconds(0.2f);
				this.AddDewdrops(100);
			}
		}
		int completedCount = 0;
		if (page != 2)
		{
			for (int n = 0; n < 5; n++)
			{
				if (this.townsfolkRequestLvlFirstTime[curHouse, n + page * 5] == 2 && this.townsfolkRequestLvl[curHouse, n + page * 5] == 2)
				{
					completedCount++;
				}
			}
			if (completedCount == 5)
			{
				yield return new WaitForSeconds(1f);
				this.TownsfolkRequest();
			}
			else
			{
				yield return new WaitForSeconds(0.1f);
				this.animatingPersonalGoals = false;
			}
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
			this.animatingPersonalGoals = false;
		}
		yield break;
	}

	private IEnumerator CheckIfTownsfolkRequestsAreFulfilled(int townsfolk)
	{
		for (int i = 0; i < 15; i++)
		{
			if (this.townsfolkRequestLvl[townsfolk, i] != 0)
			{
				TownsfolkRequest request = this.GetTownsfolkRequest(townsfolk, i);
				if (request.type == "I")
				{
					if (request.info == 0)
					{
						if (this.GetTotalObjectsIndoor(townsfolk, request.id) >= 1)
						{
							this.townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else
						{
							this.townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
					else if (this.GetTotalObjectsIndoor(townsfolk, request.id) >= 2)
					{
						this.townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						this.townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "O")
				{
					if (request.info == 0)
					{
						if (this.GetTotalObjectsAdjacentOutdoor(townsfolk, request.id) >= 1)
						{
							this.townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else
						{
							this.townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
					else if (this.GetTotalObjectsAdjacentOutdoor(townsfolk, request.id) >= 2)
					{
						this.townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						this.townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "W")
				{
					if (240 + this.wallpaper[townsfolk] == request.id)
					{
						this.townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						this.townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "F")
				{
					if (280 + this.flooring[townsfolk] == request.id)
					{
						this.townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						this.townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				else if (request.type == "P")
				{
					if (request.id >= 160)
					{
						request.id -= 20;
					}
					if (this.townsfolkHouseObj[townsfolk] == null || this.townsfolkHouseObj[request.id - 120] == null)
					{
						this.townsfolkRequestLvl[townsfolk, i] = 1;
					}
					else
					{
						int distance = this.GetDistanceBetweenTwoStructures(townsfolk, request.id - 120);
						if (request.info < 0)
						{
							request.info *= -1;
							if (distance <= request.info)
							{
								this.townsfolkRequestLvl[townsfolk, i] = 2;
							}
							else
							{
								this.townsfolkRequestLvl[townsfolk, i] = 1;
							}
						}
						else if (distance >= request.info)
						{
							this.townsfolkRequestLvl[townsfolk, i] = 2;
						}
						else
						{
							this.townsfolkRequestLvl[townsfolk, i] = 1;
						}
					}
				}
				else if (request.type == "E")
				{
					int houseElevation = this.GetElevationAtPosForRequest(this.townsfolkHouseObj[townsfolk].transform.position);
					if (houseElevation == request.info)
					{
						this.townsfolkRequestLvl[townsfolk, i] = 2;
					}
					else
					{
						this.townsfolkRequestLvl[townsfolk, i] = 1;
					}
				}
				if (this.townsfolkRequestLvl[townsfolk, i] == 2 && this.townsfolkRequestLvlFirstTime[townsfolk, i] == 0)
				{
					this.townsfolkRequestLvlFirstTime[townsfolk, i] = 1;
				}
			}
		}
		yield return new WaitForSeconds(0.0001f);
		yield break;
	}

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
				if (hit && hit.transform.gameObject.name == this.GetBuildItemName(objectId))
				{
					count++;
				}
			}
		}
		return count;
	}
}
