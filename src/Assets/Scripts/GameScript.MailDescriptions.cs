/*
 * Builds the text body of an in-game letter from four integers: a sender number, a mail type, a
 * category index and a value. Type 1 picks a fixed line by the value, type 2 picks a line by
 * category and usually writes the value into it as a level, and type 3 writes the value into a
 * museum-donation line. Some lines also splice in the result of TownName(). Any combination with
 * no text, whether unmatched or explicitly empty, ends up as the same fixed English sentence, so
 * callers always get a non-empty string.
 */
using System.IO.Compression;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Chooses the text by nested branching: an if/else chain on senderId (1 to 13), then a switch
	/// on type, then for types 1 and 2 an inner switch on indexA or indexI respectively. Only one
	/// branch assigns text; the rest of the tree is skipped, so TownName() is only evaluated for
	/// the one line actually chosen. No input throws: every unknown senderId, type, indexI or
	/// indexA simply leaves text empty and falls to the check at the end. The method reads no
	/// fields and changes no state besides whatever TownName() does.
	/// </summary>
	private string GetMailDesc(int senderId, int type, int indexI, int indexA)
	{
		// Starting empty is what makes the final check work: any path that never assigns text is
		// treated exactly like a case that assigns string.Empty.
		string text = string.Empty;
		// senderId values outside 1 to 13, including 0 and negatives, match no branch here and
		// always come back as the fallback sentence.
		if (senderId == 1)
		{
			// Only types 1, 2 and 3 are handled for each sender; any other type leaves text empty
			// and yields the fallback.
			switch (type)
			{
			// Type 1 keys only on indexA; indexI is ignored for this type, so callers may pass
			// anything there.
			case 1:
				// Matching is exact, not by range: only 5, 10, 15 and so on up to 95, plus 99,
				// have cases. For example indexA = 12 matches nothing, text stays empty and the
				// caller gets the fallback sentence rather than the line for 10.
				switch (indexA)
				{
				case 5:
					// TownName() is concatenated into the literal, so the town's current name
					// appears in the sent text; changing the name later will not alter letters
					// whose text was already built.
					text = "你干得真是太棒了，竟然重建了" + TownName() + "。这是我给你的一点小礼！";
					break;
				case 10:
					text = "我觉得你就是全镇居民的榜样！话说，你觉得巴布西小气吗？";
					break;
				case 15:
					text = TownName() + "发展的很不错。这份礼物应该能给你帮上忙！";
					break;
				case 20:
					text = "道顿讲笑话的时候总是没头没脑的。我觉得他是不是也开始失忆了……";
					break;
				case 25:
					text = "早上我跟劳拉摘了点水果。我觉得我们很搭。总而言之，给你份礼物！";
					break;
				case 30:
					text = "能再见到你真是太好了。我们以前的冒险可有意思了。现在的话，感觉就是一次全新的冒险了！";
					break;
				case 35:
					text = "你觉得我能当好厨师么？我一直在努力尝试，但是我烧的东西总是没有你的好吃……";
					break;
				case 40:
					text = "我房子里堆了好多纸张和各式各样的蓝图。只是那些还没够格，没办法分享给别人。";
					break;
				case 45:
					text = "我最喜欢" + TownName() + "的就是人情味了。所有居民都超好！除了巴布西……";
					break;
				case 50:
					text = "呃啊……我的庄稼不长了！我想当擅长自己动手造东西，但是在务农上就无能为力了！";
					break;
				case 55:
					text = "我刚想起来跟你一起冒险时的事情了。我们去了一个湖中洗澡，然后……拿上这份礼物！";
					break;
				case 60:
					text = "我昨晚做了一个噩梦！我梦到你又消失了，然后我找不到你了。";
					break;
				case 65:
					text = "莉莉丝昨天让我试了试她的帽子！她说只要够努力，人人都能当法师！";
					break;
				case 70:
					text = "查娜和我比试了一把俯卧撑。她轻轻松松就超过我一大截……";
					break;
				case 75:
					text = "你觉得泰里克会脱下自己的盔甲么？整天听着他在镇子里哐当响，真的有点吵啊。";
					break;
				case 80:
					text = "我一直有在用黏黏果偷袭道顿！他还以为自己被怪物攻击了呢！";
					break;
				case 85:
					// An explicit string.Empty here behaves identically to an indexA with no case
					// at all; both are replaced by the fallback at the end of the method.
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			// Type 2 keys on indexI as a skill category, as the texts themselves show: 0
			// gathering, 1 mining, 2 woodcutting, 3 bug catching, 4 fishing, 5 farming, 6 cooking,
			// 7 crafting, 8 merchant, 9 a card game. indexA is the level that gets written into
			// the text.
			case 2:
				switch (indexI)
				{
				case 0:
					// Not every type 2 line uses indexA; this one and several others ignore it, so
					// the same text is produced at any level.
					text = "恭喜你获得采集里程碑！再接再厉！";
					break;
				case 1:
					// The int is converted with its ordinary decimal ToString as part of string
					// concatenation, so indexA = 30 puts the digits "30" between the two literal
					// halves. No range check is done, so a zero or negative level is written as
					// is.
					text = "你已经到了" + indexA + "级采矿么！？你是个专家！给你份礼物。";
					break;
				case 2:
					text = "做得好，竟然能到达" + indexA + "级伐木技能。给你份礼物！希望你会喜欢。";
					break;
				case 3:
					text = "像龙蜂这种东西越少越好！恭喜你获得了捕虫里程碑！";
					break;
				case 4:
					text = "我听说你已经到达" + indexA + "级钓鱼技能了！做的好！嘿……下次带我一起去钓鱼吧！";
					break;
				case 5:
					text = "你这农民做的不错！恭喜你到达" + indexA + "级农务技能！";
					break;
				case 6:
					text = "我在酒馆里试了试你的菜。不要跟巴布西说……我觉得我更喜欢你的菜！";
					break;
				case 7:
					text = "我想要恭喜你获得了" + indexA + "级制造技能！";
					break;
				case 8:
					text = "我一直有在集市买你的东西。难以置信你竟然卖的一干二净了！恭喜你到达" + indexA + "级商贾技能！";
					break;
				// Category 9 has no text for senders 1 to 8, so it always falls back for them;
				// only senders 9, 10 and 11 supply a line for it.
				case 9:
					text = string.Empty;
					break;
				}
				break;
			// Type 3 ignores indexI and does not switch on indexA either: every value, including
			// 0, produces this sentence with the count inserted.
			case 3:
				text = "我今天去了趟博物馆。你已经捐赠了超过" + indexA + "件物品!?做的好！";
				break;
			}
		}
		else if (senderId == 2)
		{
			// Sender 2 follows the same three-type layout as sender 1, with its own lines.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "我喜欢黏黏果，但前提是不能是烂的。要是找到烂果子的话，我一般会直接朝薇洛扔过去！要跟我一起试试吗？";
					break;
				case 10:
					text = "今天早上我去钓鱼了，但是一条上钩的也没有……我一直把浮标扔到他们头上的啊！";
					break;
				case 15:
					text = "你知道索伦最难吃的水果是什么吗？那些难吃的木瓜瓜。这算是什么名字哦？木木木瓜。";
					break;
				case 20:
					text = "我想要为因为不小心绊倒而无法击退洞穴软泥的那次冒险道歉。每一天我都在后悔……";
					break;
				case 25:
					text = "这不公平！我跟杜德利去比赛钓鱼，然后……他抓了不止20条！而我就只抓到了一片睡莲叶！";
					break;
				case 30:
					text = "昨天我本来在骑着气球，然后突然就出问题了……正好在半空中啊。都快要被吓死了！！！";
					break;
				case 35:
					text = "总有一天我要成为全索伦最强大的捕虫英雄。你觉得有这可能性吗？";
					break;
				case 40:
					text = "那个叫劳拉的女孩子看上去很不错，只是……一跟她说话，她就猛盯起书或者笔记本！你觉得我是个无聊的人么？";
					break;
				case 45:
					// From 45 upward this sender has no type 1 text, so those values reach the
					// caller as the fallback sentence.
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					// Trace: GetMailDesc(2, 2, 0, 10) enters the sender 2 branch, then type 2,
					// then indexI 0, and returns this gathering line with "10" inserted as the
					// level.
					text = "恭喜你获得" + indexA + "级采集技能！草可有点多啊！";
					break;
				case 1:
					text = "做得好，恭喜你获得了" + indexA + "级采矿技能。每次挥起镐子的时候我都会搞坏什么东西……";
					break;
				case 2:
					text = "我在努力跟上你的脚步……你是真的已经获得" + indexA + "级伐木技能了吗！？";
					break;
				case 3:
					text = "龟龟……你已经获得" + indexA + "级捕虫技能了吗？那我现在估计有你两倍那么高了。无论如何，还是恭喜了！";
					break;
				case 4:
					text = "做得好，恭喜你获得了" + indexA + "级钓鱼技能。我在练习姿势，好抛线抛的更远！";
					break;
				case 5:
					text = "你已经获得" + indexA + "级农务技能了！？恭喜！！！";
					break;
				case 6:
					text = "我想恭喜你的厨艺。你的菜肴都是一等一的美味！";
					break;
				case 7:
					text = "只是想告诉你，我造出了自己的第一块木板。你造了多少块了？";
					break;
				case 8:
					text = "恭喜你获得" + indexA + "级商贾技能。你知道买你黏黏果的是我吧?";
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				// Here TownName() leads the sentence and indexA is inserted later, so both dynamic
				// parts appear in one result.
				text = TownName() + "的博物馆看上去很棒！我注意到你已经添加了超过" + indexA + "件道具。做的好！";
				break;
			}
		}
		else if (senderId == 3)
		{
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "我很喜欢现在这个安乐窝，也很喜欢" + TownName() + "。谢谢你让我搬到这里来。";
					break;
				case 10:
					text = "那些戈哔真的很可爱。有天早上有一只过来给了我条鱼。真是个好人。";
					break;
				case 15:
					text = "道顿今天早上帮我清理了一下。他打碎了我五件鼓动。那男孩子真的是毛手毛脚！";
					break;
				case 20:
					text = "我刚在想你一眨眼就长大了。务必让每一天都过的充实完整。";
					break;
				case 25:
					text = "薇洛一直在给我烤饼干。太好吃了，但是我要吃出毛病了！";
					break;
				case 30:
					text = "总有一天我要抓一条那种少见的宝石鱼。很少见的。你有见过么？";
					break;
				case 35:
					text = "每天早上我都会在小森林附近散步锻炼。我希望你也有锻炼，健康最重要。";
					break;
				case 40:
					text = "晚上最好按时睡觉！如果白天打不起精神可就不好了。";
					break;
				case 45:
					text = "我一直想要在集市卖掉点古董。有时候戈哔会买一个来吃。";
					break;
				case 50:
					// Sender 3 has type 1 text only for values 5 through 45; the remaining cases
					// all resolve to the fallback.
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					text = "恭喜你获得了" + indexA + "级采集技能。我的背已经不行了，所以有时候会出点状况。";
					break;
				case 1:
					text = "恭喜你获得了" + indexA + "级采矿技能。只要持之以恒就可以。";
					break;
				case 2:
					text = "我听说你已经获得了" + indexA + "级伐木技能。你的手脚真快啊。";
					break;
				case 3:
					text = "这些烦人的虫子在索伦的英雄面前根本不值一提。恭喜你获得了" + indexA + "级捕虫技能。";
					break;
				case 4:
					text = "你最近很热衷钓鱼啊。恭喜你获得了" + indexA + "级技能。下次跟我这老头一起去钓鱼吧！";
					break;
				case 5:
					text = "你这种田手艺也不错啊。恭喜你获得" + indexA + "级农务技能！是不是很悠闲？";
					break;
				case 6:
					text = "我是蛮喜欢你在酒馆烧的菜的。恭喜你获得" + indexA + "级烹饪技能。";
					break;
				case 7:
					// indexA is appended after the literal text here rather than embedded in it,
					// so the number ends the returned string.
					text = "多亏有了你，镇子每天都在进步。我看出来你的制造技能已经达到巅峰了啊" + indexA + "!";
					break;
				case 8:
					text = "这些戈哔还真喜欢吃草啊？恭喜你获得" + indexA + "级商贾技能。";
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				text = "你的博物馆真的绘声绘色。恭喜，你已经捐赠了呃超过" + indexA + "件道具。";
				break;
			}
		}
		else if (senderId == 4)
		{
			// Sender 4 has type 1 text only for values 5 through 30.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "我已经等不及让博物馆变得更好了。你是我的英雄！";
					break;
				case 10:
					text = "薇洛和我昨天摘了带你黏黏果。果子里面有条虫爬到了我的手上！";
					break;
				case 15:
					text = "金铃是我最喜欢的水果了。如果你想要给我礼物，就送那个！";
					break;
				case 20:
					text = "有时候想到我过去的研究全不见了就有点难过……但是我会想到还有新的博物馆，而且跟你一起工作也是妙趣横生！再次感谢你的帮助！";
					break;
				case 25:
					text = "我等不及看见我们的博物馆收纳所有物品的那天了！真高兴我们能够一起合作。";
					break;
				case 30:
					text = "该怎么样礼貌的拒绝别人的笑话呢？道顿是很不错啦，只是……他老是给我讲点一点都不好笑的笑话！";
					break;
				case 35:
					text = string.Empty;
					break;
				case 40:
					text = string.Empty;
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					text = "恭喜你获得了" + indexA + "级采集技能！记得将找到的物品捐赠给博物馆。";
					break;
				case 1:
					text = "祝贺你获得了" + indexA + "级采矿技能！采那么多矿石是要做什么？";
					break;
				case 2:
					text = "哇哦，" + indexA + "级伐木技能！恭喜。还有，我们要多一起转转！";
					break;
				case 3:
					text = "虫子不要停！我们的博物馆要把所有昆虫都囊括。恭喜你获得" + indexA + "级捕虫技能！";
					break;
				case 4:
					text = "等级" + indexA + "级钓鱼技能？做的好！你有碰到过什么稀有鱼么？我想要进一步研究罕见的胸肌鱼。";
					break;
				case 5:
					text = "恭喜你获得" + indexA + "级农务技能！我觉得博物馆总有一天能够收集到所有作物。";
					break;
				case 6:
					text = "我每天晚上都在酒馆吃饭！你的菜肴真是太美味了。恭喜你到达" + indexA + "烹饪技能！";
					break;
				case 7:
					// This line combines indexA and TownName() in one concatenation, in that
					// order.
					text = "哇哦，" + indexA + "级制造技能！" + TownName() + "你的辛勤劳作总算有成果了。";
					break;
				case 8:
					text = "看来你已经获得了" + indexA + "级商贾技能。那些戈哔有给过你稀有物品吗！？";
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				text = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
				break;
			}
		}
		else if (senderId == 5)
		{
			// Sender 5's type 1 texts exist only for 5 and 10; every other listed value returns
			// the fallback.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "嗯……我已经开始喜欢上" + TownName() + ".";
					break;
				case 10:
					text = "酒馆里面情况如何了？如果需要什么烹饪上面的提示的话就告诉我。";
					break;
				case 15:
					text = string.Empty;
					break;
				case 20:
					text = string.Empty;
					break;
				case 25:
					text = string.Empty;
					break;
				case 30:
					text = string.Empty;
					break;
				case 35:
					text = string.Empty;
					break;
				case 40:
					text = string.Empty;
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					text = "哼，我猜现在应该恭喜你获得" + indexA + "级采集技能。做得好。";
					break;
				case 1:
					text = "我自己是不怎么喜欢采矿了。我是受不了会让羽毛弄脏的活。说到这个，恭喜你获得" + indexA + "级采矿技能。";
					break;
				case 2:
					text = "你现在是个职业伐木工了吗？能获得" + indexA + "级是相当了不起了。";
					break;
				case 3:
					text = "谢谢你弄掉了那些烦人的蜜蜂。恭喜你到达" + indexA + "级捕虫技能。";
					break;
				case 4:
					text = "恭喜你获得" + indexA + "级钓鱼技能。对于酒馆来说，原料越多，菜色就越好。";
					break;
				case 5:
					text = "恭喜你获得" + indexA + "级农务技能。我有可能也要试着自己种庄稼……";
					break;
				case 6:
					text = "我看出来了，你是想要赶超我的等级。" + indexA + "烹饪技能吗？太可爱了。";
					break;
				case 7:
					// This crafting line calls TownName() but does not use indexA, so the level
					// never appears in it.
					text = "继续" + TownName() + "锻炼你的制造技能吧。希望自己的房子能值很多露珠。";
					break;
				case 8:
					text = "你现在肯定赚得盆满钵满了吧？听说你已经获得" + indexA + "级贸易技能。真是太厉害了。";
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				text = "你的博物馆真的很有意思。我数数已经有" + indexA + "件道具。相当厉害。";
				break;
			}
		}
		else if (senderId == 6)
		{
			// Every type 1 case for sender 6 is empty, so type 1 mail from this sender always
			// reads as the fallback sentence; only types 2 and 3 carry real text.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = string.Empty;
					break;
				case 10:
					text = string.Empty;
					break;
				case 15:
					text = string.Empty;
					break;
				case 20:
					text = string.Empty;
					break;
				case 25:
					text = string.Empty;
					break;
				case 30:
					text = string.Empty;
					break;
				case 35:
					text = string.Empty;
					break;
				case 40:
					text = string.Empty;
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					// Sender 6's type 2 lines all use indexA, so every category for it shows the
					// level except 9, which falls back.
					text = "哇哦，" + indexA + "级采集！？厉害了！我有份贺礼！";
					break;
				case 1:
					text = "慢点，伙计！我才是这里的专业矿工啊。说真的，恭喜你获得" + indexA + "级采矿技能！";
					break;
				case 2:
					text = "你使起斧子来跟十字镐一样顺手。恭喜你获得" + indexA + "级伐木技能！";
					break;
				case 3:
					text = "能弄掉镇子里的那些虫子真是太好了。恭喜你获得" + indexA + "级捕虫技能！";
					break;
				case 4:
					text = "等级" + indexA + "级钓鱼么？也许今晚你能用这东西给我烧上一份好菜！请保持这样的上佳表现，";
					break;
				case 5:
					text = "恭喜你获得了" + indexA + "级农务技能。厉害了！";
					break;
				case 6:
					text = "酒馆里的所有人都对你的佳肴赞不绝口。祝贺你到达等级" + indexA + "烹饪技能！";
					break;
				case 7:
					text = "你可是个大忙人，我听说你刚获得了" + indexA + "级制造技能呢。厉害了！";
					break;
				case 8:
					text = "再接再厉，赶紧弄点露珠来！能达到" + indexA + "级商贾技能真是让人刮目相看！";
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				text = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品这么多！？厉害了！";
				break;
			}
		}
		else if (senderId == 7)
		{
			// Sender 7 has type 1 text for 5 through 45; higher values fall back.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "感谢你愿意让我入住" + TownName() + "。总算能有人相信我了！";
					break;
				case 10:
					text = "我成功了！今天我用了火球术，而且房子也没炸飞！我觉得明天就可以尝试大火球术了。";
					break;
				case 15:
					text = "昨天劳拉带我参观了你的博物馆。我得说那地方看上去相当不错！";
					break;
				case 20:
					text = "我有点内疚……昨天道顿问我能不能教他放火球术，但是我不小心把他头发点着了。";
					break;
				case 25:
					text = "艾许和巴布西早上帮我搬了一部分药水。不知道为什么，他们对我真的很好！";
					break;
				case 30:
					text = "杜德利昨天帮我抓到了第一条鱼。虽然不大，但是对我来说可是不小的成就了！";
					break;
				case 35:
					text = "我昨晚学到了一个新法术。“陨石”！我今天能试一试么?";
					break;
				case 40:
					text = "哇哦，那个叫查娜的女孩子真的好厉害。她说魔法对她没有任何效果，所以我就对她用了闪电球！她就直接把法术打飞了！";
					break;
				case 45:
					text = "我觉得我今天要试试熔炼点矿石了。我应该能用火焰魔法帮助加快点进度。";
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					// This gathering line does not use indexA, unlike the other categories for
					// this sender.
					text = "我听说你在收集各种各样的东西！话说，你要不要把东西全给我，让我去做点新药水啊！？";
					break;
				case 1:
					text = "祝贺你到达等级" + indexA + "级采矿技能！再接再厉！";
					break;
				case 2:
					text = "听说你已经获得了" + indexA + "级伐木技能。再接再厉！";
					break;
				case 3:
					text = "祝贺你获得了" + indexA + "级捕虫技能。你应该过来跟我一起做点药水。记得把虫子带过来！";
					break;
				case 4:
					text = "哇哦哦！！！你已经获得" + indexA + "级钓鱼技能了！真希望能像你一样多才多艺！";
					break;
				case 5:
					text = "祝贺你获得了" + indexA + "级农务技能！我要种点曼陀罗草。希望是我吃他们，而不是被他们吃……";
					break;
				case 6:
					text = "哇哦，你已经获得" + indexA + "级烹饪技能了么！？太好了！给我弄点吃的吧！";
					break;
				case 7:
					text = "看来你正在忙着鼓捣" + indexA + "级制造技能呢。做的好！我们这些居民们都很感激你的努力。";
					break;
				case 8:
					text = "你获得了" + indexA + "级商贾技能！话说……你现在是不是富得流油了?";
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				text = "我只想说，博物馆看上去相当不错。看来你已经捐赠了超过" + indexA + "件物品了！";
				break;
			}
		}
		else if (senderId == 8)
		{
			// Sender 8 has type 1 text for 5 through 45, several of which call TownName().
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "感谢你愿意让我留在" + TownName() + "...谢谢你。";
					break;
				case 10:
					text = "那个叫道顿的家伙说是要测试自己的力量，所以叫我用尽全力去揍他。我饶了他一命。";
					break;
				case 15:
					text = "薇洛和劳拉对我很好。我们昨天出去野餐了，还分享了大家最喜欢的食物。但是我觉得他们不喜欢我的沙虫沙拉。";
					break;
				case 20:
					text = "我感觉我属于" + TownName() + "。这里的所有人都那么好……尤其是你！太谢谢你了！";
					break;
				case 25:
					text = "总有一天我要回部落去，向他们证明我并不软弱。半兽人的人生真的很艰辛。小时候我就一直没有朋友们那样强。";
					break;
				case 30:
					text = "那个巴布西一直在盯着我看。我该去找他谈谈么？他是不喜欢我么?";
					break;
				case 35:
					// TownName() is placed just before the closing literal, so the name sits near
					// the end of the text.
					text = "我感觉我吃太多了。昨晚道顿和艾许向我挑战食量，我觉得我有可能粉碎了他们当大胃王的梦想，最起码是在" + TownName() + ".";
					break;
				case 40:
					text = "我喜欢" + TownName() + "。昨天我跟泰里克过了几手，打的很开心。但是他之后求饶了。";
					break;
				case 45:
					text = "你有试过薇洛的饼干了吗?我这辈子吃过最美味的点心了。";
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					text = "恭喜你获得了" + indexA + "级采集技能。出于娱乐的目的，我的部落会收集死掉的动物然后把它们做成珠宝。";
					break;
				case 1:
					text = "听说你已经获得了" + indexA + "级采矿技能。如果碰到了硬矿就来找我，我可以轻松用自己的拳头打碎它们。";
					break;
				case 2:
					text = "恭喜你到达" + indexA + "级伐木技能。我想再次感谢你给了我一个温暖的家。";
					break;
				case 3:
					text = "那么，今晚去我那吃晚饭？我听说你已经获得" + indexA + "级捕虫技能。兽人们真的很喜欢吃昆虫。";
					break;
				case 4:
					text = "我不钓鱼是因为太看耐心了。恭喜你获得" + indexA + "级的钓鱼技能。";
					break;
				case 5:
					text = "你已经获得" + indexA + "级农务技能。这是一项壮举，你应该为之自豪。对于我们兽人来说，骄傲是很重要的。";
					break;
				case 6:
					text = "我得说，以前我有在酒馆一次性吃过三份东西。恭喜你获得" + indexA + "级烹饪技能。";
					break;
				case 7:
					text = "我一直喜欢善于建造之人。我觉得能够获得" + indexA + "级制造技能是不小的成就。";
					break;
				case 8:
					text = "祝贺你获得了" + indexA + "级商贾技能。我一直在尝试售卖各类骨制与黏土工艺品，但是没人愿意买。";
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				// The count is inserted in the middle of the sentence rather than as a stated
				// number of items.
				text = "你的博物馆非常不错。我昨晚逛了一圈，里面的物件都太" + indexA + "叹为观止了！";
				break;
			}
		}
		else if (senderId == 9)
		{
			// Sender 9 has type 1 text for 5 through 35 only.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "为了适应新生活，我已经做了调整，就为了" + TownName() + "。我期望能够自豪的成为这里的一名骑士！或者是别的什么身份！";
					break;
				case 10:
					text = "昨天我用剑砍倒了10颗树。我本来想要借此取悦劳拉女士，但是她连看都没看！她就一直边说“真不错。”，眼睛却没有离开过她的书！";
					break;
				case 15:
					text = "你觉得我有魅力么？道顿爵士与艾许爵士和我在比赛谁能逗笑巴布西。我们都无功而返，我本来以为我能行。";
					break;
				case 20:
					text = "除了查娜女士与莉莉丝女士之外，我已经打败了这里的所有人。说实话，她们两位让我吓得不清。";
					break;
				case 25:
					text = "你觉得我的盔甲需要打理了吗？也许我已经没有以前那样闪耀了。也许我该去理个发了。劳拉女士还是没有注意到我。";
					break;
				case 30:
					text = "巴布西爵士真是难以上手。虽然我再三努力，他还是没有被我的笑话打动。道顿爵士一定跟我有同样的感受。";
					break;
				case 35:
					text = "你错过了！黑暗巫师的怪物们昨晚回来了！多亏我随身带了剑，我帮你们清理干净了都。我不允许怪物们伤害我的朋友们！";
					break;
				case 40:
					text = string.Empty;
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				// All ten categories for sender 9 use one template in which only the skill word
				// differs, and category 9 has text here, so indexI 0 to 9 all produce real lines.
				case 0:
					text = "真是太棒了！" + indexA + "级采集技能真的是壮举！恭喜。";
					break;
				case 1:
					text = "真是太棒了！" + indexA + "级采矿技能真的是壮举！恭喜。";
					break;
				case 2:
					text = "真是太棒了！" + indexA + "级伐木技能真的是壮举！恭喜。";
					break;
				case 3:
					text = "真是太棒了！" + indexA + "级捕虫技能真的是壮举！恭喜。";
					break;
				case 4:
					text = "真是太棒了！" + indexA + "级钓鱼技能真的是壮举！恭喜。";
					break;
				case 5:
					text = "真是太棒了！" + indexA + "级农务技能真的是壮举！恭喜。";
					break;
				case 6:
					text = "真是太棒了！" + indexA + "级烹饪技能真的是壮举！恭喜。";
					break;
				case 7:
					text = "真是太棒了！" + indexA + "级制造技能真的是壮举！恭喜。";
					break;
				case 8:
					text = "真是太棒了！" + indexA + "级商贾技能真的是壮举！恭喜。";
					break;
				case 9:
					text = "真是太棒了！" + indexA + "级魔兽塔罗牌技能真的是壮举！恭喜。";
					break;
				}
				break;
			case 3:
				text = "你的博物馆是全索伦最宏伟的建筑。" + indexA + "件物品捐赠真的是不得了的壮举！";
				break;
			}
		}
		else if (senderId == 10)
		{
			// Sender 10 has type 1 text for 5 through 40.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = "我很荣幸宣布我的门店将建立在" + TownName() + "。再次感谢你给我实现梦想的机会！";
					break;
				case 10:
					text = "装饰店的生意如鱼得水！看来居民们都真的很喜欢我的射击！";
					break;
				case 15:
					text = "莉莉丝之前有给我看过她的魔杖和魔导服。我有点想要尝试魔法风格的装饰了！";
					break;
				case 20:
					text = "哇哦，那个叫查娜的女孩人好好。她帮我免费运了好多装饰！你知道我能怎么报答她吗？";
					break;
				case 25:
					text = "昨晚我看着薇洛与道顿在辩论谁才是与你冒险时的怪物杀手。真希望你能回忆起细节，然后让他们收手！";
					break;
				case 30:
					text = "杜德利太好心了。今天早上他给我带了新鲜活鱼与蔬菜！他说自己很喜欢从我的店里买的装饰。";
					break;
				case 35:
					text = "你知道吗，巴布西和马克西米兰在组建一个秘密诗歌俱乐部诶！？嗯……我也想加入！";
					break;
				case 40:
					text = "拜托你了，告诉道顿不要在给我讲没头没脑的笑话了……";
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				// Same pattern as sender 9: one template per category with indexA as the level,
				// covering all ten categories including 9.
				case 0:
					text = "万岁！你已经到了" + indexA + "级采集技能！请保持这样的上佳表现，";
					break;
				case 1:
					text = "万岁！你已经到了" + indexA + "级采矿技能！请保持这样的上佳表现，";
					break;
				case 2:
					text = "万岁！你已经到了" + indexA + "级伐木技能！请保持这样的上佳表现，";
					break;
				case 3:
					text = "万岁！你已经到了" + indexA + "级捕虫技能！请保持这样的上佳表现，";
					break;
				case 4:
					text = "万岁！你已经到了" + indexA + "级钓鱼技能了！请保持这样的上佳表现，";
					break;
				case 5:
					text = "万岁！你已经到了" + indexA + "级农务技能！请保持这样的上佳表现，";
					break;
				case 6:
					text = "万岁！你已经到了" + indexA + "烹饪技能！请保持这样的上佳表现，";
					break;
				case 7:
					text = "万岁！你已经到了" + indexA + "级制造技能！请保持这样的上佳表现，";
					break;
				case 8:
					text = "万岁！你已经到了" + indexA + "级商贾技能！请保持这样的上佳表现，";
					break;
				case 9:
					text = "万岁！你已经到了" + indexA + "级魔兽塔罗牌！请保持这样的上佳表现，";
					break;
				}
				break;
			case 3:
				text = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
				break;
			}
		}
		else if (senderId == 11)
		{
			// Sender 11 has type 1 text for 5 through 35; from 40 on it falls back.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = TownName() + "真是名至实归。你在这里创造的是独一无二的存在。";
					break;
				case 10:
					text = "昨天钓鱼的时候，我的几张魔兽塔罗牌不小心掉进水里了！我怎么会真笨手笨脚的！";
					break;
				case 15:
					text = "你知道吗，巴布西也有写诗哦？他看上去是个不错的人。我很喜欢他的紫色围巾。";
					break;
				case 20:
					text = "昨天我看见查娜同时举起了泰里克与道顿。那个女孩的力气可不得了。我是不会去故意惹毛她的！";
					break;
				case 25:
					text = "嘿，你觉得谁有最漂亮的眉毛？我，艾许还是巴布西？我们昨天为此吵个不停。";
					break;
				case 30:
					text = "所以那个，你有找到自己喜欢的人了吗？爱的人？我还在寻找爱情。";
					break;
				case 35:
					text = "魔兽塔罗牌和写诗是我最大的两个爱好。但是我得承认，烹饪真的很有意思。";
					break;
				case 40:
					text = string.Empty;
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				// Every category line for sender 11 shares one template that names the level via
				// indexA; category 9 is included.
				case 0:
					text = "听说你已经获得了" + indexA + "级采集技能。给你份礼物。做的不错。";
					break;
				case 1:
					text = "听说你已经获得了" + indexA + "级采矿技能。给你份礼物。做的不错。";
					break;
				case 2:
					text = "听说你已经获得了" + indexA + "级伐木技能。给你份礼物。做的不错。";
					break;
				case 3:
					text = "听说你已经获得了" + indexA + "级捕虫技能。给你份礼物。做的不错。";
					break;
				case 4:
					text = "听说你已经获得了" + indexA + "级钓鱼技能。给你份礼物。做的不错。";
					break;
				case 5:
					text = "听说你已经获得了" + indexA + "级农务技能。给你份礼物。做的不错。";
					break;
				case 6:
					text = "听说你已经获得了" + indexA + "级烹饪技能。给你份礼物。做的不错。";
					break;
				case 7:
					text = "听说你已经获得了" + indexA + "级制造技能呢。给你份礼物。做的不错。";
					break;
				case 8:
					text = "听说你已经获得了" + indexA + "级商贾技能。给你份礼物。做的不错。";
					break;
				case 9:
					text = "听说你已经获得了" + indexA + "级魔兽塔罗牌。给你份礼物。做的不错。";
					break;
				}
				break;
			case 3:
				text = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
				break;
			}
		}
		else if (senderId == 12)
		{
			// For sender 12 every type 1 and type 2 case is empty, so those types always return
			// the fallback; only type 3 yields real text.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = string.Empty;
					break;
				case 10:
					text = string.Empty;
					break;
				case 15:
					text = string.Empty;
					break;
				case 20:
					text = string.Empty;
					break;
				case 25:
					text = string.Empty;
					break;
				case 30:
					text = string.Empty;
					break;
				case 35:
					text = string.Empty;
					break;
				case 40:
					text = string.Empty;
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					text = string.Empty;
					break;
				case 1:
					text = string.Empty;
					break;
				case 2:
					text = string.Empty;
					break;
				case 3:
					text = string.Empty;
					break;
				case 4:
					text = string.Empty;
					break;
				case 5:
					text = string.Empty;
					break;
				case 6:
					text = string.Empty;
					break;
				case 7:
					text = string.Empty;
					break;
				case 8:
					text = string.Empty;
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				// Same museum text as several other senders; indexA is the count, and indexI is
				// not read.
				text = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
				break;
			}
		}
		else if (senderId == 13)
		{
			// Sender 13 mirrors sender 12 exactly: types 1 and 2 always fall back, and type 3 uses
			// the shared museum line.
			switch (type)
			{
			case 1:
				switch (indexA)
				{
				case 5:
					text = string.Empty;
					break;
				case 10:
					text = string.Empty;
					break;
				case 15:
					text = string.Empty;
					break;
				case 20:
					text = string.Empty;
					break;
				case 25:
					text = string.Empty;
					break;
				case 30:
					text = string.Empty;
					break;
				case 35:
					text = string.Empty;
					break;
				case 40:
					text = string.Empty;
					break;
				case 45:
					text = string.Empty;
					break;
				case 50:
					text = string.Empty;
					break;
				case 55:
					text = string.Empty;
					break;
				case 60:
					text = string.Empty;
					break;
				case 65:
					text = string.Empty;
					break;
				case 70:
					text = string.Empty;
					break;
				case 75:
					text = string.Empty;
					break;
				case 80:
					text = string.Empty;
					break;
				case 85:
					text = string.Empty;
					break;
				case 90:
					text = string.Empty;
					break;
				case 95:
					text = string.Empty;
					break;
				case 99:
					text = string.Empty;
					break;
				}
				break;
			case 2:
				switch (indexI)
				{
				case 0:
					text = string.Empty;
					break;
				case 1:
					text = string.Empty;
					break;
				case 2:
					text = string.Empty;
					break;
				case 3:
					text = string.Empty;
					break;
				case 4:
					text = string.Empty;
					break;
				case 5:
					text = string.Empty;
					break;
				case 6:
					text = string.Empty;
					break;
				case 7:
					text = string.Empty;
					break;
				case 8:
					text = string.Empty;
					break;
				case 9:
					text = string.Empty;
					break;
				}
				break;
			case 3:
				text = "我今天去了趟博物馆。你已经捐赠了" + indexA + "件物品吗！？做的好！";
				break;
			}
		}
		// Compared by value, so both the initial empty string and every explicit string.Empty
		// assignment land here. Every non-empty assignment contains literal text and C# string
		// concatenation never yields null, so after this check the result is never null or empty.
		if (text == string.Empty)
		{
			text = "Great job! (Temporary Text)";
		}
		// Trace: GetMailDesc(6, 1, 0, 5) finds the empty case for sender 6 type 1, arrives here
		// with an empty string and returns the fallback sentence.
		return text;
	}
}
