/*
 * Holds the item lookup tables and pickup popup helpers for GameScript. Two text tables map an
 * item id to a description, a price table maps an id to a sale value, and a slot table maps a shop
 * index to a world position. The spawn helpers share a pool of five popup objects through the
 * curSpawnItem counter. Each call advances and wraps that counter, so a sixth popup reuses the
 * first slot. A rare pickup is signalled through the shared isRare flag, which must be set before
 * SpawnItemSprite runs and is cleared there.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Returns the longer description for an item id. The ids are grouped in blocks that start at
	/// multiples of twenty: 0, 40, 60, 80 and so on up to 320. Any id with no case, such as 20 or
	/// 500, falls through the switch and keeps the starting value. That gives the same result as
	/// the cases that assign string.Empty explicitly. Callers that need to know whether an entry
	/// exists must test for an empty string, not null.
	/// </summary>
	private string GetMuseumDesc(int id)
	{
		// Starting value for every id the switch leaves untouched. It is never null, so the result
		// can go straight into a text field.
		string txt = string.Empty;
		switch (id)
		{
		case 0:
			txt = "草皮";
			break;
		case 1:
			txt = "Dirt";
			break;
		case 2:
			txt = "Tilled Soil";
			break;
		case 3:
			txt = string.Empty;
			break;
		case 4:
			txt = string.Empty;
			break;
		case 5:
			txt = string.Empty;
			break;
		case 6:
			txt = string.Empty;
			break;
		case 7:
			txt = string.Empty;
			break;
		case 8:
			txt = string.Empty;
			break;
		case 9:
			txt = string.Empty;
			break;
		case 10:
			txt = string.Empty;
			break;
		case 11:
			txt = string.Empty;
			break;
		case 12:
			txt = string.Empty;
			break;
		case 13:
			txt = string.Empty;
			break;
		case 14:
			txt = string.Empty;
			break;
		case 15:
			txt = string.Empty;
			break;
		case 16:
			txt = string.Empty;
			break;
		case 17:
			txt = string.Empty;
			break;
		case 18:
			txt = string.Empty;
			break;
		case 19:
			txt = string.Empty;
			break;
		case 40:
			txt = "普通的木头。在伐木场可以制作成木板！";
			break;
		case 41:
			txt = "魔法木发出紫色的光芒。它们在伐木场可以制作成精致木板！";
			break;
		case 42:
			txt = "哇哦，真是闪闪发光！黄金木在伐木场可以制作成完美木板。";
			break;
		case 43:
			txt = "这是很少见的木头。山木可以在大师铁匠铺制作成黄昏木板！";
			break;
		case 44:
			txt = "这是很少见的木头。遗木可以在大师铁匠铺制作成黎明木板！";
			break;
		case 45:
			txt = string.Empty;
			break;
		case 46:
			txt = string.Empty;
			break;
		case 47:
			txt = string.Empty;
			break;
		case 48:
			txt = string.Empty;
			break;
		case 49:
			txt = string.Empty;
			break;
		case 60:
			txt = "光滑而结实。非常适合建造房屋和建筑！";
			break;
		case 61:
			txt = "神秘的木板周围悬浮着神奇的微粒。很结实！";
			break;
		case 62:
			txt = "完美的木板，散发着金色的光芒。真漂亮！";
			break;
		case 63:
			txt = "注入了自然魔力的木板。只要看着它，我就会感到平静，而且想睡觉。";
			break;
		case 64:
			txt = "注入了自然魔力的木板。只要看着它，我就会感到高兴，充满精力！";
			break;
		case 65:
			txt = string.Empty;
			break;
		case 66:
			txt = string.Empty;
			break;
		case 67:
			txt = string.Empty;
			break;
		case 68:
			txt = string.Empty;
			break;
		case 69:
			txt = string.Empty;
			break;
		case 80:
			txt = "只是一些无聊的石头而已。可以在冶炼坊用来制作普通砖块！";
			break;
		case 81:
			txt = "魔法矿石，让我充满了希望。可以在冶炼坊制作成精致砖块！";
			break;
		case 82:
			txt = "闪耀着无与伦比光芒的黄金矿石。可以在冶炼坊用来制作成完美砖块！";
			break;
		case 83:
			txt = "散发着紫色光芒的稀有矿石。可以在大师铁匠铺制作成月光珠！";
			break;
		case 84:
			txt = "稀有矿石，摸起来很热。可以在大师铁匠铺制作成日光珠！";
			break;
		case 85:
			txt = string.Empty;
			break;
		case 86:
			txt = string.Empty;
			break;
		case 87:
			txt = string.Empty;
			break;
		case 88:
			txt = string.Empty;
			break;
		case 89:
			txt = string.Empty;
			break;
		case 100:
			txt = "无聊的旧砖块！建造基本的房屋与建筑的基础。";
			break;
		case 101:
			txt = "触摸它就会感到一种奇怪的刺痛感。它一定有着魔法！";
			break;
		case 102:
			txt = "美丽而完美的砖块。不知可以用它建起何等神奇的建筑呢！";
			break;
		case 103:
			txt = "感觉就好像可以窥视过去一样。我……感觉有点头晕！";
			break;
		case 104:
			txt = "啊……那是我吗！？我是在窥视未来吗！？";
			break;
		case 105:
			txt = string.Empty;
			break;
		case 106:
			txt = string.Empty;
			break;
		case 107:
			txt = string.Empty;
			break;
		case 108:
			txt = string.Empty;
			break;
		case 109:
			txt = string.Empty;
			break;
		case 120:
			txt = "索伦最多人吃的水果。味道甜美，气味清新，咀嚼的声音也很棒！";
			break;
		case 121:
			txt = "李果很小，味道很好。很甜，味道有点太浓了！";
			break;
		case 122:
			txt = "桃果多汁，味甜。如果吃了太多，嘴就会麻痹！";
			break;
		case 123:
			txt = "金铃是追求精致生活的富人最爱的水果。它们很软，又甜！";
			break;
		case 124:
			txt = "小心！酸果又甜又酸，一口就能让你打起激灵来！";
			break;
		case 125:
			txt = "黏瓜很好吃，但是有时候会融化成一团黏糊糊的东西。拿来做果汁会很不错！";
			break;
		case 126:
			txt = "外来的水果，既甜又辣。名字也很好玩！";
			break;
		case 127:
			txt = "很酸的水果，长得像月亮。吃太多就会让我起睡意！";
			break;
		case 128:
			txt = "一种既甜又香的怪味水果。有人相信它可以吸引鬼魂……";
			break;
		case 129:
			txt = "完美的水果。只要一口，清新甜蜜的滋味就会让你久久不能忘怀。";
			break;
		case 140:
			txt = "索伦最常见的蔬菜。满是营养！";
			break;
		case 141:
			txt = "又硬又脆又好吃的蔬菜。做沙拉相当好！";
			break;
		case 142:
			txt = "一种多用途的蔬菜，可以用许多不同的方法烹饪。相当大！";
			break;
		case 143:
			txt = "香甜，可口，几乎任何菜肴的最佳搭配。";
			break;
		case 144:
			txt = "一种小而丰满的蔬菜，切片、切丁，和其他菜肴混合都好！";
			break;
		case 145:
			txt = "长形多汁的蔬菜。在索伦，很多厨师都会用它来做主食。";
			break;
		case 146:
			txt = "一种美味而脆的蔬菜，可以是任何菜肴的最佳搭配！它可能会让你哭出来！";
			break;
		case 147:
			txt = "健康，多汁！水瓜很受需要横穿沙漠的人们欢迎。";
			break;
		case 148:
			txt = "奇形怪状的蓝色蔬菜。吃这些蔬菜能让你强壮又健康！";
			break;
		case 149:
			txt = "稀有的黄金胡萝卜，只会用在最奢华的菜肴中！";
			break;
		// Ids 160 to 179 sit inside the first range (160-199) that SpawnItemSprite tests when it
		// announces a rare find.
		case 160:
			txt = "索伦在春季最常见的鱼类。有人将它们当宠物养！";
			break;
		case 161:
			txt = "相当美味的鱼，在夏季常见。最好和蔬菜一起吃！";
			break;
		case 162:
			txt = "凶猛的鱼类，可以吐出火来。在秋天很常见。很辣！";
			break;
		case 163:
			txt = "紫色的鱼，在烹饪过后吃起来很甜。它们的蓝色尾巴会闪光！";
			break;
		case 164:
			txt = "三角形的鱼，在春天可以见到。它们会咬你！";
			break;
		case 165:
			txt = "危险的鱼，嘴长得和剑一样。夏天有时可以见到。";
			break;
		case 166:
			txt = "正确地烹饪过后相当好吃。鳕鱼在秋天可以见到。";
			break;
		case 167:
			txt = "很辣的鱼，也有毒！可以在冬天抓到。";
			break;
		case 168:
			txt = "少见的鱼类，鳞片上有宝石！这只是蓝色的！";
			break;
		case 169:
			txt = "少见的鱼类，鳞片上有宝石！这只是绿色的！";
			break;
		case 170:
			txt = "少见的鱼类，鳞片上有宝石！这只是红色的！";
			break;
		case 171:
			txt = "少见的鱼类，鳞片上有宝石！这只是紫色的！";
			break;
		case 172:
			txt = "小利维坦。可以长成一百多米长的庞然大物！";
			break;
		case 173:
			txt = "散发着恶臭的鱼，会产生绿色的黏性物质。哇哦，它闻起来好臭！";
			break;
		case 174:
			txt = "有着八只触手的可爱的鱼。在水里可以以高速前进！";
			break;
		case 175:
			txt = "紫蓝相间的大鱼。在捕猎的时候会朝猎物施放能量光束！";
			break;
		case 176:
			txt = "很少见又美丽的鱼。可以卖出很多的露珠了！";
			break;
		case 177:
			txt = "很少见又重的鱼。别让它掉在你的脚上！";
			break;
		case 178:
			txt = "奇形怪状的海蛞蝓。有些人把它们贴在头上宣示自己的时尚。";
			break;
		case 179:
			txt = "很少见又神秘的鱼。寿命可以超过一千岁！";
			break;
		// Ids 200 to 219 sit inside the second rare-notice range in SpawnItemSprite, 200-239.
		case 200:
			txt = "春天在索伦会看到的常见的虫子。翅膀很漂亮！";
			break;
		case 201:
			txt = "在夏天会出现的红色虫子。可以反射太阳光，于是自身也会发光！";
			break;
		case 202:
			txt = "在秋天可以见到的大型虫。很友好，经常会降落到人身上！";
			break;
		case 203:
			txt = "一种蓝色的，顽皮的虫子，在冬天出现。喜欢飞到人的脸上！";
			break;
		case 204:
			txt = "有攻击性的危险昆虫，在春天可以见到。刺一下就能让你的脸肿起来！";
			break;
		case 205:
			txt = "在夏天可以见到的可爱的虫子。喜欢在人的身上爬，打招呼！";
			break;
		case 206:
			txt = "会飞得很高的大型虫。在秋天会飞得很低。";
			break;
		case 207:
			txt = "有坚硬外壳的紫色大甲虫。在冬天可以见到！";
			break;
		case 208:
			txt = "少见的虫子，有着华丽的绿色翅膀。在飞行的时候会产生魔尘！";
			break;
		case 209:
			txt = "少见的红色虫子，大小会发生变化。有些会长到比房子还要大！";
			break;
		case 210:
			txt = "少见的虫子，会朝猎物发射刺针。很吓人！";
			break;
		case 211:
			txt = "少见的虫子，摸起来很冷。降落时可以冻结周围的东西！";
			break;
		case 212:
			txt = "强力的甲虫，有着绿色的壳。可以以极快的速度冲向敌人！";
			break;
		case 213:
			txt = "强力的甲虫，有着红色的壳。可以以超快速移动，震撼大地！";
			break;
		case 214:
			txt = "强力的甲虫，有着金色的壳。没有什么是它的钳子夹不碎的！";
			break;
		case 215:
			txt = "强力的甲虫，有着蓝色的壳。可以摇晃屁股发出可怕的噪声！";
			break;
		case 216:
			txt = "一种柔软但多刺的虫子。喜欢降落到在树下待着的人身上。";
			break;
		case 217:
			txt = "少见的虫子，会吃别的虫子以及小动物。据说它们会与猎物的特征同化。";
			break;
		case 218:
			txt = "黄昏蝉喜欢坐在树上，尽力喊叫出声。它的声音很可怕！";
			break;
		case 219:
			txt = "有着超自然力量的美丽的虫子。有人相信触碰一只虫子就会被传送到异世界。";
			break;
		// Ids 240-258, and 280-303 further down, fall in the third rare-notice range in
		// SpawnItemSprite, 240-319.
		case 240:
			txt = "在镇子里到处都是的讨厌的杂草！在集市售卖，可以获得不少露珠。";
			break;
		case 241:
			txt = "鸡下的蛋。很好吃，当然拿去扔向不友善的人也是可以的。";
			break;
		case 242:
			txt = "很少见的金蛋，卖了可以赚不少露珠！";
			break;
		case 243:
			txt = "奶牛生产的营养美味的饮料。可以健骨！";
			break;
		case 244:
			txt = "少见的黄金奶！喝下去就会变得超强壮，甚至可以治病！";
			break;
		case 245:
			txt = "会发出恶臭的蘑菇。猪都可以找到。虽然带着一股恶臭，但是在医药上经常用到！";
			break;
		case 246:
			txt = "少见的黄金蘑菇，会发出甜气。是索伦的厨师都会向往的原料！";
			break;
		case 247:
			txt = "绵羊产出的柔软材料。很软，毛茸茸的！";
			break;
		case 248:
			txt = "一种稀有的金羊毛，用于高档服装。相当华丽！";
			break;
		case 249:
			txt = "睡莲漂浮在水面上。虫子和小动物喜欢来到睡莲上面。";
			break;
		case 250:
			txt = "像纯金一样闪闪发光的少见的青蛙。也许值一大把的露珠！";
			break;
		case 251:
			txt = "粉色花朵上的花瓣。它很精致，所以触摸它时一定要小心！";
			break;
		case 252:
			txt = "在河底发现的一种稀有水晶。里面好像有一只史前的虫子！";
			break;
		case 253:
			txt = "生长在潮湿地方的讨厌的植物群。毒性很强！";
			break;
		case 254:
			txt = "一种可爱的花，头部有许多小花。试着朝它吹一口！";
			break;
		case 255:
			txt = "从一棵很老的树上掉下来的老树叶。有着鲜艳的绿色。";
			break;
		case 256:
			txt = "橡子相当少见，在索伦的收藏家中非常受欢迎。我运气不错嘛！";
			break;
		case 257:
			txt = "黄金橡子是整个索伦最少见的物品！";
			break;
		case 258:
			txt = "一种罕见的心形草。找到一株就表明真爱已经比你想象中更近了！";
			break;
		case 280:
			txt = "在德卢卡的赌场中使用的货币。也许它可以帮我赢来很酷的奖品！";
			break;
		case 281:
			txt = "给出它是为了对作出英雄事迹的人表示感谢。似乎有地方可以转动……";
			break;
		case 282:
			txt = "家畜的食物。健康的动物可以产出很多可供我使用或出售的物品！";
			break;
		case 283:
			txt = "不知什么时候从天而降的少见的石头。它会发出灿烂的光芒！";
			break;
		case 284:
			txt = "这石头真是光滑。";
			break;
		case 285:
			txt = "这壳真是闪亮。";
			break;
		case 286:
			txt = "能在水中找到的星星。经常用作住家的装饰！";
			break;
		case 287:
			txt = "有着坚硬波浪状外壳的古生物。有时会产出作珠宝用的宝石！";
			break;
		case 288:
			txt = "无聊的小棍子。确实没有什么特别之处。也许是整个索伦最无聊的东西。";
			break;
		case 289:
			txt = "粘糊糊的污泥，可以溶穿砖块和木头！它根本就不该在这里出现的！";
			break;
		case 290:
			txt = "一颗罕见的带着美丽光芒的黑珍珠。很多收藏家趋之若鹜！";
			break;
		case 291:
			txt = "一种未发现的鸟身上的大羽毛。不知那只鸟长什么样？";
			break;
		case 292:
			txt = "一只精灵，能给遇到它的人带来好运。闪烁着黄色的亮光！";
			break;
		case 293:
			txt = "一只精灵，能给遇到它的人带来不幸。闪烁着紫色的亮光！";
			break;
		case 294:
			txt = "一种不知从何处来的奇怪物质。是被用作什么用途的呢？";
			break;
		case 295:
			txt = "极为少见的物品。我就知道！龙是真的存在过的！也许时至今日它们仍然存在……";
			break;
		case 296:
			txt = "在魔尘洞窟中发现的魔尘。经常用作机械的动力源！";
			break;
		case 297:
			txt = string.Empty;
			break;
		case 298:
			txt = string.Empty;
			break;
		case 299:
			txt = string.Empty;
			break;
		case 300:
			txt = "从索伦之上另一个漂浮大陆掉下来的神秘礼物。";
			break;
		case 301:
			txt = "这强力的水晶让整个索伦充满了魔法。每一个漂浮大陆都有一个！";
			break;
		case 302:
			txt = "卡中封印的神秘力量。有人认为这样的力量来自居于我们之下的世界……";
			break;
		case 303:
			txt = "下部世界的残片。去了那个世界的人没有一个再回来……";
			break;
		// Ids 320 and above lie outside every rare-notice range. A rare pickup with one of these
		// ids gets the sound and animation but no message.
		case 320:
			txt = "Golden Key";
			break;
		case 321:
			txt = "Laura's Notebook";
			break;
		case 322:
			txt = "Womper Whistle";
			break;
		}
		// This is the only return point, and no case throws or logs. A wrong id silently yields
		// empty text.
		return txt;
	}

	/// <summary>
	/// Returns the short description for an id, under a numbering that does not line up with
	/// GetMuseumDesc. Here the blocks start at 0, then every ten ids from 20 to 110, plus 140 and
	/// 141. The same id therefore yields different text in the two tables. Unlisted ids, including
	/// 120-139 and anything above 141, return the empty string.
	/// </summary>
	private string GetItemDesc(int id)
	{
		string txt = string.Empty;
		switch (id)
		{
		case 0:
			// The embedded \n\n splits this text into two paragraphs wherever it is rendered with
			// line breaks honoured.
			txt = "对任何镇子来说都很重要的基本建筑方块。\n\n草地可以用来提升地面，或者填补水坑。";
			break;
		case 1:
			txt = "用于在镇子内建造土路。";
			break;
		case 2:
			txt = "蔬菜可以在耕种土壤中生长。请不要在庄稼的上面或下面一格放置东西，否则庄稼不会生长！";
			break;
		case 3:
			txt = "石路";
			break;
		case 4:
			txt = "Stone";
			break;
		case 5:
			txt = "金属锭";
			break;
		case 6:
			txt = string.Empty;
			break;
		case 7:
			txt = string.Empty;
			break;
		case 8:
			txt = string.Empty;
			break;
		case 9:
			txt = string.Empty;
			break;
		case 10:
			txt = string.Empty;
			break;
		case 11:
			txt = string.Empty;
			break;
		case 12:
			txt = string.Empty;
			break;
		case 13:
			txt = string.Empty;
			break;
		case 14:
			txt = string.Empty;
			break;
		case 15:
			txt = string.Empty;
			break;
		case 16:
			txt = string.Empty;
			break;
		case 17:
			txt = string.Empty;
			break;
		case 18:
			txt = string.Empty;
			break;
		case 19:
			txt = string.Empty;
			break;
		case 20:
			txt = "基础的建筑材料，可以在伐木场作成木板。";
			break;
		case 21:
			txt = "不多见的建筑材料，可以在伐木场作成魔法木板。";
			break;
		case 22:
			txt = "少见的建筑材料，可以在伐木场作成黄金木板。";
			break;
		case 23:
			txt = string.Empty;
			break;
		case 24:
			txt = string.Empty;
			break;
		case 25:
			txt = string.Empty;
			break;
		case 26:
			txt = string.Empty;
			break;
		case 27:
			txt = string.Empty;
			break;
		case 28:
			txt = string.Empty;
			break;
		case 29:
			txt = string.Empty;
			break;
		case 30:
			// Ids 30-32, and 50-53 below, share one identical string, so a wording change must be
			// made in every copy.
			txt = "用于建造房屋与其他建筑。";
			break;
		case 31:
			txt = "用于建造房屋与其他建筑。";
			break;
		case 32:
			txt = "用于建造房屋与其他建筑。";
			break;
		case 33:
			txt = string.Empty;
			break;
		case 34:
			txt = string.Empty;
			break;
		case 35:
			txt = string.Empty;
			break;
		case 36:
			txt = string.Empty;
			break;
		case 37:
			txt = string.Empty;
			break;
		case 38:
			txt = string.Empty;
			break;
		case 39:
			txt = string.Empty;
			break;
		case 40:
			txt = "基础的建筑材料，可以在熔炼坩埚作成石砖。";
			break;
		case 41:
			txt = "基础的建筑材料，可以在熔炼坩埚作成铁锭。";
			break;
		case 42:
			txt = "基础的建筑材料，可以在熔炼坩埚作成孔雀石块。";
			break;
		case 43:
			txt = "基础的建筑材料，可以在熔炼坩埚作成金锭。";
			break;
		case 44:
			txt = string.Empty;
			break;
		case 45:
			txt = string.Empty;
			break;
		case 46:
			txt = string.Empty;
			break;
		case 47:
			txt = string.Empty;
			break;
		case 48:
			txt = string.Empty;
			break;
		case 49:
			txt = string.Empty;
			break;
		case 50:
			txt = "用于建造房屋与其他建筑。";
			break;
		case 51:
			txt = "用于建造房屋与其他建筑。";
			break;
		case 52:
			txt = "用于建造房屋与其他建筑。";
			break;
		case 53:
			txt = "用于建造房屋与其他建筑。";
			break;
		case 54:
			txt = string.Empty;
			break;
		case 55:
			txt = string.Empty;
			break;
		case 56:
			txt = string.Empty;
			break;
		case 57:
			txt = string.Empty;
			break;
		case 58:
			txt = string.Empty;
			break;
		case 59:
			txt = string.Empty;
			break;
		case 60:
			txt = "美味多汁的水果，在索伦常见。";
			break;
		case 61:
			txt = "小型的美味水果。很容易就会吃饱！";
			break;
		case 62:
			txt = "一种既甜又苦的大型水果。";
			break;
		case 63:
			txt = "Goldenbell";
			break;
		case 64:
			txt = "Dewberry";
			break;
		case 65:
			txt = "Goop Melon";
			break;
		case 66:
			txt = string.Empty;
			break;
		case 67:
			txt = string.Empty;
			break;
		case 68:
			txt = string.Empty;
			break;
		case 69:
			txt = string.Empty;
			break;
		case 70:
			txt = "农民眼中简单美味蔬菜的首选。";
			break;
		case 71:
			txt = "这种蔬菜松脆新鲜，可用于各种菜肴中。";
			break;
		case 72:
			txt = "Potato";
			break;
		case 73:
			txt = "Corn";
			break;
		case 74:
			txt = string.Empty;
			break;
		case 75:
			txt = string.Empty;
			break;
		case 76:
			txt = string.Empty;
			break;
		case 77:
			txt = string.Empty;
			break;
		case 78:
			txt = string.Empty;
			break;
		case 79:
			txt = string.Empty;
			break;
		case 80:
			txt = "常见的鱼，会大量行动，尤其是在春季时。";
			break;
		case 81:
			txt = "不常见的鱼，在春季可以在河流与池塘中找到。";
			break;
		case 82:
			txt = string.Empty;
			break;
		case 83:
			txt = string.Empty;
			break;
		case 84:
			txt = string.Empty;
			break;
		case 85:
			txt = string.Empty;
			break;
		case 86:
			txt = string.Empty;
			break;
		case 87:
			txt = string.Empty;
			break;
		case 88:
			txt = string.Empty;
			break;
		case 89:
			txt = string.Empty;
			break;
		case 90:
			txt = "传说只要碰到这种虫子就会遇上好运气。";
			break;
		case 91:
			txt = "一种很重的甲虫，会将自己卷成一个球，此时它将牢不可破。";
			break;
		case 92:
			txt = "一种凶狠的、极具攻击性的虫子。小心它的刺！";
			break;
		case 93:
			txt = "Dragonfly";
			break;
		case 94:
			txt = string.Empty;
			break;
		case 95:
			txt = string.Empty;
			break;
		case 96:
			txt = string.Empty;
			break;
		case 97:
			txt = string.Empty;
			break;
		case 98:
			txt = string.Empty;
			break;
		case 99:
			txt = string.Empty;
			break;
		case 100:
			txt = "在全镇不断地冒出来的讨厌的植物！还好，在集市上可以卖不少钱。戈哔喜欢吃它们！";
			break;
		case 101:
			txt = "从天而降的少见的原料。在集市上可以卖不少钱！";
			break;
		case 102:
			txt = "鸡蛋";
			break;
		case 103:
			txt = "Golden Egg";
			break;
		case 104:
			txt = "Milk";
			break;
		case 105:
			txt = string.Empty;
			break;
		case 106:
			txt = string.Empty;
			break;
		case 107:
			txt = string.Empty;
			break;
		case 108:
			txt = string.Empty;
			break;
		case 109:
			txt = string.Empty;
			break;
		case 110:
			txt = "Meteorite";
			break;
		case 111:
			txt = "Weeds";
			break;
		case 112:
			txt = string.Empty;
			break;
		case 113:
			txt = string.Empty;
			break;
		case 114:
			txt = string.Empty;
			break;
		case 115:
			txt = string.Empty;
			break;
		case 116:
			txt = string.Empty;
			break;
		case 117:
			txt = string.Empty;
			break;
		case 118:
			txt = string.Empty;
			break;
		case 119:
			txt = string.Empty;
			break;
		// The cases jump from 119 to 140, so ids 120-139 have no case and return the empty string.
		case 140:
			txt = "在港口城市德卢卡的很多商店都可以使用的少见的硬币。";
			break;
		case 141:
			txt = "勇气的证明。这张券可以在英雄之室交换道具。";
			break;
		}
		return txt;
	}

	/// <summary>
	/// Returns the sale price for an id. Its cases use the same block numbering as GetMuseumDesc
	/// (40, 60, 80 ... 280), not the one used by GetItemDesc. For example, ids 40-44 give 5, 10,
	/// 15, 20, 20. Ids 129 and 149 give 150, and 179 and 219 give 500.
	/// </summary>
	private int GetItemValue(int id)
	{
		// Default price for any id without a case. An id such as 0, 299 or 320 still sells for 5
		// rather than 0. Cases that also set 5 (40, 80, 120, 296) only restate this default.
		int val = 5;
		switch (id)
		{
		case 40:
			val = 5;
			break;
		case 41:
			val = 10;
			break;
		case 42:
			val = 15;
			break;
		case 43:
			val = 20;
			break;
		case 44:
			val = 20;
			break;
		case 60:
			val = 10;
			break;
		case 61:
			val = 20;
			break;
		case 62:
			val = 30;
			break;
		case 63:
			val = 40;
			break;
		case 64:
			val = 40;
			break;
		case 80:
			val = 5;
			break;
		case 81:
			val = 10;
			break;
		case 82:
			val = 15;
			break;
		case 83:
			val = 20;
			break;
		case 84:
			val = 20;
			break;
		case 100:
			val = 10;
			break;
		case 101:
			val = 20;
			break;
		case 102:
			val = 30;
			break;
		case 103:
			val = 40;
			break;
		case 104:
			val = 40;
			break;
		case 120:
			val = 5;
			break;
		case 121:
			val = 8;
			break;
		case 122:
			val = 10;
			break;
		case 123:
			val = 15;
			break;
		case 124:
			val = 9;
			break;
		case 125:
			val = 12;
			break;
		case 126:
			val = 14;
			break;
		case 127:
			val = 11;
			break;
		case 128:
			val = 13;
			break;
		case 129:
			val = 150;
			break;
		case 140:
			val = 6;
			break;
		case 141:
			val = 6;
			break;
		case 142:
			val = 8;
			break;
		case 143:
			val = 8;
			break;
		case 144:
			val = 10;
			break;
		case 145:
			val = 10;
			break;
		case 146:
			val = 12;
			break;
		case 147:
			val = 12;
			break;
		case 148:
			val = 12;
			break;
		case 149:
			val = 150;
			break;
		case 160:
			val = 20;
			break;
		case 161:
			val = 20;
			break;
		case 162:
			val = 20;
			break;
		case 163:
			val = 20;
			break;
		case 164:
			val = 50;
			break;
		case 165:
			val = 50;
			break;
		case 166:
			val = 50;
			break;
		case 167:
			val = 50;
			break;
		case 168:
			val = 150;
			break;
		case 169:
			val = 150;
			break;
		case 170:
			val = 150;
			break;
		case 171:
			val = 150;
			break;
		case 172:
			val = 150;
			break;
		case 173:
			val = 150;
			break;
		case 174:
			val = 150;
			break;
		case 175:
			val = 150;
			break;
		case 176:
			val = 150;
			break;
		case 177:
			val = 150;
			break;
		case 178:
			val = 150;
			break;
		case 179:
			val = 500;
			break;
		case 200:
			val = 20;
			break;
		case 201:
			val = 20;
			break;
		case 202:
			val = 20;
			break;
		case 203:
			val = 20;
			break;
		case 204:
			val = 50;
			break;
		case 205:
			val = 50;
			break;
		case 206:
			val = 50;
			break;
		case 207:
			val = 50;
			break;
		case 208:
			val = 150;
			break;
		case 209:
			val = 150;
			break;
		case 210:
			val = 150;
			break;
		case 211:
			val = 150;
			break;
		case 212:
			val = 150;
			break;
		case 213:
			val = 150;
			break;
		case 214:
			val = 150;
			break;
		case 215:
			val = 150;
			break;
		case 216:
			val = 150;
			break;
		case 217:
			val = 150;
			break;
		case 218:
			val = 150;
			break;
		case 219:
			val = 500;
			break;
		case 240:
			// This is the only price that depends on game state. It starts at 20 and adds 5 per
			// level in townWishLevel[4], so a level of 3 gives 20 + 15 = 35. The array needs at
			// least five entries, or this case throws IndexOutOfRangeException.
			val = 20 + townWishLevel[4] * 5;
			break;
		case 241:
			val = 15;
			break;
		case 242:
			val = 120;
			break;
		case 243:
			val = 15;
			break;
		case 244:
			val = 120;
			break;
		case 245:
			val = 15;
			break;
		case 246:
			val = 120;
			break;
		case 247:
			val = 15;
			break;
		case 248:
			val = 120;
			break;
		case 249:
			val = 50;
			break;
		case 250:
			val = 120;
			break;
		case 251:
			val = 50;
			break;
		case 252:
			val = 50;
			break;
		case 253:
			val = 50;
			break;
		case 254:
			val = 50;
			break;
		case 255:
			val = 50;
			break;
		case 256:
			val = 500;
			break;
		case 257:
			val = 1000;
			break;
		case 258:
			val = 60;
			break;
		case 280:
			val = 50;
			break;
		case 281:
			val = 50;
			break;
		case 282:
			val = 50;
			break;
		case 283:
			val = 80;
			break;
		case 284:
			val = 50;
			break;
		case 285:
			val = 50;
			break;
		case 286:
			val = 50;
			break;
		case 287:
			val = 50;
			break;
		case 288:
			val = 50;
			break;
		case 289:
			val = 50;
			break;
		case 290:
			val = 50;
			break;
		case 291:
			val = 50;
			break;
		case 292:
			val = 50;
			break;
		case 293:
			val = 50;
			break;
		case 294:
			val = 18;
			break;
		// Case order inside a switch does not matter, so 296 sitting before 295 changes nothing.
		// 296 returns 5 and 295 returns 500.
		case 296:
			val = 5;
			break;
		case 295:
			val = 500;
			break;
		case 297:
			val = 500;
			break;
		case 298:
			val = 500;
			break;
		}
		return val;
	}

	/// <summary>
	/// Shows a popup with any given sprite at a world position, using the same five-slot pool as
	/// SpawnItemSprite. The slot at curSpawnItem is moved, activated, given its animation and
	/// sprite, and then the index moves on.
	/// </summary>
	private void SpawnSprite(Sprite sp, Vector3 pos)
	{
		// Whatever the slot was showing is overwritten. With more than five popups in quick
		// succession, the oldest one jumps to the new position.
		spawnItem[curSpawnItem].transform.position = pos;
		spawnItem[curSpawnItem].SetActive(true);
		spawnItemSprite[curSpawnItem].GetComponent<Animation>().Play("spawnItem");
		spawnItemSprite[curSpawnItem].sprite = sp;
		curSpawnItem++;
		// Wraps after slot 4, so spawnItem and spawnItemSprite need at least five entries. For
		// example, index 4 becomes 5 and is then reset to 0.
		if (curSpawnItem >= 5)
		{
			curSpawnItem = 0;
		}
	}

	/// <summary>
	/// Uses the same slot handling as SpawnSprite, but picks the sprite from the item id. When the
	/// caller set isRare beforehand, it also plays a different animation and a sound and may post a
	/// notice.
	/// </summary>
	private void SpawnItemSprite(int id, Vector3 pos)
	{
		spawnItem[curSpawnItem].transform.position = pos;
		spawnItem[curSpawnItem].SetActive(true);
		// The rare branch picks its notice by id range: 160-199, 200-239 and 240-319 each get
		// their own message. Ids outside these ranges get only the spawnItem2 animation and the
		// sound.
		if (isRare)
		{
			if (id >= 160 && id < 200)
			{
				NotificationMessage("我抓到了一条罕见的鱼！");
			}
			else if (id >= 200 && id < 240)
			{
				NotificationMessage("我抓到了一只罕见的虫子！");
			}
			else if (id >= 240 && id < 320)
			{
				NotificationMessage("我找到了一件罕见的物品！");
			}
			// Clearing the flag here makes it one-shot. The next spawn counts as normal unless
			// isRare is set again.
			isRare = false;
			spawnItemSprite[curSpawnItem].GetComponent<Animation>().Play("spawnItem2");
			// PlayOneShot layers this sound over anything the audio source is already playing, at
			// the menu's effect volume.
			audio.PlayOneShot(rareSound, MenuScript.soundEffectsVolume);
		}
		else
		{
			spawnItemSprite[curSpawnItem].GetComponent<Animation>().Play("spawnItem");
		}
		// 9999 is handled as a special id that is not used as an index into itemSprite. Every
		// other id indexes that array directly, so it must be non-negative and below the array's
		// length.
		if (id == 9999)
		{
			spawnItemSprite[curSpawnItem].sprite = dewdropSprite;
		}
		else
		{
			spawnItemSprite[curSpawnItem].sprite = itemSprite[id];
		}
		curSpawnItem++;
		// Same wrap as in SpawnSprite. Both methods advance one shared counter, so mixed calls
		// take turns through the same five slots.
		if (curSpawnItem >= 5)
		{
			curSpawnItem = 0;
		}
	}

	/// <summary>
	/// Shows the pickup popup, then adds package.q of package.id through AddItem. The popup step
	/// runs first, so the isRare flag is read and cleared before the item is added.
	/// </summary>
	private void SpawnItem(PackageItem package)
	{
		SpawnItemSprite(package.id, package.pos);
		AddItem(package.id, package.q);
	}

	/// <summary>
	/// Maps a display slot index to a fixed world position. The six slots form three columns 0.2
	/// apart (x 164.5, 164.7, 164.9) and two rows: indices 0-2 at y 0.5 and 3-5 at y 0.3. For
	/// example, index 4 is the middle column of the lower row, giving (164.7, 0.3, 0.0003).
	/// </summary>
	private Vector3 GetDecorShopItemPos(int index)
	{
		// Any index outside 0-5 keeps this value. A bad index therefore places the item at the
		// origin instead of throwing.
		Vector3 pos = new Vector3(0f, 0f, 0f);
		switch (index)
		{
		case 0:
			// The upper row uses a larger z than the lower row (0.0005 against 0.0003), so the two
			// rows sit at different depths.
			pos = new Vector3(164.5f, 0.5f, 0.0005f);
			break;
		case 1:
			pos = new Vector3(164.7f, 0.5f, 0.0005f);
			break;
		case 2:
			pos = new Vector3(164.9f, 0.5f, 0.0005f);
			break;
		case 3:
			pos = new Vector3(164.5f, 0.3f, 0.0003f);
			break;
		case 4:
			pos = new Vector3(164.7f, 0.3f, 0.0003f);
			break;
		case 5:
			pos = new Vector3(164.9f, 0.3f, 0.0003f);
			break;
		}
		return pos;
	}
}
