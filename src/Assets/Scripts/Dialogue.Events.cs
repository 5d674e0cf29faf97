/*
 * Returns one line of townsperson dialogue per call for three event-specific tables. The line
 * depends on the speaker's name and on shared state kept in GameScript. Each method maps the name
 * to a fixed index in curTownsfolk. It then reads GameScript.townsfolkTalkedTo at that index to
 * choose between two scripts, and uses the counter GameScript.tdc as the position within the
 * chosen script. Every call advances tdc by one, so a caller steps through a conversation by
 * calling repeatedly until "*" comes back. Finishing a script chosen by a nonzero flag clears that
 * flag and records the speaker's index in GameScript.townsfolkToAddHeartEXP, so the next
 * conversation with that person takes the other script.
 */
using UnityEngine;

public partial class Dialogue : MonoBehaviour
{
	/// <summary>
	/// Returns the next cow-event line for the named townsperson. Example: for "Willow" with
	/// townsfolkTalkedTo[1] nonzero and tdc 1, it returns the second line of the nonzero script and
	/// leaves tdc at 2. With tdc 3 it returns "*", sets townsfolkTalkedTo[1] to 0 and
	/// townsfolkToAddHeartEXP to 1, and leaves tdc at 4.
	/// </summary>
	public string GetCowEventText(string name)
	{
		// If the name matches no case, result stays empty, so the caller gets string.Empty rather
		// than the "*" end marker.
		string result = string.Empty;
		// Set to 0 before the switch so a name that matches no case does not keep the previous
		// speaker's index. Willow 1 through Stranger 13 is the same mapping in every method here.
		// townsfolkTalkedTo must hold at least 14 entries or the Stranger case throws
		// IndexOutOfRangeException.
		curTownsfolk = 0;
		// The string switch compares names exactly, including case, so "willow" matches nothing
		// and falls through to the empty result.
		switch (name)
        {
			case "Willow":
				curTownsfolk = 1;
				// A zero flag selects the script whose end changes no state. A nonzero flag
				// selects the script whose end clears the flag and grants heart experience.
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					// tdc is the zero-based line position within the chosen script. These methods
					// only ever increment it, so a conversation starts at its first line only if
					// tdc is 0 on entry.
					switch (GameScript.tdc)
					{
					case 0:
						result = "嘿？想知道谁发出的哞最响吗？";
						break;
					case 1:
						result = "MOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO!!!!!!";
						break;
					// Past the last line, the zero-flag script returns "*" and changes nothing
					// else. Further calls keep returning "*" while tdc keeps growing.
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "噢，那个可怜的牧牛人。他所有的牛都跑掉了！";
						break;
					case 1:
						result = "他们真的用热气球飞到了其他的地方去吗？";
						break;
					case 2:
						result = "谁知道奶牛会这么淘气！";
						break;
					// Reached when tdc is 3 for Willow. Scripts hold one to four lines depending
					// on person and method, so the end arrives at different tdc values.
					default:
						result = "*";
						// Once the flag is cleared, later conversations with this person use the
						// zero-flag script until code outside these methods sets the flag again.
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						// Stores the numeric index, not the name, so whatever reads this field has
						// to use the same 1 to 13 mapping set in curTownsfolk.
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Dalton":
				curTownsfolk = 2;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "很明显，奶牛挤出黄金奶是很难得的。";
						break;
					case 1:
						result = "它可能看起来很像普通的牛奶，但品质更好！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "奶牛真是一种了不起的动物。";
						break;
					case 1:
						result = "我好想有一天可以骑着一头去战斗。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Dudley":
				curTownsfolk = 3;
				// Dudley's zero-flag script has three lines, so "*" comes at tdc 3 rather than 2.
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我小的时候，我的父母曾经在他们的农场上养过一头奶牛。";
						break;
					case 1:
						result = "不知道怎么搞的，太阳一出来，她就爬到屋顶上哞哞叫。";
						break;
					case 2:
						result = "真是……要把她弄下来可真是不容易。";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "哦，那个牧牛人真是不知好歹。";
						break;
					case 1:
						result = "大家都知道牛的脾气很暴躁的。";
						break;
					case 2:
						result = "如果我是一个牧牛人，我的头发会比现在还要白！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Laura":
				curTownsfolk = 4;
				// Laura uses index 4. Both of her scripts are two lines long, so each ends at tdc
				// 2.
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我从道顿那里把那只偷了过来。";
						break;
					case 1:
						result = "他一上午都在说这件事……";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "嘿！那头幽灵奶牛又在说什么吓唬人的事情了？";
						break;
					case 1:
						result = "Moo!";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Bubsy":
				curTownsfolk = 5;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "嗯？别傻站着不动。";
						break;
					case 1:
						result = "去帮帮那个牧牛人找到他的奶牛！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "奶牛产的奶对我强壮的骨骼和柔软的羽毛来说是很好的营养。";
						break;
					case 1:
						result = "我非常感激这些动物。没有它们，我的色彩不会如此鲜艳。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Ash":
				curTownsfolk = 6;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						// The result of N() is concatenated into the line at the moment this case
						// runs.
						result = "别忘了喝你的牛奶，" + N() + ".";
						break;
					case 1:
						result = "强壮的骨头造就强壮的英雄！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我曾经救过一头困在魔尘矿井里的牛。";
						break;
					case 1:
						result = "她掉进了那个近100英尺深的地方。";
						break;
					case 2:
						result = "我们用了20个矿工才把她救出来！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Lilith":
				curTownsfolk = 7;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					// Lilith's zero-flag script has a single line, so the conversation already
					// returns "*" when tdc is 1.
					switch (GameScript.tdc)
					{
					case 0:
						result = "我想来一场奶牛狩猎！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = N() + "！你必须去帮帮那个可怜的牧牛人！";
						break;
					case 1:
						result = "我听说牛喜欢躲在东西后面。比方说树木，或者建筑物。";
						break;
					case 2:
						result = "我打赌有一些一定是躲在港口城市德卢卡！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Zana":
				curTownsfolk = 8;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我小的时候养过一头宠物牛。";
						break;
					case 1:
						result = "她的名字叫穆奇。";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我的部落以前在农场上养过一群奶牛。";
						break;
					case 1:
						result = "兽人实际上与牛有着紧密的联系。他们是兽人最好的朋友！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Terric":
				curTownsfolk = 9;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "你能想象骑着牛去打仗吗？";
						break;
					case 1:
						result = "那会让人看起来像个傻瓜！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					// Terric's nonzero script is the longest in this method, with four lines, so
					// the flag is cleared and heart experience is recorded only at tdc 4.
					switch (GameScript.tdc)
					{
					case 0:
						result = "嗯？你喜欢奶牛啊？不，它们又肥又慢。";
						break;
					case 1:
						result = "我最喜欢的坐骑是一匹强壮的快马。";
						break;
					case 2:
						result = "你知道吗，我以前还是一个意气风发的骑士的时候我有过一匹。";
						break;
					case 3:
						result = "哦，真怀念那段日子啊……";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Mel":
				// Mel uses index 10. The nonzero script is three lines, ending at tdc 3.
				curTownsfolk = 10;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "嗯……道顿一遍又一遍地给我讲同一个关于奶牛的笑话。";
						break;
					case 1:
						result = "你能不能叫他停下来？";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "奶牛身上有美丽的黑白花纹。";
						break;
					case 1:
						result = "#!";
						break;
					case 2:
						result = "我应该把它们的这个设计融入一件装饰品中！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Maximilian":
				curTownsfolk = 11;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "希望你今天过得愉快，" + N() + ".";
						break;
					case 1:
						result = "记住，你是拯救了索伦的英雄。每隔一段时间放松一下！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "老实说，我为那家伙感到难过。";
						break;
					case 1:
						result = "如果我所有的魔兽塔罗牌都从我身边跑掉的话，我会很难过。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Iris":
				curTownsfolk = 12;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "你认为他会接受我的好意吗？";
						break;
					case 1:
						result = "也许我应该出两万……";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "哇，那个牧牛人的奶牛真漂亮。";
						break;
					case 1:
						result = "我想用一万颗露珠从他那儿买一头。";
						break;
					case 2:
						result = "我一直想靠近点看一看！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Stranger":
				// Stranger uses index 13, the highest index any method here reads from
				// townsfolkTalkedTo.
				curTownsfolk = 13;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "哦？它们叫做奶牛？";
						break;
					case 1:
						result = "他们有一种非常平和而有趣的能量。";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "城镇广场上的那个动物是什么？";
						break;
					case 1:
						result = "我听说他们生产一种营养丰富的饮料。";
						break;
					case 2:
						result = "我很想尝尝这种饮料。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
		}
		// Runs on every call, including unmatched names and calls that return "*". The counter
		// therefore advances even when nothing is said.
		GameScript.tdc++;
		return result;
	}
	/// <summary>
	/// Returns the next farmers'-day line for the named townsperson. It uses the same name-to-index
	/// mapping, flag test, tdc stepping and end-of-script updates as GetCowEventText; only the text
	/// and script lengths differ. Example: for "Dalton" with townsfolkTalkedTo[2] nonzero, tdc
	/// values 0 and 1 return lines. tdc 2 returns "*", clears the flag and sets
	/// townsfolkToAddHeartEXP to 2.
	/// </summary>
	public string GetFarmersDayText(string name)
	{
		string result = string.Empty;
		// Cleared first for the same reason as in GetCowEventText: an unmatched name must not
		// leave a stale index.
		curTownsfolk = 0;
		switch (name)
		{
			case "Willow":
				curTownsfolk = 1;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					// Willow's zero-flag script here has one line, so "*" comes at tdc 1.
					switch (GameScript.tdc)
					{
					case 0:
						result = "祝你农民节快乐！" + N() + "!";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "农民节快乐！";
						break;
					case 1:
						result = "城镇广场上有一堆市民在卖农作物。";
						break;
					case 2:
						result = "你也要检查一下自己的农作物。它们应该差不多要到收割的时候了！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Dalton":
				curTownsfolk = 2;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我不知道自己最喜欢哪种蔬菜……";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						// N() is joined between fixed text on both sides; its result is taken as
						// returned.
						result = "嘿 ， " + N() + "，农民节快乐！";
						break;
					case 1:
						result = "我今天要试试吃点蔬菜。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Dudley":
				curTownsfolk = 3;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我囤了一堆胡萝卜。";
						break;
					case 1:
						result = "我想我要做个最大的胡萝卜蛋糕！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "农民节快乐，" + N() + ".";
						break;
					case 1:
						result = "没有什么比收获新鲜庄稼更令人放松的了。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Laura":
				curTownsfolk = 4;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "嗯……但也许我可以对蔬菜和水果做一些田野调查……";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "哈？农民节？";
						break;
					case 1:
						result = "我是个更喜欢待在室内的人。比起种庄稼，我更喜欢读书。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Bubsy":
				curTownsfolk = 5;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "索伦竟然有这样奇怪的节日。";
						break;
					case 1:
						result = "在我的家乡，我们有COOKAAW-WACAAW，比这个愚蠢的节日要好多了。";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "农民节？噫。";
						break;
					case 1:
						result = "我竭尽全力不让泥土落到我的羽毛上。";
						break;
					case 2:
						result = "我恐怕吃卷心菜的时候得在泥里滚来滚去。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Ash":
				curTownsfolk = 6;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "健康饮食很重要。";
						break;
					case 1:
						result = "你越健康，你可以探索的地方就越多！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我肯定是在庆祝农民节！";
						break;
					case 1:
						result = "我要把我最喜欢的蔬菜和水果装进包里……";
						break;
					case 2:
						result = "然后去地下的魔尘洞窟！";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Lilith":
				curTownsfolk = 7;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						// TN() is a separate call from N(); its result is appended to the line and
						// followed by a question mark.
						result = "嘿，你介意我在这里再种一些曼陀罗草吗？" + TN() + "?";
						break;
					case 1:
						result = "我可以再泡制一些药水！我这次会非常小心……";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "农民快乐！";
						break;
					case 1:
						result = "我在魔法学校的时候种植过曼陀罗草来泡制药水。";
						break;
					case 2:
						result = "结果我的药水爆炸了，整个房间都着了火。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Zana":
				curTownsfolk = 8;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						// TN() is appended after the fixed text, with a period added after it.
						result = "我见过你们的庄稼和果树" + TN() + ".";
						break;
					case 1:
						result = "你就像个农务专家。";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我觉得农务很有趣。";
						break;
					case 1:
						result = "我没有太多的经验，但我愿意尝试。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Terric":
				curTownsfolk = 9;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我不擅长农务。";
						break;
					case 1:
						result = "我曾经在德波罗斯有一个花园，但我摔倒了，把花给压扁了。";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "你好，" + N() + "!";
						break;
					case 1:
						result = "在这个美好的节日里，你们的庄稼和果树看起来都很特别。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Mel":
				curTownsfolk = 10;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					// Mel's zero-flag script has three lines here, so "*" comes at tdc 3.
					switch (GameScript.tdc)
					{
					case 0:
						result = "胡萝卜雕像怎么样？";
						break;
					case 1:
						result = "不，那个太简单了！";
						break;
					case 2:
						result = "那……玉米做的人呢！？";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "嘿 ， " + N() + "！农民快乐！";
						break;
					case 1:
						result = "也许我应该试着做一些以农务为主题的新装饰品……";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Maximilian":
				curTownsfolk = 11;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "如果它们不够完美的话，其转售价值就会直线下降。";
						break;
					case 1:
						result = "别说我没提醒你！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "你在庆祝农民节？";
						break;
					case 1:
						result = "那……在拿魔兽塔罗牌前要洗手……";
						break;
					case 2:
						result = "我的手一直都很干净的，我不会弄脏我的手的。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Iris":
				curTownsfolk = 12;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "什么？你的意思是……我要干农务？";
						break;
					case 1:
						result = "我从来没有想过要做这个。不过，农务似乎总是令人满意的。";
						break;
					case 2:
						result = "哦，我想我会试着种个洋葱！";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					// Iris's nonzero script has three lines; the flag is cleared and heart
					// experience recorded at tdc 3.
					switch (GameScript.tdc)
					{
					case 0:
						result = "哦，今天是农民节？";
						break;
					case 1:
						result = "你忠诚的仆人会给我们带来美味的水果和蔬菜吗？";
						break;
					case 2:
						result = "哦？这根本不是农民节？";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			case "Stranger":
				curTownsfolk = 13;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					switch (GameScript.tdc)
					{
					case 0:
						result = "我今天要试试干农务。";
						break;
					case 1:
						result = "也许其他的市民会喜欢。";
						break;
					case 2:
						result = "我会想办法给他们留下好印象。";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					// Stranger's nonzero script has two lines, so the index 13 update happens at
					// tdc 2.
					switch (GameScript.tdc)
					{
					case 0:
						result = "我最喜欢的蔬菜是西兰花。";
						break;
					case 1:
						result = "它有一种泥土、黑暗、深渊的味道。";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
		}
		// Same unconditional advance as in GetCowEventText: every call, matched or not, moves tdc
		// forward by one.
		GameScript.tdc++;
		return result;
	}
	/// <summary>
	/// Returns the next line for the slimeapple event. Only "Dalton" produces text. Every other
	/// name, including "Dudley", returns string.Empty, leaves curTownsfolk at 0 and touches no
	/// flag, yet still advances tdc.
	/// </summary>
	public string GetRareSlimeappleText(string name)
	{
		string result = string.Empty;
		curTownsfolk = 0;
		switch (name)
		{
			case "Dalton":
				// Dalton keeps index 2, the same as in the other two methods, so his flag and
				// heart-experience index line up across events.
				curTownsfolk = 2;
				if (GameScript.townsfolkTalkedTo[curTownsfolk] == 0)
				{
					// With a zero flag, Dalton has one line, so tdc 1 already returns "*" and
					// nothing else changes.
					switch (GameScript.tdc)
					{
					case 0:
						result = "希 望 我 能 吃 掉 一 个 完 美 的 黏 糊 果 … … ";
						break;
					default:
						result = "*";
						break;
					}
				}
				else
				{
					// With a nonzero flag, Dalton's script has four lines. tdc 0 to 3 return
					// lines, and tdc 4 returns "*", clears townsfolkTalkedTo[2] and sets
					// townsfolkToAddHeartEXP to 2.
					switch (GameScript.tdc)
					{
					case 0:
						// N() is spliced between the greeting and the exclamation mark.
						result = "嘿 ， " + N() + "!";
						break;
					case 1:
						result = "今 天 很 特 殊 。 ";
						break;
					case 2:
						result = "传 闻 如 果 你 今 天 拿 起 一 个 黏 糊 果 ， 就 会 有 1%几 率 … … ";
						break;
					case 3:
						result = "得 到 完 美 的 黏 糊 果 。 ";
						break;
					default:
						result = "*";
						GameScript.townsfolkTalkedTo[curTownsfolk] = 0;
						GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						break;
					}
				}
				break;
			// This case exits at once without setting curTownsfolk, so "Dudley" gets the same
			// empty result, index 0 and unchanged flags as a name matching no case.
			case "Dudley":
				break;
		}
		// Advances tdc even for the empty results above, so repeated calls with a name that has no
		// lines keep raising the counter.
		GameScript.tdc++;
		return result;
	}
}
