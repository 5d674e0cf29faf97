/*
 * Converts between display names and numeric IDs for the game: build-item names become build IDs,
 * building names become house numbers, and item IDs, card-monster IDs and hint IDs become English
 * text. Each lookup is a self-contained switch that holds no state. An unmatched input falls back
 * to 0 or an empty string, so the caller cannot tell it apart from a real entry numbered 0 or an
 * entry whose text is empty. GetItemNamePlural is the only method that calls another: it takes
 * GetItemName's text and pluralises it based on the ID range. Build IDs, house numbers and item
 * IDs are three separate numberings, so an ID from one table must not be passed to another.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public partial class GameScript : MonoBehaviour {

	/// <summary>
	/// Returns the build ID for an exact display name. IDs come in numbered blocks with gaps
	/// between them, and each block groups one kind of placeable thing. Any name not listed,
	/// including a null or a different spelling or case, leaves id at its initial 0, which is also
	/// the ID of "Dirt Road".
	/// </summary>
	int GetBuildItemID (string name) {
		int id = 0;
		// A C# string switch uses ordinal, case-sensitive equality, so "dirt road" or a name with
		// trailing spaces matches no case.
		switch (name) {
			// Ground tiles occupy IDs 0–2. The item table numbers them differently: "Tilled Soil"
			// is build ID 1 here but item ID 2 in GetItemName.
			case "Dirt Road":
				id = 0;
				break;
			case "Tilled Soil":
				id = 1;
				break;
			case "Cobblestone Road":
				id = 2;
				break;
			// The trees take IDs 40–49, and each lines up with its fruit in GetItemName at the
			// build ID plus 80. For example, "Goop Tree" 45 matches "Goop Melon" 125, and "Perfect
			// Tree" 49 matches "Perfect Slimeapple" 129.
			case "Slimeapple Tree":
				id = 40;
				break;
			case "Plumberry Tree":
				id = 41;
				break;
			case "Peachot Tree":
				id = 42;
				break;
			case "Goldenbell Tree":
				id = 43;
				break;
			case "Sourpuck Tree":
				id = 44;
				break;
			case "Goop Tree":
				id = 45;
				break;
			case "Papayapa Tree":
				id = 46;
				break;
			case "Crescent Tree":
				id = 47;
				break;
			case "Ghost Tree":
				id = 48;
				break;
			case "Perfect Tree":
				id = 49;
				break;
			// Stumps and deposits use 60–65, which leaves 66–79 free in this block.
			case "Tree Stump":
				id = 60;
				break;
			case "Magic Stump":
				id = 61;
				break;
			case "Golden Stump":
				id = 62;
				break;
			case "Stone Deposit":
				id = 63;
				break;
			case "Magicite Deposit":
				id = 64;
				break;
			case "Orichalcum Deposit":
				id = 65;
				break;
			// Crops use 80–89. Each one matches the item with the same name in GetItemName at the
			// build ID plus 60; for example, "Carrot" is build 80 and item 140.
			case "Carrot":
				id = 80;
				break;
			case "Cabbage":
				id = 81;
				break;
			case "Potato":
				id = 82;
				break;
			case "Corn":
				id = 83;
				break;
			case "Motato":
				id = 84;
				break;
			case "Eggplant":
				id = 85;
				break;
			case "Onion":
				id = 86;
				break;
			case "Kacoomba":
				id = 87;
				break;
			case "Bloccoli":
				id = 88;
				break;
			case "Golden Carrot":
				id = 89;
				break;
			// House build IDs run from 120 to 133 and equal 120 plus the house number from
			// GetHouseNum. For example, "My House" is 120 and 0, and "Stranger's House" is 133 and
			// 13.
			case "My House":
				id = 120;
				break;
			case "Willow's House":
				id = 121;
				break;
			case "Dalton's House":
				id = 122;
				break;
			case "Dudley's House":
				id = 123;
				break;
			case "Laura's House":
				id = 124;
				break;
			case "Bubsy's House":
				id = 125;
				break;
			case "Ash's House":
				id = 126;
				break;
			case "Lilith's House":
				id = 127;
				break;
			case "Zana's House":
				id = 128;
				break;
			case "Terric's House":
				id = 129;
				break;
			case "Mel's House":
				id = 130;
				break;
			case "Maximilian's House":
				id = 131;
				break;
			case "Iris's House":
				id = 132;
				break;
			case "Stranger's House":
				id = 133;
				break;
			// Town buildings run from 160 to 175 and equal 140 plus the house number from
			// GetHouseNum. For example, "Tavern" is build 160 and house 20, and "Sheep Pasture" is
			// 175 and 35.
			case "Tavern":
				id = 160;
				break;
			case "Museum":
				id = 161;
				break;
			case "Lumber Mill":
				id = 162;
				break;
			case "My Office":
				id = 163;
				break;
			case "Marketplace":
				id = 164;
				break;
			case "General Shop":
				id = 165;
				break;
			case "Quarry":
				id = 166;
				break;
			case "Smelter":
				id = 167;
				break;
			case "Air Balloon Platform":
				id = 168;
				break;
			case "Coffee Shop":
				id = 169;
				break;
			case "Town Square":
				id = 170;
				break;
			case "Decor Shop":
				id = 171;
				break;
			case "Chicken Pasture":
				id = 172;
				break;
			case "Cow Pasture":
				id = 173;
				break;
			case "Pig Pasture":
				id = 174;
				break;
			case "Sheep Pasture":
				id = 175;
				break;
			// Fences start at 200 and continue without a gap through the other outdoor fixtures up
			// to 214, followed by a separate statue run at 220–229.
			case "Wood Fence":
				id = 200;
				break;
			case "Magic Fence":
				id = 201;
				break;
			case "Golden Fence":
				id = 202;
				break;
			case "Dark Fence":
				id = 203;
				break;
			case "Picket Fence":
				id = 204;
				break;
			case "Mailbox":
				id = 205;
				break;
			case "Well":
				id = 206;
				break;
			case "Calendar":
				id = 207;
				break;
			case "Quest Board":
				id = 208;
				break;
			case "Dew Orb":
				id = 209;
				break;
			case "Alm Totem":
				id = 210;
				break;
			case "Leif Totem":
				id = 211;
				break;
			case "Moonstone":
				id = 212;
				break;
			case "Sunstone":
				id = 213;
				break;
			case "White Lodestone":
				id = 214;
				break;
			// Statues fill 220–229 exactly. The next run starts at 320, so 230–319 has no entries
			// in this table.
			case "Clover Statue":
				id = 220;
				break;
			case "Fossil Statue":
				id = 221;
				break;
			case "Log Statue":
				id = 222;
				break;
			case "Bee Statue":
				id = 223;
				break;
			case "Anchor Statue":
				id = 224;
				break;
			case "Carrot Statue":
				id = 225;
				break;
			case "Slimeapple Statue":
				id = 226;
				break;
			case "Hammer Statue":
				id = 227;
				break;
			case "Dewdrop Statue":
				id = 228;
				break;
			case "Monster Statue":
				id = 229;
				break;
			// Beds, tables, chairs and lamps each take two runs. The first starts at 320, 360, 400
			// or 440 and holds up to 14 themed pieces. The second starts 20 higher and holds eight
			// pieces, whose prefixes always come in the same order: Traveler, Merchant, Heroic,
			// Townsfolk, Researcher, Deciduous, Grotto, Affluent. For example, "Heroic Chair" is
			// 420 + 2 = 422.
			case "Plain Bed":
				id = 320;
				break;
			case "Leafy Bed":
				id = 321;
				break;
			case "Ocean Bed":
				id = 322;
				break;
			case "Wayfarer Bed":
				id = 323;
				break;
			case "Teacup Bed":
				id = 324;
				break;
			case "Vibrant Bed":
				id = 325;
				break;
			case "Furnace Bed":
				id = 326;
				break;
			case "Lightning Bed":
				id = 327;
				break;
			case "Moody Bed":
				id = 328;
				break;
			case "Knight's Bed":
				id = 329;
				break;
			case "Spirit Bed":
				id = 330;
				break;
			case "Airship Bed":
				id = 331;
				break;
			case "Fluffy Bed":
				id = 332;
				break;
			case "Dark Bed":
				id = 333;
				break;
			case "Traveler Bed":
				id = 340;
				break;
			case "Merchant Bed":
				id = 341;
				break;
			case "Heroic Bed":
				id = 342;
				break;
			case "Townsfolk Bed":
				id = 343;
				break;
			case "Researcher Bed":
				id = 344;
				break;
			case "Deciduous Bed":
				id = 345;
				break;
			case "Grotto Bed":
				id = 346;
				break;
			case "Affluent Bed":
				id = 347;
				break;
			case "Plain Table":
				id = 360;
				break;
			case "Dainty Table":
				id = 361;
				break;
			case "Cobalt Table":
				id = 362;
				break;
			case "Shanty Table":
				id = 363;
				break;
			case "Historian Table":
				id = 364;
				break;
			case "Birdnest Table":
				id = 365;
				break;
			case "Stone Table":
				id = 366;
				break;
			case "Wizard Table":
				id = 367;
				break;
			case "Modern Table":
				id = 368;
				break;
			case "Round Table":
				id = 369;
				break;
			case "Windswept Table":
				id = 370;
				break;
			case "Duel Table":
				id = 371;
				break;
			case "Princess Table":
				id = 372;
				break;
			case "Grayscale Table":
				id = 373;
				break;
			case "Traveler Table":
				id = 380;
				break;
			case "Merchant Table":
				id = 381;
				break;
			case "Heroic Table":
				id = 382;
				break;
			case "Townsfolk Table":
				id = 383;
				break;
			case "Researcher Table":
				id = 384;
				break;
			case "Deciduous Table":
				id = 385;
				break;
			case "Grotto Table":
				id = 386;
				break;
			case "Affluent Table":
				id = 387;
				break;
			case "Plain Chair":
				id = 400;
				break;
			case "Grand Oak Chair":
				id = 401;
				break;
			case "Adventurer's Chair":
				id = 402;
				break;
			case "Zen Chair":
				id = 403;
				break;
			case "Petal Chair":
				id = 404;
				break;
			case "Olive Chair":
				id = 405;
				break;
			case "Rocket Chair":
				id = 406;
				break;
			case "Lemon Chair":
				id = 407;
				break;
			case "Obsidian Chair":
				id = 408;
				break;
			case "Knight's Chair":
				id = 409;
				break;
			case "Creativity Chair":
				id = 410;
				break;
			case "Fireball Chair":
				id = 411;
				break;
			case "Cotton Candy Chair":
				id = 412;
				break;
			case "Grayscale Chair":
				id = 413;
				break;
			case "Traveler Chair":
				id = 420;
				break;
			case "Merchant Chair":
				id = 421;
				break;
			case "Heroic Chair":
				id = 422;
				break;
			case "Townsfolk Chair":
				id = 423;
				break;
			case "Researcher Chair":
				id = 424;
				break;
			case "Deciduous Chair":
				id = 425;
				break;
			case "Grotto Chair":
				id = 426;
				break;
			case "Affluent Chair":
				id = 427;
				break;
			case "Plain Lamp":
				id = 440;
				break;
			case "Rose Lamp":
				id = 441;
				break;
			case "Aqua Lamp":
				id = 442;
				break;
			case "Mahogany Lamp":
				id = 443;
				break;
			case "Candy Lamp":
				id = 444;
				break;
			case "Tranquil Lamp":
				id = 445;
				break;
			case "Lava Lamp":
				id = 446;
				break;
			case "Tower Lamp":
				id = 447;
				break;
			case "Tribal Lamp":
				id = 448;
				break;
			case "Heirloom Lamp":
				id = 449;
				break;
			case "Elegant Lamp":
				id = 450;
				break;
			case "Victory Lamp":
				id = 451;
				break;
			case "Bubblegum Lamp":
				id = 452;
				break;
			case "Monotone Lamp":
				id = 453;
				break;
			case "Traveler Lamp":
				id = 460;
				break;
			case "Merchant Lamp":
				id = 461;
				break;
			case "Heroic Lamp":
				id = 462;
				break;
			case "Townsfolk Lamp":
				id = 463;
				break;
			case "Researcher Lamp":
				id = 464;
				break;
			case "Deciduous Lamp":
				id = 465;
				break;
			case "Grotto Lamp":
				id = 466;
				break;
			case "Affluent Lamp":
				id = 467;
				break;
			// Miscellaneous furniture is split into four runs: 480–512, 520–533, 540–547 and
			// 560–563.
			case "Bookshelf":
				id = 480;
				break;
			case "Nightstand":
				id = 481;
				break;
			case "Dresser":
				id = 482;
				break;
			case "Desk":
				id = 483;
				break;
			case "Solemn Clock":
				id = 484;
				break;
			case "Alchemy Set":
				id = 485;
				break;
			case "Plant Research Set":
				id = 486;
				break;
			case "Fish Tank":
				id = 487;
				break;
			case "Toy Bear":
				id = 488;
				break;
			case "Slime Plush":
				id = 489;
				break;
			case "Onion Plush":
				id = 490;
				break;
			case "Desert Cactus":
				id = 491;
				break;
			case "Red Pansy":
				id = 492;
				break;
			case "Yellow Pansy":
				id = 493;
				break;
			case "Blue Pansy":
				id = 494;
				break;
			case "Obsidian Shrine":
				id = 495;
				break;
			case "Glamorous Mirror":
				id = 496;
				break;
			case "Stack of Donuts":
				id = 497;
				break;
			case "Golden Harp":
				id = 498;
				break;
			case "Little Sprout":
				id = 499;
				break;
			case "Kokonut Statue":
				id = 500;
				break;
			case "Odd Mask":
				id = 501;
				break;
			case "Paper Plane":
				id = 502;
				break;
			case "Weird Wardrobe":
				id = 503;
				break;
			case "Living Lamp":
				id = 504;
				break;
			case "Fancy Piano":
				id = 505;
				break;
			case "Hammock":
				id = 506;
				break;
			case "Deluca Circus Ball":
				id = 507;
				break;
			case "Glowing Rock":
				id = 508;
				break;
			case "Arts and Crafts":
				id = 509;
				break;
			case "Fire Chest":
				id = 510;
				break;
			case "Princess Wardrobe":
				id = 511;
				break;
			case "White Pillar":
				id = 512;
				break;
			case "Pet Cave Spider":
				id = 520;
				break;
			case "Mighty Ficus":
				id = 521;
				break;
			case "Sword of Legend":
				id = 522;
				break;
			case "Fisherman Trophy":
				id = 523;
				break;
			case "Dragon Egg":
				id = 524;
				break;
			case "Hot Tub":
				id = 525;
				break;
			case "Dumbbell":
				id = 526;
				break;
			case "Grandwizard Wand":
				id = 527;
				break;
			case "Celestial Slug":
				id = 528;
				break;
			case "House Crest":
				id = 529;
				break;
			case "Candy Case":
				id = 530;
				break;
			case "Epic Card Display":
				id = 531;
				break;
			case "Pink Orchid":
				id = 532;
				break;
			case "Dark Golem":
				id = 533;
				break;
			case "Crossroads Post":
				id = 540;
				break;
			case "Golden Dewdrop":
				id = 541;
				break;
			case "Suit of Armor":
				id = 542;
				break;
			case "Calm Bonsai":
				id = 543;
				break;
			case "Sparkly Geode":
				id = 544;
				break;
			case "Forest Fairy":
				id = 545;
				break;
			case "Sealed Dust":
				id = 546;
				break;
			case "Tree of Riches":
				id = 547;
				break;
			case "Dark Orchid":
				id = 560;
				break;
			case "Wamagotchi":
				id = 561;
				break;
			case "Purple Bookshelf":
				id = 562;
				break;
			case "Spirit Saxophone":
				id = 563;
				break;
			// Wall-art style pieces follow in two runs, 600–612 and 620–624.
			case "Beachy Sunset":
				id = 600;
				break;
			case "Blossoming Tulips":
				id = 601;
				break;
			case "Scroll of Victory":
				id = 602;
				break;
			case "Fisherman's Tale":
				id = 603;
				break;
			case "Solemn Map":
				id = 604;
				break;
			case "Abstract Art":
				id = 605;
				break;
			case "Ore Guide":
				id = 606;
				break;
			case "Magic Spell":
				id = 607;
				break;
			case "Peaceful Sky":
				id = 608;
				break;
			case "Pillar of Light":
				id = 609;
				break;
			case "Cute Rabbit":
				id = 610;
				break;
			case "Fire Tarott Card":
				id = 611;
				break;
			case "Cherry Blossom":
				id = 612;
				break;
			case "Weird Hieroglyph":
				id = 620;
				break;
			case "Chicken Lord":
				id = 621;
				break;
			case "Sassy Cow":
				id = 622;
				break;
			case "Pondering Piggy":
				id = 623;
				break;
			case "Fluffy Sheep":
				id = 624;
				break;
			// The final runs are 640–651 and 680–685. "Round Hedge" at 685 is the highest build ID
			// this method returns.
			case "Wizard Statue":
				id = 640;
				break;
			case "Cleric Statue":
				id = 641;
				break;
			case "Frog Statue":
				id = 642;
				break;
			case "Abyssal Shroomcap":
				id = 643;
				break;
			case "Heart Shroomcap":
				id = 644;
				break;
			case "Golden Shroomcap":
				id = 645;
				break;
			case "Blue Lily":
				id = 646;
				break;
			case "Red Lily":
				id = 647;
				break;
			case "Yellow Lily":
				id = 648;
				break;
			case "Treasure Chest":
				id = 649;
				break;
			case "Barrel":
				id = 650;
				break;
			case "Crate":
				id = 651;
				break;
			case "Dew Palm":
				id = 680;
				break;
			case "Goldfern":
				id = 681;
				break;
			case "Blue Corral":
				id = 682;
				break;
			case "Red Corral":
				id = 683;
				break;
			case "Square Hedge":
				id = 684;
				break;
			case "Round Hedge":
				id = 685;
				break;
		}
		// Returns 0 for any name no case matched, which is the same value that "Dirt Road"
		// produces.
		return id;
	}

	/// <summary>
	/// Maps a building's display name to its house number. The numbering keeps residences at 0–13
	/// and town buildings at 20–35, matching the build IDs 120–133 and 160–175 minus 120 and 140
	/// respectively. An unknown name returns 0, the same value as "My House".
	/// </summary>
	int GetHouseNum (string s) {
		int house_id = 0;
		switch (s) {
			case "My House":
				house_id = 0;
				break;
			case "Willow's House":
				house_id = 1;
				break;
			case "Dalton's House":
				house_id = 2;
				break;
			case "Dudley's House":
				house_id = 3;
				break;
			case "Laura's House":
				house_id = 4;
				break;
			case "Bubsy's House":
				house_id = 5;
				break;
			case "Ash's House":
				house_id = 6;
				break;
			case "Lilith's House":
				house_id = 7;
				break;
			case "Zana's House":
				house_id = 8;
				break;
			case "Terric's House":
				house_id = 9;
				break;
			case "Mel's House":
				house_id = 10;
				break;
			case "Maximilian's House":
				house_id = 11;
				break;
			case "Iris's House":
				house_id = 12;
				break;
			case "Stranger's House":
				house_id = 13;
				break;
			case "Tavern":
				house_id = 20;
				break;
			case "Museum":
				house_id = 21;
				break;
			case "Lumber Mill":
				house_id = 22;
				break;
			case "My Office":
				house_id = 23;
				break;
			case "Marketplace":
				house_id = 24;
				break;
			case "General Shop":
				house_id = 25;
				break;
			case "Quarry":
				house_id = 26;
				break;
			case "Smelter":
				house_id = 27;
				break;
			case "Air Balloon Platform":
				house_id = 28;
				break;
			case "Coffee Shop":
				house_id = 29;
				break;
			case "Town Square":
				house_id = 30;
				break;
			case "Decor Shop":
				house_id = 31;
				break;
			case "Chicken Pasture":
				house_id = 32;
				break;
			case "Cow Pasture":
				house_id = 33;
				break;
			case "Pig Pasture":
				house_id = 34;
				break;
			case "Sheep Pasture":
				house_id = 35;
				break;
			// These four names get numbers 40–43 here, but none of them has a case in
			// GetBuildItemID, which returns 0 for them.
			case "Casino":
				house_id = 40;
				break;
			case "Pet Rescue":
				house_id = 41;
				break;
			case "Card Shop":
				house_id = 42;
				break;
			case "Auction House":
				house_id = 43;
				break;
		}
		// A name no case matched leaves house_id at its initial 0.
		return house_id;
	}

	
	/// <summary>
	/// Returns an empty string for every id; the argument is never read.
	/// </summary>
	string GetBuildItemUnlockDesc (int id) {
		return string.Empty;
	}

	/// <summary>
	/// Builds a plural display name from GetItemName in two stages. An "s" is appended only inside
	/// chosen ID ranges, and then four IDs receive fixed irregular plurals that overwrite the first
	/// stage's result.
	/// </summary>
	string GetItemNamePlural(int id) {
		string name = GetItemName(id);
		// Only IDs 60–79 and 100–239 are candidates for the suffix, which covers planks, bricks,
		// fruit, crops, fish and bugs. Names ending in "fish", "s" or ")" stay as they are.
		// Traces: 161 "Trout" becomes "Trouts"; 173 "Cuttlefish" is unchanged; 168 "Gemfish
		// (Sapphire)" is unchanged; 215 "Blue Hercules" is unchanged. An ID of 80 ("Stone") or 240
		// ("Weeds") is outside both ranges and returns exactly as GetItemName gave it.
		if (((id >= 60 && id < 80) || (id >= 100 && id < 240)) && !name.EndsWith("fish") && !name.EndsWith("s") && !name.EndsWith(")")) {
			name = name + "s";
		}
		// This check runs after the suffix step and replaces its output. For example, 121 first
		// becomes "Plumberrys" and is then overwritten; 142 is overwritten from "Potatos". The
		// check does not depend on the range test, so an irregular plural added here applies even
		// to an ID outside the suffix ranges.
		if (id == 121) {
			name = "Plumberries"; //Fix pluralization
		} else if (id == 142) {
			name = "Potatoes"; //Fix pluralization
		} else if (id == 200) {
			name = "Flutterflies"; //Fix pluralization
		} else if (id == 208) {
			name = "Emperorflies"; //Fix pluralization
		}
		return name;
	}

	/// <summary>
	/// Returns the monster name for a card ID from 1 to 24. Any other ID, including 0, returns an
	/// empty string.
	/// </summary>
	string GetTarottMonsterName (int id) {
		string s = string.Empty;
		switch(id) {
			case 1: s = "Salamander"; break;
			case 2: s = "Wisp"; break;
			case 3: s = "Pyro"; break;
			case 4: s = "Phoenix"; break;
			case 5: s = "Wyvern"; break;
			case 6: s = "Basilisk"; break;
			case 7: s = "Djinn"; break;
			case 8: s = "Dragon King"; break;
			case 9: s = "Slime"; break;
			case 10: s = "Toad"; break;
			case 11: s = "Snail"; break;
			case 12: s = "Kraken"; break;
			case 13: s = "Warlock"; break;
			case 14: s = "Phantom"; break;
			case 15: s = "Myrmidon"; break;
			case 16: s = "Leviathan"; break;
			case 17: s = "Golem"; break;
			case 18: s = "Cactus"; break;
			case 19: s = "Griffin"; break;
			case 20: s = "Guardian"; break;
			case 21: s = "Titan"; break;
			case 22: s = "Cyclops"; break;
			case 23: s = "Turtle"; break;
			case 24: s = "Fenrir"; break;
		}
		// An ID outside 1–24 returns the empty string it started with.
		return s;
	}

	/// <summary>
	/// Returns hint text for the same card IDs as GetTarottMonsterName, 1–24, and an empty string
	/// for any other ID. Only IDs 1, 2 and 4 return full sentences; the remaining non-empty entries
	/// are single words.
	/// </summary>
	string GetTarottMonsterHint (int id) {
		string s = string.Empty;
		switch(id) {
			case 1: s = "Maximilian might give me this card one day..."; break;
			case 2: s = "This card can be found deep within the Dust Caverns..."; break;
			// ID 3 is set to empty on purpose, so its result is identical to an out-of-range ID
			// and a caller cannot tell the two cases apart.
			case 3: s = string.Empty; break;
			case 4: s = "A Phoenix perches on a tree every 10th day of Summer."; break;
			case 5: s = "Wyvern"; break;
			case 6: s = "Basilisk"; break;
			case 7: s = "Djinn"; break;
			// For IDs 8, 19 and 23 the hint word differs from the name that GetTarottMonsterName
			// returns for the same ID. For the other single-word hints, the hint equals the name.
			case 8: s = "Ryvenrath"; break;
			case 9: s = "Slime"; break;
			case 10: s = "Toad"; break;
			case 11: s = "Snail"; break;
			case 12: s = "Kraken"; break;
			case 13: s = "Warlock"; break;
			case 14: s = "Phantom"; break;
			case 15: s = "Myrmidon"; break;
			case 16: s = "Leviathan"; break;
			case 17: s = "Golem"; break;
			case 18: s = "Cactus"; break;
			case 19: s = "Tyrannox"; break;
			case 20: s = "Guardian"; break;
			case 21: s = "Titan"; break;
			case 22: s = "Cyclops"; break;
			case 23: s = "Zaratan"; break;
			case 24: s = "Fenrir"; break;
		}
		return s;
	}
	
	/// <summary>
	/// Returns the English display name for an item ID. Any ID without a case, such as 20–39 or
	/// anything above 322, returns an empty string, and so do the explicit empty cases.
	/// GetItemNamePlural builds its plurals from this result.
	/// </summary>
	string GetItemName (int id) {
		string s = string.Empty;
		// IDs come in blocks that begin on multiples of 20. Some blocks stop after a handful of
		// names and pad the rest of their ten slots with explicit empty cases, while others fill
		// all 20 slots.
		switch(id) {
			case 0: s = "草皮"; break;
			case 1: s = "Dirt"; break;
			case 2: s = "Tilled Soil"; break;
			// Explicit empty cases return the same value as the default path, so a listed but
			// empty ID and an unlisted ID look alike to callers.
			case 3: s = string.Empty; break;
			case 4: s = string.Empty; break;
			case 5: s = string.Empty; break;
			case 6: s = string.Empty; break;
			case 7: s = string.Empty; break;
			case 8: s = string.Empty; break;
			case 9: s = string.Empty; break;
			case 10: s = string.Empty; break;
			case 11: s = string.Empty; break;
			case 12: s = string.Empty; break;
			case 13: s = string.Empty; break;
			case 14: s = string.Empty; break;
			case 15: s = string.Empty; break;
			case 16: s = string.Empty; break;
			case 17: s = string.Empty; break;
			case 18: s = string.Empty; break;
			case 19: s = string.Empty; break;

			// Wood types use 40–44 and planks use 60–64, followed by raw ores at 80–84 and bricks
			// and orbs at 100–104. Each of these blocks has names only in its first five slots.
			case 40: s = "Wood"; break;
			case 41: s = "Magicwood"; break;
			case 42: s = "Goldenwood"; break;
			case 43: s = "Almwood"; break;
			case 44: s = "Leifwood"; break;
			case 45: s = string.Empty; break;
			case 46: s = string.Empty; break;
			case 47: s = string.Empty; break;
			case 48: s = string.Empty; break;
			case 49: s = string.Empty; break;

			// Planks fall inside the 60–79 plural range, so "Wooden Plank" becomes "Wooden Planks"
			// in GetItemNamePlural. The ores at 80–84 fall outside that range and stay singular.
			case 60: s = "Wooden Plank"; break;
			case 61: s = "Fancy Plank"; break;
			case 62: s = "Perfect Plank"; break;
			case 63: s = "Dusk Plank"; break;
			case 64: s = "Dawn Plank"; break;
			case 65: s = string.Empty; break;
			case 66: s = string.Empty; break;
			case 67: s = string.Empty; break;
			case 68: s = string.Empty; break;
			case 69: s = string.Empty; break;

			case 80: s = "Stone"; break;
			case 81: s = "Magicite"; break;
			case 82: s = "Orichalcum"; break;
			case 83: s = "Wyvernite"; break;
			case 84: s = "Dragalium"; break;
			case 85: s = string.Empty; break;
			case 86: s = string.Empty; break;
			case 87: s = string.Empty; break;
			case 88: s = string.Empty; break;
			case 89: s = string.Empty; break;

			case 100: s = "Plain Brick"; break;
			case 101: s = "Fancy Brick"; break;
			case 102: s = "Perfect Brick"; break;
			case 103: s = "Moonlight Orb"; break;
			case 104: s = "Sunlight Orb"; break;
			case 105: s = string.Empty; break;
			case 106: s = string.Empty; break;
			case 107: s = string.Empty; break;
			case 108: s = string.Empty; break;
			case 109: s = string.Empty; break;
			
			// Fruit at 120–129 lines up with the tree build IDs 40–49 plus 80, and ID 121 receives
			// a fixed irregular plural.
			case 120: s = "Slimeapple"; break;
			case 121: s = "Plumberry"; break;
			case 122: s = "Peachot"; break;
			case 123: s = "Goldenbell"; break;
			case 124: s = "Sourpuck"; break;
			case 125: s = "Goop Melon"; break;
			case 126: s = "Papayapa"; break;
			case 127: s = "Crescent Moon"; break;
			case 128: s = "Ghost Fruit"; break;
			case 129: s = "Perfect Slimeapple"; break;

			// Crops at 140–149 line up with the crop build IDs 80–89 plus 60, and ID 142 receives
			// a fixed irregular plural.
			case 140: s = "Carrot"; break;
			case 141: s = "Cabbage"; break;
			case 142: s = "Potato"; break;
			case 143: s = "Corn"; break;
			case 144: s = "Motato"; break;
			case 145: s = "Eggplant"; break;
			case 146: s = "Onion"; break;
			case 147: s = "Kacoomba"; break;
			case 148: s = "Bloccoli"; break;
			case 149: s = "Golden Carrot"; break;

			// Fish fill 160–179 completely. In GetItemNamePlural, the "fish" and ")" endings leave
			// "Cuttlefish", "Rockfish" and all four "Gemfish (…)" names unchanged, while names
			// like "Cod" become "Cods".
			case 160: s = "Minnow"; break;
			case 161: s = "Trout"; break;
			case 162: s = "Fire Carp"; break;
			case 163: s = "Plum Loach"; break;
			case 164: s = "Tetra"; break;
			case 165: s = "Gobblenook"; break;
			case 166: s = "Cod"; break;
			case 167: s = "Spikey Barb"; break;
			case 168: s = "Gemfish (Sapphire)"; break;
			case 169: s = "Gemfish (Peridot)"; break;
			case 170: s = "Gemfish (Ruby)"; break;
			case 171: s = "Gemfish (Amethyst)"; break;
			case 172: s = "Leviath"; break;
			case 173: s = "Cuttlefish"; break;
			case 174: s = "Octopoot"; break;
			case 175: s = "Giant Laserfin"; break;
			case 176: s = "Golden Tuna"; break;
			case 177: s = "Rockfish"; break;
			case 178: s = "Sea Slug"; break;
			case 179: s = "Pleurodon"; break;

			// Bugs fill 200–219. IDs 200 and 208 get irregular plurals, "Blue Hercules" already
			// ends in "s" and stays unchanged, and the rest receive "s".
			case 200: s = "Flutterfly"; break;
			case 201: s = "Swallowtail"; break;
			case 202: s = "Monarch"; break;
			case 203: s = "Nightwing"; break;
			case 204: s = "Dragonwasp"; break;
			case 205: s = "Ladybug"; break;
			case 206: s = "Mighty Moth"; break;
			case 207: s = "Shell Beetle"; break;
			case 208: s = "Emperorfly"; break;
			case 209: s = "Chimaera"; break;
			case 210: s = "Kaiser"; break;
			case 211: s = "Glasswing"; break;
			case 212: s = "Leaf Stag"; break;
			case 213: s = "Red Goliath"; break;
			case 214: s = "Golden Titan"; break;
			case 215: s = "Blue Hercules"; break;
			case 216: s = "Pricklypillar"; break;
			case 217: s = "Wyvernfly"; break;
			case 218: s = "Dusk Cicada"; break;
			case 219: s = "Queen Lycaeides"; break;

			// Gathered goods use 240–258. This is just above the 100–239 plural range, so their
			// names, such as "Egg", come back unchanged from GetItemNamePlural.
			case 240: s = "Weeds"; break;
			case 241: s = "Egg"; break;
			case 242: s = "Golden Egg"; break;
			case 243: s = "Milk"; break;
			case 244: s = "Golden Milk"; break;
			case 245: s = "Shroom"; break;
			case 246: s = "Golden Shroom"; break;
			case 247: s = "Fleece"; break;
			case 248: s = "Golden Fleece"; break;
			case 249: s = "Lily Pad"; break;
			case 250: s = "Golden Frog"; break;
			case 251: s = "Floating Petal"; break;
			case 252: s = "River Crystal"; break;
			case 253: s = "Cavern Wart"; break;
			case 254: s = "Dandelion"; break;
			case 255: s = "Old Leaf"; break;
			case 256: s = "Acorn"; break;
			case 257: s = "Golden Acorn"; break;
			case 258: s = "Heart Clover"; break;

			// Special items run from 280 to 303. ID 299 is empty, so the run breaks there.
			case 280: s = "Deluca Coin"; break;
			case 281: s = "Heroic Merit"; break;
			case 282: s = "Animal Food"; break;
			case 283: s = "Meteorite"; break;
			case 284: s = "Smooth Rock"; break;
			case 285: s = "Shiny Shell"; break;
			case 286: s = "Sea Star"; break;
			case 287: s = "Ancient Isopod"; break;
			case 288: s = "Twig"; break;
			case 289: s = "Purple Sludge"; break;
			case 290: s = "Black Pearl"; break;
			case 291: s = "Large Feather"; break;
			case 292: s = "Light Fairy"; break;
			case 293: s = "Wicked Fairy"; break;
			case 294: s = "Dark Matter"; break;
			case 295: s = "Dragon Fossil"; break;
			case 296: s = "Dust"; break;
			case 297: s = "Soul Ribbon"; break;
			case 298: s = "Nature Ribbon"; break;
			case 299: s = string.Empty; break;
			case 300: s = "Moon Present"; break;
			case 301: s = "Solemn Crystal"; break;
			case 302: s = "Supreme Wizard"; break;
			case 303: s = "World Fragment"; break;
			// Key items use 320–322. "Womper Whistle" at 322 is the highest ID with a name.
			case 320: s = "Golden Key"; break;
			case 321: s = "Laura's Notebook"; break;
			case 322: s = "Womper Whistle"; break;
		}
		// Returns the empty string for any ID that matched no case.
		return s;
	}
}
