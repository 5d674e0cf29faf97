/*
 * Supplies date dialogue for a named character one line at a time, chosen by that character's
 * romance level and a caller-supplied line index. The name maps to a slot index held in
 * curTownsfolk, and that slot's value in GameScript.townsfolkRomanceLevel picks the scene. The
 * lineNum then picks an entry within the scene. Some entries also run side effects as they are
 * returned: portrait changes, a dewdrop grant, or storing the slot in
 * GameScript.townsfolkToAddHeartEXP before RomanceLVLUP. A caller walks a scene by asking for
 * lineNum 0, 1, 2 and so on, and every call increments GameScript.tdc.
 */
using UnityEngine;

public partial class Dialogue : MonoBehaviour
{
	/// <summary>
	/// Returns the text for one line and runs any side effect tied to that line, so asking for the
	/// same lineNum twice repeats its effect. Example: Willow at level 2 with lineNum 3 returns the
	/// kiss line and calls PortraitBlush, and lineNum 11 falls to the default branch, which returns
	/// "*" and runs the level-up.
	/// </summary>
	public string GetRomanceText(string name, int lineNum)
	{
		// An unrecognised name matches no branch, so the method returns this empty string and
		// leaves curTownsfolk at 0.
		string text = string.Empty;
		// Reset on every call so that an unmatched name does not keep the previous call's slot.
		curTownsfolk = 0;
		// This check stands apart from the Dalton if/else-if chain below, so a Willow call still
		// runs those comparisons afterwards; none of them match, so text is kept.
		if (name == "Willow")
		{
			curTownsfolk = 1;
			// The slot's current level selects the scene, so a level raised by RomanceLVLUP takes
			// effect on the next call rather than partway through this one.
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				case 0:
					switch (lineNum)
					{
						case 0:
							text = "我 们 居 然 要 出 去 约 会 啊 ！ ";
							break;
						case 1:
							text = "我 … … 我 想 要 跟 你 约 会 一 段 时 间 。 ";
							break;
						case 2:
							text = "我 并 没 有 说 过 ， 但 是 … … ";
							break;
						case 3:
							text = "哦 ， 到 了 德 卢 卡 再 说 吧 ！ ";
							break;
						// Any lineNum past 3, including negatives, ends this scene. Each such call
						// stores the slot, calls RomanceLVLUP and sets canHangOutToday.
						default:
							text = "*";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							GameScript.canHangOutToday = true;
							break;
					}
					break;
				case 1:
					switch (lineNum)
					{
						case 0:
							text = "嘿 ！ 一 起 去 德 卢 卡 吧 ！ ";
							break;
						case 1:
							text = "我 真 是 高 兴 到 不 行 啊 ！ ";
							break;
						default:
							text = "*";
							break;
					}
					break;
				case 2:
					switch (lineNum)
					{
						case 0:
							text = "So...";
							break;
						case 1:
							text = "我 并 没 有 说 过 ， 但 是 … … ";
							break;
						case 2:
							text = "在 你 击 败 黑 暗 巫 师 之 前 … … ";
							break;
						case 3:
							text = "… … 我 们 亲 吻 了 ！ ！ ！ ";
							PortraitBlush();
							break;
						case 4:
							text = "我 不 知 道 你 那 时 候 是 什 么 心 情 ， 但 是 … … 我 应 该 还 对 你 有 感 觉 ， " + N() + ".";
							ResetPortrait();
							break;
						case 5:
							text = "你 已 经 失 去 记 忆 了 ， 我 就 不 把 事 情 弄 得 太 尴 尬 了 。 ";
							break;
						case 6:
							text = "#moveLeft";
							break;
						case 7:
							text = "重 建 索 伦 最 重 要 ， 我 可 不 想 要 让 你 分 心 ！ ";
							break;
						case 8:
							text = "我 只 是 … … ";
							break;
						case 9:
							text = "#moveRight";
							break;
						case 10:
							text = "如 果 有 一 天 我 们 再 做 一 次 … … 我 不 会 介 意 。 ";
							PortraitBlush();
							break;
						// Every level-up in this method first stores curTownsfolk in
						// GameScript.townsfolkToAddHeartEXP and then calls RomanceLVLUP.
						default:
							text = "*";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							break;
					}
					break;
				// This scene has no default branch, so a lineNum other than 0 or 1 returns the
				// empty string and no level-up happens here.
				case 3:
					switch (lineNum)
					{
						case 0:
							text = "你 帮 了 大 忙 了 ， 重 建 了 " + TN() + ".";
							break;
						case 1:
							text = "空 闲 下 来 的 话 ， 我 们 再 做 一 次 吧 ！ ";
							break;
					}
					break;
				case 4:
					switch (lineNum)
					{
						case 0:
							text = "我 们 又 来 了 吗 … … ";
							break;
						case 1:
							text = "你 知 道 的 ， 我 一 直 在 想 你 ， 还 有 … … ";
							break;
						case 2:
							text = "#!";
							break;
						case 3:
							text = "怎 么 还 是 这 样 ， 我 们 还 没 开 始 约 会 呢 ！ ";
							break;
						case 4:
							text = "嘿 ， 带 我 去 德 卢 卡 ！ ";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							GameScript.canHangOutToday = true;
							break;
					}
					break;
				case 5:
					switch (lineNum)
					{
						case 0:
							text = "不 要 让 本 小 姐 等 着 啊 ！ ";
							break;
						case 1:
							text = "我 又 想 去 吹 海 风 了 ！ ";
							break;
						default:
							text = "*";
							break;
					}
					break;
				// Entries starting with "#" go back through the same return value as spoken lines,
				// so they use up line numbers too. For example, the text that reads "Please" is at
				// index 14.
				case 6:
					switch (lineNum)
					{
						case 0:
							text = "#moveLeft";
							break;
						case 1:
							text = "我 担 心 死 了 ， " + N() + ".";
							break;
						case 2:
							text = "在 黑 暗 巫 师 被 打 败 之 后 ， 我 们 都 找 不 到 你 。 ";
							break;
						case 3:
							text = "#faceRight";
							break;
						case 4:
							text = "我 … … 我 还 以 为 你 已 经 死 了 ！ ";
							PortraitCry();
							break;
						case 5:
							text = "能 在 森 林 里 找 到 你 真 是 运 气 … … 好 几 天 过 去 了 ！ ";
							break;
						case 6:
							text = "#moveRight";
							break;
						case 7:
							text = "不 可 能 只 是 巧 合 吧 ！ ";
							break;
						case 8:
							text = "#faceDown";
							break;
						case 9:
							text = "我 知 道 这 么 说 很 俗 ， 但 是 … … ";
							break;
						case 10:
							text = "#faceRight";
							break;
						case 11:
							text = "也 许 我 们 能 见 面 是 命 运 的 安 排 吧 。 ";
							break;
						case 12:
							text = "索 伦 有 这 么 多 人 ， 却 是 我 找 到 了 你 ！ ";
							break;
						case 13:
							text = "#moveRight";
							break;
						case 14:
							text = "Please...";
							break;
						case 15:
							text = "不 要 再 这 样 了 ！ ";
							PortraitCry();
							break;
						default:
							text = "*";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							break;
					}
					break;
				// This scene has no default branch, so any lineNum past 1 returns the empty
				// string.
				case 7:
					switch (lineNum)
					{
						case 0:
							text = "我 们 一 直 在 约 会 ， 我 真 的 太 开 心 了 ！ ";
							break;
						case 1:
							text = "我 再 一 次 找 到 你 的 时 候 ， 我 真 的 很 害 怕 告 诉 你 我 们 的 过 去 。 ";
							break;
					}
					break;
				// The closing "*" sits at exactly lineNum 4, not in a default branch. Only that
				// index runs the level-up and sets canHangOutToday, and lineNum 5 or more returns
				// the empty string.
				case 8:
					switch (lineNum)
					{
						case 0:
							text = "嘿 ， " + N() + ".";
							break;
						case 1:
							text = "这 次 约 会 ， 我 想 来 点 特 别 的 ！ ";
							break;
						case 2:
							text = "Hmm...";
							break;
						case 3:
							text = "这 是 惊 喜 ！ 嘿 ， 一 起 去 德 卢 卡 吧 ！ ";
							break;
						case 4:
							text = "*";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							GameScript.canHangOutToday = true;
							break;
					}
					break;
				case 9:
					switch (lineNum)
					{
						case 0:
							text = "Well?";
							break;
						case 1:
							text = "想知道我准备了什么样的惊喜吗！？";
							break;
						default:
							text = "*";
							break;
					}
					break;
				case 10:
					switch (lineNum)
					{
						case 0:
							text = "好 ， 好 … … 我 有 两 个 惊 喜 ！ ";
							break;
						case 1:
							text = "你想先选择哪个呢？";
							break;
						case 2:
							text = "#moveDown";
							break;
						case 3:
							text = "嗯 … … 我 想 我 应 该 先 给 你 这 个 ！ ";
							break;
						case 4:
							text = "#faceLeft";
							break;
						case 5:
							text = "我 … … 我 在 镇 子 里 收 集 了 很 多 露 珠 … … ";
							break;
						case 6:
							text = "#moveUp";
							break;
						case 7:
							text = "#faceRight";
							break;
						case 8:
							text = "我 想 我 应 该 把 它 们 给 你 ， 你 做 出 了 这 么 多 贡 献 ， 为 了 " + TN() + "!";
							break;
						case 9:
							text = "你 帮 助 了 这 么 多 人 ， 给 予 了 他 们 希 望 ！ ";
							AddDewdrops(200);
							break;
						case 10:
							text = "你 是 真 正 的 英 雄 ， " + N() + ".";
							break;
						case 11:
							text = "#!";
							break;
						case 12:
							text = "哦 ， 我 还 有 一 个 惊 喜 。 ";
							break;
						case 13:
							text = "#moveRight";
							break;
						case 14:
							text = "#pause";
							break;
						case 15:
							text = "#kiss";
							break;
						case 16:
							text = "#pause";
							break;
						case 17:
							text = "...";
							PortraitBlush();
							break;
						// Any lineNum of 18 or more runs the level-up, once on each call that
						// reaches this branch.
						default:
							text = "*";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							break;
					}
					break;
				// Only lineNum 0 yields text here; any other index returns the empty string.
				case 11:
					if (lineNum == 0)
					{
						text = "Teehee...";
						PortraitBlush();
					}
					break;
				// This covers every level not listed above, meaning 12 and higher or any negative
				// value. It returns text only for lineNum 0.
				default:
					if (lineNum == 0)
					{
						text = "我 们 约 会 时 我 总 是 很 开 心 ！ ";
					}
					break;
			}
		}
		// Starts a separate if/else-if chain, so Dalton and each later name is checked in order
		// until one matches.
		if (name == "Dalton")
		{
			curTownsfolk = 2;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				case 0:
					switch (lineNum)
					{
						case 0:
							text = "嘿 ， " + N() + "!";
							break;
						case 1:
							text = "今 天 的 约 会 让 我 兴 奋 极 了 。 ";
							break;
						case 2:
							text = "我 做 了 十 四 个 俯 卧 撑 ， 刷 了 两 次 牙 ！ ";
							break;
						case 3:
							text = "嘿，呃……你是带了武器防备可能遇到的怪物吗？";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							GameScript.canHangOutToday = true;
							break;
						default:
							text = "*";
							break;
					}
					break;
				case 1:
					switch (lineNum)
					{
						case 0:
							text = "前 进 吧 ！ 大 英 雄 和 英 雄 的 助 手 ， 要 去 港 口 城 市 德 卢 卡 约 会 了 ！ ";
							break;
						case 1:
							text = "一 起 去 吧 ！ ";
							break;
						default:
							text = "*";
							break;
					}
					break;
				case 2:
					switch (lineNum)
					{
						case 0:
							text = "今 天 天 气 是 很 好 。 ";
							break;
						case 1:
							text = "...";
							break;
						case 2:
							text = "哇 哦 ， 这 里 商 人 很 多 。 ";
							break;
						case 3:
							text = "...";
							break;
						case 4:
							text = "你喜欢建筑吗？我喜欢建筑。这边的建筑看起来很酷。";
							break;
						case 5:
							text = "切 … … 对 不 起 … … ";
							PortraitBlush();
							break;
						case 6:
							text = "我 好 紧 张 。 我 是 说 ， 我 可 是 和 索 伦 的 大 英 雄 约 会 啊 ！ ";
							ResetPortrait();
							break;
						case 7:
							text = "#moveRight";
							break;
						case 8:
							text = "来 ， 不 如 我 … … ";
							break;
						case 9:
							text = "…牵着你的手吧！？";
							PortraitBlush();
							break;
						default:
							text = "*";
							GameScript.townsfolkToAddHeartEXP = curTownsfolk;
							RomanceLVLUP();
							break;
					}
					break;
				// This scene has no default branch, so any lineNum past 1 returns the empty
				// string.
				case 3:
					switch (lineNum)
					{
						case 0:
							text = "重 建 索 伦 你 真 是 帮 了 大 忙 ， " + N() + ".";
							break;
						case 1:
							text = "空 闲 下 来 的 话 ， 我 们 再 做 一 次 吧 ！ ";
							break;
					}
					break;
				// Any level other than 0 to 3 gives one line at lineNum 0 and "*" after it, with
				// no level-up.
				default:
					if (lineNum == 0)
					{
						text = "约 会 真 有 意 思 。 一 整 天 的 约 会 都 行 ！ ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Laura")
		{
			// The remaining names use slots 4 to 13, so townsfolkRomanceLevel needs at least 14
			// entries. Otherwise indexing for Stranger throws IndexOutOfRangeException.
			curTownsfolk = 4;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				// With only a default case, the level is read but does not change the result:
				// lineNum 0 gives the one line and every other index gives "*".
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Bubsy")
		{
			curTownsfolk = 5;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Ash")
		{
			curTownsfolk = 6;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Lilith")
		{
			curTownsfolk = 7;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Zana")
		{
			curTownsfolk = 8;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Terric")
		{
			curTownsfolk = 9;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Mel")
		{
			curTownsfolk = 10;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Maximilian")
		{
			curTownsfolk = 11;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Iris")
		{
			curTownsfolk = 12;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		else if (name == "Stranger")
		{
			curTownsfolk = 13;
			switch (GameScript.townsfolkRomanceLevel[curTownsfolk])
			{
				default:
					if (lineNum == 0)
					{
						text = "我 很 享 受 我 们 的 约 会 ！ （ 临 时 文 字 ） ";
					}
					else
					{
						text = "*";
					}
					break;
			}
		}
		// Incremented on every call, including an unmatched name that returns the empty string.
		GameScript.tdc++;
		return text;
	}
}
