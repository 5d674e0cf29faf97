using UnityEngine;

public partial class Dialogue : MonoBehaviour
{
	public int curTownsfolk;

	GameScript gameScriptObj;

	//found on first use: Unity allows no Find in a MonoBehaviour's constructor or field initializers
	GameScript gameScript
	{
		get
		{
			if (gameScriptObj == null)
				gameScriptObj = GameObject.Find("GameScript").GetComponent<GameScript>();
			return gameScriptObj;
		}
	}

	string N()
	{
		return MenuScript.playerName;
	}

	string TN()
	{
		return MenuScript.townName;
	}

	string TownNameUppercase()
	{
		return MenuScript.townName.ToUpper();
	}

	string SN()
	{
		return MenuScript.strangerName;
	}

	string Title()
	{
		return MenuScript.title;
	}

	void LVLUP()
	{
		GameScript.townsfolkLevel[curTownsfolk]++;
	}

	//the level the townsfolk moves on to the next day
	void STL(int a)
	{
		gameScript.townsfolkTomorrowLevel[curTownsfolk] = a;
	}

	void RomanceLVLUP()
	{
		GameScript.townsfolkRomanceLevel[curTownsfolk]++;
	}

	void Unlock(int id)
	{
		gameScript.SendMessage("Unlock", id);
	}

	void GiveItem(int id, int q)
	{
		gameScript.SendMessage("AddItemMsg", new int[] { id, q });
	}

	void GiveRandomItem(string name)
	{
		gameScript.SendMessage("AddRandomItemToInventory");
	}

	void GobbyReward()
	{
		AddDewdrops(20);
	}

	void AddDewdrops(int a)
	{
		gameScript.SendMessage("AddDewdrops", a);
	}

	int[] GetUpgradeLevelAndRemainder(int exp)
	{
		return gameScript.GetUpgradeLevelAndRemainder(exp);
	}

	//s names the GameScript method that shows that portrait (e.g. "WillowLaughing")
	void Portrait(string s)
	{
		gameScript.SendMessage(s);
	}

	void PortraitBlush()
	{
		gameScript.SendMessage("PortraitBlush");
	}

	void PortraitCry()
	{
		gameScript.SendMessage("PortraitCry");
	}

	void ResetPortrait()
	{
		gameScript.SendMessage("ResetPortrait");
	}

	void ResetPortrait(int a)
	{
		gameScript.SendMessage("ResetPortrait2", a);
	}

	public string GetEventText(int eventNum, string name)
	{
		string s = string.Empty;
		curTownsfolk = 0;
		switch (name)
		{
			case "Willow": curTownsfolk = 1; break;
			case "Dalton": curTownsfolk = 2; break;
			case "Dudley": curTownsfolk = 3; break;
			case "Laura": curTownsfolk = 4; break;
			case "Bubsy": curTownsfolk = 5; break;
			case "Ash": curTownsfolk = 6; break;
			case "Lilith": curTownsfolk = 7; break;
			case "Zana": curTownsfolk = 8; break;
			case "Terric": curTownsfolk = 9; break;
			case "Mel": curTownsfolk = 10; break;
			case "Maximilian": curTownsfolk = 11; break;
			case "Iris": curTownsfolk = 12; break;
			case "Stranger": curTownsfolk = 13; break;
		}

		//120 + townsfolk: the day of a date with that townsfolk
		if (eventNum == 120 + curTownsfolk)
		{
			s = GetRomanceText(name, GameScript.tdc);
		}
		else
		{
			switch (eventNum)
			{
				case 1: s = GetFarmersDayText(name); break;
				case 24: s = GetCowEventText(name); break;
				default: s = GetDialogueText(name); break;
			}
		}
		return s;
	}

	public string GetHangoutText(string name)
	{
		string s = string.Empty;
		curTownsfolk = 0;
		switch (name)
		{
			case "Willow": curTownsfolk = 1; s = "好呀！我们一起去逛逛吧，"+N()+"!"; break;
			case "Dalton": curTownsfolk = 2; s = "一起去捉虫子吗？太棒了！"; break;
			case "Dudley": curTownsfolk = 3; s = "正好，我也想去河边走走。"; break;
			case "Laura": curTownsfolk = 4; s = "一起去吗？说不定能找到新的研究材料！"; break;
			case "Bubsy": curTownsfolk = 5; s = "嗯……好吧。我们去摘点水果。"; break;
			case "Ash": curTownsfolk = 6; s = "走吧！我正闲着呢。"; break;
			case "Lilith": curTownsfolk = 7; s = "跟我一起？好……好啊！"; break;
			case "Zana": curTownsfolk = 8; s = "走！我跟着你。"; break;
			case "Terric": curTownsfolk = 9; s = "有你在的话，我就不怕了！"; break;
			case "Mel": curTownsfolk = 10; s = "好啊，一起去散散步吧。"; break;
			case "Maximilian": curTownsfolk = 11; s = "乐意奉陪，"+N()+"."; break;
			case "Iris": curTownsfolk = 12; s = "好呀，一起走吧！"; break;
			case "Stranger": curTownsfolk = 13; s = "一起走走？也许能让我想起些什么。"; break;
			default: s = "好啊，我们走吧！"; break;
		}
		return s;
	}

	public string GetDeliverText(string name)
	{
		string s = string.Empty;
		curTownsfolk = 0;
		switch (name)
		{
			case "Willow": curTownsfolk = 1; s = "你帮我带来了！谢谢你，"+N()+"!"; break;
			case "Dalton": curTownsfolk = 2; s = "哇，正是我要的！你果然是最酷的！"; break;
			case "Dudley": curTownsfolk = 3; s = "真是帮了大忙了，谢谢你。"; break;
			case "Laura": curTownsfolk = 4; s = "太好了！这对我的研究很有帮助！"; break;
			case "Bubsy": curTownsfolk = 5; s = "嗯。做得不错。"; break;
			case "Ash": curTownsfolk = 6; s = "谢啦！下次矿井里有好东西我也分你一份！"; break;
			case "Lilith": curTownsfolk = 7; s = "真的是给我的吗？谢……谢谢你！"; break;
			case "Zana": curTownsfolk = 8; s = "……谢了。"; break;
			case "Terric": curTownsfolk = 9; s = "多谢了，大英雄！骑士必定铭记在心！"; break;
			case "Mel": curTownsfolk = 10; s = "这么快就送来了？谢谢你，"+N()+"."; break;
			case "Maximilian": curTownsfolk = 11; s = "谢了。下次来玩魔兽塔罗牌，我让你一局。"; break;
			case "Iris": curTownsfolk = 12; s = "谢谢你，帮了我大忙了！"; break;
			case "Stranger": curTownsfolk = 13; s = "谢谢你的帮忙。"; break;
			default: s = "谢谢你，"+N()+"!"; break;
		}
		return s;
	}

	public string GetCloverText(string name)
	{
		string s = string.Empty;
		curTownsfolk = 0;
		switch (name)
		{
			case "Willow": curTownsfolk = 1; s = "一片心形四叶草！今天一定会有好运的，"+N()+"!"; break;
			case "Dalton": curTownsfolk = 2; s = "哇！心形四叶草！这是幸运的象征！"; break;
			case "Dudley": curTownsfolk = 3; s = "心形四叶草啊……可不是每天都能见到的。"; break;
			case "Laura": curTownsfolk = 4; s = "心形四叶草！我得把它记在笔记本里！"; break;
			case "Bubsy": curTownsfolk = 5; s = "心形四叶草。还挺漂亮的。"; break;
			case "Ash": curTownsfolk = 6; s = "心形四叶草！比矿井里的宝石还难找！"; break;
			case "Lilith": curTownsfolk = 7; s = "心形四叶草……有了它，我的魔法说不定就不会失控了！"; break;
			case "Zana": curTownsfolk = 8; s = "……心形四叶草。不错。"; break;
			case "Terric": curTownsfolk = 9; s = "心形四叶草！这可是骑士的好兆头！"; break;
			case "Mel": curTownsfolk = 10; s = "心形四叶草！"+TN()+"真是个美丽的地方。"; break;
			case "Maximilian": curTownsfolk = 11; s = "心形四叶草？看来今天打牌会手气不错。"; break;
			case "Iris": curTownsfolk = 12; s = "心形四叶草！真是太幸运了！"; break;
			case "Stranger": curTownsfolk = 13; s = "心形四叶草……我好像在哪儿见过。"; break;
			default: s = "心形四叶草！"; break;
		}
		return s;
	}

	public string GetQuestText(string name)
	{
		return name+"的任务完成了！";
	}

	//Quest board lines: the townsfolk's icon stands beside them
	public string GetDeliveryText(string name, string itemName)
	{
		return "送去一个"+itemName+"。";
	}

	public string GetHobbyText(string name, int hobby, int q)
	{
		string s = string.Empty;
		switch (hobby)
		{
			case 0: s = "收集物品"; break;
			case 1: s = "开采矿石"; break;
			case 2: s = "砍伐树木"; break;
			case 3: s = "捕获虫子"; break;
			case 4: s = "钓鱼"; break;
			case 5: s = "收获作物"; break;
		}
		return s+q+"次。";
	}

	public string GetSellText(string name, string itemName, int q)
	{
		return "售出"+q+"个"+itemName+"。";
	}

	public string GetFoodText(string name, string recipeName)
	{
		return "烹饪"+recipeName+"。";
	}
}
