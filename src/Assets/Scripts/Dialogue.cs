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
		// Indexed by curTownsfolk, so a Get...Text call must have set it first.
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
		// SendMessage carries a single argument, so id and quantity travel as one array.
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
		// Must run before the date check below, which compares against the id it sets.
		SetTownsfolk(name);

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

	//the townsfolk's id, as the talks' own switches set it from the name
	void SetTownsfolk(string name)
	{
		string[] names = { "", "Willow", "Dalton", "Dudley", "Laura", "Bubsy", "Ash", "Lilith", "Zana", "Terric", "Mel", "Maximilian", "Iris", "Stranger" };
		// IndexOf gives -1 for a name not in the list; Max turns that into 0, the empty slot, so
		// ids for real townsfolk start at 1 ("Willow" is 1).
		curTownsfolk = Mathf.Max(0, System.Array.IndexOf(names, name));
	}

	public string GetHangoutText(string name)
	{
		SetTownsfolk(name);
		return "好呀！我们一起去逛逛吧，"+N()+"!";
	}

	public string GetDeliverText(string name)
	{
		SetTownsfolk(name);
		return "你帮我带来了！谢谢你，"+N()+"!";
	}

	public string GetCloverText(string name)
	{
		SetTownsfolk(name);
		return "一片心形四叶草！今天一定会有好运的，"+N()+"!";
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
		// A hobby outside 0 to 5 leaves s empty, giving only the count: hobby 4, q 3 gives
		// "钓鱼3次。", hobby 9 gives "3次。".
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
