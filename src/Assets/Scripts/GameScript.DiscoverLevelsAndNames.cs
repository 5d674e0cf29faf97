using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public partial class GameScript : MonoBehaviour {

	int GetBuildItemID (string name) {
		int built_level = 0;
		switch (name) {
			case "Dirt Road":
				built_level = 0;
				break;
			case "Tilled Soil":
				built_level = 1;
				break;
			case "Cobblestone Road":
				built_level = 2;
				break;
			case "Slimeapple Tree":
				built_level = 40;
				break;
			case "Plumberry Tree":
				built_level = 41;
				break;
			case "Peachot Tree":
				built_level = 42;
				break;
			case "Goldenbell Tree":
				built_level = 43;
				break;
			case "Sourpuck Tree":
				built_level = 44;
				break;
			case "Goop Tree":
				built_level = 45;
				break;
			case "Papayapa Tree":
				built_level = 46;
				break;
			case "Crescent Tree":
				built_level = 47;
				break;
			case "Ghost Tree":
				built_level = 48;
				break;
			case "Perfect Tree":
				built_level = 49;
				break;
			case "Tree Stump":
				built_level = 60;
				break;
			case "Magic Stump":
				built_level = 61;
				break;
			case "Golden Stump":
				built_level = 62;
				break;
			case "Stone Deposit":
				built_level = 63;
				break;
			case "Magicite Deposit":
				built_level = 64;
				break;
			case "Orichalcum Deposit":
				built_level = 65;
				break;
			case "Carrot":
				built_level = 80;
				break;
			case "Cabbage":
				built_level = 81;
				break;
			case "Potato":
				built_level = 82;
				break;
			case "Corn":
				built_level = 83;
				break;
			case "Motato":
				built_level = 84;
				break;
			case "Eggplant":
				built_level = 85;
				break;
			case "Onion":
				built_level = 86;
				break;
			case "Kacoomba":
				built_level = 87;
				break;
			case "Bloccoli":
				built_level = 88;
				break;
			case "Golden Carrot":
				built_level = 89;
				break;
			case "My House":
				built_level = 120;
				break;
			case "Willow's House":
				built_level = 121;
				break;
			case "Dalton's House":
				built_level = 122;
				break;
			case "Dudley's House":
				built_level = 123;
				break;
			case "Laura's House":
				built_level = 124;
				break;
			case "Bubsy's House":
				built_level = 125;
				break;
			case "Ash's House":
				built_level = 126;
				break;
			case "Lilith's House":
				built_level = 127;
				break;
			case "Zana's House":
				built_level = 128;
				break;
			case "Terric's House":
				built_level = 129;
				break;
			case "Mel's House":
				built_level = 130;
				break;
			case "Maximilian's House":
				built_level = 131;
				break;
			case "Iris's House":
				built_level = 132;
				break;
			case "Stranger's House":
				built_level = 133;
				break;
			case "Tavern":
				built_level = 160;
				break;
			case "Museum":
				built_level = 161;
				break;
			case "Lumber Mill":
				built_level = 162;
				break;
			case "My Office":
				built_level = 163;
				break;
			case "Marketplace":
				built_level = 164;
				break;
			case "General Shop":
				built_level = 165;
				break;
			case "Quarry":
				built_level = 166;
				break;
			case "Smelter":
				built_level = 167;
				break;
			case "Air Balloon Platform":
				built_level = 168;
				break;
			case "Coffee Shop":
				built_level = 169;
				break;
			case "Town Square":
				built_level = 170;
				break;
			case "Decor Shop":
				built_level = 171;
				break;
			case "Chicken Pasture":
				built_level = 172;
				break;
			case "Cow Pasture":
				built_level = 173;
				break;
			case "Pig Pasture":
				built_level = 174;
				break;
			case "Sheep Pasture":
				built_level = 175;
				break;
			case "Wood Fence":
				built_level = 200;
				break;
			case "Magic Fence":
				built_level = 201;
				break;
			case "Golden Fence":
				built_level = 202;
				break;
			case "Dark Fence":
				built_level = 203;
				break;
			case "Picket Fence":
				built_level = 204;
				break;
			case "Mailbox":
				built_level = 205;
				break;
			case "Well":
				built_level = 206;
				break;
			case "Calendar":
				built_level = 207;
				break;
			case "Quest Board":
				built_level = 208;
				break;
			case "Dew Orb":
				built_level = 209;
				break;
			case "Alm Totem":
				built_level = 210;
				break;
			case "Leif Totem":
				built_level = 211;
				break;
			case "Moonstone":
				built_level = 212;
				break;
			case "Sunstone":
				built_level = 213;
				break;
			case "White Lodestone":
				built_level = 214;
				break;
			case "Clover Statue":
				built_level = 220;
				break;
			case "Fossil Statue":
				built_level = 221;
				break;
			case "Log Statue":
				built_level = 222;
				break;
			case "Bee Statue":
				built_level = 223;
				break;
			case "Anchor Statue":
				built_level = 224;
				break;
			case "Carrot Statue":
				built_level = 225;
				break;
			case "Slimeapple Statue":
				built_level = 226;
				break;
			case "Hammer Statue":
				built_level = 227;
				break;
			case "Dewdrop Statue":
				built_level = 228;
				break;
			case "Monster Statue":
				built_level = 229;
				break;
			case "Plain Bed":
				built_level = 320;
				break;
			case "Leafy Bed":
				built_level = 321;
				break;
			case "Ocean Bed":
				built_level = 322;
				break;
			case "Wayfarer Bed":
				built_level = 323;
				break;
			case "Teacup Bed":
				built_level = 324;
				break;
			case "Vibrant Bed":
				built_level = 325;
				break;
			case "Furnace Bed":
				built_level = 326;
				break;
			case "Lightning Bed":
				built_level = 327;
				break;
			case "Moody Bed":
				built_level = 328;
				break;
			case "Knight's Bed":
				built_level = 329;
				break;
			case "Spirit Bed":
				built_level = 330;
				break;
			case "Airship Bed":
				built_level = 331;
				break;
			case "Fluffy Bed":
				built_level = 332;
				break;
			case "Dark Bed":
				built_level = 333;
				break;
			case "Traveler Bed":
				built_level = 340;
				break;
			case "Merchant Bed":
				built_level = 341;
				break;
			case "Heroic Bed":
				built_level = 342;
				break;
			case "Townsfolk Bed":
				built_level = 343;
				break;
			case "Researcher Bed":
				built_level = 344;
				break;
			case "Deciduous Bed":
				built_level = 345;
				break;
			case "Grotto Bed":
				built_level = 346;
				break;
			case "Affluent Bed":
				built_level = 347;
				break;
			case "Plain Table":
				built_level = 360;
				break;
			case "Dainty Table":
				built_level = 361;
				break;
			case "Cobalt Table":
				built_level = 362;
				break;
			case "Shanty Table":
				built_level = 363;
				break;
			case "Historian Table":
				built_level = 364;
				break;
			case "Birdnest Table":
				built_level = 365;
				break;
			case "Stone Table":
				built_level = 366;
				break;
			case "Wizard Table":
				built_level = 367;
				break;
			case "Modern Table":
				built_level = 368;
				break;
			case "Round Table":
				built_level = 369;
				break;
			case "Windswept Table":
				built_level = 370;
				break;
			case "Duel Table":
				built_level = 371;
				break;
			case "Princess Table":
				built_level = 372;
				break;
			case "Grayscale Table":
				built_level = 373;
				break;
			case "Traveler Table":
				built_level = 380;
				break;
			case "Merchant Table":
				built_level = 381;
				break;
			case "Heroic Table":
				built_level = 382;
				break;
			case "Townsfolk Table":
				built_level = 383;
				break;
			case "Researcher Table":
				built_level = 384;
				break;
			case "Deciduous Table":
				built_level = 385;
				break;
			case "Grotto Table":
				built_level = 386;
				break;
			case "Affluent Table":
				built_level = 387;
				break;
			case "Plain Chair":
				built_level = 400;
				break;
			case "Grand Oak Chair":
				built_level = 401;
				break;
			case "Adventurer's Chair":
				built_level = 402;
				break;
			case "Zen Chair":
				built_level = 403;
				break;
			case "Petal Chair":
				built_level = 404;
				break;
			case "Olive Chair":
				built_level = 405;
				break;
			case "Rocket Chair":
				built_level = 406;
				break;
			case "Lemon Chair":
				built_level = 407;
				break;
			case "Obsidian Chair":
				built_level = 408;
				break;
			case "Knight's Chair":
				built_level = 409;
				break;
			case "Creativity Chair":
				built_level = 410;
				break;
			case "Fireball Chair":
				built_level = 411;
				break;
			case "Cotton Candy Chair":
				built_level = 412;
				break;
			case "Grayscale Chair":
				built_level = 413;
				break;
			case "Traveler Chair":
				built_level = 420;
				break;
			case "Merchant Chair":
				built_level = 421;
				break;
			case "Heroic Chair":
				built_level = 422;
				break;
			case "Townsfolk Chair":
				built_level = 423;
				break;
			case "Researcher Chair":
				built_level = 424;
				break;
			case "Deciduous Chair":
				built_level = 425;
				break;
			case "Grotto Chair":
				built_level = 426;
				break;
			case "Affluent Chair":
				built_level = 427;
				break;
			case "Plain Lamp":
				built_level = 440;
				break;
			case "Rose Lamp":
				built_level = 441;
				break;
			case "Aqua Lamp":
				built_level = 442;
				break;
			case "Mahogany Lamp":
				built_level = 443;
				break;
			case "Candy Lamp":
				built_level = 444;
				break;
			case "Tranquil Lamp":
				built_level = 445;
				break;
			case "Lava Lamp":
				built_level = 446;
				break;
			case "Tower Lamp":
				built_level = 447;
				break;
			case "Tribal Lamp":
				built_level = 448;
				break;
			case "Heirloom Lamp":
				built_level = 449;
				break;
			case "Elegant Lamp":
				built_level = 450;
				break;
			case "Victory Lamp":
				built_level = 451;
				break;
			case "Bubblegum Lamp":
				built_level = 452;
				break;
			case "Monotone Lamp":
				built_level = 453;
				break;
			case "Traveler Lamp":
				built_level = 460;
				break;
			case "Merchant Lamp":
				built_level = 461;
				break;
			case "Heroic Lamp":
				built_level = 462;
				break;
			case "Townsfolk Lamp":
				built_level = 463;
				break;
			case "Researcher Lamp":
				built_level = 464;
				break;
			case "Deciduous Lamp":
				built_level = 465;
				break;
			case "Grotto Lamp":
				built_level = 466;
				break;
			case "Affluent Lamp":
				built_level = 467;
				break;
			case "Bookshelf":
				built_level = 480;
				break;
			case "Nightstand":
				built_level = 481;
				break;
			case "Dresser":
				built_level = 482;
				break;
			case "Desk":
				built_level = 483;
				break;
			case "Solemn Clock":
				built_level = 484;
				break;
			case "Alchemy Set":
				built_level = 485;
				break;
			case "Plant Research Set":
				built_level = 486;
				break;
			case "Fish Tank":
				built_level = 487;
				break;
			case "Toy Bear":
				built_level = 488;
				break;
			case "Slime Plush":
				built_level = 489;
				break;
			case "Onion Plush":
				built_level = 490;
				break;
			case "Desert Cactus":
				built_level = 491;
				break;
			case "Red Pansy":
				built_level = 492;
				break;
			case "Yellow Pansy":
				built_level = 493;
				break;
			case "Blue Pansy":
				built_level = 494;
				break;
			case "Obsidian Shrine":
				built_level = 495;
				break;
			case "Glamorous Mirror":
				built_level = 496;
				break;
			case "Stack of Donuts":
				built_level = 497;
				break;
			case "Golden Harp":
				built_level = 498;
				break;
			case "Little Sprout":
				built_level = 499;
				break;
			case "Kokonut Statue":
				built_level = 500;
				break;
			case "Odd Mask":
				built_level = 501;
				break;
			case "Paper Plane":
				built_level = 502;
				break;
			case "Weird Wardrobe":
				built_level = 503;
				break;
			case "Living Lamp":
				built_level = 504;
				break;
			case "Fancy Piano":
				built_level = 505;
				break;
			case "Hammock":
				built_level = 506;
				break;
			case "Deluca Circus Ball":
				built_level = 507;
				break;
			case "Glowing Rock":
				built_level = 508;
				break;
			case "Arts and Crafts":
				built_level = 509;
				break;
			case "Fire Chest":
				built_level = 510;
				break;
			case "Princess Wardrobe":
				built_level = 511;
				break;
			case "White Pillar":
				built_level = 512;
				break;
			case "Pet Cave Spider":
				built_level = 520;
				break;
			case "Mighty Ficus":
				built_level = 521;
				break;
			case "Sword of Legend":
				built_level = 522;
				break;
			case "Fisherman Trophy":
				built_level = 523;
				break;
			case "Dragon Egg":
				built_level = 524;
				break;
			case "Hot Tub":
				built_level = 525;
				break;
			case "Dumbbell":
				built_level = 526;
				break;
			case "Grandwizard Wand":
				built_level = 527;
				break;
			case "Celestial Slug":
				built_level = 528;
				break;
			case "House Crest":
				built_level = 529;
				break;
			case "Candy Case":
				built_level = 530;
				break;
			case "Epic Card Display":
				built_level = 531;
				break;
			case "Pink Orchid":
				built_level = 532;
				break;
			case "Dark Golem":
				built_level = 533;
				break;
			case "Crossroads Post":
				built_level = 540;
				break;
			case "Golden Dewdrop":
				built_level = 541;
				break;
			case "Suit of Armor":
				built_level = 542;
				break;
			case "Calm Bonsai":
				built_level = 543;
				break;
			case "Sparkly Geode":
				built_level = 544;
				break;
			case "Forest Fairy":
				built_level = 545;
				break;
			case "Sealed Dust":
				built_level = 546;
				break;
			case "Tree of Riches":
				built_level = 547;
				break;
			case "Dark Orchid":
				built_level = 560;
				break;
			case "Wamagotchi":
				built_level = 561;
				break;
			case "Purple Bookshelf":
				built_level = 562;
				break;
			case "Spirit Saxophone":
				built_level = 563;
				break;
			case "Beachy Sunset":
				built_level = 600;
				break;
			case "Blossoming Tulips":
				built_level = 601;
				break;
			case "Scroll of Victory":
				built_level = 602;
				break;
			case "Fisherman's Tale":
				built_level = 603;
				break;
			case "Solemn Map":
				built_level = 604;
				break;
			case "Abstract Art":
				built_level = 605;
				break;
			case "Ore Guide":
				built_level = 606;
				break;
			case "Magic Spell":
				built_level = 607;
				break;
			case "Peaceful Sky":
				built_level = 608;
				break;
			case "Pillar of Light":
				built_level = 609;
				break;
			case "Cute Rabbit":
				built_level = 610;
				break;
			case "Fire Tarott Card":
				built_level = 611;
				break;
			case "Cherry Blossom":
				built_level = 612;
				break;
			case "Weird Hieroglyph":
				built_level = 620;
				break;
			case "Chicken Lord":
				built_level = 621;
				break;
			case "Sassy Cow":
				built_level = 622;
				break;
			case "Pondering Piggy":
				built_level = 623;
				break;
			case "Fluffy Sheep":
				built_level = 624;
				break;
			case "Wizard Statue":
				built_level = 640;
				break;
			case "Cleric Statue":
				built_level = 641;
				break;
			case "Frog Statue":
				built_level = 642;
				break;
			case "Abyssal Shroomcap":
				built_level = 643;
				break;
			case "Heart Shroomcap":
				built_level = 644;
				break;
			case "Golden Shroomcap":
				built_level = 645;
				break;
			case "Blue Lily":
				built_level = 646;
				break;
			case "Red Lily":
				built_level = 647;
				break;
			case "Yellow Lily":
				built_level = 648;
				break;
			case "Treasure Chest":
				built_level = 649;
				break;
			case "Barrel":
				built_level = 650;
				break;
			case "Crate":
				built_level = 651;
				break;
			case "Dew Palm":
				built_level = 680;
				break;
			case "Goldfern":
				built_level = 681;
				break;
			case "Blue Corral":
				built_level = 682;
				break;
			case "Red Corral":
				built_level = 683;
				break;
			case "Square Hedge":
				built_level = 684;
				break;
			case "Round Hedge":
				built_level = 685;
				break;
		}
		return built_level;
	}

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
		return house_id;
	}

	
	string GetBuildItemUnlockDesc (int id) {
		return string.Empty;
	}

	string GetItemNamePlural(int id) {
		string name = GetItemName(id);
		if (((id >= 60 && id < 80) || (id >= 100 && id < 240)) && !name.EndsWith("fish") && !name.EndsWith("s") && !name.EndsWith(")")) {
			name = name + "s";
		}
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
		return s;
	}

	string GetTarottMonsterHint (int id) {
		string s = string.Empty;
		switch(id) {
			case 1: s = "Maximilian might give me this card one day..."; break;
			case 2: s = "This card can be found deep within the Dust Caverns..."; break;
			case 3: s = string.Empty; break;
			case 4: s = "A Phoenix perches on a tree every 10th day of Summer."; break;
			case 5: s = "Wyvern"; break;
			case 6: s = "Basilisk"; break;
			case 7: s = "Djinn"; break;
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
	
	string GetItemName (int id) {
		string s = string.Empty;
		switch(id) {
			case 0: s = "草皮"; break;
			case 1: s = "Dirt"; break;
			case 2: s = "Tilled Soil"; break;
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
			case 320: s = "Golden Key"; break;
			case 321: s = "Laura's Notebook"; break;
			case 322: s = "Womper Whistle"; break;
		}
		return s;
	}
}
