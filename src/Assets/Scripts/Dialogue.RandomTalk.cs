/*
 * Builds one line of idle chatter for a named townsperson, chosen by the topic number stored for
 * that person in GameScript.townsfolkTalkedTo and by the line index the caller passes in. The
 * speaker name is matched exactly against a fixed list, and the match sets the shared curTownsfolk
 * field to that person's slot, which then selects the topic from the shared GameScript array.
 * Lines of a topic are numbered from 0; asking for the index one past a topic's last line returns
 * "*", sets that slot's topic back to 0 and writes the slot into
 * GameScript.townsfolkToAddHeartEXP, and for a few topics also calls GiveRandomItem. Topic 0 has a
 * single line and changes no state, and names or topics that match nothing yield an empty string.
 */
using UnityEngine;

public partial class Dialogue : MonoBehaviour
{	
	/// <summary>
	/// Returns the text for line lineNum of the current topic of the speaker called name. Besides
	/// the return value it always overwrites curTownsfolk, and on a topic's closing index it also
	/// writes two GameScript fields, so calling it is not free of side effects even when only the
	/// text is wanted. For example, Willow with stored topic 5 gives text for lineNum 0 and 1, then
	/// "*" plus the state changes for lineNum 2.
	/// </summary>
	public string GetRandomText(string name, int lineNum)
	{
		// Starts empty so any path that assigns nothing returns string.Empty, e.g. topic 0 asked
		// for lineNum 1, an unknown name, or a topic value with no case and no default branch.
		string dialogueToReturn = string.Empty;
		// Cleared before matching so that an unknown name leaves curTownsfolk at 0 rather than at
		// the slot of whichever speaker was handled on the previous call.
		curTownsfolk = 0;

		#region Willow
		// String == is an exact, case-sensitive comparison, so "willow" or "Willow " would fall
		// through every branch and return an empty string.
		if (name == "Willow") {
			// Slot 1; the topic read below and the reset and heart-EXP writes in every closing
			// branch of this block all use this same index.
			curTownsfolk = 1;
			// This switch has no default branch, so a stored topic outside 0 to 30 matches
			// nothing: the result stays empty and the stored topic is left unchanged.
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				// Topic 0 has one line only. For lineNum 0 it returns text; for any other lineNum
				// the result is empty and neither the topic nor townsfolkToAddHeartEXP is touched,
				// so talking through topic 0 never adds heart EXP.
				case 0:
					// The result of TN() is placed in front of the fixed text; the string is
					// rebuilt on every call.
					if (lineNum == 0) { dialogueToReturn = TN()+"越 来 越 漂 亮 了 ！ "; } 
					break;
				#endregion

				#region DaysOfFriendship

				// Topic 1 has three lines, indexes 0 to 2; lineNum 3 or higher (and any negative
				// value) reaches the default branch and closes the topic.
				case 1:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你 曾 经 把 我 从 怪 物 的 口 中 救 了 出 来 ， 你 知 道 的 。 "; break;
						case 1: dialogueToReturn = "我 在 亚 历 山 大 城 外 ， 被 那 些 凶 横 的 蝾 螈 攻 击 了 。 "; break;
						case 2: dialogueToReturn = "但 它 们 在 你 的 魔 法 剑 面 前 就 是 一 些 杂 鱼 而 已 ！ "; break;
						// Closing branch used by almost every multi-line topic below. It returns
						// the "*" marker, sets this slot's topic to 0 and records the slot in
						// townsfolkToAddHeartEXP in the same call. Trace: Willow topic 1 with
						// lineNum 3 gives "*", townsfolkTalkedTo[1] = 0 and townsfolkToAddHeartEXP
						// = 1; a following call with lineNum 4 then lands in topic 0 and returns
						// an empty string.
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Two-line topic: lineNum 0 and 1 give text, lineNum 2 closes it.
				case 2:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "知 道 吗 ？ 夏 天 的 时 候 ， 会 发 生 雷 暴 。 "; break;
						case 1: dialogueToReturn = "希 望 我 不 会 再 被 闪 电 打 中 … … "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 3:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你知道或许索伦之外还存在其他世界么？"; break;
						case 1: dialogueToReturn = "探 险 者 们 来 到 天 涯 海 角 ， 却 只 看 到 下 面 一 片 黑 暗 。 "; break;
						case 2: dialogueToReturn = "下 面 会 是 什 么 呢 … … "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				#endregion

				#region NewVaria

				// Topics from here to 27 follow the same switch shape; the only thing that changes
				// between them is how many indexes carry text before the default branch closes the
				// topic.
				case 4:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 喜 欢 这 些 干 净 漂 亮 的 东 西 。 "; break;
						// TN() is prefixed to the second line here, so this line depends on
						// whatever that call returns at the moment of the request.
						case 1: dialogueToReturn = TN()+"得 到 我 的 同 意 了 。 这 东 西 看 起 来 真 的 很 棒 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 5:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "药 草 用 于 治 伤 ， 蘑 菇 用 于 恢 复 法 力 。 "; break;
						case 1: dialogueToReturn = "但 是 没 有 怪 物 要 去 打 之 后 ， 就 没 有 人 再 去 用 它 们 了 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 6:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 在 我 们 的 冒 险 中 使 用 的 弓 箭 不 见 了 。 "; break;
						case 1: dialogueToReturn = "你 应 该 不 记 得 了 吧 ， 我 是 很 棒 的 弓 箭 手 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 7:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你 ， 我 和 道 顿 那 时 真 是 合 作 无 间 。 "; break;
						case 1: dialogueToReturn = "你 的 魔 法 剑 剑 技 和 我 的 风 魔 法 合 力 就 可 以 打 败 任 何 怪 物 。 "; break;
						case 2: dialogueToReturn = "我 想 ， 道 顿 也 帮 上 忙 了 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 8:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "港 口 城 市 德 卢 卡 是 一 个 美 丽 的 地 方 。 "; break;
						case 1: dialogueToReturn = "我 喜 欢 海 浪 和 海 鸥 的 声 音 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 9:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "还记得道顿想要挥动那把巨剑的时候吗？"; break;
						// The result of N() is appended after the fixed text, as the last part of
						// the string.
						case 1: dialogueToReturn = "他 根 本 就 举 不 起 来 吧 ！ 我 想 他 只 是 想 给 你 留 下 好 印 象 ， "+N(); break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 10:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "城 镇 不 再 和 以 前 一 样 放 置 任 务 板 了 。 "; break;
						case 1: dialogueToReturn = "我 记 得 ， 我 们 以 前 如 果 要 前 往 下 一 个 镇 子 ， 就 要 先 把 这 个 镇 子 里 所 有 能 找 到 的 任 务 都 做 完 。 "; break;
						case 2: dialogueToReturn = "你 就 是 喜 欢 帮 助 人 ， 是 吧 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 11:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "帮 助 你 重 建 "+TN()+"真 是 好 开 心 ！ "; break;
						case 1: dialogueToReturn = "你 认 为 "+TN()+"会成为整个索伦人口最受欢迎的镇子吗？"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 12:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "戈 哔 很 可 爱 。 我 喜 欢 把 它 们 拿 起 来 转 动 ！ "; break;
						case 1: dialogueToReturn = "我 不 觉 得 戈 哔 旅 行 者 与 商 人 对 此 会 感 到 喜 闻 乐 见 … … "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 13:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "要 知 道 我 们 从 没 找 到 过 黑 暗 巫 师 到 底 是 从 哪 来 的 。 "; break;
						case 1: dialogueToReturn = "不 知 他 达 成 了 什 么 交 易 … … "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 14:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 就 是 学 不 会 烹 饪 。 "; break;
						// N() is inserted between the fixed text and a trailing "!", so the
						// returned line has three concatenated parts.
						case 1: dialogueToReturn = "我 在 酒 馆 里 尝 过 你 做 的 菜 ， 你 烹 饪 挺 不 错 嘛 ， "+N()+"!"; break;
						case 2: dialogueToReturn = "也 许 你 有 一 天 也 可 以 教 我 烹 饪 呢 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 15:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你最喜欢的蔬菜是什么？"; break;
						case 1: dialogueToReturn = "我 真 的 喜 欢 泡 菜 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 16:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你最喜欢的水果是什么？"; break;
						case 1: dialogueToReturn = "我 不 知 选 李 果 还 是 桃 果 好 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 17:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "有 一 天 我 试 着 在 港 口 城 市 德 卢 卡 钓 鱼 。 "; break;
						case 1: dialogueToReturn = "我 钓 到 了 黏 糊 糊 的 八 爪 鱼 ！ 有 些 可 爱 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 18:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "传 说 在 沙 穴 内 部 有 一 只 巨 大 的 蛇 。 "; break;
						case 1: dialogueToReturn = "… … 它 还 能 满 足 愿 望 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 19:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "无 尽 森 林 很 怪 。 "; break;
						case 1: dialogueToReturn = "在 进 入 之 后 就 只 能 按 照 原 路 出 来 。 "; break;
						case 2: dialogueToReturn = "否 则 就 会 永 远 迷 失 在 其 中 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 20:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "索 伦 是 我 们 口 中 的 漂 浮 大 陆 。 "; break;
						case 1: dialogueToReturn = "有 人 相 信 这 只 是 众 多 大 陆 中 的 一 个 ！ ！ ！ "; break;
						case 2: dialogueToReturn = "不 过 没 有 人 离 开 索 伦 以 后 还 回 来 了 的 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Topic 21 is Willow's longest, with four lines at indexes 0 to 3; it closes only
				// when lineNum reaches 4.
				case 21:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你还记得我们那天坐的那艘海盗船吗？"; break;
						case 1: dialogueToReturn = "在 大 湖 中 遨 游 的 感 觉 太 棒 了 ！ "; break;
						case 2: dialogueToReturn = "我 们 跟 道 顿 说 水 里 有 鲨 鱼 ， 他 都 吓 尿 了 … … "; break;
						case 3: dialogueToReturn = "然 后 我 把 他 推 了 进 去 ！ ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 22:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "嘿 ， "+N()+"!"; break;
						case 1: dialogueToReturn = "把 我 的 房 子 装 点 地 这 么 可 爱 ， 谢 谢 了 ！ "; break;
						case 2: dialogueToReturn = "把 这 里 装 点 成 这 样 ， 我 很 喜 欢 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 23:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "有 一 次 ， 有 个 戈 哔 给 我 好 几 百 个 露 珠 用 来 交 换 胡 萝 卜 。 "; break;
						case 1: dialogueToReturn = "他 还 以 为 那 是 稀 有 的 陨 石 还 是 什 么 … … "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 24:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "昨 天 我 在 无 尽 森 林 探 险 。 "; break;
						case 1: dialogueToReturn = "我 只 是 想 多 弄 些 木 材 ， 就 差 点 迷 路 了 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 25:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "昨 天 晚 上 我 在 酒 馆 吃 撑 了 。 "; break;
						case 1: dialogueToReturn = "你 烹 饪 的 料 理 简 直 棒 呆 ， "+N()+"!"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 26:
					switch (lineNum)
					{
						case 0: dialogueToReturn = TN()+"的 博 物 馆 居 然 有 这 么 多 东 西 ！ "; break;
						case 1: dialogueToReturn = "你 收 集 到 了 这 些 道 具 ， 很 好 。 "; break;
						case 2: dialogueToReturn = "劳 拉 在 她 的 研 究 中 也 取 得 了 很 大 进 展 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 27:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "道 顿 从 杂 货 店 里 买 来 了 一 些 很 酷 的 玩 意 儿 。 "; break;
						case 1: dialogueToReturn = "我 拿 来 了 一 些 闲 置 的 砖 头 和 木 板 ， 来 试 验 一 些 蓝 图 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				#endregion

				#region General

				// Single-line topics use if/else instead of a switch: only lineNum 0 gives text,
				// and every other value, including negatives, closes the topic at once.
				case 28:
					if (lineNum == 0) { dialogueToReturn = "有 时 候 我 喜 欢 坐 在 镇 广 场 放 松 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					
				// Two-line topic; the closing branch is reached at lineNum 2.
				case 29:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你知道在走路的时候还可以冲刺吗？"; break;
						case 1: dialogueToReturn = "你 在 建 造 模 式 中 也 可 以 更 快 移 动 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 30:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你喜欢一次种植多种作物，还是一种呢？"; break;
						case 1: dialogueToReturn = "我 喜 欢 一 次 种 植 各 种 不 同 作 物 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
				#endregion
			}
		}
		#endregion

		#region Dalton

		else if (name == "Dalton") {
			// Slot 2; all reads and writes in this block use it.
			curTownsfolk = 2;
			// Unlike Willow's switch, this one ends in a default branch, so any stored topic not
			// listed (31 or more, or negative) plays the two-line default topic and closes
			// normally.
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					// Generic topic: text only for lineNum 0, empty afterwards, and no state is
					// changed.
					if (lineNum == 0) { dialogueToReturn = "请 保 持 这 样 的 上 佳 表 现 ， "+N()+"!"; }
					break;
				#endregion
				
				#region DaysOfFriendship

				case 1:
					switch (lineNum)
					{
						// N() is spliced into the middle of the first line, between the greeting
						// and the rest of the sentence.
						case 0: dialogueToReturn = "嘿 ， "+N()+"。 我 想 在 不 会 被 它 们 吓 到 的 时 候 再 种 些 庄 稼 。 "; break;
						case 1: dialogueToReturn = "什么？喔，对了…你不记得胡萝卜事件了吧。"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 2:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "有 时 在 下 雨 的 时 候 ， 我 喜 欢 站 在 外 面 ， 张 开 嘴 。 "; break;
						case 1: dialogueToReturn = "我 可 以 一 整 天 不 喝 池 塘 里 的 水 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 3:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你以前的魔法剑找到了吗？"; break;
						case 1: dialogueToReturn = "它 比 我 的 普 通 剑 好 太 多 了 。 "; break;
						case 2: dialogueToReturn = "啊 ， 我 又 想 要 去 冒 险 了 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// One-line topic in if/else form; lineNum 1 already returns "*" and resets the
				// slot.
				case 4:
					if (lineNum == 0) { dialogueToReturn = "有 时 候 我 喜 欢 滚 着 前 进 而 不 是 走 路 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					
				case 5:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "还记得那天走着走着脚下的桥就塌了吗？"; break;
						case 1: dialogueToReturn = "那 时 我 们 要 去 找 黑 暗 巫 师 ， 在 高 高 的 德 波 罗 斯 山 上 。 "; break;
						case 2: dialogueToReturn = "你 在 千 钧 一 发 之 际 抓 住 了 我 的 手 。 你 救 了 我 的 命 ！ ！ ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 6:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "还记得德波罗斯女王授勋我们骑士的那天吗？"; break;
						case 1: dialogueToReturn = "我 们 逗 留 了 三 天 ， 使 用 我 们 的 新 剑 训 练 ！ "; break;
						case 2: dialogueToReturn = "就 在 那 时 ， 我 还 得 到 了 这 条 漂 亮 的 绿 色 头 巾 。 我 看 起 来 很 酷 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 7:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 有 点 害 怕 马 。 "; break;
						case 1: dialogueToReturn = "人 们 说 它 们 是 很 好 的 动 物 ， 但 是 … … "; break;
						case 2: dialogueToReturn = "我 有 次 站 在 一 匹 马 后 面 ， 不 知 怎 么 的 它 直 接 踢 到 我 脸 上 了 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Four lines at indexes 0 to 3; closing happens at lineNum 4.
				case 8:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 不 想 再 路 过 那 片 沼 泽 地 了 。 "; break;
						case 1: dialogueToReturn = "你 不 记 得 了 吧 ， 我 那 个 时 候 患 上 了 沼 泽 水 痘 。 "; break;
						case 2: dialogueToReturn = "我 的 脸 颊 都 起 了 疹 子 。 "; break;
						case 3: dialogueToReturn = "整 个 脸 上 都 是 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 9:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "魔尘洞窟太吓人了。你进去过吗？"; break;
						case 1: dialogueToReturn = "很 显 然 有 一 只 大 蛇 生 活 在 里 面 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 10:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "有 钱 的 感 觉 真 好 。 "; break;
						case 1: dialogueToReturn = "你能想象得到拥有一百万露珠的感觉吗？"; break;
						case 2: dialogueToReturn = "我 要 造 出 全 索 伦 最 大 的 黏 糊 果 果 园 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 11:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 做 过 的 任 务 里 面 ， 最 喜 欢 的 是 在 刀 城 边 捕 猎 蛇 怪 。 "; break;
						case 1: dialogueToReturn = "你 可 能 会 认 为 ， 黄 金 建 成 的 城 市 中 会 有 更 多 勇 敢 的 骑 士 和 巫 师 … … "; break;
						case 2: dialogueToReturn = "只 有 我 们 愿 意 接 受 这 挑 战 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 12:
					if (lineNum == 0) { dialogueToReturn = "我 曾 经 掉 下 悬 崖 过 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;

				case 13:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "嘿 "+N()+"。 我 疯 了 。 "; break;
						case 1: dialogueToReturn = "昨 天 ， 有 一 只 戈 哔 跑 到 我 后 面 ， 拍 了 我 的 肩 膀 ！ "; break;
						case 2: dialogueToReturn = "我 转 过 头 来 看 ， 就 看 到 他 对 我 做 鬼 脸 ， 然 后 跑 走 了 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 14:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 的 战 技 现 在 还 未 迟 钝 ， 你 知 道 的 。 "; break;
						case 1: dialogueToReturn = "如 果 黑 暗 巫 师 再 来 ， 我 让 他 吃 不 了 兜 着 走 ！ "; break;
						case 2: dialogueToReturn = "哇…那我也是索伦的大英雄了？";Portrait("DaltonBigEyes"); break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 15:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 今 天 早 上 站 在 我 家 楼 顶 ， 这 样 我 就 可 以 看 到 镇 子 里 所 有 的 虫 子 。 "; break;
						case 1: dialogueToReturn = "但 我 站 在 上 面 的 时 候 ， 一 只 龙 蜂 就 来 叮 我 屁 股 ！ "; break;
						case 2: dialogueToReturn = "然 后 我 就 摔 下 来 了 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 16:
					switch (lineNum)
					{
						case 0: dialogueToReturn = ""; break;
						case 1: dialogueToReturn = ""; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
					
				case 17:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "有 一 天 我 试 着 在 港 口 城 市 德 卢 卡 钓 鱼 。 "; break;
						case 1: dialogueToReturn = "我 钓 到 了 黏 糊 糊 的 八 爪 鱼 ！ 有 些 可 爱 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 18:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "传 说 在 沙 穴 内 部 有 一 只 巨 大 的 蛇 。 "; break;
						case 1: dialogueToReturn = "… … 它 还 能 满 足 愿 望 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 19:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "无 尽 森 林 很 怪 。 "; break;
						case 1: dialogueToReturn = "在 进 入 之 后 就 只 能 按 照 原 路 出 来 。 "; break;
						case 2: dialogueToReturn = "否 则 就 会 永 远 迷 失 在 其 中 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 20:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "索 伦 是 我 们 口 中 的 漂 浮 大 陆 。 "; break;
						case 1: dialogueToReturn = "有 人 相 信 这 只 是 众 多 大 陆 中 的 一 个 ！ ！ ！ "; break;
						case 2: dialogueToReturn = "不 过 没 有 人 离 开 索 伦 以 后 还 回 来 了 的 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 21:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你还记得我们那天坐的那艘海盗船吗？"; break;
						case 1: dialogueToReturn = "在 大 湖 中 遨 游 的 感 觉 太 棒 了 ！ "; break;
						case 2: dialogueToReturn = "我 们 跟 道 顿 说 水 里 有 鲨 鱼 ， 他 都 吓 尿 了 … … "; break;
						case 3: dialogueToReturn = "然 后 我 把 他 推 了 进 去 ！ ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 22:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "嘿 ， "+N()+"!"; break;
						case 1: dialogueToReturn = "把 我 的 房 子 装 点 地 这 么 可 爱 ， 谢 谢 了 ！ "; break;
						case 2: dialogueToReturn = "把 这 里 装 点 成 这 样 ， 我 很 喜 欢 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 23:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "有 一 次 ， 有 个 戈 哔 给 我 好 几 百 个 露 珠 用 来 交 换 胡 萝 卜 。 "; break;
						case 1: dialogueToReturn = "他 还 以 为 那 是 稀 有 的 陨 石 还 是 什 么 … … "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 24:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "昨 天 我 在 无 尽 森 林 探 险 。 "; break;
						case 1: dialogueToReturn = "我 只 是 想 多 弄 些 木 材 ， 就 差 点 迷 路 了 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 25:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "昨 天 晚 上 我 在 酒 馆 吃 撑 了 。 "; break;
						case 1: dialogueToReturn = "你 烹 饪 的 料 理 简 直 棒 呆 ， "+N()+"!"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 26:
					switch (lineNum)
					{
						case 0: dialogueToReturn = TN()+"的 博 物 馆 居 然 有 这 么 多 东 西 ！ "; break;
						case 1: dialogueToReturn = "你 收 集 到 了 这 些 道 具 ， 很 好 。 "; break;
						case 2: dialogueToReturn = "劳 拉 在 她 的 研 究 中 也 取 得 了 很 大 进 展 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 27:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "道 顿 从 杂 货 店 里 买 来 了 一 些 很 酷 的 玩 意 儿 。 "; break;
						case 1: dialogueToReturn = "我 拿 来 了 一 些 闲 置 的 砖 头 和 木 板 ， 来 试 验 一 些 蓝 图 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
					
				#endregion

				#region General

				case 28:
					if (lineNum == 0) { dialogueToReturn = "有 时 候 我 喜 欢 坐 在 镇 广 场 放 松 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					
				case 29:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你知道在走路的时候还可以冲刺吗？"; break;
						case 1: dialogueToReturn = "你 在 建 造 模 式 中 也 可 以 更 快 移 动 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 30:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "不 要 在 庄 稼 上 面 或 者 下 面 放 东 西 ， 这 总 是 好 的 。 "; break;
						case 1: dialogueToReturn = "它 会 阻 止 它 们 生 长 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
				// Catches every topic value without its own case. It gives two lines and closes at
				// lineNum 2, with the same reset and heart-EXP write as the numbered topics.
				default:
					switch (lineNum) {
						case 0: dialogueToReturn = "总 有 一 天 我 会 变 得 和 你 一 样 ， "+N()+"!"; break;
						case 1: dialogueToReturn = "你觉得会有人们仰慕我的那一天吗！？"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
				#endregion
			}
		}
		#endregion

		#region Dudley

	  	else if (name == "Dudley") {
			// Slot 3. Only topics 0 and 1 have cases here; every other value goes to the one-line
			// default.
			curTownsfolk = 3;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "请 保 持 这 样 的 上 佳 表 现 ， "+N()+"!"; }
					break;
				#endregion

				#region DaysOfFriendship

				// Two-line topic that closes at lineNum 2.
				case 1:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "嘿 ， "+N()+"。 我 想 在 不 会 被 它 们 吓 到 的 时 候 再 种 些 庄 稼 。 "; break;
						case 1: dialogueToReturn = "什么？喔，对了…你不记得胡萝卜事件了吧。"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Default single line prefixed with TN(); any lineNum other than 0 closes the
				// topic.
				default:
					if (lineNum == 0) { dialogueToReturn = TN()+"看 起 来 不 错 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion	
			}
		}
		#endregion

		#region Laura

		else if (name == "Laura") {
			// Slot 4. From here through the Stranger block each speaker has just a generic topic 0
			// and a one-line default, so any nonzero stored topic plays the same line and closes
			// on the next index.
			curTownsfolk = 4;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					// Generic line; lineNum 1 or more returns an empty string and leaves
					// townsfolkTalkedTo[4] unchanged.
					if (lineNum == 0) { dialogueToReturn = "感 谢 你 的 帮 助 ！ "; } 
					break;
				default:
					// TN() is prefixed to the text; lineNum 1 or above returns "*", resets slot 4
					// and flags it for heart EXP.
					if (lineNum == 0) { dialogueToReturn = TN()+"嗯 … … 我 需 要 做 更 多 研 究 ！ "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion	
			}
		}
		#endregion

		#region Bubsy

		else if (name == "Bubsy") {
			// Slot 5; same two-branch shape as the Laura block.
			curTownsfolk = 5;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "这 镇 子 … … 看 起 来 好 些 了 。 "; }
					break;
				default:
					// Any stored topic other than 0 plays this single line; the next index closes
					// it.
					if (lineNum == 0) { dialogueToReturn = "没看到我正忙着吗？"; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion
			}			
		}
		#endregion

		#region Ash

		else if (name == "Ash") {
			// Slot 6; same two-branch shape.
			curTownsfolk = 6;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "嗯 … … 我 把 十 字 镐 放 哪 儿 来 着 … … "; }
					break;
				default:
					// N() is inserted after the greeting, and the line is followed by "!".
					if (lineNum == 0) { dialogueToReturn = "你 好 ， "+N()+"!"; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion	
			}

		}
		#endregion

		#region Lilith

		else if (name == "Lilith") {
			// Slot 7. Besides topic 0 and the default there is a separate case for topic 1.
			curTownsfolk = 7;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "总 有 一 天 我 能 控 制 好 我 的 魔 法 … … "; }
					break;
				#endregion

				#region EventLilithStressEnd
				case 1:
					switch (lineNum)
					{
						case 0: dialogueToReturn = ""; break;
						case 1: dialogueToReturn = ""; break;
						case 2: dialogueToReturn = ""; break;
						case 3: dialogueToReturn = ""; break;
					}
					break;
					#endregion

				// Covers every topic except 0 and 1 and closes at lineNum 1 like the other
				// one-line defaults.
				default:
					if (lineNum == 0) { dialogueToReturn = "再 次 谢 谢 你 能 相 信 我 ！ "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
			}
		}
		#endregion

		#region Zana

		else if (name == "Zana") {
			// Slot 8; generic topic plus one-line default.
			curTownsfolk = 8;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "能 被 这 里 接 受 感 觉 真 好 。 "; }
					break;
				default:
					if (lineNum == 0) { dialogueToReturn = "我 … … 我 想 我 在 逐 渐 融 入 了 ！ "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion	
			}
		}
		#endregion

		#region Terric

		else if (name == "Terric") {
			// Slot 9; generic topic plus one-line default.
			curTownsfolk = 9;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "我 会 守 护 这 里 ， 不 让 任 何 魔 物 接 近 的 ！ "; }
					break;
				default:
					if (lineNum == 0) { dialogueToReturn = "今 天 也 是 个 好 日 子 啊 ， 大 英 雄 ！ "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion	
			}
		}
		#endregion

		#region Mel

		else if (name == "Mel") {
			// Slot 10; generic topic plus one-line default.
			curTownsfolk = 10;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "放松的时候你都会做些什么呢？"; }
					break;
				default:
					// N() starts the line, so the default text begins with whatever that call
					// returns.
					if (lineNum == 0) { dialogueToReturn = N()+"！ 多 亏 了 你 ， 我 的 店 生 意 很 不 错 ！ "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion	
			}
		}
		#endregion

		#region Maximilian

		else if (name == "Maximilian") {
			// Slot 11; generic topic plus one-line default.
			curTownsfolk = 11;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "回 头 见 ！ "; }
					break;
				default:
					if (lineNum == 0) { dialogueToReturn = "嘿 ， "+N()+"。 我 在 酝 酿 新 诗 ！ "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion	
			}
		}
		#endregion

		#region Iris

		else if (name == "Iris") {
			// Slot 12; generic topic plus one-line default.
			curTownsfolk = 12;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "请 保 持 这 样 的 上 佳 表 现 ， "+N()+"！ （ 临 时 文 字 ） "; }
					break;
				default:
					if (lineNum == 0) { dialogueToReturn = TN()+"看 起 来 不 错 。 （ 临 时 文 字 ） "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion
			}
		}
		#endregion

		#region Stranger

		else if (name == "Stranger") {
			// Slot 13; generic topic plus one-line default, the last of the speakers numbered 1 to
			// 13 in this method.
			curTownsfolk = 13;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "请 保 持 这 样 的 上 佳 表 现 ， "+N()+"！ （ 临 时 文 字 ） "; }
					break;
				default:
					if (lineNum == 0) { dialogueToReturn = TN()+"看 起 来 不 错 。 （ 临 时 文 字 ） "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
				#endregion
			}
		}
		#endregion

		#region General

		#region Wadsworth
		else if (name == "Mayor Wadsworth") {
			// Slot 27. The name here includes a space, so the caller must pass the whole string
			// "Mayor Wadsworth" for this block to run.
			curTownsfolk = 27;
			// Topics 0 to 10 have cases; anything else uses the one-line default near the end of
			// this block.
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "新 的 一 天 ， 新 的 露 珠 。 "; }
					break;
					#endregion

				#region OlderWadsworth
				case 1:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "现 在 我 有 " + UnityEngine.Random.Range(3,151) + "露 珠 了 。 "; break;
						case 1: dialogueToReturn = "你有多少露珠？"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 2:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "这 些 该 死 的 戈 哔 让 我 一 刻 不 得 日 光 浴 ！ "; break;
						// The inner quotation marks are escaped so they appear literally in the
						// returned line.
						case 1: dialogueToReturn = "对了，什么是\"Poogy Woogy\"?"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 3:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 不 太 喜 欢 钓 鱼 。 "; break;
						case 1: dialogueToReturn = "又 黏 又 滑 的 鱼 太 恶 心 了 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				#endregion

				#region NewVaria
				// One-line topic; lineNum 1 closes it.
				case 4:
					if (lineNum == 0) { dialogueToReturn = "怎么样？考虑过日光浴了吗？"; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;

				case 5:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "大 英 雄 ， 今 天 肤 色 晒 的 很 不 错 啊 ！ "; break;
						case 1: dialogueToReturn = "你都不带上我去晒日光浴吗？"; break;
						case 2: dialogueToReturn = "还 想 瞒 着 我 ， 怎 么 可 能 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 6:
					if (lineNum == 0) { dialogueToReturn = "我 陷 入 了 绝 望 和 欠 债 的 深 渊 之 中 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;

				case 7:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你一直在捐款吧？"; break;
						case 1: dialogueToReturn = "德 卢 卡 可 不 会 自 己 修 好 的 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 8:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 还 真 没 见 到 过 那 些 戈 哔 钓 鱼 客 真 的 钓 上 过 鱼 。 "; break;
						case 1: dialogueToReturn = "他 们 就 一 整 天 嘴 角 挂 着 傻 笑 站 在 那 里 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 9:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我？开不开心？多谢你的关心！"; break;
						case 1: dialogueToReturn = "No."; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Gift topic. lineNum 0 gives text; any other value closes the topic and hands
				// over an item.
				case 10:
					if (lineNum == 0) { dialogueToReturn = "港口城市德卢卡今天又是个好天气！今儿个真高兴！这个就送你了！"; }
					else  { 
						// The topic is reset before the gift call. A second request with lineNum 1
						// therefore lands in topic 0, which returns an empty string and gives
						// nothing, so one pass through topic 10 yields one gift.
						dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						// Called with the speaker key "Wadsworth", not the full "Mayor Wadsworth"
						// name matched above.
						GiveRandomItem("Wadsworth");
					}
					break;
				#endregion

				#region Default
				// Default for topics 11 and above and for negative values; a single line that
				// closes on the next index.
				default:
					if (lineNum == 0) { dialogueToReturn = "因 为 有 你 在 ， 德 卢 卡 每 天 都 在 变 得 更 好 。 （ 临 时 文 字 ） "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					#endregion
			}
		}
		#endregion

		#region Hamilton
		else if (name == "Hamilton") {
			// Slot 28. Topics 0 to 7 have cases, and every other value uses the one-line default.
			curTownsfolk = 28;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "你可是一个很酷的大英雄，知道吗？"; }
					break;
					#endregion

				#region OldHamilton
				// Topics 1 and 2 share their first line and differ only in the second; both close
				// at lineNum 2.
				case 1:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "来 这 座 城 市 的 猪 人 并 不 多 。 "; break;
						case 1: dialogueToReturn = "我 喜 欢 偷 偷 摸 摸 地 靠 近 旅 客 ， 装 作 自 己 是 头 疯 猪 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 2:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "来 这 座 城 市 的 猪 人 并 不 多 。 "; break;
						case 1: dialogueToReturn = "我 喜 欢 偷 偷 摸 摸 地 靠 近 旅 客 ， 大 声 哼 哼 吓 他 们 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 3:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我？未来的计划？"; break;
						case 1: dialogueToReturn = "嗯 … … 或 许 就 留 在 德 卢 卡 ， 在 赌 场 大 赚 一 笔 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
					#endregion

				#region NewHamilton
				// One-line topic; closes at lineNum 1.
				case 4:
					if (lineNum == 0) { dialogueToReturn = "有多的德卢卡硬币吗？我快用光了。"; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;

				case 5:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "所以像你这样的大英雄闲暇时间都是干嘛的？"; break;
						case 1: dialogueToReturn = "哈？市民们让你砍树挖矿！？"; break;
						case 2: dialogueToReturn = "他 们 竟 然 让 你 去 工 作 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 6:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "嗨 ， 大 英 雄 ！ "; break;
						case 1: dialogueToReturn = "今天打算干嘛呢？"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Gift topic with two lines of text: the gift is given only when lineNum reaches 2
				// or more.
				case 7:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "嘿 ！ 我 昨 晚 在 赌 场 赚 了 笔 大 的 ！ "; break;
						case 1: dialogueToReturn = "这 个 礼 物 就 送 你 了 ！ "; break;
						// Resets the slot and flags heart EXP before GiveRandomItem("Hamilton"),
						// so a repeated closing request falls into topic 0 and gives no second
						// item.
						default: 
							dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; 
							GiveRandomItem("Hamilton");
							break;
					}
					break;
				#endregion

				#region Default
				// Default for every other topic value; single line, closes on lineNum 1.
				default:
					if (lineNum == 0) { dialogueToReturn = "切 … … 我 的 德 卢 卡 硬 币 又 用 光 了 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					#endregion
			}
		}
		#endregion

		#region Toad

		else if (name == "Toad") {
			// Slot 30. Topics 0 to 9 have cases; any other value uses the default.
			curTownsfolk = 30;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "打 起 精 神 。 挖 矿 时 间 到 ！ "; }
					break;
					#endregion

				#region Old Toad
				case 1:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "你~们~想要知道个大秘密吗？"; break;
						case 1: dialogueToReturn = "人 们 都 以 为 魔 尘 矿 井 里 有 一 条 超 级 吓 人 的 大 蛇 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// One-line topic; its text matches the default branch at the end of this block.
				case 2:
					if (lineNum == 0) { dialogueToReturn = "我 的 爱 好 就 是 挖 矿 ， 跑 步 和 石 头 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;

				case 3:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "什么？你就是拯救索伦的大英雄？哈哈！！！"; break;
						case 1: dialogueToReturn = "是 的 ， 我 还 是 戈 哔 之 王 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
				#endregion

				#region New Toad
				case 4:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "这 位 漂 亮 女 孩 就 是 无 尽 森 林 的 一 位 雷 电 巫 师 。 "; break;
						case 1: dialogueToReturn = "我 不 知 道 她 的 名 字 ， 不 过 她 有 着 一 头 红 发 ， 我 得 想 办 法 给 她 留 下 个 好 印 象 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 5:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "索 伦 的 每 个 地 方 都 有 独 特 罕 见 虫 子 、 鱼 ， 以 及 凝 眸 怪 。 "; break;
						case 1: dialogueToReturn = "不 要 靠 近 凝 眸 怪 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 6:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "哈？鹤嘴锄？切…"; break;
						case 1: dialogueToReturn = "我有牙齿干嘛还要那个东西？"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 7:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "嗯 嗯 嗯 嗯 嗯 嗯 嗯 … … "; break;
						case 1: dialogueToReturn = "你能猜到刚才那首歌的名字吗？我最喜欢这首歌了。"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 8:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "我 最 近 节 食 呢 ， 只 吃 蘑 菇 。 "; break;
						case 1: dialogueToReturn = "WAGAGAGAGALAGAGALA!"; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Gift topic: lineNum 0 gives text, any other value closes the topic and then
				// calls GiveRandomItem("Toad").
				case 9:
					if (lineNum == 0) { dialogueToReturn = "你看起来有点瘦啊。这个就送你了吧！"; }
					else  { 
						// Same order as the other gift topics: the slot is reset to 0 before the
						// item is given, so the gift happens once per time topic 9 is stored.
						dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						GiveRandomItem("Toad");
					}
					break;
				#endregion

				#region Default
				// Default for topics above 9 and for negative values; single line, closes on
				// lineNum 1.
				default:
					if (lineNum == 0) { dialogueToReturn = "我 的 爱 好 就 是 挖 矿 ， 跑 步 和 石 头 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					#endregion
			}
		}
		#endregion

		#region Olivia
		else if (name == "Olivia") {
			// Slot 31. Cases cover topics 0 to 5 and 9; stored values 6, 7, 8 and anything above 9
			// fall to the one-line default.
			curTownsfolk = 31;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "不 要 忘 了 常 常 喂 养 你 的 回 转 虫 ！ "; }
					break;
					#endregion

				#region Old Olivia
				// Topics 1 to 3 are single lines in if/else form, each closing at lineNum 1.
				case 1:
					if (lineNum == 0) { dialogueToReturn = "回 转 虫 是 我 最 喜 欢 的 动 物 ！ 我 第 二 喜 欢 的 就 是 波 形 兽 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;

				case 2:
					if (lineNum == 0) { dialogueToReturn = "不 要 告 诉 其 他 回 转 虫 ， 但 是 … … 我 最 喜 欢 中 间 这 个 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;

				case 3:
					if (lineNum == 0) { dialogueToReturn = "菲 欧 娜 是 名 出 色 的 领 导 。 我 们 雷 霆 法 师 能 得 到 安 全 的 保 障 都 多 亏 了 她 。 "; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					#endregion

				#region New Olivia
				// Two-line topics 4 and 5 close at lineNum 2.
				case 4:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "回 转 虫 可 以 表 达 很 多 的 感 情 ， 就 像 我 们 一 样 ！ "; break;
						case 1: dialogueToReturn = "给 予 你 的 回 转 虫 爱 意 很 重 要 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				case 5:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "泥 犬 很 能 惹 事 。 "; break;
						case 1: dialogueToReturn = "每 个 小 时 都 得 喂 她 金 铃 铛 ， 否 则 她 会 朝 人 吐 口 水 ！ "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;

				// Gift topic: the closing request resets slot 31, flags it for heart EXP, then
				// calls GiveRandomItem("Olivia").
				case 9:
					if (lineNum == 0) { dialogueToReturn = "你 好 ， 大 英 雄 ！ 我 准 备 了 些 物 资 ， 你 探 险 或 许 能 用 得 上 。 "; }
					else  { 
						dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						GiveRandomItem("Olivia");
					}
					break;
					#endregion

				#region Default
				// Default single line for every topic value not listed above.
				default:
					if (lineNum == 0) { dialogueToReturn = "有人一直把石头留在这给我。难道是礼物？"; }
					else { dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; }
					break;
					#endregion
			}
		}
		#endregion

		#region Fiona
		else if (name == "Fiona") {
			// Slot 29. The block sits after Olivia's in the chain, but names are compared exactly
			// and are all distinct, so branch order does not affect which slot is chosen.
			curTownsfolk = 29;
			switch (GameScript.townsfolkTalkedTo[curTownsfolk]) {
				#region Generic
				case 0:
					if (lineNum == 0) { dialogueToReturn = "大 英 雄 ， 我 这 正 忙 着 呢 ！ "; }
					break;
					#endregion

				#region Day9
				// The only numbered topic besides 0; topics 1 to 8 and all others fall to the
				// two-line default.
				case 9:
					if (lineNum == 0) { dialogueToReturn = "怎 么 能 空 手 去 那 里 呢 。 这 个 给 你 了 。 "; }
					else  { 
						// Reset and heart-EXP flag come before GiveRandomItem("Fiona"), as in the
						// other gift topics, so a repeated closing request returns empty and gives
						// nothing.
						dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk;
						GiveRandomItem("Fiona");
					}
					break;
					#endregion

				#region Default
				// Two-line default that closes at lineNum 2.
				default:
					switch (lineNum)
					{
						case 0: dialogueToReturn = "如 果 在 森 林 里 听 到 低 沉 的 吼 叫 声 就 赶 紧 离 开 。 "; break;
						case 1: dialogueToReturn = "你 不 会 想 遇 到 … … 它 的 。 "; break;
						default: dialogueToReturn = "*"; GameScript.townsfolkTalkedTo[curTownsfolk] = 0; GameScript.townsfolkToAddHeartEXP = curTownsfolk; break;
					}
					break;
					#endregion
			}
		}
		#endregion
		#endregion

		// The value is text for a valid line, "*" when a topic was just closed, or string.Empty
		// when nothing matched.
		return dialogueToReturn;
	}
}
