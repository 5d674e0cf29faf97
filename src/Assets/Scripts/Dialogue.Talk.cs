public partial class Dialogue : UnityEngine.MonoBehaviour{
	/// <summary>
	/// Returns one line of a townsperson's conversation for the given speaker name. The line comes
	/// from three nested choices: the name picks curTownsfolk,
	/// GameScript.townsfolkLevel[curTownsfolk] picks the stage of that person's story, and
	/// GameScript.tdc picks the step within that stage. Every call advances tdc by one, so repeated
	/// calls walk a conversation one line at a time. Some steps also call Unlock, LVLUP, STL,
	/// GiveItem, Portrait or change GameScript arrays as they are reached.
	/// </summary>
	public string GetDialogueText(string name){
		// Starts empty, and nothing reassigns it in a branch that sets no text, so such a call
		// returns the empty string.
		string s = string.Empty;
		
		// Reset on every call so a name that matches no case leaves it at 0 for the generic
		// default branch. Each named case overwrites it before it is used as an index into
		// townsfolkLevel, townsfolkHasDesk or as a recorded value.
		curTownsfolk = 0;
		
		// Exact, case-sensitive string match on the speaker name. "Willow", "Willow0" and
		// "Willow1" are separate cases even though all three set curTownsfolk to 1.
		switch(name){
			//////////////////////////////////////////////
			//WILLOW
			//////////////////////////////////////////////
			case "Willow": curTownsfolk = 1;
				// Willow's stage lives in townsfolkLevel[1]. Her script starts at stage 1, and any
				// stage without a case here, including 0 and everything above 36, falls to
				// GetRandomText at the bottom.
				switch(GameScript.townsfolkLevel[curTownsfolk]){
				// Opening scene. For example, calls with tdc 0 through 19 return the twenty
				// scripted lines and tokens, and the call with tdc 20 reaches the default. That
				// call returns "*", calls LVLUP and sets cutsceneLevel[0] to 1. The stage-ending
				// side effects therefore happen only when the caller asks for one more line past
				// the last one.
				case 1: switch(GameScript.tdc){
					case 0: s = N()+"！你终于醒了！！"; break;
					case 1: s = "我都担心死了。你昏睡了整整三天了！"; break;
					case 2: s = "索伦大陆上的所有小镇终于开始慢慢复苏了。"; break;
					// Values that begin with '#', such as "#?", "#moveDown" or "#faceUp", are
					// returned in the same slot as spoken text. Each one uses up one tdc step just
					// like a line of dialogue, which is why the step numbers keep counting through
					// them.
					case 3: s = "#?"; break;
					case 4: s = "什么？你全都不记得了吗？"; break;
					case 5: s = "拜托，别说傻话了！"; break;
					case 6: s = "#moveDown"; break;
					case 7: s = "#surprised"; break;
					case 8: s = "你是索伦大陆的英雄啊，是你击败了黑暗巫师，拯救了这个世界！"; break;
					case 9: s = "#faceUp"; break;
					case 10: s = "#moveUp"; break;
					case 11: s = "..."; break;
					case 12: s = "你真的什么都不记得了吗？"; break;
					case 13: s = "#moveDown"; break;
					case 14: s = "那…你应该也不记得…"; break;
					case 15: s = "#faceUp"; break;
					case 16: s = "算了…当我没说！我们很快会让你恢复过来的！"; break;
					case 17: s = "#moveRight"; break;
					case 18: s = "#faceDown"; break;
					case 19: s = "好吧…先从重要的事情开始吧，我们需要重建这座小镇！";break;
					// Once tdc passes the last scripted step, every further call returns "*" from
					// this default.
					default: s = "*"; LVLUP(); GameScript.cutsceneLevel[0] = 1; break;
				} break;
				// This stage has no default. LVLUP is called on the same step that returns the
				// "#input_Littlewood" token, not on a trailing "*" step.
				case 2: switch(GameScript.tdc){
					case 0: s = "我都还不知道这座小镇叫什么名字呢…";break;
					case 1: s = "#!"; break;
					case 2: s = "不如我们给它起个新名字吧？"; break;
					case 3: s = "你觉得怎么样，"+N()+"?";  break;
					case 4: s = "#input_Littlewood"; LVLUP(); break;
				} break;
				case 3: switch(GameScript.tdc){
					// TN() is concatenated into the text each time the line is built, so the town
					// name shown is whatever TN() yields at the moment of the call.
					case 0: s = "就这么定了，这座小镇以后就叫"+TN()+"!"; break;
					case 1: s = "喂…那边那个是道顿吗？"; break;
					case 2: s = "看来他收到我的信了！太好了，现在有人来帮我们重建"+TN()+"."; break;
					case 3: s = "噢，差点忘了…"; break;
					case 4: s = "这是房屋的蓝图。你现在就可以开始建了！"; break;
					// Three side effects run on the same step as the "#unlock" token: Unlock(120),
					// LVLUP and STL(6). Index 120 is the same discoverLevel slot that stage 5
					// tests.
					case 5: s = "#unlock"; Unlock(120); LVLUP(); STL(6); break;
					default: s = "*"; break;
				} break;
				case 4: switch(GameScript.tdc){
					case 0: s = "我那栋绿屋顶的房子边上有些建筑材料。"; break;
					case 1: s = "尽管拿去用吧！"; break;
					// Only LVLUP runs here, with no STL call. The next stage's script is therefore
					// whatever townsfolkLevel holds after LVLUP returns.
					case 2: s = "我等着看你建栋大房子出来呢！"; LVLUP(); break;
					default: s = "*"; break;
				} break;
				
				// Two scripts for the same stage, chosen by whether discoverLevel[120] equals
				// exactly 2. Any other value, including 0 or 1, takes the else branch. Neither
				// branch calls LVLUP or STL, so this stage repeats until something outside this
				// method moves it.
				case 5: if(GameScript.discoverLevel[120] == 2){
					switch(GameScript.tdc){
					case 0: s = "明天我们应该就可以砍树挖矿了。"; break;
					case 1: s = "道顿说他明天早上会给我们准备些新工具！"; break;
					default: s = "*"; break;
					}
				}else{switch(GameScript.tdc) {
					case 0: s = "嗯？快去建造你的家吧！"; break;
					default: s = "*"; break;
				} }
				break;
				
				// The market stage. Step 7 pairs the "#unlock" token with Unlock(164), LVLUP and
				// STL(8).
				case 6: switch(GameScript.tdc){
					case 0: s = "你 好 ， "+N()+"!"; break;
					case 1: s = "还习惯吗，以后你的新家就在这"+TN()+"."; break;
					case 2: s = "现在有了你的帮助后，我们就可以大展宏图了。"; break;
					case 3: s = "我觉得这座小镇的下一步规划就是赚点露珠！"; break;
					case 4: s = "索伦大陆上有许多都想买东西的旅行者和商人。"; break;
					case 5: s = "我们可以建一座…"; break;
					case 6: s = "集市！"; break;
					case 7: s = "#unlock"; Unlock(164); LVLUP(); STL(8); break;
					default: s = "*"; break;
				} break;
				
				// A filler stage: three lines and then "*", with no calls that change any state.
				case 7: switch(GameScript.tdc){
					case 0: s = "在建筑模式中可以移开其他的物品来给集市腾出空间。"; break;
					case 1: s = "建好后你就可以尝试把这些讨厌的杂草卖掉了。"; break;
					case 2: s = "卖出的东西在第二天会变成露珠！"; break;
					default: s = "*"; break;
				} break;
				
				// In most of Willow's stages the number passed to STL is two above the stage it is
				// called from. Here stage 8 passes 10, and the odd stage between them holds a
				// short filler script with no side effects.
				case 8: switch(GameScript.tdc){
					case 0: s = "有了集市后，新的旅行者和商人就会前来买你的东西。"; break;
					case 1: s = "建议你把附近找到的杂草和陨石都卖了吧。"; break;
					case 2: s = "能赚不少露珠呢！"; LVLUP(); STL(10); break;
					default: s = "*"; break;
					
				} break;
				
				// Filler stage; nothing in it calls LVLUP, STL or Unlock.
				case 9: switch(GameScript.tdc){
					case 0: s = "戈哔商人会花大价钱购买他们爱吃的杂草零食。"; break;
					case 1: s = "不过他们吃不吃陨石我就不知道了。"; break;
					default: s = "*"; break;
				} break;
				
				// The title request follows the same shape as the town-name request at stage 2.
				// The "#input_Title" token and LVLUP share a single step, and stage 11 then builds
				// its lines with Title().
				case 10: switch(GameScript.tdc){
					case 0: s = "话说，今天早上道顿说的还挺有道理的。"; break;
					case 1: s = "他说你得有个正式的头衔…还得有自己的办公室！"; break;
					case 2: s = "你觉得自己该用什么头衔，"+N()+"?"; break;
					case 3: s = "#input_Title"; LVLUP(); break;
					default: s = "*"; break;
				} break;
				
				// Title() and TN() are both read while each line is built, so every later line
				// that uses them shows the current values at the time of the call.
				case 11: switch(GameScript.tdc){
					case 0: s = "就这么定了！从现在起你就是"+N()+", "+Title()+" of "+TN()+"."; break;
					case 1: s = "听起来还真不错！"; break;
					case 2: s = "好了…我们新任的"+Title()+"应该有一座办公楼。"; break;
					case 3: s = "这样的话你就可以在那里给"+TN()+"和镇民们制定新的规章制度！"; break;
					// Unlock(163), LVLUP and STL(13) all run on step 4. Stage 13 later tests
					// discoverLevel[163].
					case 4: s = "#unlock"; Unlock(163); LVLUP(); STL(13); break;
					// Step 5 returns an empty string rather than "*". The "*" arrives only on step
					// 6.
					case 5: s = string.Empty; break;
					default: s = "*"; break;
				} break;
				
				// Filler stage with no side effects.
				case 12: switch(GameScript.tdc){
					case 0: s = "你真是有建造师的天赋啊，"+N()+"."; break;
					case 1: s = "在你的激励下，我应该更勤奋，更有创造性！"; break;
					default: s = "*"; break;
				} break;
				
				// The branch depends on discoverLevel[163] being exactly 2, the slot unlocked at
				// stage 11. Neither branch advances the stage.
				case 13: if(GameScript.discoverLevel[163] == 2){
					switch(GameScript.tdc){
					case 0: s = "你的办公室从外面看起来真不错。"; break;
					case 1: s = "不如进去仔细看看吧？"; break;
					default: s = "*"; break;
					}
				}else{
					switch(GameScript.tdc){
					case 0: s = TN()+"绝对是最漂亮的小镇！"; break;
					case 1: s = "这都多亏了你，了不起的"+Title()+"."; break;
					case 2: s = "对了，你还应该为自己建造个办公室！"; break;
					default: s = "*"; break;
				}}break;
				
				// The office tour, mixing movement and facing tokens with speech. The "Willow1"
				// case below passes 14 to STL, the number of this stage.
				case 14: switch(GameScript.tdc){
				case 0: s = "哇，这就是属于你自己的办公室！"; break;
				case 1: s = "#moveLeft"; break;
				case 2: s = "#faceUp"; break;
				case 3: s = "#faceDown"; break;
				case 4: s = "#moveRight"; break;
				case 5: s = "真是好适合"+TN()+"的"+Title()+"."; break;
				case 6: s = "#faceUp"; break;
				case 7: s = "那些就是你崭新的办公椅和办公桌。"; break;
				case 8: s = "#faceRight"; break;
				case 9: s = "你可以坐在那里制定小镇愿望！"; break;
				case 10: s = "墙上的牌匾也很重要哦。"; break;
				case 11: s = "你可以查看"+TN()+"的城镇美景得分。"; break;
				// The last spoken step does all the work: LVLUP, STL(15) and cutsceneLevel[8] = 1,
				// with no extra "*" step needed first.
				case 12: s = "怎么样，"+N()+"？去看看吧！"; LVLUP(); STL(15); GameScript.cutsceneLevel[8] = 1; break;
				default: s = "*"; break;
				} break;
				
				case 15: switch(GameScript.tdc){
				case 0: s = "噢！忘记告诉你了…"; break;
				case 1: s = "我正在研发新的蓝图！"; break;
				// Unlike most of Willow's stages, STL here gets 17 from stage 15, two above, which
				// skips stage 16.
				case 2: s = "…不过还没完成呢。"; LVLUP(); STL(17); break;
				default: s = "*"; break;
				} break;
				
				// A one-line filler stage; the second call returns "*".
				case 16: switch(GameScript.tdc){
				case 0: s = "我打算绕着"+TN()+"跑跑步，锻炼锻炼。"; break;
				default: s = "*"; break;
				} break;
				
				case 17: switch(GameScript.tdc){
				case 0: s = "我一直在研究另一张超级机密的蓝图。"; break;
				case 1: s = "不过还没完工，所以不能告诉你具体情况。"; break;
				case 2: s = "好吧好吧，给你个小小的提醒…"; break;
				case 3: s = "..."; break;
				// The side effects ride on a spoken line, not on an "#unlock" token or the "*"
				// step.
				case 4: s = "BALLOON!"; LVLUP(); STL(19); break;
				default: s = "*"; break;
				} break;
				
				case 18: switch(GameScript.tdc){
				case 0: s = "不，不是气球店！"; break;
				default: s = "*"; break;
				} break;
				
				case 19: switch(GameScript.tdc){
				case 0: s = "嘿 ， "+N()+"!"; break;
				case 1: s = "我熬了一晚上夜，终于搞定这个新杰作了。"; break;
				case 2: s = "史上最振奋人心的蓝图！"; break;
				case 3: s = "之前我就在琢磨周游索伦的你需要工具才行。"; break;
				case 4: s = "肯定有很多人都想在见你一面。"; break;
				case 5: s = "对了，其他地方也能找到很多奇珍异宝。"; break;
				case 6: s = "好了，废话就不多说了，这个给你了！"; break;
				// Unlock(168), LVLUP and STL(21) run together, and step 8 then returns an empty
				// string before "*" on step 9.
				case 7: s = "#unlock"; Unlock(168); LVLUP(); STL(21); break;
				case 8: s = string.Empty; break;
				default: s = "*"; break;
				} break;
				
				case 20: switch(GameScript.tdc){
				case 0: s = "现在你就能用气球遨游天空了。"; break;
				case 1: s = "一定要带上我啊！"; break;
				default: s = "*"; break;
				} break;
				
				case 21: switch(GameScript.tdc){
				case 0: s = "今天早上道顿和我讨论了我俩以前的冒险故事。"; break;
				case 1: s = "唤醒亚历山大森林的翡翠龙的就是他。"; break;
				case 2: s = "但我们能逃出生天都是我的功劳！"; break;
				case 3: s = "嗨。你还是记不起来啊…"; LVLUP(); STL(23); break;
				default: s = "*"; break;
				} break;
				
				case 22: switch(GameScript.tdc){
				case 0: s = "我觉得道顿完全记错了…"; break;
				case 1: s = "他总是喜欢吹嘘夸大自己的成就！"; break;
				default: s = "*"; break;
				} break;
				
				case 23: switch(GameScript.tdc){
				case 0: s = "嘿 ， "+N()+"! "; break;
				case 1: s = TN()+"看起来很不错啊。"; break;
				case 2: s = "那个…我有个大消息要告诉你。"; break;
				case 3: s = "昨晚我劳心劳神了好久…"; break;
				case 4: s = "…总算做出这张酷炫的新蓝图了！"; break;
				case 5: s = "绝对会让"+TN()+"更加漂亮的！！！"; break;
				// Unlock(170) with LVLUP and STL(25) on the token step.
				case 6: s = "#unlock"; Unlock(170); LVLUP(); STL(25); break;
				default: s = "*"; break;
				} break;
				
				case 24: switch(GameScript.tdc){
				case 0: s = "城镇广场是举办特殊活动的完美地点。"; break;
				case 1: s = "只要"+TN()+"造了一个，我们就能庆祝节日了！"; break;
				default: s = "*"; break;
				} break;
				
				case 25: switch(GameScript.tdc){
				case 0: s = "杜德利在跟我聊你的第一次钓鱼经历。"; break;
				// Portrait("WillowLaughing") changes the portrait on the same step that returns
				// this line. Nothing later in this stage resets it.
				case 1: s = "他说你掉进了水里…被鱼吓到了！"; Portrait("WillowLaughing"); break;
				case 2: s = "难以相信那位竟然是打败了黑暗巫师的英雄！"; LVLUP(); STL(27); break;
				default: s = "*"; break;
				} break;
				
				case 26: switch(GameScript.tdc){
				// Stage 26 resets the portrait on its first line, so a laughing portrait left over
				// from stage 25 is cleared before the new script begins. It then sets the laughing
				// portrait again on step 1.
				case 0: s = "也许我们可以找个时间一起去钓鱼。"; ResetPortrait(); break;
				case 1: s = "不过我肯定不会拿鱼吓你的。"; Portrait("WillowLaughing"); break;
				default: s = "*"; break;
				} break;
				
				case 27: switch(GameScript.tdc){
				// ResetPortrait on step 0 again clears the laughing portrait that stage 26 may
				// have left in place.
				case 0: s = "你可以在建造模式中使用泥土建造土路。"; ResetPortrait(); break;
				case 1: s = "我觉得他们"+TN()+"很漂亮！"; break;
				case 2: s = "还有，如果你在悬崖底部放置土路，就是一道楼梯了！"; LVLUP(); STL(29); break;
				default: s = "*"; break;
				} break;
				
				case 28: switch(GameScript.tdc){
					case 0: s = "失忆还是有好处的。"; break;
					case 1: s = "你去哪个地方都是全新的体验！"; break;
					default: s = "*"; break;
				}break;
				
				case 29: switch(GameScript.tdc){
				case 0: s = "想要知道我的完美一天是什么样子的吗？"; break;
				case 1: s = "喝杯咖啡，出去走两步，然后等砍点木头后就去研究蓝图！"; break;
				case 2: s = "规律的生活能够让我的大脑聚精会神。"; break;
				case 3: s = "我也想听听你的日常行程！"; LVLUP(); STL(31); break;
				default: s = "*"; break;
				} break;
				
				case 30: switch(GameScript.tdc){
				case 0: s = "那天道顿给我看了看他乱糟糟的房间。"; break;
				case 1: s = "他甚至都不自己铺床，你敢信？！"; break;
				case 2: s = "里面的地板上甚至盖满了烂掉的黏黏果核……"; break;
				default: s = "*"; break;
				}break;
				
				case 31: switch(GameScript.tdc){
					case 0: s = "那个…"; break;
					case 1: s = "你不记得打败黑暗巫师前的所有事情了？"; break;
					case 2: s = "你最喜欢的颜色？你最喜欢的食物？"; break;
					case 3: s = "你最喜欢的……朋友?"; LVLUP(); STL(33); break;
				default: s = "*"; break;
				}break;
				
				case 32: switch(GameScript.tdc){
					case 0: s = "抱歉，我有点兴奋过头了。"; break;
					default: s = "*"; break;
				} break;
				
				// Tests discoverLevel[160], the same index Bubsy's stage 5 passes to Unlock.
				// Willow's story can only leave stage 33 through the first branch, once that slot
				// equals 2.
				case 33: if(GameScript.discoverLevel[160] == 2){
					switch(GameScript.tdc){
					case 0: s = "我的天啊。"; break;
					case 1: s = "昨晚我试了试酒馆里的软泥布丁。"; break;
					case 2: s = "我从未吃过这样的美食！！！"; LVLUP(); STL(35); break;
					default: s = "*"; break;
					}
				}else{
				switch(GameScript.tdc){
					case 0: s = "如果"+TN()+"能有个酒馆什么的就好了。"; break;
					case 1: s = "如果我们能找到一名大厨就好了…"; break;
					default: s = "*"; break;
				}}break;
				
				// Filler for the gap between stage 33's STL(35) and stage 35.
				case 34:switch(GameScript.tdc){
					case 0: s = "我想要每天晚饭都在"+TN()+"的酒馆吃！"; break;
					default: s = "*"; break;
				}break;
				
				case 35: switch(GameScript.tdc){
					case 0: s = "听好了，昨天晚上我绝对有看见什么东西站在森林边。"; break;
					case 1: s = "它……看上去就像是个可怕幽灵！！！"; LVLUP(); STL(37); break;
					default: s = "*"; break;
				}break;
				
				case 36: switch(GameScript.tdc){
					case 0: s = "如果是黑暗巫师的怪物们回来了怎么办！？"; break;
					default: s = "*"; break;
				}break;
				
				// Every Willow stage without a case here is handed to GetRandomText along with the
				// current tdc. This includes stage 0 and anything above 36.
				default: s = GetRandomText("Willow", GameScript.tdc); break;
			} break;
			
			//////////////////////////////////////////////
			//WILLOW OUTSIDE SELF HOUSE
			//////////////////////////////////////////////
			case "Willow0": curTownsfolk = 1;
				// "Willow0" has no stage switch. The same eight steps play each time it is
				// requested, chosen by tdc alone.
				switch(GameScript.tdc){
				case 0: s = "#!"; break;
				case 1: s = "这房子跟你这样的大英雄简直就是绝配。"; break;
				case 2: s = "可是……好像有点空荡荡的！"; break;
				case 3: s = "#faceLeft"; break;
				case 4: s = "#faceRight"; break;
				case 5: s = "#faceDown"; break;
				case 6: s = "你应该可以造床了吧！"; break;
				// townsfolkToAddHeartEXP takes curTownsfolk, which is 1 here, before Unlock(320)
				// runs. This is the only assignment to that field in the method. Unlike the
				// "Willow" stages, no LVLUP or STL follows.
				case 7: s = "#unlock"; GameScript.townsfolkToAddHeartEXP = curTownsfolk; Unlock(320); break;
				default: s = "*"; break;
				} break;
			
			case "Willow1": curTownsfolk = 1;
				// "Willow1" also ignores the stage. Its final spoken step calls LVLUP and STL(14),
				// and 14 is the number of Willow's office-tour stage.
				switch(GameScript.tdc){
				case 0: s = "#!"; break;
				case 1: s = "哇哦！！！你的建筑技艺真是炉火纯青！"; break;
				case 2: s = "#faceLeft"; break;
				case 3: s = "#faceRight"; break;
				case 4: s = "#faceDown"; break;
				case 5: s = "做的好。你现在可以坐在椅子上写规则了"+TN()+"."; break;
				case 6: s = "更多的果树，更多的粮食，池塘里的鱼也更多了…"; break;
				case 7: s = "都靠你了，"+N()+"!"; LVLUP(); STL(14); break;
				default: s = "*"; break;
				} break;
			
			//////////////////////////////////////////////
			//DALTON
			//////////////////////////////////////////////
			case "Dalton": curTownsfolk = 2;
					// Dalton's stage is townsfolkLevel[2]. Stages outside 1–22 go to
					// GetRandomText.
					switch(GameScript.townsfolkLevel[curTownsfolk]){
					case 1: switch(GameScript.tdc){
						case 0: s = "#!"; break;
						case 1: s = "哇，看来传言是真的啊…"; break;
						case 2: s = "真的…是你啊！！！"; break;
						case 3: s = N()+"，将我们从黑暗巫师手中救下的英雄，你还活着！"; break;
						case 4: s = "#?"; break;
						case 5: s = "什么？不认识我了？？？"; break;
						case 6: s = "可我们一起经历过那么多任务…"; break;
						case 7: s = "嗯…或许是黑暗巫师的魔法抹掉了你的记忆。"; break;
						case 8: s = "不管怎样，这都值得庆祝一下。"; break;
						case 9: s = "我决定了，我要立马搬到这个小镇来。"; break;
						case 10: s = "希望你还记得我以前在冒险途中跟你讲过的那些笑话。"; break;
						// Unlock(122) opens the slot that stage 3 tests in discoverLevel. STL(3)
						// is one above this stage, not two.
						case 11: s = "#unlock"; Unlock(122); LVLUP(); STL(3); break;
						default: s = "*"; break;
					} break;
					// The branch is chosen by comparing MenuScript.townName with string.Empty.
					// While it is still empty, Dalton points the player toward Willow. Neither
					// branch advances the stage.
					case 2: if(MenuScript.townName == string.Empty){
						switch(GameScript.tdc){
						case 0: s = "你应该跟薇洛谈谈，给这镇子取个名。"; break;
						case 1: s = "记得挑点好看的！"; break;
						default: s = "*"; break;
						}
					}else{switch(GameScript.tdc) {
						case 0: s = "明天一早醒来记得先来我家。"; break;
						case 1: s = "我给这小镇想了几个好点子！"; break;
						case 2: s = "也许你还不知道吧，跟床互动就可以提早上床睡觉了。"; break;
						default: s = "*"; break;
						} break;
					} break;
					// Only the branch where discoverLevel[122] equals 2 moves on, through
					// Unlock(165), LVLUP and STL(4) at step 15. The other branch loops its five
					// lines.
					case 3: if(GameScript.discoverLevel[122] == 2){
						switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "你给我造的这座房子真舒服。谢了！"; break;
						case 2: s = "现在我们这些英雄们总算是可以休息了。"; break;
						// Portrait changes are tied to steps: DaltonEatApple at 3, DaltonGulp at
						// 7, DaltonBigEyes at 11, and ResetPortrait at 13. The portrait is back to
						// normal before the stage ends.
						case 3: s = "(CRUNCH.)"; Portrait("DaltonEatApple");  break;
						case 4: s = "我本来想了个超酷的点子给"+TN()+"."; break;
						case 5: s = "但一觉醒来给忘记了！"; break;
						case 6: s = "我想我还是把我们上次见面后听到的笑话给你讲一遍好了。"; break;
						case 7: s = "(GULP)"; Portrait("DaltonGulp"); break;
						case 8: s = "好了好了…准备好了吗?!"; break;
						case 9: s = "两个食人魔走进一家店里。其中一个食人魔对同伴说，你觉得他们这里有人吃么？"; break;
						case 10: s = "你猜猜另一个食人魔说了什么！！！"; break;
						case 11: s = "#!"; Portrait("DaltonBigEyes"); break;
						// Uses TownNameUppercase() instead of TN(), the only place in the method
						// that calls it.
						case 12: s = "等下。我想到了点子给"+TownNameUppercase()+"."; break;
						case 13: s = "要是这座小镇有间商店的话，说不定能吸引来大量的旅行者呢！"; ResetPortrait(); break;
						case 14: s = "而且每来一个新访客，都能帮助你重拾一点记忆！"; break;
						case 15: s = "#unlock"; Unlock(165); LVLUP(); STL(4); break;
						default: s = "*"; break;
						}
					}else{switch(GameScript.tdc) {
						case 0: s = "你好，"+N()+"!"; break;
						case 1: s = TN()+"这个镇子的名字很不错。"; break;
						case 2: s = "我相信这里一定能吸引到各式各样的旅人！"; break;
						case 3: s = "话说，你能帮我建栋房子吗？"; break;
						case 4: s = "昨晚我真的很不舒服……只能睡在冰冷冷的硬泥地上。"; break;
						default: s = "*"; break;
					} } break;
					// Gate on discoverLevel[165], the slot stage 3 unlocks. Neither branch
					// advances.
					case 4: if(GameScript.discoverLevel[165] == 2){
						switch(GameScript.tdc){
						case 0: s = "你造了商店！！！"; break;
						case 1: s = "有机会就来里面找我。我准备了一些特别的礼物！"; break;
						default: s = "*"; break;
					}}else{switch(GameScript.tdc) {
						case 0: s = "哦可恶，后半段笑话我给忘记了。"; break;
						case 1: s = "也许我的记忆也被黑暗巫师给搞坏了。"; break;
						default: s = "*"; break;
					}} break;
					// The tool tour. Its eleven steps end on the default, where LVLUP, STL(7) and
					// cutsceneLevel[1] = 1 run on the extra "*" call at tdc 11.
					case 5: switch(GameScript.tdc){
						case 0: s = "这个店铺真是太完美了！"; break;
						case 1: s = "#faceRight"; break;
						case 2: s = "对了，我存了几样还不错的工具。你想要的话直接拿去好了。"; break;
						case 3: s = "#moveDown"; break;
						case 4: s = "#moveLeft"; break;
						case 5: s = "那幅手套适合用来采摘水果和种植作物。"; break;
						case 6: s = "#faceRight"; break;
						case 7: s = "而那把十字镐可以砸开附近的石头或矿石。"; break;
						case 8: s = "#faceLeft"; break;
						case 9: s = "还有那把斧子，可以用来砍伐木头！"; break;
						case 10: s = "#moveRight"; break;
						default: s = "*"; LVLUP(); STL(7); GameScript.cutsceneLevel[1] = 1; break;
					} break;
					
					case 6: switch(GameScript.tdc){
						case 0: s = "现在店铺既然开张了，那么每周五我得备些好货才行。"; break;
						case 1: s = "从基础物品到华丽家具，我这里应有尽有！"; break;
						case 2: s = "再次感谢你的帮助。这绝对能吸引新的旅行者前来"+TN()+"!"; break;
						default: s = "*"; break;
					} break;
					
					case 7: switch(GameScript.tdc){
						// The stung portrait is set on the first line of both stage 7 and stage 8.
						// A conversation that starts at stage 8 shows it from its opening line
						// too.
						case 0: s = "嘿 ， "+N()+"."; Portrait("DaltonStung"); break;
						case 1: s = "我知道，我知道。我的脸色很差…"; break;
						case 2: s = "今天早上本来打算拔掉家附近的杂草…"; break;
						case 3: s = "…结果被一只大龙蜂给蛰了下！！！"; break;
						case 4: s = "我要做个大捕虫网，把这些臭虫子通通都抓起来！"; LVLUP(); STL(9); break;
						default: s = "*"; break;
					} break;
					
					case 8: switch(GameScript.tdc){
						case 0: s = "给我点时间制作捕虫网吧。"; Portrait("DaltonStung"); break;
						case 1: s = "我现在动动嘴脸都疼……"; break;
						default: s = "*"; break;
					} break;
					
					case 9: switch(GameScript.tdc){
						case 0: s = "喂"+N()+"!"; break;
						case 1: s = "我的脸好了！看得出来吗?"; break;
						case 2: s = "还有，我做了个捕虫网，现在我们可以去把那些烦人的龙蜂一网打尽了。"; break;
						case 3: s = "诺，这个是给你的！"; break;
						// Unlock(729) goes with the "#unlock" token, and STL(11) moves two stages
						// ahead.
						case 4: s = "#unlock"; Unlock(729); LVLUP(); STL(11); break;
						default: s = "*"; break;
					} break;
					
					case 10: switch(GameScript.tdc){
						case 0: s = "镇上会出现各种各样的虫子。"; break;
						case 1: s = "主要还是看季节和时间。"; break;
						default: s = "*"; break;
					} break;
					
					case 11: switch(GameScript.tdc){
						case 0: s = "记得有次我们在德波罗斯沙漠中找到了一个宝箱么？"; break;
						case 1: s = "被埋在沙子里面的一整艘飞空艇！"; break;
						case 2: s = "后来因为我，大家被那只巨大的沙丘蠕虫攻击了…"; break;
						case 3: s = "我们的冒险真是多姿多彩，"+N()+"."; LVLUP(); STL(13); break;
						default: s = "*"; break;
					} break;
					
					case 12: switch(GameScript.tdc){
						case 0: s = "你知道吗，将矿石放进冶炼坊就能变成金属锭了？"; break;
						case 1: s = "你还可以在伐木场将木头制作成木板。"; break;
						default: s = "*"; break;
					} break;
					
					case 13: switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "还记得那时候穿越亚历山大森林的时候么？"; break;
						case 2: s = "薇洛一直讲个不停，翡翠龙都被她吵醒了！"; break;
						case 3: s = "多亏了我极致的剑技，不然我们都要变烤肉了。"; LVLUP(); STL(15); break;
						default: s = "*"; break;
					} break;
					
					case 14: switch(GameScript.tdc){
						case 0: s = "有次我吃了只虫。"; break;
					default: s = "*"; break;
					} break;
					
					case 15: switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "我知道你现在肯定忙着重建"+TN()+"什么的，但是……"; break;
						case 2: s = "可以给我早点帅气家具么？"; break;
						case 3: s = "我用这份蓝图换了张桌子。如果你能造一张，我就可以写下自己的点子了！"; break;
						// Unlock(483), LVLUP and STL(17) share the token step.
						case 4: s = "#unlock"; Unlock(483); LVLUP(); STL(17); break;
						default: s = "*"; break;
					}break;
					
					case 16: switch(GameScript.tdc){
						case 0: s = "如果你能给居民们都造张桌子的话，他们就能为你写下自己的要求了！"; break;
						case 1: s = "我觉得你肯定要成为一个大忙人了……"; break;
						case 2: s = "#!"; break;
						case 3: s = "哦！还有……"; break;
						case 4: s = "试试在自己家造张桌子，看看会发生什么！"; break;
						case 5: s = "我打赌那样你就可以记录自己的目标了……"; break;
						default: s = "*"; break;
					}break;
					
					case 17: switch(GameScript.tdc){
						case 0: s = "你有给居民们建造桌子了吗？"; break;
						case 1: s = "有些人也许会想要住在高地上，或者说想要住在某些特定建筑附近的"+TN()+"."; break;
						case 2: s = "Try interacting with desks in different houses to see people's current requests!"; LVLUP(); STL(19); break;
						default: s = "*"; break;
					}break;
					
					case 18: switch(GameScript.tdc){
						case 0: s = TN()+"真的很轻松惬意。"; break;
						case 1: s = "这里所有人都和和气气的，而且我想要抓多少昆虫都行！"; break;
						case 2: s = "能再跟你结伴也是我求之不得的好事。"; break;
						default: s = "*"; break;
					}break;
					
					case 19: switch(GameScript.tdc){
						case 0: s = "(CRUNCH.)"; Portrait("DaltonEatApple") ; break;
						case 1: s = "哦嘿"+N()+"."; break;
						case 2: s = "我一般都在这时候吃黏黏果。"; break;
						case 3: s = "想吃的话可以分你一个。"; break;
						// GiveItem(120, 1) hands over an item on the same step as the portrait
						// change, LVLUP and STL(21). Item id 120 is a GiveItem argument and is
						// separate from the Unlock(120) index used by Willow.
						case 4: s = "(GULP)"; Portrait("DaltonGulp"); GiveItem(120, 1); LVLUP(); STL(21); break;
						default: s = "*"; break;
					} break;
					
					case 20: switch(GameScript.tdc){
						case 0: s = "今天我已经筋疲力尽。"; break;
						case 1: s = "昨晚我努力跑遍了"+TN()+"."; break;
						default: s = "*"; break;
					} break;
					
					// Reads townsfolkHasDesk[curTownsfolk], which is index 2 for Dalton. Only the
					// branch where it equals 1 calls LVLUP and STL(23). The other branch keeps
					// asking for a desk.
					case 21: if(GameScript.townsfolkHasDesk[curTownsfolk] == 1){
						switch(GameScript.tdc){
						case 0: s = "Helloooooowowowo."; break;
						// Portrait("DaltonBigEyes") at step 1 is undone by ResetPortrait at step
						// 2, the same step that advances the stage.
						case 1: s = "雷金踢咩WAGALAGALAGA！？"; Portrait("DaltonBigEyes"); break;
						case 2: s = "我在鼓捣自己的新语言。"; ResetPortrait(); LVLUP(); STL(23); break;
						default: s = "*"; break;
						}
					}else{switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "我有那么多好点子……"; break;
						case 2: s = "等有机会了，能不能给我造张桌子？"; break;
						default: s = "*"; break;
					}} break;
					
					case 22: switch(GameScript.tdc){
						case 0: s = "PFFPTPFPTPFT WAGAGA。"; break;
						default: s = "*"; break;
					}break;
					// Dalton stages above 22, or any without a case, produce random lines.
					default: s = GetRandomText("Dalton", GameScript.tdc); break;
			} break;
			
		//////////////////////////////////////////////
		//DUDLEY
		//////////////////////////////////////////////
		case "Dudley": curTownsfolk = 3;
				// Dudley's stage is townsfolkLevel[3]. There is no case 9, so stage 9 falls to
				// GetRandomText.
				switch(GameScript.townsfolkLevel[curTownsfolk]){
				case 1: switch(GameScript.tdc){
					case 0: s = N()+"？真的是你吗？"; break;
					case 1: s = "天啊，你都长这么大了啊！"; break;
					case 2: s = "薇洛写信给跟说你在与黑暗巫师的战斗中活了下来！"; break;
					case 3: s = "我本来还担心你去冒险……"; break;
					case 4: s = "嗯？你不记得了吗？"; break;
					case 5: s = "没关系，"+N()+"。重要的是，多亏了你，这个世界现在安全了。"; break;
					case 6: s = "也许我这把老骨头还能帮忙重建这座小镇。"; break;
					// Unlock(123) with STL(2), one stage ahead.
					case 7: s = "#unlock"; Unlock(123); LVLUP(); STL(2); break;
					default: s = "*"; break;
				}break;
				case 2: switch(GameScript.tdc){
					case 0: s = "我还记得你第一次出发冒险的那天。"; break;
					case 1: s = "现在想起来都令人激动！"; break;
					case 2: s = "对了，有时间来我家坐坐。"; break;
					default: s = "*"; break;
				}break;
				case 3: switch(GameScript.tdc){
					case 0: s = "谢谢你帮我造的房子，"+N()+"."; break;
					case 1: s = "#faceLeft"; break;
					case 2: s = "#faceUp"; break;
					case 3: s = "#faceRight"; break;
					case 4: s = "真是完美啊。我觉得我会在这里留下很多美好的回忆。"; break;
					case 5: s = "说到回忆，你还记得怎么钓鱼吗？"; break;
					case 6: s = "呃……看来我还是从头开始再教你一遍吧。"; break;
					// Besides unlocking 732, this sets cutsceneLevel[3] on the same step as LVLUP
					// and STL(5).
					case 7: s = "#unlock"; Unlock(732); LVLUP(); STL(5); GameScript.cutsceneLevel[3] = 1; break;
					default: s = "*"; break;
				}break;
				case 4: switch(GameScript.tdc){
					case 0: s = "钓鱼需要耐心。"; break;
					case 1: s = "千万记得要往鱼的旁边抛饵，别朝鱼头上抛。"; break;
					case 2: s = "然后只需要坐等鱼饵上钩，然后收线就行了！"; break;
					default: s = "*"; break;
				}break;
				case 5: switch(GameScript.tdc){
					case 0: s = "还记得我们第一次一起钓鱼的时候吗?"; break;
					case 1: s = "嗯…看来黑暗巫师对你造成的伤害不小啊。"; break;
					case 2: s = "那时候你还很小。而我嘛，正值壮年！"; break;
					case 3: s = "我们一起乘着我的那艘旧船前去奥吉沃基湖，钓了整整一天。"; break;
					case 4: s = "最后你被晒伤了，我只能用冷毛巾给你盖上！"; break;
					case 5: s = "不过我们在水上还是玩得很开心。"; break;
					case 6: s = "现在多亏了你，世界各地的人们可以再次过上那样的日子了。"; LVLUP(); STL(7); break;
					default: s = "*"; break;
				}break;
				case 6: switch(GameScript.tdc){
					case 0: s = "薇洛总是谈到你。"; break;
					case 1: s = "她说你是所有人的楷模。这点我非常同意！"; break;
					default: s = "*"; break;
				}break;
				
				case 7: switch(GameScript.tdc){
					case 0: s = "嘿 ， "+N()+"。我有些事昨天忘说了。"; break;
					case 1: s = "你出去冒险的时候，我这老头发掘了自己的园艺天赋！"; break;
					case 2: s = "我在自家旧农场里面种了各种各样的蔬菜。很有满足感。"; break;
					// Two gifts in one stage. Step 3 calls GiveItem(2, 20) while returning its
					// line, and the trailing "*" call at tdc 6 calls GiveItem(140, 6) with LVLUP
					// and STL(10). A conversation that stops before tdc 6 gives only the first
					// gift.
					case 3: s = "如果你想要尝试种庄稼的话，请收下这个。"; GiveItem(2, 20); break;
					case 4: s = "首先你需要耕土，然后再在上面放置作物！"; break;
					case 5: s = "索伦里有许多种作物。我相信你肯定能找齐！"; break;
					default: s = "*"; GiveItem(140, 6); LVLUP(); STL(10); break;
					
				}break;
				
				// Filler between stage 7's STL(10) and the next scripted stage. The missing case 9
				// means stage 9 has no fixed lines here.
				case 8: switch(GameScript.tdc){
				case 0: s = "胡萝卜需要大约2天才能熟成。"; break;
				case 1: s = "你可以拿去露珠卖掉或者是用来当烹饪原料。"; break;
				case 2: s = "嗯…这时候就得来块胡萝卜蛋糕了。"; break;
				default: s = "*"; break;
				}break;
				
				
				
				case 10: switch(GameScript.tdc){
					case 0: s = "自从你击败黑暗巫师后，我去了不少地方。"; break;
					case 1: s = "许多城镇都在重建，知道和平重现的人们都很高兴。"; LVLUP(); STL(12); break;
					default: s = "*"; break;
				}break;
				case 11: switch(GameScript.tdc){
					case 0: s = "那个叫道顿的家伙是你的忠诚好友。"; break;
					case 1: s = "他说自己想要给你份惊喜。"; break;
					default: s = "*"; break;
				}break;
				case 12: switch(GameScript.tdc){
					case 0: s = "好好休息非常重要。"; break;
					case 1: s = "如果你在自己的床上睡觉，第二天你能获得额外的25%能量。"; break;
					case 2: s = "你必须好好对待自己的身体，"+N()+"!"; LVLUP(); STL(14); break;
					default: s = "*"; break;
				}break;
			
			// Despite the indentation, this and the cases below are still inside Dudley's stage
			// switch, which closes after the GetRandomText default.
			case 13: switch(GameScript.tdc){
				case 0: s = "我这个老头很喜欢你的小镇。"; break;
				case 1: s = "做的好，"+N()+"."; break;
				default: s = "*"; break;
			} break;
			case 14: switch(GameScript.tdc){
				case 0: s = "你好"+N()+"!"; break;
				case 1: s = "我有些特别的东西想要跟你分享。"; break;
				case 2: s = "这能够提供帮助"+TN()+"并且甚至能够让你更快速掌握新技能。"; break;
				case 3: s = "但是……还没有准备好。"; break;
				case 4: s = "明天再来问我。"; LVLUP(); STL(16); break;
				default: s = "*"; break;
			}break;
			case 15: switch(GameScript.tdc){
				case 0: s = "我的点子绝对能让你一整天元气满满！"; break;
				default: s = "*"; break;
			}break;
			// Tests townsfolkHasDesk at index 0 for equality with 1. Only that branch unlocks 169
			// and moves to stage 18. The other branch repeats its prompt.
			case 16: if(GameScript.townsfolkHasDesk[0] == 1){
				switch(GameScript.tdc){
				case 0: s = "好了，准备好了吗，"+N()+"?"; break;
				case 1: s = "这就是我一直在鼓捣的蓝图！"; break;
				case 2: s = "#unlock"; Unlock(169); LVLUP(); STL(18);  break;
				default: s = "*"; break;
				}
			}else{switch(GameScript.tdc){
				case 0: s = "你 好 ， "+N()+"."; break;
				case 1: s = "在我给你这份蓝图前，你应该努力给自己造张桌子。"; break;
				case 2: s = "我相信你肯定很忙，桌子应该能够帮助你好好整理"+TN()+"."; break;
				default: s = "*"; break;
			}} break;
			
			case 17: switch(GameScript.tdc){
				case 0: s = TN()+"绝对能够成为一个大热门地点，毕竟我们现在有了一间咖啡店。"; break;
				case 1: s = "一杯温暖人心的咖啡和一份甜甜圈是清晨的最佳选择了。"; break;
				default: s = "*"; break;
			}break;
			case 18: switch(GameScript.tdc){
				case 0: s = "嘿 ， "+N()+"."; break;
				case 1: s = "既然你是索伦的英雄……"; break;
				case 2: s = "每天在咖啡馆的第一份订单是免费的！"; break;
				case 3: s = "不要忘了早上来这逛逛。"; LVLUP(); STL(20); break;
				default: s = "*"; break;
			}break;
			case 19: switch(GameScript.tdc){
				case 0: s = "我的咖啡不要加糖也不要加奶。"; break;
				case 1: s = "没什么比的上那种浓郁苦味了！"; break;
				default: s = "*"; break;
			}break;
			case 20: switch(GameScript.tdc){
				case 0: s = "噢！我昨天忘记给你这个了。"; break;
				case 1: s = "我太公传给我的这份蓝图。"; break;
				// Unlock(481) with STL(22).
				case 2: s = "#unlock"; Unlock(481); LVLUP(); STL(22); break;
				default: s = "*"; break;
			}break;
			case 21: switch(GameScript.tdc){
				case 0: s = "也许有一天你能收集索伦里面的所有蓝图。"; break;
				default: s = "*"; break;
			}break;
			
			case 22: switch(GameScript.tdc){
				case 0: s = "嘿 ， "+N()+"."; break;
				case 1: s = "你知道吗，如果你不砍倒树桩，树就能自己长回来？"; break;
				case 2: s = "如果想要弄额外木材的话，这是个森林再利用的好方法。"; break;
				case 3: s = "给，不要忘记栽树！"; break;
				// Unlock(60) with STL(24); the two calls sit on one line.
				case 4: s = "#unlock";Unlock(60); LVLUP(); STL(24); break;
				default: s = "*"; break;
			}break;
			case 23: switch(GameScript.tdc){
				case 0: s = "有人认为有些特殊图腾能够让你种出不一样的树……"; break;
				case 1: s = "但是我从来没有见过这种东西！"; break;
				default: s = "*"; break;
			}break;
			case 24: switch(GameScript.tdc){
				case 0: s = "嘿 ， "+N()+"."; break;
				case 1: s = "你有在检查自宅桌子上的\"个人目标\"吧?"; break;
				case 2: s = "如果你还没有造桌子的话，我建议你赶紧着手！"; break;
				// Advances on the extra "*" step with LVLUP and STL(26), without unlocking
				// anything.
				default: s = "*"; LVLUP(); STL(26);  break;
			}break;
			case 25: switch(GameScript.tdc){
				case 0: s = "尝试与碰到的所有物件与家具互动。"; break;
				case 1: s = "你永远也不知道自己能找到什么！"; break;
				default: s = "*"; break;
			}break;
			default: s = GetRandomText("Dudley", GameScript.tdc); break;
			}
			// This break ends the "Dudley" name case; the break above it ends only the stage
			// switch.
			break;
			
		//////////////////////////////////////////////
		//LAURA
		//////////////////////////////////////////////
		case "Laura": curTownsfolk = 4;
			// Laura's stage is townsfolkLevel[4]. Stages above 21 go to GetRandomText.
			switch(GameScript.townsfolkLevel[curTownsfolk]){
			case 1: switch(GameScript.tdc){
				case 0: s = "我的笔记本呢…明明放在背包里了！"; break;
				case 1: s = "我怎么会弄丢了？所有珍贵的记录都在上面呢…"; break;
				case 2: s = "地上也没有。难道…难道我丢在那里了？？或许我—"; break;
				case 3: s = "#!"; break;
				case 4: s = "哦……你好。"; break;
				case 5: s = "抱歉，太入神了没看到你。有时候我就会这样太投入了。"; break;
				case 6: s = "我是劳拉。探索索伦万事万物的研究员。"; break;
				case 7: s = "或许你也听到了，我的笔记本不见了。"; break;
				case 8: s = "如果你有找到的话，请务必告诉我！"; break;
				case 9: s = "待会儿见。我得去森林里再看一眼。"; break;
				// "#LauraDisappear" is a token returned in the step slot like the others, and
				// LVLUP and STL(2) run with it.
				case 10:s = "#LauraDisappear";  LVLUP(); STL(2); break;
				default: s = "*"; break;
			}break;
			
			case 2: switch(GameScript.tdc){
				case 0: s = "我的笔记本一定就在这附近……"; break;
				case 1: s = "找到的话请告诉我！"; break;
				default: s = "*"; break;
			}break;
			
			case 3: switch(GameScript.tdc){
				// Stage 3 steps through three portraits: LauraMessy at step 0, LauraMessySad at
				// step 6, and LauraMessy again at step 10. No reset follows before the "#unlock"
				// step.
				case 0: s = "唉…没找到啊…"; Portrait("LauraMessy"); break;
				case 1: s = "我树上去过，洞里穿过，甚至还掉进过一个-"; break;
				case 2: s = "#!"; break;
				case 3: s = "是我的笔记本吗？你找到了！！！"; break;
				case 4: s = "我的所有笔记和研究，都完完全全记录在了这里面-"; break;
				case 5: s = "#?"; break;
				case 6: s = "啊…不！根本看不清了…"; Portrait("LauraMessySad"); break;
				case 7: s = "每一页都被浸透了。"; break;
				case 8: s = "看来我得重头开始了…"; break;
				case 9: s = "#!"; break;
				case 10: s = "等等，你能不能帮我一起研究！?"; Portrait("LauraMessy"); break;
				case 11: s = "如果我们合作的话，那就能事半功倍了。"; break;
				case 12: s = "就这样决定了。我要搬去你的小镇！"; break;
				// Unlock(124) opens the slot stage 4 tests.
				case 13: s = "#unlock"; Unlock(124); LVLUP(); STL(4); break;
				default: s = "*"; break;
			}break;
			
			// Only the branch where discoverLevel[124] equals 2 leads into the house. Neither
			// branch advances the stage.
			case 4: if(GameScript.discoverLevel[124] == 2){
				switch(GameScript.tdc){
				case 0: s = "谢谢你给我造了一座房子，"+N()+"."; break;
				case 1: s = "我们赶紧去里面瞧瞧吧！"; break;
				default: s = "*"; break;
			}}else{ switch(GameScript.tdc){
				case 0: s = "哦?你是"+N()+"?这名字听上去就像是个英雄！"; Portrait("LauraMessy"); break;
				case 1: s = "好吧"+N()+", 我需要跟你谈谈要紧事情……"; break;
				case 2: s = "赶紧给我造栋房子！"; break;
				default: s = "*"; break;
			}} break;
			
			case 5: switch(GameScript.tdc){
				case 0: s = "哇哦！这里面好舒服！"; break;
				case 1: s = "#faceLeft"; break;
				case 2: s = "#faceUp"; break;
				case 3: s = "#faceRight"; break;
				case 4: s = "谢谢你让我留在"+TN()+"."; break;
				// The house tour ends on a spoken line that also sets cutsceneLevel[4].
				case 5: s = "我们绝对能够研究出万千世界！"; LVLUP(); STL(7); GameScript.cutsceneLevel[4] = 1; break;
			default: s = "*"; break;
			}break;
			
			case 6: switch(GameScript.tdc){
				case 0: s = "好激动，能够重启研究了，就在"+TN()+"!"; break;
				case 1: s = "明天我要好好转一转。"; break;
				default: s = "*"; break;
			}break;
			
			case 7: switch(GameScript.tdc){
				case 0: s = "嗯……是的……"; break;
				case 1: s = "黏黏果饱满多汁，桃果则是酸咸生津。"; break;
				case 2: s = "#!"; break;
				case 3: s = "哦你好啊，"+N()+"."; break;
				case 4: s = "我刚在弄针对索伦水果的新研究。";  LVLUP(); STL(9); break;
				default: s = "*"; break;
			}break;
			
			case 8: switch(GameScript.tdc){
				case 0: s = "嗯……但是为什么李果是蓝的？"; break;
				default: s = "*"; break;
			}break;
			
			case 9: switch(GameScript.tdc){
				case 0: s = N()+"!!!"; break;
				case 1: s = "今早我想到一个惊人的点子！！！"; break;
				case 2: s = "你看啊，我把所有发现都写在小笔记本里面了。"; break;
				case 3: s = "只是些话而已！言语最为无聊了！"; break;
				case 4: s = "如果我想要跟索伦分享我的研究，我就需要一些夺人耳目的……"; break;
				case 5: s = "工具准备好，"+N()+"."; break;
				case 6: s = "我们要建造全索伦最大的博物馆了！"; break;
				// Unlock(161) with LVLUP and STL(11) on the token step.
				case 7: s = "#unlock"; Unlock(161); LVLUP(); STL(11); break;
			default: s = "*"; break;
			}break;
			
			case 10: switch(GameScript.tdc){
				case 0: s = TN()+"的博物馆涵盖水果，植物，昆虫和鱼，一切应有尽有！"; break;
				case 1: s = "但是要留哪个房间给杂物呢！？"; break;
				default: s = "*"; break;
			}break;
			
			case 11: switch(GameScript.tdc){
				case 0: s = "博物馆怎么样了，"+N()+"?"; break;
				case 1: s = "我等不及展示我们的发现了！"; break;
				default: s = "*"; break;
			}break;
			
			case 12: switch(GameScript.tdc){
				case 0: s = N()+"!!!"; break;
				case 1: s = "我今早刚在跟薇洛聊天，然后……"; break;
				case 2: s = "她说你是索伦的大英雄！！！"; break;
				case 3: s = "这么重要的事情，难道不应该告诉我么！？"; break;
				case 4: s = "#moveUp"; break;
				case 5: s = "#moveUp"; break;
				case 6: s = "#faceLeft"; break;
				case 7: s = "哇哦……博物馆看上去好棒。"; break;
				case 8: s = "#moveDown"; break;
				case 9: s = "#moveDown"; break;
				case 10: s = "#faceRight"; break;
				case 11: s = "好了，英雄！是时候接受你的下一项大任务了……"; break;
				case 12: s = "将索伦里面所有东西都捐一份给博物馆！"; break;
				case 13: s = "我们将携手打造索伦最伟大的知识宝库！！！"; break;
			// The museum walk of fourteen steps advances on the "*" call at tdc 14, which also
			// sets cutsceneLevel[5].
			default: s = "*"; LVLUP(); STL(14); GameScript.cutsceneLevel[5] = 1; break;
			}break;
			
			// GetUpgradeLevelAndRemainder is passed structureUpgradeEXP[21], and element [0] of
			// its result is compared with 3. Below 3 gives the first script and 3 or more gives
			// the second. Neither branch advances the stage.
			case 13: if(GetUpgradeLevelAndRemainder(GameScript.structureUpgradeEXP[21])[0] < 3){ 
			switch(GameScript.tdc){
				case 0: s = "看来现在只有西翼开放了。"; break;
				case 1: s = "如果我们把博物馆升级，我们说不定就能展示更多物件了！"; break;
				default: s = "*"; break;
		}}else{
			switch(GameScript.tdc){
				case 0: s = "给博物馆找展品的工作做的不错，"+N()+"."; break;
				case 1: s = "现在这里已经感觉像是全索伦最棒的一间了！"; break;
				default: s = "*"; break;
			}}break;
			
			case 14: switch(GameScript.tdc){
				case 0: s = "我的梦想就是研究索伦中的所有物件-最罕见的也不放过。"; break;
				case 1: s = "多亏了你，我也许能够梦想成真了！"; break;
			// Advances on the trailing "*" step with LVLUP and STL(16).
			default: s = "*"; LVLUP(); STL(16); break;
			}break;
			
			case 15: switch(GameScript.tdc){
				case 0: s = "你知道有种鱼的鳞片上长着宝石吗？"; break;
				case 1: s = "我听说那些宝石会随着季节变换！"; break;
			default: s = "*"; break;
			}break;
			
			// Desk check at townsfolkHasDesk[4], Laura's own index. Only the branch where it
			// equals 1 calls LVLUP and STL(18).
			case 16: if(GameScript.townsfolkHasDesk[curTownsfolk] == 1){ switch(GameScript.tdc){
				case 0: s = "人们真的以你为榜样，"+N()+"."; break;
				case 1: s = "你不仅拯救了世界，你还建造了全索伦最棒的小镇！"; break;
				case 2: s = "我觉得"+TN()+"能够成为一颗明星。"; break;
				default: s = "*"; LVLUP(); STL(18); break;
			}}else{switch(GameScript.tdc){
				case 0: s = "嘿，道顿之前在跟我有关桌子的点子……"; break;
				case 1: s = "你可以给我造一张吗！？"; break;
				default: s = "*"; break;
			}}break;
			
			case 17: switch(GameScript.tdc){
				case 0: s = "为什么道顿这么喜欢黏黏果?"; break;
				case 1: s = "根本没有金铃好吃嘛。"; break;
				default: s = "*"; break;
			}break;
			
			case 18: switch(GameScript.tdc){
				case 0: s = "你可以通过捐赠露珠，木板以及砖块升级博物馆。"; break;
				case 1: s = "其实吧，这里的大部分建筑"+TN()+"都可以升级！"; break;
				// Advances on the trailing "*" step with LVLUP and STL(20).
				default: s = "*"; LVLUP(); STL(20); break;
			}break;
			
			case 19: switch(GameScript.tdc){
				case 0: s = "你知道吗，龙蜂可以长到最长一尺？"; break;
				case 1: s = "他们甚至可以直接抓鱼！"; break;
				case 2: s = "我是觉得有点吓人啦……"; break;
				default: s = "*"; break;
			}break;
			
			case 20: switch(GameScript.tdc){
				case 0: s = "嘿 ， "+N()+"!"; break;
				case 1: s = "早上我在整理旧物……"; break;
				case 2: s = "然后找到了一份蓝图！我觉得你应该会喜欢的！"; break;
				// Unlock(208) with STL(22).
				case 3: s = "#unlock"; Unlock(208); LVLUP(); STL(22); break;
				default: s = "*"; break;
				}break;
			case 21: switch(GameScript.tdc){
				case 0: s = "我喜欢读书。"; break;
				case 1: s = "你知道吗，索伦有一座大图书馆？"; break;
				case 2: s = "也许哪天我们能够一起去那里看看，"+N()+"!"; break;
				default: s = "*"; break;
			}break;
			default: s = GetRandomText("Laura", GameScript.tdc); break;
			}
			break;
			
		//////////////////////////////////////////////
		//BUBSY
		//////////////////////////////////////////////
		case "Bubsy": curTownsfolk = 5;
				// Bubsy's stage is townsfolkLevel[5]. From stage 9 to 33, each odd stage advances
				// to the odd stage two above it, and each even stage is a filler script.
				switch(GameScript.townsfolkLevel[curTownsfolk]){
				case 1: switch(GameScript.tdc){
					case 0: s = "你好啊。"; break;
					case 1: s = "在森林里散步时不经意的就到了这座小镇。"; break;
					case 2: s = "有人说你叫"+N()+"，是索伦的英雄。"; break;
					case 3: s = "嗯……我以为你会更具……英雄气呢。"; break;
					case 4: s = "我叫巴布西，是索伦最伟大的厨师和时尚鉴赏家。"; break;
					case 5: s = "这个地方看上去急需我的佳肴与时尚感。"; break;
					case 6: s = "我的招牌菜软泥布丁或者泡泡龙饮品绝对会让你的镇民们满意的。"; break;
					// Unlock(125) opens the slot stage 2 tests.
					case 7: s = "#unlock"; Unlock(125); LVLUP(); STL(2); break;
					default: s = "*"; break;
				}break;
				// The branch depends on discoverLevel[125] equal to 2. Neither branch calls LVLUP.
				case 2: if(GameScript.discoverLevel[125] == 2){
					switch(GameScript.tdc){
						case 0: s = "谢谢你给我造了房子，英雄。"; break;
						case 1: s = "要不要进来喝杯茶？"; break;
						default: s = "*"; break;
					}
				}else{switch(GameScript.tdc){
						case 0: s = "怎么样？我可不要睡在地上。"; break;
						case 1: s = "我家应该建在所有人都能注视到的地方。"; break;
						default: s = "*"; break;
				 }}break;
				case 3: switch(GameScript.tdc){
						case 0: s = "Hmm..."; break;
						case 1: s = "这里比我以前常待的地方要小不少，不过也差不多了。"; break;
						case 2: s = "跟我们的英雄住在一个镇上已经算是超大的福利了。"; break;
						case 3: s = "好吧……接下来我要梳洗下我的羽毛了。"; break;
						case 4: s = "也许明天我们一起在"+TN()+"转转。"; break;
						// Advances on the "*" step at tdc 5 and sets cutsceneLevel[6].
						default: s = "*"; LVLUP(); STL(5); GameScript.cutsceneLevel[6] = 1; break;
				}break;
				
				case 4: switch(GameScript.tdc){
					case 0: s = "你熟悉索伦的时尚潮流吗？"; break;
					case 1: s = "这围巾就是我的智慧与个性的证明。"; break;
					default: s = "*"; break;
				}break;
				
				case 5: switch(GameScript.tdc){
					case 0: s = "早上好，"+N()+"."; break;
					case 1: s = "我带来"+TN()+"需要的东西了。"; break;
					case 2: s = "镇民只吃黏黏果、树枝和石头的日子一去不复返了。";  break;
					// Unlock(160) runs on the trailing "*" call, not on a token step. Index 160 is
					// tested both by stage 6 here and by Willow's stage 33.
					default: s = "*"; Unlock(160); LVLUP(); STL(6); break;
				}break;
				
				// Gate on discoverLevel[160] equal to 2. Neither branch advances.
				case 6: if(GameScript.discoverLevel[160] == 2){
					switch(GameScript.tdc){
						case 0: s = "酒馆……看起来好壮观。"; break;
						case 1: s = "我们现在就进去烹饪料理杰作吧！"; break;
						default: s = "*"; break;
					}
				}else{switch(GameScript.tdc){
						case 0: s = "啊，饿死我了。"; break;
						case 1: s = "道顿再给我黏黏果的话，我都要吐了。"; break;
						case 2: s = "如果你已准备好烹饪真正的食物的话，那就去造酒馆吧，"+N()+"!"; break;
						default: s = "*"; break;
				}}break;
				
				// The longest script in the method. Steps 0 through 33 mix movement and facing
				// tokens with the tavern explanations. The call at tdc 34 returns "*" and calls
				// LVLUP, STL(9) and sets cutsceneLevel[7].
				case 7: switch(GameScript.tdc){
						case 0: s = "我的天……这个酒馆造得真不错。"; break;
						case 1: s = "我们就在这里烹饪出杰作吧！"; break;
						case 2: s = "#moveUp"; break;
						case 3: s = "#faceLeft"; break;
						case 4: s = "我的脑子里充满了无限可能……还有那么多食谱没发现呢！"; break;
						case 5: s = "#moveDown"; break;
						case 6: s = "#faceRight"; break;
						case 7: s = "你知道吗，要是你足够努力的话，就可以成为整个索伦第二棒的厨师。"; break;
						case 8: s = "最棒的厨师，自然一直都会是我了。"; break;
						case 9: s = "就让我在这新酒馆里，教教你怎么好好烹饪食物吧。"; break;
						case 10: s = "#moveUp"; break;
						case 11: s = "#moveRight"; break;
						case 12: s = "#moveUp"; break;
						case 13: s = "#moveRight"; break;
						case 14: s = "#faceDown"; break;
						case 15:s = "你可以在这里添加食材进行调制，然后发现新的食谱。"; break;
						case 16: s = "#moveRight"; break;
						case 17: s = "#faceDown"; break;
						case 18: s = "这是泡泡锅，是三种烹饪方式之一。"; break;
						case 19: s = "跟它互动，将两种有效的食材调制在一起！！"; break;
						case 20: s = "#moveLeft"; break;
						case 21: s = "#moveLeft"; break;
						case 22: s = "#moveLeft"; break;
						case 23: s = "#faceDown"; break;
						case 24: s = "这是食品贮藏柜，在这里可以查看当前正在出售的菜肴。"; break;
						case 25: s = "镇民们每天都会来吃饭，然后给你露珠！"; break;
						case 26: s = "#moveLeft"; break;
						case 27: s = "#moveUp"; break;
						case 28: s = "#faceDown"; break;
						case 29: s = "这里存放着你已经发现的食谱。"; break;
						case 30: s = "发现新的食谱后，可以在这里立即烹饪出来。"; break;
						case 31: s = "#moveLeft"; break;
						case 32: s = "#faceDown"; break;
						case 33: s = "怎么样？到四处看看吧！"; break;
						default: s = "*"; LVLUP(); STL(9); GameScript.cutsceneLevel[7] = 1; break;
				}break;
				
				case 8: switch(GameScript.tdc){
					case 0: s = "每天食品贮藏柜内的菜肴都会变成露珠。"; break;
					case 1: s = "烹饪可以致富的哦！"; break;
					default: s = "*"; break;
				} break;
				
				case 9: switch(GameScript.tdc){
					case 0: s = "啊，那个道顿，怎么全身一股烂水果味道。"; break;
					case 1: s = "我每天早晨都要在池塘里洗澡，这样体味就好闻了。"; break;
					// Advances on the trailing "*" step.
					default: s = "*"; LVLUP(); STL(11); break;
				}break;
				
				case 10: switch(GameScript.tdc){
						case 0: s = "你最近在酒馆里经常烹饪吗？"; break;
						case 1: s = "别以为你已经是比我更棒的厨师了啊。"; break;
						default: s = "*"; break;
					}break;
					
					case 11: switch(GameScript.tdc){
						case 0: s = "前几天薇洛给我烤了些饼干。"; break;
						case 1: s = "真不忍心告诉她其实都完全下不了口。"; break;
						case 2: s = "我们的天赋可是万里无一啊，"+N()+"."; break;
						default: s = "*"; LVLUP(); STL(13); break;
					}break;
					
					case 12: switch(GameScript.tdc){
						case 0: s = "在酒馆里烹饪的感觉怎么样，是不是很享受啊？"; break;
						case 1: s = "我听镇民说现在你烹饪出来的菜肴超棒。"; break;
						default: s = "*"; break;
					}break;
					
					case 13: switch(GameScript.tdc){
						case 0: s = "你知道吗？我本来的毛色其实是蓝色的。"; break;
						case 1: s = "我喜欢泡草药浴，毛色就变成了鲜艳的绿色。"; break;
						case 2: s = "你泡澡过吗？"; break;
						default: s = "*"; LVLUP(); STL(15); break;
					}break;
					
					case 14: switch(GameScript.tdc){
						case 0: s = "我已经在酒馆里烹饪出了五种杰作，你懂的。"; break;
						default: s = "*"; break;
					}break;
					
					case 15: switch(GameScript.tdc){
						case 0: s = "我其实挺喜欢杜德利那人的。"; break;
						case 1: s = "他说他们认为我的毛色很好看。"; break;
						case 2: s = "我觉得他的帽子挺时髦。"; break;
						default: s = "*"; LVLUP(); STL(17); break;
					}break;
					
					case 16: switch(GameScript.tdc){
						case 0: s = "我不是吹嘘，只是……"; break;
						case 1: s = "我觉得我的眉毛形状冠绝"+TN()+"."; break;
						default: s = "*"; break;
					}break;
					
					case 17: switch(GameScript.tdc){
						case 0: s = "这些烦人的戈哔一直在烦我。"; break;
						case 1: s = "难道除了整天制造噪音他们就不能让我做其他事情么？"; break;
						case 2: s = "什么Poogy这的，Woogy那的…到底是啥意思？"; break;
						default: s = "*"; LVLUP(); STL(19); break;
					}break;
					
					case 18: switch(GameScript.tdc){
						case 0: s = "你还是这么美丽动人啊，"+N()+"."; break;
						case 1: s = "你用什么牌子的洗发露啊？"; break;
						default: s = "*"; break;
					}break;
					
					case 19: switch(GameScript.tdc){
							case 0: s = "你好，"+N()+"..."; break;
							case 1: s = "我有要事相问。"; break;
							case 2: s = "你认为，镇子里的谁最漂亮呢？"; break;
							case 3: s = "我给你仔细考虑答案的机会，"; break;
							// As in Bubsy's other odd stages, the default runs LVLUP and STL with
							// the stage number plus two.
							default: s = "*"; LVLUP(); STL(21); break;
						}break;
					
					case 20: switch(GameScript.tdc){
							case 0: s = "扪心自问吧。我是最美丽的！"; break;
							case 1: s = "你知道这是真的。"; break;
							default: s = "*"; break;
						}break;
						
						case 21: switch(GameScript.tdc){
							case 0: s = "你知道吗？任何一位镇民见到你都会情不自禁喜欢上你哦。"; break;
							case 1: s = "毕竟你是拯救索伦的大英雄。谁不想讨你的欢心呢？"; break;
							case 2: s = "我竟然还是个单身狗。"; break;
							case 3: s = "…不过我打算找另一半了。"; break;
							default: s = "*"; LVLUP(); STL(23); break;
						}break;
						
						case 22: switch(GameScript.tdc){
							case 0: s = "那么？你喜欢什么类型？"; break;
							case 1: s = "我喜欢强壮的英雄类型。"; break;
							default: s = "*"; break;
						}break;
						
						case 23: switch(GameScript.tdc){
							case 0: s = "人们总是称赞我的紫色围巾。"; break;
							case 1: s = "这是梅红色…不是紫色。"; break;
							default: s = "*"; LVLUP(); STL(25); break;
						}break;
						
						case 24: switch(GameScript.tdc){
							case 0: s = "我的衣柜里总是摆满最新最时髦的衣服。"; break;
							default: s = "*"; break;
						}break;
						
						case 25: switch(GameScript.tdc){
							case 0: s = "昨天，道顿喝了我的李果汁。"; break;
							case 1: s = "你敢相信吗？他居然只说这……还行？"; break;
							case 2: s = "大概有的人的味蕾就是这么不发达吧。"; break;
							default: s = "*"; LVLUP(); STL(27); break;
						}break;
						
						case 26: switch(GameScript.tdc){
							case 0: s = "我很容易就会被激怒。"; break;
							case 1: s = "你会因为什么被激怒呢，"+N()+"?"; break;
							default: s = "*"; break;
						}break;
						
						case 27: switch(GameScript.tdc){
							case 0: s = "所有人都喜欢咖啡和甜甜圈。"; break;
							case 1: s = "这些平淡无味的东西不合我的胃口。"; break;
							case 2: s = "我更喜欢花草茶和青草吐司。"; break;
							default: s = "*"; LVLUP(); STL(29); break;
						}break;
						
						case 28: switch(GameScript.tdc){
							case 0: s = "你有最喜欢的点心吗？"; break;
							default: s = "*"; break;
						}break;
						
						case 29: switch(GameScript.tdc){
							case 0: s = "那个叫劳拉的女孩子似乎挺聪明。"; break;
							case 1: s = "她的眼镜不是设计师品牌真是太可惜了。"; break;
							default: s = "*"; LVLUP(); STL(31); break;
						}break;
						
						case 30: switch(GameScript.tdc){
							case 0: s = "我的衣服都是设计师设计的。"; break;
							case 1: s = "什么？它们确实花费很多露珠。"; break;
							case 2: s = "这些花出去的露珠都是值得的。"; break;
							default: s = "*"; break;
						}break;
						
						case 31: switch(GameScript.tdc){
							case 0: s = "你好，"+N()+"。今天怎么样啊？"; break;
							case 1: s = "今天早上一块陨石砸中了我的脑袋！"; break;
							default: s = "*"; LVLUP(); STL(33); break;
						}break;
						
						case 32: switch(GameScript.tdc){
							case 0: s = "还好，我华丽的羽毛没有被破坏掉。"; break;
							default: s = "*"; break;
						}break;
						
						case 33: switch(GameScript.tdc){
							case 0: s = "我有很重要的东西要给你看。"; break;
							case 1: s = "这是一个蓝图，我想大家都可以用。"; break;
							case 2: s = "我看这些人穿着丑陋的服装就觉得恶心！"; break;
							// Here the step is "#unlock" instead of the "*" default: Unlock(482),
							// LVLUP and STL(35) run at tdc 3.
							case 3: s = "#unlock"; Unlock(482); LVLUP(); STL(35); break;
							default: s = "*"; break;
						}break;
						
						case 34: switch(GameScript.tdc){
							case 0: s = "你的衣服还挺有范。"; break;
							default: s = "*"; break;
						}break;
				// Bubsy stages past 34, or any without a case, produce random lines.
				default: s = GetRandomText("Bubsy", GameScript.tdc); break;
			}
			break;
			
			//////////////////////////////////////////////
			//ASH
			//////////////////////////////////////////////
			case "Ash": curTownsfolk = 6;
				// Ash's stage is townsfolkLevel[6].
				switch(GameScript.townsfolkLevel[curTownsfolk]){
				
					// Stage 1 returns the "#FocusCam" token at step 3 and then "*". Nothing in
					// this stage changes townsfolkLevel.
					case 1: switch(GameScript.tdc){
						case 0: s = "嘿，你！"; break;
						case 1: s = "你可不可以帮帮我！？这些球球怪要吃掉我了！"; break;
						case 2: s = "我把我的哨子丢在那儿了……拿起来吹一下吧！"; break;
						case 3: s = "#FocusCam"; break;
						default: s = "*"; break;
					}break;
					case 2:switch(GameScript.tdc){
						case 0: s = "Whew..."; break;
						case 1: s = "真是好险。"; break;
						case 2: s = "非常感谢你帮助我。"; break;
						case 3: s = "我叫艾许。是魔尘矿井里采矿的！"; break;
						case 4: s = "哈？"+N()+"？这名字是？索伦的英雄吗？"; break;
						case 5: s = "哇……你就是那个大英雄！？"; break;
						case 6: s = "好极了！很荣幸见到你，"+N()+"."; break;
						case 7: s = "#moveRight"; break;
						case 8: s = "从现在开始我必须要更加小心了。"; break;
						case 9: s = "#faceLeft"; break;
						case 10: s = "我不能总是指望着被大英雄救啊。"; break;
						case 11: s = "#!"; break;
						case 12: s = "你帮助了我，我以后会报答你的。"; break;
						case 13: s = "你住在"+TN()+"，是吧？大家都总是谈论那里呢。"; break;
						case 14: s = "我以后会去看看的。我会给你带很好的礼物哦！"; break;
						// The default sets cutsceneLevel[10] and calls STL(4), two stages ahead.
						default: s = "*"; LVLUP(); STL(4); GameScript.cutsceneLevel[10] = 1; break;
					}break;
					
					case 3: switch(GameScript.tdc){
						case 0: s = "这些球球怪真是凶狠。"; break;
						case 1: s = "不过它们攻击我们矿工，我也不好责怪。"; break;
						case 2: s = "这是它们的家园。但是我总得赚点露珠吧。"; break;
						default: s = "*"; break;
					}break;
					case 4: switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "我决定停下来看看"+TN()+"."; break;
						case 2: s = "那些故事都是真的，这个镇子真漂亮！"; break;
						case 3: s = "#!"; break;
						case 4: s = "噢！给你，谢谢你在洞穴里救了我，不给我都要忘记了。"; break;
						// Unlock(721) runs after LVLUP and STL(6) within the same trailing step.
						default: s = "*"; LVLUP(); STL(6); Unlock(721); break;
					}break;
					case 5: switch(GameScript.tdc){
						case 0: s = "我在洞穴的深处发现了这些手套……一定是什么人丢掉的！"; break;
						case 1: s = "知道吗？使用更好的工具，就有更高的几率获得额外材料。"; break;
						case 2: s = "传说甚至还有黄金工具！我希望我有一个黄金镐……"; break;
						default: s = "*"; break;
					}break;
					case 6: switch(GameScript.tdc){
						case 0: s = "你好，"+N()+"."; break;
						case 1: s = "你知道的，在我们相见之后，我就有些想知道你的更多事情。"; break;
						case 2: s = "我要回来问你一些事情。"; break;
						case 3: s = "我可不可以留在这里帮助你重建"+TN()+"?"; break;
						case 4: s = "我的家在魔尘洞窟边上，它……灰尘挺多的。"; break;
						case 5: s = "此外，我还可以帮忙收集建筑材料。"; break;
						case 6: s = "我们还可以一起出去玩，我还可以和你约会！"; break;
						case 7: s = "Huh?"; break;
						case 8: s = "我们以后多出去玩吧，"+TN()+"这很好！"; break;
						case 9: s = "耶！一起去吧，"+N()+"!"; break;
						// Unlock(126) on the trailing step, after STL(8).
						default: s = "*"; LVLUP(); STL(8); Unlock(126); break;
					}break;
					case 7: switch(GameScript.tdc){
						case 0: s = "如果有东西坏了我就可以修好，到时请来找我。"; break;
						case 1: s = "我造过一张椅子。"; break;
						default: s = "*"; break;
					}break;
					case 8: switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "我在捣鼓新的蓝图，那东西可以让你获得更多的建筑材料。"; break;
						case 2: s = "明天再来问我。我等不及要给你看这个了！"; break;
						default: s = "*"; LVLUP(); STL(10); break;
					}break;
					case 9: switch(GameScript.tdc){
						case 0: s = "我可以驯服球球怪吗？"; break;
						case 1: s = "我真的很想要养一只……"; break;
						default: s = "*"; break;
					}break;
					case 10: switch(GameScript.tdc){
						case 0: s = "好，就是这个了！"; break;
						case 1: s = "我管它叫采石场！如果你建设了这个建筑，我们镇里的人就可以为你开采新的矿床！"; break;
						case 2: s = "谁知道我们还可以开采出其他什么稀奇又有趣的东西！？"; break;
						// Unlock(166) with STL(12); stage 13 tests that same slot.
						default: s = "*"; LVLUP(); STL(12); Unlock(166); break;
					}break;
					case 11: switch(GameScript.tdc){
						case 0: s = "当黑暗巫师还存活的时候，在魔尘洞窟采矿更加危险。"; break;
						case 1: s = "如果你觉得球球怪很坏，大概是没见过这儿的吸血蝙蝠、巨大软泥怪和蛇怪吧。"; break;
						case 2: s = "I guess you could say I learned to use my pickaxe very well!"; break;
						// STL(13) from stage 11 skips stage 12, which therefore holds filler that
						// this stage never leads into.
						default: s = "*"; LVLUP(); STL(13); break;
					}break;
					case 12: switch(GameScript.tdc){
						case 0: s = "我对矿石了如指掌，我会把它们熔炼成砖块。"; break;
						case 1: s = "那个伐木场把我难住了。"; break;
						default: s = "*"; break;
					}break;
					// Only the branch where discoverLevel[166] equals 2 advances, to stage 15, on
					// its trailing step.
					case 13: if(GameScript.discoverLevel[166] == 2){
						switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"."; break;
						case 1: s = "今天我去看了看采石场，一切都很顺利。"; break;
						case 2: s = "每天我都会尽力找到新的矿藏让你开采。"; break;
						case 3: s = "如果幸运的话，甚至会找到珍稀的矿石！"; break;
						default: s = "*"; LVLUP(); STL(15); break;
						}
					}else{switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"."; break;
						case 1: s = "如果你有机会就去建造采石场吧。"; break;
						case 2: s = "我可以帮你找到新的矿床，让你可以开矿！"; break;
						default: s = "*"; break;
						
					}}break;
					
					case 14: switch(GameScript.tdc){
						case 0: s = "矿场比魔尘洞窟好多了。"; break;
					default: s = "*"; break;
					}break;
					
					case 15: switch(GameScript.tdc){
						case 0: s = "昨天，我在魔尘洞窟，试着驯服一只野生球球怪。"; break;
						case 1: s = "我很擅长与动物相处。"; break;
						case 2: s = "我一般可以让野生动物喜欢上我……但这些球球怪不行！"; break;
						// Advances on the last spoken line, not on the "*" step.
						case 3: s = "我真的想和一只球球怪交朋友！"; LVLUP(); STL(17); break;
					default: s = "*"; break;
					}
					break;
					case 16: switch(GameScript.tdc){
						case 0: s = "除了没有发现它们的矿工以外，不知道球球怪还吃什么？"; break;
					default: s = "*"; break;
					}
					break;
					case 17: switch(GameScript.tdc){
						case 0: s = TN()+"有一个很棒的酒馆。我可以整天都在那里吃东西。"; break;
						case 1: s = "#?"; break;
						case 2: s = "等等，你是厨师？！"; break;
						case 3: s = "好极了！你什么都会？"; LVLUP(); STL(19); break;
					default: s = "*"; break;
					}
					break;
					case 18: switch(GameScript.tdc){
						case 0: s = "道顿认为他的食量比我更大。"; break;
						case 1: s = "看来只能来场大胃王比赛解决这个问题了。"; break;
					default: s = "*"; break;
					}
					break;
					case 19: switch(GameScript.tdc){
						case 0: s = "那个…"; break;
						case 1: s = "你…你有喜欢的人吗，在"+TN()+"?"; break;
						case 2: s = "我很高兴看到有一个地方可以让我遇见陌生人。"; break;
						case 3: s = "我在洞穴里是很孤独的。"; LVLUP(); STL(21); break;
					default: s = "*"; break;
					}
					break;
					case 20: switch(GameScript.tdc){
						case 0: s = "道顿认为他的食量比我更大。"; break;
						case 1: s = "看来只能来场大胃王比赛解决这个问题了。"; break;
						default: s = "*"; break;
					}
					break;
					// Ash stages above 20, or any without a case, give random lines.
					default: s = GetRandomText("Ash", GameScript.tdc); break;
				}
				break;
				
			// Lilith's stage is townsfolkLevel[7]. Stages 1 to 4 move on by adding 1 to
			// townsfolkLevel[7] directly rather than through LVLUP or STL.
			case "Lilith": curTownsfolk = 7;
				switch(GameScript.townsfolkLevel[curTownsfolk]){
					// For example, at stage 1 the tdc 0 call returns the line, and the tdc 1 call
					// returns "*" and raises the stage to 2. The next conversation then plays
					// stage 2.
					case 1: if(GameScript.tdc==0){s = "哦……啊……嘿，菲欧娜。";}else{s = "*"; GameScript.townsfolkLevel[curTownsfolk]+=1;} break;
					case 2: switch(GameScript.tdc){
					case 0: s = "我……对此感到很抱歉，菲欧娜。"; break;
					case 1: s = "请再给我一次机会吧。"; break;
					case 2: s = "我一直梦想成为雷霆法师！"; break;
					default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
					}
					break;
					case 3: if(GameScript.tdc == 0){s = "But...";}else{s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1;}
					break;
					case 4: switch(GameScript.tdc){
						case 0: s = "..."; break;
						case 1: s = "F-Fine!"; break;
						case 2: s = "那我走了！"; break;
					// The closing step returns "#END" rather than "*", raises the stage to 5 and
					// sets cutsceneLevel[9].
					default: s = "#END"; GameScript.townsfolkLevel[curTownsfolk] += 1; GameScript.cutsceneLevel[9] = 1; break;
					}
					break;
					
					case 5: switch(GameScript.tdc){
					
					case 0: s = "Hello.";break;
					case 1: s = "嘿，我有一天在无尽森林旁边看到你……"; break;
					case 2: s = "我是莉莉丝。我听说"+TN()+"是一个发展中的小镇，我觉得……"; break;
					case 3: s = "也许我可以安顿在这里。"; break;
					case 4: s = "当然如果你不想让我留下来我也可以理解。"; break;
					case 5: s = "我有时确实无法控制自己的魔法。"; break;
					case 6: s = "#?"; break;
					case 7: s = "真的吗？你认为我可以融入这里吗？"; break;
					case 8: s = "太好了！我听说索伦的大英雄也住在这里。"; break;
					case 9: s = "等不及想要见到英雄了！我是他的大粉丝。"; break;
					
					// From stage 5 on, progress goes through LVLUP and STL. This step also calls
					// Unlock(127), and stage 7 tests that slot.
					default: s = "*"; LVLUP(); STL(7); Unlock(127); break;
					}break;
					
					case 6: switch(GameScript.tdc){
					case 0: s = "我试着不让我的魔法摧毁"+TN()+"吧。"; break;
					case 1: s = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
					
					default: s = "*"; break;
					}break;
					
					// Branch on discoverLevel[127] equal to 2. Neither branch advances.
					case 7: if(GameScript.discoverLevel[127] == 2){
						switch(GameScript.tdc){
						case 0: s = "那边的房子是给我的吗？"; break;
						case 1: s = "我想进去看看。"; break;
						
						default: s = "*"; break;
						}
					}else{
						switch(GameScript.tdc){
						case 0: s = "我前一晚睡在草地上。"; break;
						case 1: s = "这……也不是第一次了。"; break;
						case 2: s = "当然，我喜欢住房子。"; break;
						default: s = "*"; break;
						}}break;
					
					case 8: switch(GameScript.tdc){
						case 0: s = "道顿那个人告诉我……"; break;
						case 1: s = "你就是拯救索伦的大英雄！？"; break;
						case 2: s = "很，很高兴遇见你！"; break;
						case 3: s = "其实我们见过一次。"; break;
						case 4: s = "你那时刚好路过亚历山大城魔法学院……"; break;
						case 5: s = "你对我说我应该去追求梦想！"; break;
						case 6: s = "但是……追求梦想好困难啊……"; break;
						case 7: s = "我真的适合当一名魔法师吗……"; break;
						
						// Advances to stage 10 and sets cutsceneLevel[16] on the trailing step.
						default: s = "*"; LVLUP(); STL(10); GameScript.cutsceneLevel[16] = 1; break;
						}break;
					
					case 9: switch(GameScript.tdc){
						case 0: s = "WowowoWOOOW."; break;
						case 1: s = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
						
						default: s = "*"; break;
					}break;
					
					case 10: switch(GameScript.tdc){
						case 0: s = "我试着不让我的魔法摧毁"+TN()+"吧。"; break;
						case 1: s = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
						
						// LVLUP and STL(12) on the trailing step. Stages from 11 up give random
						// lines.
						default: s = "*"; LVLUP(); STL(12); break;
					}break;
					
					default: s = GetRandomText("Lilith", GameScript.tdc); break;
				}break;
				
			// The Stranger uses index 13 in townsfolkLevel, separate from Lilith's 7.
			case "Stranger": curTownsfolk = 13;
				switch(GameScript.townsfolkLevel[curTownsfolk]){
					case 1: switch(GameScript.tdc){
						case 0: s = "Greetings."; break;
						case 1: s = "似乎……我忘了自己的名字。"; break;
						case 2: s = "我好像在哪儿，做着什么重要的事情，然后……"; break;
						case 3: s = "啊，还是不行啊。还是什么也想不起来。"; break;
						case 4: s = "那么？也许我应该有个新名字了。"; break;
						case 5: s = "你觉得怎么样？我应该取个什么名字？"; break;
						// The "#input_Stranger" token and LVLUP share the last step. Stage 2 then
						// builds its first line with SN().
						case 6: s = "#input_Stranger"; LVLUP(); break;
						default: s = "*"; break;
					}break;
					case 2: switch(GameScript.tdc){
						case 0: s = SN()+"...这名字好。"; break;
						case 1: s = "谢谢你的帮忙。"; break;
						case 2: s = "嘿，我可以问你一些问题吗？"; break;
						default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] = 11; break; //on to its everyday lines: levels 3 to 10 are Lilith's
			}break;
			
			// Stages 3 to 10 repeat Lilith's lines under index 13. Stage 4 writes the same
			// cutsceneLevel[9] flag that Lilith's stage 4 sets.
			case 3: if(GameScript.tdc==0){s = "But...";}else{s = "*"; GameScript.townsfolkLevel[curTownsfolk]+=1;} break;
					case 4: switch(GameScript.tdc){
						case 0: s = "..."; break;
						case 1: s = "F-Fine!"; break;
						case 2: s = "那我离开了！"; break;
						default: s = "#END"; GameScript.townsfolkLevel[curTownsfolk] += 1; GameScript.cutsceneLevel[9] = 1; break;
					}break;
					
					case 5: switch(GameScript.tdc){
					case 0: s = "Hello.";break;
					case 1: s = "嘿，我有一天在无尽森林旁边看到你……"; break;
					case 2: s = "我是莉莉丝。我听说"+TN()+"是一个发展中的小镇，我觉得……"; break;
					case 3: s = "也许我可以安顿在这里。"; break;
					case 4: s = "当然如果你不想让我留下来我也可以理解。"; break;
					case 5: s = "我有时确实无法控制自己的魔法。"; break;
					case 6: s = "#?"; break;
					case 7: s = "真的吗？你认为我可以融入这里吗？"; break;
					case 8: s = "太好了！我听说索伦的大英雄也住在这里。"; break;
					case 9: s = "等不及想要见到英雄了！我是他的大粉丝。"; break;
					
					// Unlock(127) here touches the same slot as Lilith's stage 5.
					default: s = "*"; LVLUP(); STL(7); Unlock(127); break;
					}break;
					
					case 6: switch(GameScript.tdc){
					case 0: s = "我试着不让我的魔法摧毁"+TN()+"吧。"; break;
					case 1: s = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
					
					default: s = "*"; break;
					}break;
					
					case 7: if(GameScript.discoverLevel[127] == 2){
						switch(GameScript.tdc){
						case 0: s = "那边的房子是给我的吗？"; break;
						case 1: s = "我想进去看看。"; break;
						
						default: s = "*"; break;
						}
					}else{
						switch(GameScript.tdc){
						case 0: s = "我前一晚睡在草地上。"; break;
						case 1: s = "这……也不是第一次了。"; break;
						case 2: s = "当然，我喜欢住房子。"; break;
						default: s = "*"; break;
						}}break;
					
					case 8: switch(GameScript.tdc){
						case 0: s = "道顿那个人告诉我……"; break;
						case 1: s = "你就是拯救索伦的大英雄！？"; break;
						case 2: s = "很，很高兴遇见你！"; break;
						case 3: s = "其实我们见过一次。"; break;
						case 4: s = "你那时刚好路过亚历山大城魔法学院……"; break;
						case 5: s = "你对我说我应该去追求梦想！"; break;
						case 6: s = "但是……追求梦想好困难啊……"; break;
						case 7: s = "我真的适合当一名魔法师吗……"; break;
						
						// Unlike Lilith's stage 8, this trailing step sets no cutscene flag.
						default: s = "*"; LVLUP(); STL(10); break;
						}break;
					
					case 9: switch(GameScript.tdc){
						case 0: s = "WowowoWOOOW."; break;
						case 1: s = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
						
						default: s = "*"; break;
					}break;
					
					case 10: switch(GameScript.tdc){
						case 0: s = "我试着不让我的魔法摧毁"+TN()+"吧。"; break;
						case 1: s = "只要不要偷偷跟在我后面忽然吓我一跳就好。"; break;
						
						default: s = "*"; LVLUP(); STL(12); break;
					}break;
					
					// Stranger stages from 11 up, where stage 2 places it, produce random lines.
					default: s = GetRandomText("Stranger", GameScript.tdc); break;
				} 
				break;
			// Hamilton's stage is townsfolkLevel[28]. Stages 1 to 5 advance by incrementing that
			// entry directly.
			case "Hamilton": curTownsfolk = 28;
				switch(GameScript.townsfolkLevel[curTownsfolk]){
				case 1: switch(GameScript.tdc){
					// The ResetPortrait overload that takes curTownsfolk is used at the start of
					// stages 1 to 4, so each stage opens on the default portrait for index 28.
					case 0: s = "嘿，嘿，你！"; ResetPortrait(curTownsfolk);  break;
					case 1: s = "你是半兽人吗？"; break;
					default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
				}break;
				
				case 2: switch(GameScript.tdc){
					case 0: s = "我听说半兽人吃虫子……"; ResetPortrait(curTownsfolk);
						break;
					case 1: s = "呼出来的气还很臭！"; break;
					default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
				}break;
				
				case 3: if(GameScript.tdc == 0){s = "我还听说兽人都是大胖子！"; ResetPortrait(curTownsfolk);}else{s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1;}
					break;
				
				case 4: if(GameScript.tdc == 0){s = "我还听说——"; ResetPortrait(curTownsfolk);}else{s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1;}
					break;
					
				// The tdc 0 call shows the HamiltonPunched portrait. The next call returns "#END",
				// raises the stage to 6, sets cutsceneLevel[11] and calls STL(7).
				case 5: if(GameScript.tdc == 0){s = "Ow..."; Portrait("HamiltonPunched");}else{s = "#END"; GameScript.townsfolkLevel[curTownsfolk] += 1; GameScript.cutsceneLevel[11] = 1; STL(7);}
					break;
					
				// Stage 6 keeps the punched portrait and never advances here.
				case 6: if(GameScript.tdc == 0){s = "脸好疼……"; Portrait("HamiltonPunched");}else{s = "*";}
					break;
					
				case 7: switch(GameScript.tdc){
					case 0: s = "你好。我是汉密尔顿。"; break;
					case 1: s = "这么说你不是因为我被那位兽人姑娘揍了一拳来的？"; break;
					case 2: s = "虽然说是我咎由自取…"; break;
					case 3: s = "你知道她是谁吗？我要上哪里去找她？"; break;
					// LVLUP and STL(9) run on the last spoken line.
					case 4: s = "我…我只是想为自己之前说的话道歉而已，知道么？"; LVLUP(); STL(9); break;
					default: s = "*"; break;
				}break;
				
				case 8: switch(GameScript.tdc){
					case 0: s = "我以后说话会注意点的，你知道吗？"; break;
					case 1: s = "啊，我不知道。"; break;
					default: s = "*"; break;
				}break;
				
				case 9: switch(GameScript.tdc){
					case 0: s = "你就是大家都在谈论的大英雄吗？"; break;
					case 1: s = "据说你是个热心肠的好人。"; break;
					case 2: s = "多谢你捐助的露珠和材料！"; break;
					default: s = "*"; LVLUP(); STL(11); break;
				}break;
				
				case 10: switch(GameScript.tdc){
					case 0: s = "你有去转过幸运轮盘吗？"; break;
					case 1: s = "我听说有几率赢得一些稀有道具。"; break;
					default: s = "*"; break;
				}break;
				
				case 11: switch(GameScript.tdc){
					case 0: s = "沃兹沃斯镇长很怪。"; break;
					case 1: s = "他总是四处让别人捐东西。"; break;
					case 2: s = "我曾经看到他站在码头上，居然还光着屁股！他简直疯了！"; LVLUP(); STL(13); break;
					default: s = "*"; break;
				}break;
				
				// GameScript.isIndoor picks between the casino lines and the park lines. Neither
				// branch advances.
				case 12: if(GameScript.isIndoor){
					switch(GameScript.tdc){
					case 0: s = "我喜欢在赌场放松。"; break;
					case 1: s = "一旦我感觉到我会超幸运，我马上就会回到老虎机这里！"; break;
					default: s = "*"; break;
					}
				}else{switch(GameScript.tdc){
					case 0: s = "德卢卡的这个公园很适合放松。"; break;
					case 1: s = "如果我要去约会，我就把我的女友带到这里来！"; break;
					default: s = "*"; break;
				}} break;
				
				// Hamilton stages from 13 up give random lines.
				default: s = GetRandomText("Hamilton", GameScript.tdc); break;
				}
				break;
				
			// Fiona's stage is townsfolkLevel[29]. Stages 1 to 5 each end by incrementing that
			// entry by 1.
			case "Fiona": curTownsfolk = 29;
				switch(GameScript.townsfolkLevel[curTownsfolk]){
					case 1: if(GameScript.tdc == 0)
						{s = "LILITH!";} 
						else {s = "*"; GameScript.townsfolkLevel[curTownsfolk]+=1;}
						break;
					
					case 2: switch(GameScript.tdc){
						case 0: s = "已经给过你机会了。你被除名了！"; break;
						case 1: s = "你的魔法失控，差点把我们都杀了……"; break;
						case 2: s = "……你差点把我们的回转虫都杀死了！我们差点就被困了！"; break;
						default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
					}break;
					
					case 3: switch(GameScript.tdc){
						// ResetPortrait(curTownsfolk) opens stages 3 and 4, as in Hamilton's
						// scene.
						case 0: s = "这些任务很危险，莉莉丝。"; ResetPortrait(curTownsfolk); break;
						case 1: s = "雷霆法师的职责是保护无尽森林。"; break;
						case 2: s = "对不起，但是……我们所受的风险已经足够，再也承受不起更大的风险。"; break;
						case 3: s = "魔法……不是人人都能掌握。"; break;
						default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
					}break;
					
					case 4: if(GameScript.tdc == 0)
						{s = "这是最终决定。你被除名了。"; ResetPortrait(curTownsfolk);} 
						else {s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1;}
						break;
					case 5: switch(GameScript.tdc){
						case 0: s = "你好。很抱歉让你看到了。"; break;
						case 1: s = "莉莉丝是个好女孩。她只是无法控制自己的魔法。"; break;
						case 2: s = "我……从未见到有着如此破坏力的法师。"; break;
						default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1;break;
					}break;
					
					case 6: switch(GameScript.tdc){
						case 0: s = "你好。很抱歉让你看到了。"; break;
						case 1: s = "莉莉丝是个好女孩。她只是无法控制自己的魔法。"; break;
						case 2: s = "我……从未见到有着如此破坏力的法师。"; break;
						// Stages 5 and 6 return the same three lines. Stage 5 ends with a direct
						// increment, while stage 6 ends with LVLUP and STL(8).
						default: s = "*"; LVLUP(); STL(8); break;
					}break;
					
					case 7: if(GameScript.tdc == 0) 
						{s = "无尽森林很危险。要时刻小心自己的背后！";} 
						else {s = "*"; LVLUP(); STL(8);}
					break;
					
					default: s = GetRandomText("Fiona", GameScript.tdc); break;
				}break;
				
			// Zana's stage is townsfolkLevel[8].
			case "Zana": curTownsfolk = 8;
					// Writes the current stage to the Unity console through MonoBehaviour.print on
					// every call for this name, before the stage switch.
					print("查娜要发话了。GameScript.townsfolkLevel[curTownsfolk]:"+GameScript.townsfolkLevel[curTownsfolk]);
				switch(GameScript.townsfolkLevel[curTownsfolk]){
					// Stages 1 to 3 each return one line on tdc 0 and then raise the stage by 1 on
					// the next call.
					case 1: if(GameScript.tdc == 0)
						{s = "...";} 
						else {s = "*"; GameScript.townsfolkLevel[curTownsfolk]+=1;}
						break;
					case 2: if(GameScript.tdc == 0)
						{s = "...";} 
						else {s = "*"; GameScript.townsfolkLevel[curTownsfolk]+=1;}
						break;
					case 3: if(GameScript.tdc == 0)
						{s = "Stop...";} 
						else {s = "*"; GameScript.townsfolkLevel[curTownsfolk]+=1;}
						break;
					
					// The punch scene returns a spoken line, then eight tokens from "#moveRight"
					// through "#leaveThroughDoor". At tdc 9 the default returns "*" and raises the
					// stage to 5.
					case 4: switch(GameScript.tdc){
						case 0: s = "给我停下！！！"; break;
						case 1: s = "#moveRight"; break;
						case 2: s = "#zanaPunch"; break;
						case 3: s = "#moveDown"; break;
						case 4: s = "#moveRight"; break;
						case 5: s = "#moveDown"; break;
						case 6: s = "#moveDown"; break;
						case 7: s = "#moveDown"; break;
						case 8: s = "#leaveThroughDoor"; break;
						default: s = "*"; GameScript.townsfolkLevel[curTownsfolk] += 1; break;
					}break;
					
					case 5: switch(GameScript.tdc){
						case 0: s = "哦。你好。"; break;
						case 1: s = "你看起来很熟悉。"; break;
						case 2: s = "哦天哪！你是在赌场里的……"; break;
						case 3: s = "我……不应该打他的。"; break;
						case 4: s = "似乎我不管到哪里都无法融入啊。"; break;
						case 5: s = "#?"; break;
						case 6: s = "哈？你就是"+Title()+" of "+TN()+"?"; break;
						case 7: s = "大家都说那个地方有多好。"; break;
						case 8: s = "好吧……也许我以后会去看看。"; break;
						// LVLUP and STL(7) run on the last spoken line.
						case 9: s = "对了，我叫查娜。很高兴见到你。"; LVLUP(); STL(7);  break;
						default: break;
					}break;
					
					case 6: switch(GameScript.tdc){
						case 0: s = "德卢卡是个好地方。"; break;
						case 1: s = "我希望可以交到朋友。"; break;
					}break;
					
					case 7: switch(GameScript.tdc){
						case 0: s = "哇哦，"+TN()+"太棒了！"; break;
						case 1: s = "我一上午都在这里逛，看着这些很酷的东西。"; break;
						case 2: s = "我遇到的这里的人都对我很好。"; break;
						case 3: s = "嘿，嗯……"; break;
						case 4: s = "你这里有没有多余的房间？"; break;
						case 5: s = "没有也可以理解，这是最后时刻——"; break;
						case 6: s = "你认为我可以融入这里吗？真的吗！？"; break;
						case 7: s = "非常感谢，"+N()+"！我真是好兴奋啊！！！";break;
						
						// Unlock(128) on the trailing step; stage 9 tests that slot.
						default: s = "*"; LVLUP(); STL(9); Unlock(128); break;
					}break;
					
					case 8: switch(GameScript.tdc){
						case 0: s = "那个……我们现在是朋友了吗？"; break;
						case 1: s = "这就是拥有了朋友的感觉吗！？"; break;
					}break;
					
					// Gate on discoverLevel[128] equal to 2. Neither branch advances.
					case 9: if(GameScript.discoverLevel[128] == 2){
						switch(GameScript.tdc){
						case 0: s = "哇……这整个大房子都是我的！？"; break;
						case 1: s = "我等不及想要进去看看了！"; break;
						default: s = "*"; break;
					}}else{switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "盖我的房子的话，请不要着急啦。"; break;
						case 2: s = "我以前在部落里都是睡在泥土床上，所以我已经习惯睡外面了。"; break;
						default: s = "*"; break;
					}} break;
					
					case 10: switch(GameScript.tdc){
						case 0: s = "这个房子真大！"; break;
						case 1: s = "我从未睡在室内过，别说拥有自己的大房子了！"; break;
						case 2: s = "那么我应该把泥土放在哪里好呢？"; break;
						case 3: s = "也许我可以在天花板上开个洞让雨水流下来好冲个澡。"; break;
						case 4: s = "你是这么装修房子的吗？";  break;
						// Advances to stage 12 and sets cutsceneLevel[15] on the "*" step.
						default: s = "*"; LVLUP(); STL(12);  GameScript.cutsceneLevel[15] = 1; break;
					}break;
					
					case 11: switch(GameScript.tdc){
						case 0: s = "我在部落里的时候，从来没有拥有过这样的私人空间。"; break;
						case 1: s = "这……对我来说很有意义，"+N()+"."; break;
						default: s = "*"; break;
					}break;
					default: s = GetRandomText("Zana", GameScript.tdc); break;
				}break;
				
				
			// Terric's stage is townsfolkLevel[9].
			case "Terric": curTownsfolk = 9;
				switch(GameScript.townsfolkLevel[curTownsfolk]){
					case 1: switch(GameScript.tdc){
						case 0: s = "你好，"+N()+"！很荣幸见到索伦的英雄。"; break;
						case 1: s = "我是泰里克，亚历山大城的皇家骑士。"; break;
						case 2: s = "这个嘛…我曾经是。"; break;
						case 3: s = "现在人们都不需要骑士了…";break;
						case 4: s = "怪物们都消失了，我就没有人要去保护了。"; break;
						case 5: s = "我这样的骑士在这里可以派上用场吗？"; break;
						case 6: s = "我可以…用我的剑砍树！"; break;
						case 7: s = "或者负责在晚上巡逻小镇，以防那些魔物卷土重来…"; break;
						case 8: s = "那么？你怎么看，大英雄！？"; break;
						// Unlock(129) runs after LVLUP and STL(2) on the trailing step.
						default: s = "*"; LVLUP(); STL(2); Unlock(129); break;
					}break;
					
					// Branch on discoverLevel[129] equal to 2. Neither branch advances.
					case 2: if(GameScript.discoverLevel[129] == 2){
						switch(GameScript.tdc){
						case 0: s = "在我们的新家再见吧。"; break;
						case 1: s = "我们有要事需要讨论！"; break;
						default: s = "*"; break;
					}}else{switch(GameScript.tdc){
						case 0: s = "我热切地等待着我的新家建成在"+TN()+"."; break;
						case 1: s = "同时，我要将我的剑磨得更锋利，这样就可以砍树。"; break;
						default: s = "*"; break;
					}} break;
					
					case 3: switch(GameScript.tdc){
						case 0: s = "啊，你建造的这个建筑是如此宏伟。"; break;
						case 1: s = "#moveUp"; break;
						case 2: s = N()+"...我承认，"; break;
						case 3: s = "就算现在天下一片太平，但我依然热切期盼着一场艰险的大冒险！"; break;
						case 4: s = "#moveDown"; break;
						case 5: s = "#faceRight"; break;
						case 6: s = "作为一名高傲的骑士，接受这样的现实并不容易……"; break;
						case 7: s = "但我感觉我已经失去了人生意义了。"; break;
						case 8: s = "#?"; break;
						case 9: s = "哈？寻找人生意义，何不来"+TN()+"?"; break;
						case 10: s = "当然！我们的英雄也要适应新的世道，我也要适应了！"; break;
						case 11: s = "#moveLeft"; break;
						case 12: s = "你启发了我，"+N()+"。没有时间伤心了！"; break;
						case 13: s = "我还有新的任务要完成……"; break;
						case 14: s = "#moveRight"; break;
						// LVLUP, STL(5) and cutsceneLevel[12] = 1 run on the last spoken line.
						case 15: s = "我要学习很多东西，找到新的生活意义，住在"+TN()+"!"; LVLUP(); STL(5); GameScript.cutsceneLevel[12] = 1; break;
						default: s = "*"; break;
					}break;
					
					case 4: switch(GameScript.tdc){
						case 0: s = "一想到就是你打败了黑暗巫师……"; break;
						case 1: s = "感觉我有了特别好的同伴的样子。真是太棒了！"; break;
						default: s = "*"; break;
					}break;
					
					case 5: switch(GameScript.tdc){
						case 0: s = "你好，英雄！"; break;
						case 1: s = "道顿先生今天早上和我决斗了。"; break;
						case 2: s = "我的剑技还未荒废，他却缺乏训练，于是我三下五除二就打败了他！"; break;
						case 3: s = "在你去打败黑暗巫师的时候，他真的和你同行吗？"; break;
						default: s = "*"; LVLUP(); STL(7); break;
					}break;
					
					// A single-line filler: tdc 0 gives the line and any later step gives "*".
					case 6: if(GameScript.tdc == 0){s = "也许我应该和这个镇子里所有人决斗，这样我就可以认识他们。"; }else{s = "*";}
						break;
					
					case 7: switch(GameScript.tdc){
						case 0: s = "劳拉小姐请我看了"+TN()+"的博物馆！"; break;
						case 1: s = "真是一道胜景。太壮观了！"; break;
						case 2: s = "你有很多的才能，"+N()+"。我有一天也会发现自己的才能的！"; break;
						default: s = "*"; LVLUP(); STL(9); break;
					}break;
					
					case 8: switch(GameScript.tdc){
						case 0: s = "我想我应该学钓鱼。"; break;
						case 1: s = "你是要用剑刺水面呢？还是把剑扔出去呢？"; break;
						default: s = "*"; break;
					} break;
					
					case 9: switch(GameScript.tdc){
						case 0: s = "你好，"+N()+"！我今天早上又决斗了。"; break;
						case 1: s = "……对方是一只讨厌的龙蜂！"; break;
						case 2: s = "还好，道顿先生有一个独特的武器，它抓住了那野兽让其屈服了！"; break;
						case 3: s = "我知道你为什么要让他和你一起同行，去杀死黑暗巫师了。"; break;
						default: s = "*"; LVLUP(); STL(11); break;
					} break;
					case 10: switch(GameScript.tdc){
						case 0: s = "镇子里的这个大玩意是什么？热气球！？"; break;
						case 1: s = "我永远不会上那东西的！"; break;
						default: s = "*"; break;
					} break;
					
					
					// Terric stages from 11 up give random lines.
					default: s = GetRandomText("Terric", GameScript.tdc); break;
				} break;
				
			// Mel's script starts at stage 0. Stages 2 and 3 have no case here, so they give
			// random lines.
			case "Mel": curTownsfolk = 10;
				switch(GameScript.townsfolkLevel[curTownsfolk]){
					case 0: switch(GameScript.tdc){
						case 0: s = "你好啊。"; break;
						case 1: s = "德卢卡这地方确实很美。"; break;
						case 2: s = "听说有座更美丽的小镇…好像叫"+TN()+"!"; break;
						case 3: s = "啊？你就是"+Title()+" of "+TN()+"!?"; break;
						// LVLUP with no STL on the last spoken line.
						case 4: s = "太神奇了！"; LVLUP(); break;
						default: s = "*"; break;
					}break;
					case 1: switch(GameScript.tdc){
						case 0: s = "很高兴遇见你，"+N()+"."; break;
						case 1: s = "或许我会去拜访"+TN()+"你好！"; break;
						default: s = "*"; break;
					} break;
					case 4: switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "说起来…今天发生了件超奇怪的事。"; break;
						case 2: s = "本来我在店里像往常一样卖饰品，然后…"; break;
						case 3: s = "我这儿有位顾客说，"+Title()+" of "+TN()+"是……"; break;
						case 4: s = "索伦的英雄！！！"; break;
						case 5: s = "我来打个招呼，感谢你做的一切！"; LVLUP(); STL(6);break;
						default: s = "*"; break;
					}break;
					case 5: switch(GameScript.tdc){
						case 0: s = TN()+"真的是很漂亮的镇子。"; break;
						case 1: s = "呃…我得赶紧回家了。"; break;
						case 2: s = "我自己开着一家装饰店，可是……"; break;
						case 3: s = "事情不太顺！"; break;
						case 4: s = "或许我们还会见面的，"+N()+"!"; break;
						default: s = "*"; break;
					}break;
					case 6: switch(GameScript.tdc){
						case 0: s = "哦，你好"+N()+"."; break;
						case 1: s = "我…今天真是不顺啊。"; break;
						case 2: s = "我的店…倒闭了…"; break;
						case 3: s = "到底该怎么办啊啊啊啊！"; break;
						case 4: s = "做漂亮的装饰是我的爱好。"; break;
						case 5: s = "我就该更加努力的，或许情况就不一样了…"; break;
						case 6: s = "#?"; break;
						case 7: s = "哈？你觉得我可以把店开到"+TN()+"?"; break;
						case 8: s = "嗯…至少我会试试的！"; break;
						case 9: s = "我得回家赶紧收拾东西了！"; break;
						// Unlock(130) on the trailing step, with STL(8).
						default: s = "*"; Unlock(130); LVLUP(); STL(8); break;
					}break;
					case 7: switch(GameScript.tdc){
						case 0: s = "没想到还能有第二次机会。"; break;
						case 1: s = "这对我来说很有意义，"+N()+"!"; break;
						default: s = "*"; break;
					}break;
					// When discoverLevel[130] is not 2, a single if gives one line on tdc 0 and
					// "*" afterwards. Neither branch advances.
					case 8: if(GameScript.discoverLevel[130] == 2){
						switch(GameScript.tdc){
						case 0: s = "我看到你盖了我的房子！"; break;
						case 1: s = "怎么样？进去吧！"; break;
						default: s = "*"; break;
					}}else{
						if(GameScript.tdc == 0){s = "在你改了我的房子以后，我就可以开始设计新的家具店了！"; }else{s = "*";}
						}
						break;
					case 9: switch(GameScript.tdc){
						case 0: s = "这房子真好看！"; break;
						case 1: s = "虽然不知道你怎么做到的，"+N()+"."; break;
						case 2: s = "似乎你做什么都很精通啊！"; break;
						case 3: s = "我……我连装饰店也开不好……"; break;
						// PortraitCry() at step 4 is undone by ResetPortrait() at step 7.
						case 4: s = "...";PortraitCry(); break;
						case 5: s = "对不起，我还是沉浸在自己的失败中。"; break;
						case 6: s = "我只是想向父母和朋友证明我可以独立完成任何事情。"; break;
						case 7: s = "#?";ResetPortrait(); break;
						case 8: s = "你还是认为我还有机会吗？"; break;
						case 9: s = "我想我要鼓起勇气……更加努力！";break;
						case 10: s = "#moveLeft"; break;
						case 11: s = "好，"+N()+"。我会尽力设计出最棒的装饰店的！"; break;
						// Advances to stage 11 and sets cutsceneLevel[13] on the "*" step.
						default: s = "*"; LVLUP(); STL(11); GameScript.cutsceneLevel[13] = 1; break;
					}break;
					case 10: switch(GameScript.tdc){
						case 0: s = "我毕生所学都会体现在这个装饰店中。"; break;
						case 1: s = "明天，我就会给你一个全新的蓝图！"; break;
						default: s = "*"; break;
					}break;
					case 11: switch(GameScript.tdc){
						case 0: s = "嘿 ， "+N()+"!"; break;
						case 1: s = "我为了做这份蓝图熬夜熬到很晚。"; break;
						case 2: s = "虽然我之前经历了惨痛的失败，但我不会因为这些失败就停滞不前。"; break;
						case 3: s = "不停尝试，最终总是会胜利的！"; break;
						// Unlock(171) with STL(13) on the trailing step.
						default: s = "*"; Unlock(171); LVLUP(); STL(13); break;
					}break;
					case 12: if(GameScript.tdc == 0){s = "我要将这里打造成史上最棒的装饰店！！！";}else{s = "*";} break;
					
					default: s = GetRandomText("Mel", GameScript.tdc); break;
				} break;
				
			// Maximilian's stage is townsfolkLevel[11].
			case "Maximilian":curTownsfolk = 11;
					switch(GameScript.townsfolkLevel[curTownsfolk]){
						case 1: switch(GameScript.tdc){
							case 0: s = "#faceDown"; break;
							case 1: s = "#!"; break;
							case 2: s = "嗨。你好啊。"; break;
							case 3: s = "#moveDown"; break;
							case 4: s = "#moveDown"; break;
							case 5: s = "你是来玩魔兽塔罗牌的吗？"; break;
							case 6: s = "#?"; break;
							case 7: s = "哈?你没听说过魔兽塔罗牌？"; break;
							case 8: s = "..."; break;
							case 9: s = "这可是索伦最好玩的卡牌游戏啊。"; break;
							case 10: s = "#moveUp"; break;
							
							case 11: s = "铲除黑暗巫师后，他麾下所有的魔兽都被封印到这些卡牌里了。"; break;
							case 12: s = "#faceLeft"; break;
							case 13: s = "全索伦的人都在收集这种卡牌，然后互相对决。"; break;
							case 14: s = "#faceDown"; break;
							case 15: s = "…而我就是最厉害的魔兽塔罗牌决斗家！"; break;
							case 16: s = "#moveDown"; break;
							
							case 17: s = "对了，我叫马克西米兰。"; break;
							case 18: s = "#?"; break;
							case 19: s = N()+"名字不错哦。很高兴见到你。"; break;
							case 20: s = "这些卡牌给你吧，这样你也开始收集之旅了！"; break;
							
							// The trailing step returns "#unlock" instead of "*" and calls
							// Unlock(1000), LVLUP, STL(3) and sets cutsceneLevel[14].
							default: s = "#unlock"; Unlock(1000); LVLUP(); STL(3); GameScript.cutsceneLevel[14] = 1; break;
						}break;
						case 2: switch(GameScript.tdc){
							case 0: s = "我可是魔兽塔罗牌的常胜将军。"; break;
							case 1: s = "每年的竞标赛我都是第一名。"; break;
							default: s = "*"; break;
						}break;
						case 3: switch(GameScript.tdc){
							case 0: s = "嘿 ， "+N()+"."; break;
							case 1: s = "今天在卡牌店里的人说起了你。"; break;
							case 2: s = "你真的是索伦的大英雄吗？"; break;
							case 3: s = "#!"; break;
							case 4: s = "哇…原来我们能玩上魔兽塔罗牌都是你的功劳啊！"; break;
							case 5: s = "要不是你，这些魔兽都还在肆虐人间呢…"; break;
							default: s = "*"; LVLUP(); STL(5); break;
						}break;
						case 4: switch(GameScript.tdc){
							case 0: s = "我很喜欢旅游。"; break;
							case 1: s = "游览不同的城镇，与其他魔兽塔罗牌选手对决…"; break;
							case 2: s = "…好想找到自己的另一半啊…"; break;
							default: s = "*"; break;
						}break;
						case 5: switch(GameScript.tdc){
							case 0: s = "没玩魔兽塔罗牌的时候我就喜欢写诗。"; break;
							case 1: s = "我这个人其实很浪漫的。"; break;
							case 2: s = "今天我遇到了特殊的那个人…你呢？遇到了你的特殊之人吗？"; break;
							default: s = "*"; LVLUP(); STL(7); break;
						}break;
						case 6: switch(GameScript.tdc){
							case 0: s = "今天不知道该做什么呢。"; break;
							case 1: s = "卡牌店的生意一般般啊。"; break;
							default: s = "*"; break;
						}break;
						
						case 7: switch(GameScript.tdc){
							case 0: s = N()+"!"; break;
							case 1: s = "我需要你的帮助。"; break;
							case 2: s = "我正在写一首新诗，但想不到什么好的优美之词。"; break;
							case 3: s = "你觉得呢？还有其他的词能替代 \"美丽\"吗？"; break;
							// "#input_Poem0" pairs with poemString[0], which stage 8 reads. Poem1
							// and Poem2 later pair with slots 1 and 2 in the same way.
							case 4: s = "#input_Poem0"; LVLUP(); STL(9); break;
							default : s = "*"; break;
						}break;
						
						case 8: switch(GameScript.tdc){
							// Prepends poemString[0] to the reply as it is at the time of the
							// call.
							case 0: s = GameScript.poemString[0]+"...厉害啊！"; break;
							case 1: s = "谢谢你的帮助，"+N()+"."; break;
							case 2: s = "写诗真难啊…但是我喜欢有价值的挑战！"; break;
							default: s = "*"; break;
						}break;
						
						case 9: switch(GameScript.tdc){
							case 0: s = "去年魔兽塔罗牌竞标赛上我遇到了一名实力强劲的对手。"; break;
							case 1: s = "是名戈哔选手。他的计策很不错！"; break;
							case 2: s = "不过最后侥幸以平局结束。"; break;
							case 3: s = "这样高超的技艺真是头一次见呢。希望有朝一日我们还有对决的机会…"; break;
							default: s = "*"; LVLUP(); STL(11); break;
						}break;
						
						case 10: if(GameScript.tdc ==0){s = "今天我想试试赌场的游戏。"; }else{s = "*";}break;
						
						case 11: switch(GameScript.tdc){
							case 0: s = "嘿 ， "+N()+"."; break;
							case 1: s = "又得拜托你帮我想想词汇了。"; break;
							// Reads slot 0 again, the word from the earlier request, before asking
							// for the slot 1 word.
							case 2: s = "上次你告诉我的词是"+GameScript.poemString[0]+"..."; break;
							case 3: s = "这次，我需要比较"+GameScript.poemString[0]+"!"; break;
							case 4: s = "你觉得呢？"; break;
							case 5: s = "#input_Poem1"; LVLUP(); STL(13); break;
							default: s = "*"; break;
						}break;
						
						case 12: switch(GameScript.tdc){
							case 0: s = GameScript.poemString[1]+"...这还用说！"; break;
							case 1: s = "这首诗绝对是我的杰作！"; break;
							default: s = "*"; break;
						}break;
						
						
						case 13: switch(GameScript.tdc){
							case 0: s = "说起来…拯救世界后的生活怎么样？"; break;
							case 1: s = "你肯定想念冒险的紧张刺激了吧。"; break;
							case 2: s = "#?"; break;
							case 3: s = "哦…之前的事你大多不记得了？"; break;
							case 4: s = "不过至少不用担心黑暗巫师会再出现了。"; break;
						default: s = "*"; LVLUP(); STL(15); break;
						}break;
						
						case 14: switch(GameScript.tdc){
							case 0: s = "卡组里到底该不该加飞龙了。"; break;
							case 1: s = "虽然攻击很高，但生命值太低了。嗯…"; break;
						default: s = "*"; break;
						}break;
						
						case 15: switch(GameScript.tdc){
							case 0: s = "好了，我的诗就快大功告成了。"; break;
							case 1: s = "其实这首诗是献给我遇到的特殊之人的！"; break;
							case 2: s = "嗯…能拜托你帮我想想最后一个词吗？"; break;
							case 3: s = "我需要形容气味芬芳的词。"; break;
							case 4: s = "你觉得呢？"; break;
							case 5: s = "#input_Poem2"; LVLUP(); STL(17); break;
						default: s = "*"; break;
						}break;
						
						case 16: switch(GameScript.tdc){
							case 0: s = GameScript.poemString[2]+"...你可真厉害，换做是我估计根本想不到！"; break;
							case 1: s = "这首诗绝对是我的巅峰之作！"; break;
							case 2: s = "明天我就要把这首诗送给之前遇到的特殊之人！"; break;
						default: s = "*"; break;
						}break;
						
						case 17: switch(GameScript.tdc){
							case 0: s = "嘿 ， "+N()+"."; break;
							case 1: s = "我打算去看看"+TN()+"毕竟大伙儿都在谈论呢！"; break;
							case 2: s = "而且我之前遇到的特殊之人也住在这里！"; break;
							case 3: s = "..."; break;
							case 4: s = "好了，废话不多说了…"; break;
							case 5: s = "这就是我为你写的诗，"+N()+"!"; break;
							// Builds the poem from all three slots. For example, with poemString
							// holding "x", "y" and "z", the step returns
							// "\"你x如y。你在我心中独一无二，闻起来就像z.\"".
							case 6: s = "\"你"+GameScript.poemString[0]+"如"+GameScript.poemString[1]+"。你在我心中独一无二，闻起来就像"+GameScript.poemString[2]+".\""; break;
							case 7: s = "怎么样？你觉得呢？"; break;
							
							
							case 8: s = "虽然我们才认识不久…"; break;
							case 9: s = "不过对你敞开心扉真是毫无负担。我们该多一起玩玩！"; break;
							case 10:s = "怎么样？你觉得怎么样！？"; break;
							
							// Unlock(131) with STL(18) on the trailing step, one stage ahead.
							default: s = "*"; Unlock(131); LVLUP(); STL(18); break;
						}break;
						
						case 18: switch(GameScript.tdc){
							// Stage 18 repeats the same three-slot poem as its first line.
							case 0: s = "\"你"+GameScript.poemString[0]+"如"+GameScript.poemString[1]+"。你在我心中独一无二，闻起来就像"+GameScript.poemString[2]+".\""; break;
							case 1: s = "这可是我的得意之作！"; break;
						default: s = "*"; break;
						}break;
						
						case 19: switch(GameScript.tdc){
							case 0: s = "这房子真好看。"; break;
							case 1: s = "对了！或许我能邀请其他居民一起玩魔兽塔罗牌！"; break;
							case 2: s = "如果能举办一场大型比赛就太酷了。"; break;
							default: s = "*"; LVLUP(); STL(21); break;
						}break;
					
					// Maximilian stages without a case here give random lines.
					default: s = GetRandomText("Maximilian", GameScript.tdc); break;
				}break;
				
			// Iris's stage is townsfolkLevel[12]. Several steps in stages 1 and 2 return empty
			// strings before "*". Nothing here changes the stage.
			case "Iris":curTownsfolk = 12;
					switch(GameScript.townsfolkLevel[curTownsfolk]){
						case 1: switch(GameScript.tdc){
							case 0: s = TN()+"真漂亮。"; break;
							case 1: s = ""; break;
							case 2: s = ""; break;
							case 3: s = ""; break;
							case 4: s = ""; break;
							default: s = "*"; break;
						}break;
						case 2: switch(GameScript.tdc){
							case 0: s = ""; break;
							case 1: s = ""; break;
							case 2: s = ""; break;
							case 3: s = ""; break;
							case 4: s = ""; break;
							default: s = "*"; break;
						}break;
						default: s = GetRandomText("Iris", GameScript.tdc); break;
					}break;
			// Toad's script starts at stage 0. Each even stage up to 6 advances to the even stage
			// two above it, and each odd stage is a one-step filler.
			case "Toad":curTownsfolk = 30;
					switch(GameScript.townsfolkLevel[curTownsfolk]){
						case 0: switch(GameScript.tdc){
							case 0: s = "你好啊。"; break;
							case 1: s = "我是矿工大师托德，人们也喜欢叫我…"; break;
							case 2: s = "蛤蟆。"; break;
							default: s = "*"; LVLUP(); STL(2); break;
						}break;
						case 1: switch(GameScript.tdc){
							case 0: s = "在魔尘洞窟一定要小心！"; break;
							case 1: s = "你可千万别遇到球球怪。"; break;
							default: s = "*"; break;
						}break;
						case 2: switch(GameScript.tdc){
							case 0: s = "怎么样？你遇到过球球怪吗？"; break;
							case 1: s = "球球怪这种凶猛的生物能直接咬下你的脑袋。"; break;
							case 2: s = "不然你以为我戴着头盔干嘛？嗯！？"; break;
							default: s = "*"; LVLUP(); STL(4); break;
						}break;
						case 3: if(GameScript.tdc == 0){s = "我曾经亲眼看到一哥们被球球怪吃了。";}else{s = "*";}break;
						case 4: switch(GameScript.tdc){
							case 0: s = "虽然大伙儿都叫我蛤蟆，但有时候我觉得自己更像青蛙。"; break;
							case 1: s = "WIBBIT WIGGITY WOOO."; break;
							default: s = "*"; LVLUP(); STL(6); break;
						}break;
						// One line on tdc 0 and then "*" on every later call.
						case 5: if(GameScript.tdc == 0){s = "人们都怎么叫你的！？"; }else{s = "*";}break;
						
						case 6: switch(GameScript.tdc){
							case 0: s = "老实交代，我的矿采设备怎么样？"; break;
							case 1: s = "是不是很酷！？这幅护目镜可是花了15露珠在黑市上买来的。"; break;
							default: s = "*"; LVLUP(); STL(8); break;
						}break;
						
						case 7: if(GameScript.tdc == 0){s = "Bap ba da dooo BOP."; }else{s = "*";}break;
							
						default: s = GetRandomText("Toad", GameScript.tdc); break;
					}break;
					
					
			// Olivia's script also starts at stage 0. Stage 0 advances with STL(2), and stage 1 is
			// a one-line filler.
			case "Olivia":curTownsfolk = 31;
					switch(GameScript.townsfolkLevel[curTownsfolk]){
						case 0: switch(GameScript.tdc){
							case 0: s = "你好啊！"; break;
							case 1: s = "我是奥利维亚。负责照料无尽森林里的回转虫。"; break;
							case 2: s = "等他们把你落在森林里后，想要离开的话首先打开菜单。"; break;
							case 3: s = "然后选择\"离开森林\"，这样你的回转虫就能带你回到这里了！"; break;
							case 4: s = "…前提是你还活着的话。"; break;
							default: s = "*"; LVLUP(); STL(2); break;
						}break;
						
						case 1: if(GameScript.tdc == 0){s = "无尽森林非常危险。一定要多加小心啊！";}else{s = "*";}break;
						
						default: s = GetRandomText("Olivia", GameScript.tdc); break;
					}break;
					
					
			// The mayor's stage is townsfolkLevel[27]. Each odd stage from 1 to 11 moves two
			// ahead, and stage 0 moves to 1 with STL(1).
			case "Mayor Wadsworth":curTownsfolk = 27;
					// Logs the length of the townsfolkLevel array to the Unity console on every
					// call for this name.
					print("GameScript.townsfolkLevel: "+GameScript.townsfolkLevel.Length);
					switch(GameScript.townsfolkLevel[curTownsfolk]){
						case 0: switch(GameScript.tdc){
							case 0: s = "你好啊。"; break;
							case 1: s = "我是沃兹沃斯。港口城市德卢卡的市长！"; break;
							case 2: s = "你一定就是"+N()+"，是索伦的英雄。"; break;
							case 3: s = "嗯?我怎么知道你是大英雄的？"; break;
							
							case 4: s = "这还用说！看你这英勇的笑容…看你这锐利的眼神…还有这自信的步伐…"; break;
							case 5: s = "哈，开个玩笑别介意，其实我们在你去击败黑暗巫师的途中见过！"; break;
							
							default: s = "*"; LVLUP(); STL(1); break;
						}break;
						
						case 1: switch(GameScript.tdc){
							case 0: s = "想必你也猜到了，德卢卡已经不复以往了。"; break;
							case 1: s = "这里曾经是伟大的港口城市，贸易中心，旅游胜地！"; break;
							case 2: s = "但该死的黑暗巫师摧毁了一切…"; break;
							
							case 3: s = "Hmm..."; break;
							case 4: s = "对了！或许你能帮我修复这座城市！"; break;
							case 5: s = "请慷慨捐助你的露珠！"; break;
							
							// The step that calls LVLUP and STL(3) returns an empty string, not a
							// spoken line or token.
							case 6: s = ""; LVLUP(); STL(3); break;
							default: s = "*"; break;
						}break;
						
						case 2: switch(GameScript.tdc){
							case 0: s = "沿着这些台阶走就能看到捐助箱了。"; break;
							case 1: s = "你的露珠与材料能帮助德卢卡重回往日的辉煌！"; break;
							// Past its spoken lines, this stage returns an empty string rather
							// than "*", as stages 4, 6, 8, 10 and 12 do.
							default: s = ""; break;
						}break;
						
						case 3: switch(GameScript.tdc){
							case 0: s = "德卢卡曾是索伦的旅游胜地。"; break;
							case 1: s = "不仅有宠物店和魔兽塔罗牌店，甚至还有拍卖行！"; break;
							case 2: s = "如果你愿意慷慨解囊，那很快我们就能再看到这些店铺了。"; break;
							default: s = "*"; LVLUP(); STL(5); break;
						}break;
						
						case 4: switch(GameScript.tdc){
							case 0: s = "如果现在就有几千露珠那最好不过。"; break;
							case 1: s = "你可千万别告诉别人，其实我已经负债累累了！"; break;
							default: s = ""; break;
						}break;
						
						case 5: switch(GameScript.tdc){
							case 0: s = "其实我的先祖先辈们都是市长。"; break;
							case 1: s = "数十年前他们建立了德卢卡。"; break;
							case 2: s = "于是他们全都是市长。"; break;
							default: s = "*"; LVLUP(); STL(7); break;
						}break;
						
						case 6: if(GameScript.tdc == 0){s = "哦?你就是"+Title()+" of "+TN()+"?"; }
							else{s = "";}
							break;
							
						case 7: switch(GameScript.tdc){
							case 0: s = "其实我不太想当市长。"; break;
							case 1: s = "小时候我想当奶酪匠。"; break;
							case 2: s = "不过可惜的是这里是座钓鱼之城，而不是奶酪之城。"; break;
							case 3: s = "而且我根本受不了鱼的腥臭味！"; break;
							
							default: s = "*"; LVLUP(); STL(9); break;
						}break;
						case 8: if(GameScript.tdc == 0){s = "想想多好…奶酪匠沃兹沃斯。真是个好名字！"; }
							else{s = "";}
							break;
							
						case 9: switch(GameScript.tdc){
							case 0: s = "去德卢卡的著名赌场玩过吗？"; break;
							case 1: s = "小赌怡情啊，你应该每天都玩几把。"; break;
							case 2: s = "...但一定要去德卢卡的赌场！"; break;
							default: s = "*"; LVLUP(); STL(11); break;
						}break;
						
						case 10: if(GameScript.tdc == 0){s = "我？我的赌注可不只是露珠和德卢卡硬币。"; }
							else{s = "";}
							break;
							
						case 11: switch(GameScript.tdc){
							case 0: s = "有时候四下无人的时候，我会脱得精光在码头晒日光浴。"; break;
							case 1: s = "适量的阳光对皮肤有好处。"; break;
							case 2: s = "你想和我一起试试吗？"; break;
							
							default: s = "*"; LVLUP(); STL(13); break;
						}break;
						
						case 12: if(GameScript.tdc == 0){s = "人有胖有瘦，有高有矮。而我属于体弱的瘦子。"; }
							else{s = "";}
							break;
							
						// Mayor stages from 13 up give random lines.
						default: s = GetRandomText("Mayor Wadsworth", GameScript.tdc); break;
					}break;
					
			// Corvus's stage is townsfolkLevel[35]. Stages 0, 2 and 4 advance by two, and 1, 3 and
			// 5 are fillers.
			case "Corvus":curTownsfolk = 35;
				switch(GameScript.townsfolkLevel[curTownsfolk]){
				case 0: switch(GameScript.tdc){
					case 0: s = "哟，看看这是谁啊…"; break;
					case 1: s = "见到老朋友可真高兴啊。"; break;
					case 2: s = "如果你还想锻造一把魔法剑，恕我无能为力。"; break;
					case 3: s = "铁匠大师一辈子只能锻造一把那么强大的武器。"; break;
					case 4: s = "#?"; break;
					case 5: s = "哈?你用魔法剑斩杀了黑暗巫师？"; break;
					case 6: s = "好消息啊！这么说我也为拯救世界出了一份力啊？"; break;
					default: s = "*"; LVLUP(); STL(2); break;
					}break;
					
				case 1: switch(GameScript.tdc){
					case 0: s = "哦?击败黑暗巫师后你就失忆了？"; break;
					case 1: s = "你的确与我上次见到的样子有所不同。"; break;
					default: s = "*"; break;
					}break;
					
				case 2: switch(GameScript.tdc){
					case 0: s = "老菲尼克斯现在天天都睡觉。我们几乎不怎么出门。"; break;
					case 1: s = "虽然你不记得她了，但是…她要是醒过来的话，肯定会记得你的！"; break;
					// LVLUP and STL(4) run on the last spoken line.
					case 2: s = "毕竟你仍然是她喜欢的唯一人类。"; LVLUP(); STL(4); break;
					default: s = "*"; break;
				}break;
				case 3: switch(GameScript.tdc){
					case 0: s = "哦?你建了个小镇，名叫"+TN()+" now?"; break;
					case 1: s = "曾经的大英雄现在沦为伐木工了。哈！"; break;
					default: s = "*"; break;
				}break;
				case 4: switch(GameScript.tdc){
					case 0: s = "锻造你的那把魔法剑可是我的巅峰之作。"; break;
					case 1: s = "如今给铁匠铺打扫打扫卫生，自己有个健康的身体就满足啦。"; break;
					case 2: s = "你现在都做些什么呢？大英雄拯救世界后都干些什么呢？"; break;
					case 3: s = "嚯嚯嚯！"; LVLUP(); STL(6); break;
					default: s = "*"; break;
				}break;
				case 5: switch(GameScript.tdc){
					case 0: s = "真希望当时我也能目睹你用魔法剑与黑暗巫师一决雌雄的那一幕啊。"; break;
					case 1: s = "肯定是一场惊天地泣鬼神的激战。"; break;
					default: s = "*"; break;
				}break;
					
			// This default belongs to Corvus's stage switch, so stages without a case get random
			// Corvus lines.
			default: s = GetRandomText("Corvus", GameScript.tdc); break;
				}break;
				
				
			//GOBBY
		case "Gobby":			
			// Each of the three Gobby names has only a stage-0 script: one line, and then "*"
			// together with a GobbyReward() call. They use indices 24, 25 and 26.
			curTownsfolk = 24;
			
			switch(GameScript.townsfolkLevel[curTownsfolk]){
				case 0: if(GameScript.tdc == 0){s = "POOGY WOOGY.";}else{s = "*"; GobbyReward();}break;
			} break;
			
		//GOBBY TRAVELER
		case "Gobby Traveler":
			// Same shape as "Gobby", recorded under index 25.
			curTownsfolk = 25;
			switch(GameScript.townsfolkLevel[curTownsfolk]){
				case 0: if(GameScript.tdc == 0){s = "WAGGA SHOOGY.";}else{s = "*"; GobbyReward();}break;
			} break;
			
		//GOBBY MERCHANT
		case "Gobby Merchant":
			// Same shape again, under index 26.
			curTownsfolk = 26;
			switch(GameScript.townsfolkLevel[curTownsfolk]){
				case 0: if(GameScript.tdc == 0){s = "GOBGOB GABOOGY";}else{s = "*"; GobbyReward();}break;
			} break;
		
			// Any name not matched above keeps curTownsfolk at 0 and gets two generic lines and
			// then "*", with no stage lookup.
			default: switch(GameScript.tdc){
				case 0: s = "Hello.This is a generic dialogue blurp."; break;
				case 1: s = "Wow, you're really THE "+N()+"?"; break;
				default: s = "*"; break;
			}break;
			
		}
		// Runs after every branch, so each call uses up exactly one step. For example, a call with
		// tdc 0 returns step 0's text and leaves tdc at 1, so the next call returns step 1.
		GameScript.tdc++;
		// The text is returned after the increment, so it belongs to the step that was current
		// when the call began.
		return s;
	}
}
