/*
 * Handles what happens after the player chops, mines, picks fruit, harvests crops, catches bugs or
 * fishes. It also runs the timed net and rod animations and a three-slot passive bonus tracker.
 * Each success method may grant daily EXP, always grants hobby EXP, and places a drop 0.1 units
 * past the player in facingDir. It then spawns and adds an item, and updates personal goals, hobby
 * quests and a per-activity counter. Bug and fish ids come from GetBugReward and GetFishReward,
 * which roll against curLocation and season and may set the shared isRare flag. Passive bonuses
 * live in passiveBonusArray: AddPassiveBonus fills a free slot, CheckToTriggerPassiveBonuses
 * advances matching slots, and RefreshPassiveBonuses expires slots and redraws their bars.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Tilemaps;

public partial class GameScript : MonoBehaviour
{
/// <summary>
/// Hobby id 2 is used throughout for EXP, goals and quests, and the normal drop is item 40 + tier.
/// </summary>
private void ChopWoodSuccess(int tier)
{
		// Random.Range(0,100) returns 0–99, so "< 5" is a 5 in 100 chance. That roll skips the
		// daily EXP only when toolLevel[2] is above 1; otherwise 2 daily EXP is always added.
		if (toolLevel[2] > 1 && Random.Range(0, 100) < 5)
		{}
		else
			AddDayEXP(2);
			
		// The drop point starts as a copy of the player position. facingDir 0, 1 and 2 shift it by
		// -y, -x and +y; any other value takes the final +x branch.
		Vector3 pos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
		if (facingDir == 0)
		{
			pos.y -= 0.1f;
		}
		else if (facingDir == 1)
		{
			pos.x -= 0.1f;		
		}
		else if (facingDir == 2)
		{
			pos.y += 0.1f;
		}
		else
		{
			pos.x += 0.1f;
		}
		
		// Random.Range(0,300) == 0 is a 1 in 300 roll. It replaces the normal drop entirely and
		// grants a flat 10 hobby EXP instead of the tier-based amount.
		if (Random.Range(0, 300) == 0)
		{
				isRare = true;
				AddEXP(2, 10);
				
				// Only tier 2 yields 257 here; every other tier, including 0 and 4, yields 256.
				if (tier == 2)
				{
					SpawnItemSprite(257, pos);
					AddItem(257, 1);
				}
				else
				{
					SpawnItemSprite(256, pos);
					AddItem(256, 1);
				}
			
		}
		else
		{
			SpawnItemSprite(40 + tier, pos);
		
			// On event 2 a second item, 294, is shown 0.01 units down-left of the first so the two
			// sprites do not sit exactly on each other.
			if (GetTodaysEvent() == 2)
			{
			
				SpawnItemSprite(294, new Vector3(pos.x-0.01f, pos.y-0.01f, pos.z-0.00001f));
				// The array overload adds both items in one call, one of each.
				AddItem(new int[2]{40 + tier,294}, new int[2]{1,1});
				if (tier == 4)
					tier = 3;		//cannot add stars for diamond bundles, but can when showing them
				// The clamp runs after the item id is built, so tier 4 still drops item 44 but
				// grants 4 EXP, the same as tier 3.
				AddEXP(2, tier + 1);
			
			}	
			else
			{
				AddItem(40 + tier, 1);
				if (tier == 4)
					tier = 3;		//cannot add stars for diamond bundles, but can when showing them
				AddEXP(2, tier + 1);
			}
			
		}
				
		
		
		// Goal, quest and counter updates run for rare and normal drops alike.
		AddToPersonalGoals("Hobby_Perform", 2);
		CheckQuestHobby(2);
		
		treesChopped++;
		AdjacentElevationCheck();
}

/// <summary>
/// Same flow as chopping, but with hobby id 1, toolLevel[1], normal items 80 + tier and an extra
/// tier 99 case.
/// </summary>
private void MineSuccess(int tier)
{
		if (toolLevel[1] > 1 && Random.Range(0, 100) < 5)
		{}
		else
			AddDayEXP(2);
			
		Vector3 pos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
		if (facingDir == 0)
		{
			pos.y -= 0.1f;
		}
		else if (facingDir == 1)
		{
			pos.x -= 0.1f;		
		}
		else if (facingDir == 2)
		{
			pos.y += 0.1f;
		}
		else
		{
			pos.x += 0.1f;
		}
		
		// The 1 in 300 rare roll is tested before the tier 99 check, so even a tier 99 node can
		// give item 295 instead of 296.
		if (Random.Range(0, 300) == 0)
		{
				isRare = true;
				AddEXP(1, 10);
					SpawnItemSprite(295, pos);
					AddItem(295, 1);
		}
		else if (tier == 99)			//mother shell
		{
				SpawnItemSprite(296, pos);
				int rngMother = 1;
				// Element [0] of the result is the upgrade level of structure 51. At level 3 or
				// higher the tier 99 drop adds 2 of item 296 instead of 1, though only one sprite
				// is spawned.
				int[] upgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[51]);
				if (upgrade[0] >= 3)		//bonus mother shell
					rngMother = 2;
				AddItem(296, rngMother);
				AddEXP (1, 1);
		}
		else
		{
			SpawnItemSprite(80 + tier, pos);
		
			if (GetTodaysEvent() == 2)
			{
			
				// The extra event item is offset 0.02 here, twice the offset used when chopping.
				SpawnItemSprite(294, new Vector3(pos.x-0.02f, pos.y-0.02f, pos.z-0.00001f));
				AddItem(new int[2]{80 + tier,294}, new int[2]{1,1});
				if (tier == 4)
					tier = 3;		//cannot add stars for diamond bundles, but can when showing them
				AddEXP(1, tier + 1);
			
			}	
			else
			{
				AddItem(80 + tier, 1);
				if (tier == 4)
					tier = 3;		//cannot add stars for diamond bundles, but can when showing them
				AddEXP(1, tier + 1);
			}
		}
		
		
		AddToPersonalGoals("Hobby_Perform", 1);
		CheckQuestHobby(1);
		oresMined++;
		AdjacentElevationCheck();
}

/// <summary>
/// Hobby id 0 with items 120 + tier. The daily EXP skip chance is 10 in 100 when toolLevel[0] is
/// above 1.
/// </summary>
private void PickFruitSuccess(int tier)
{
		if (toolLevel[0] > 1 && Random.Range(0, 100) < 10)
		{}
		else
			AddDayEXP(2);

		// Hobby EXP is tier + 1 with no clamp and is granted before any drop is rolled.
		AddEXP(0, tier + 1);
		Vector3 pos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
		
			// townWishLevel[50] acts as a chance in tenths. For example, a value of 3 gives a
			// bonus on rolls 0–2 (3 in 10), and 10 or more always gives one. The bonus item is
			// added without a sprite and uses the tier before the mythic swap below.
			if (Random.Range(0,10) < townWishLevel[50])
			{
				audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
				BonusItemText();
				AddItem(120 + tier, 1);
			}
		
		if (facingDir == 0)
		{
			pos.y -= 0.1f;
		}
		else if (facingDir == 1)
		{
			pos.x -= 0.1f;		
		}
		else if (facingDir == 2)
		{
			pos.y += 0.1f;
		}
		else
		{
			pos.x += 0.1f;
		}
		AddToPersonalGoals("Hobby_Perform", 0);	//pick fruits
		// An extra goal is counted only while hangingOut is set.
		if (hangingOut)
						AddToPersonalGoals ("PickFruit_Townsfolk");		//quest
		CheckQuestHobby(0);
		// The swap needs tier 0, discoverLevel[226] equal to 2 and a 1 in 75 roll. It turns the
		// drop into item 129 (120 + 9).
		if (tier == 0 && discoverLevel[226] == 2 && Random.Range(0,75)==0)		//mythicfruit
			{
				isRare = true;
				tier = 9;
			}
		SpawnItemSprite(120 + tier, pos);
		AddItem(120 + tier, 1);
		itemsGathered++;
		AdjacentElevationCheck();
}

/// <summary>
/// Harvest path with hobby id 5, items 140 + tier, toolLevel[0] for the skip chance and
/// townWishLevel[51] for the bonus.
/// </summary>
private void PickCropSuccess(int tier)
{
		if (toolLevel[0] > 1 && Random.Range(0, 100) < 10)
		{}
		else
			AddDayEXP(2);
		// Event 1 doubles harvest EXP; for example, tier 2 gives 6 instead of 3.
		if (GetTodaysEvent() == 1)
			AddEXP(5, (tier + 1) * 2);
		else
			AddEXP(5, tier + 1);
	
		Vector3 pos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
		
		
			if (Random.Range(0,10) < townWishLevel[51])
			{
				audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
				BonusItemText();
				AddItem(140 + tier, 1);
			}
		
			
		
		if (facingDir == 0)
		{
			pos.y -= 0.1f;
		}
		else if (facingDir == 1)
		{
			pos.x -= 0.1f;		
		}
		else if (facingDir == 2)
		{
			pos.y += 0.1f;
		}
		else
		{
			pos.x += 0.1f;
		}
		AddToPersonalGoals("Hobby_Perform", 5);	//harvest
		CheckQuestHobby(5);
		// Mirrors the fruit swap but checks discoverLevel[225], so the result is item 149.
		if (tier == 0 && discoverLevel[225] == 2 && Random.Range(0,75)==0)			//mythicveg
			{
				isRare = true;
				tier = 9;
			}
		SpawnItemSprite(140 + tier, pos);
		AddItem(140 + tier, 1);
		cropsHarvested++;	
		AdjacentElevationCheck();
		AdjacentElevationCheck();
		AdjacentElevationCheck();
}

/// <summary>
/// Hobby id 3. A catch gives 4 daily EXP (unless the toolLevel[3] roll skips it) and a flat 3 hobby
/// EXP, with no tier.
/// </summary>
private void CatchBugSuccess()
{
		if (toolLevel[3] > 1 && Random.Range(0, 100) < 10)
		{}
		else
			AddDayEXP(4);
		AddEXP(3, 3);
		Vector3 pos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
		if (facingDir == 0)
		{
			pos.y -= 0.1f;
		}
		else if (facingDir == 1)
		{
			pos.x -= 0.1f;		
		}
		else if (facingDir == 2)
		{
			pos.y += 0.1f;
		}
		else
		{
			pos.x += 0.1f;
		}
		AddToPersonalGoals("Hobby_Perform", 3);	//catch bugs
		CheckQuestHobby(3);
		
		// The bonus roll reuses the same rolled bug id, so a bonus gives a second copy of that
		// bug.
		int bug = GetBugReward();		
			if (Random.Range(0,10) < townWishLevel[53])
			{
				audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
				BonusItemText();
				AddItem(bug, 1);
			}

		interacting = false;
		SpawnItemSprite(bug, pos);
		AddItem(bug, 1);
		bugsCaught++;
}

/// <summary>
/// Hobby id 4 with the same shape as bug catching, using toolLevel[4] and townWishLevel[52].
/// </summary>
private void CatchFishSuccess()
{		if (toolLevel[4] > 1 && Random.Range(0, 100) < 10)
		{}
		else
			AddDayEXP(4);
		
		AddEXP (4, 3);
		
		Vector3 pos = new Vector3(playerTransform.position.x, playerTransform.position.y, playerTransform.position.z);
		if (facingDir == 0)
		{
			pos.y -= 0.1f;
		}
		else if (facingDir == 1)
		{
			pos.x -= 0.1f;		
		}
		else if (facingDir == 2)
		{
			pos.y += 0.1f;
		}
		else
		{
			pos.x += 0.1f;
		}
		AddToPersonalGoals("Hobby_Perform", 4);	//catch fish
		CheckQuestHobby(4);
		// The fish is rolled after goals and quests are updated, and the roll may set isRare.
		int fish = GetFishReward();
		
		
			if (Random.Range(0,10) < townWishLevel[52])
			{
				audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
				BonusItemText();
				AddItem(fish, 1);
			}
		
		SpawnItemSprite(fish, pos);
		AddItem(fish, 1);
		fishCaught++;
}


/// <summary>
/// Returns 160 whenever curLocation matches none of the four branches or season is outside 0–3.
/// </summary>
private int GetFishReward()
{
	int fish = 160;
	// rng2 spans 0–119. When discoverLevel[224] is 2 it spans -3–116, so the "< 1" band grows from
	// 1 to 4 values out of 120, while the "< 10" band for values 1–9 keeps its 9.
	int rng2 = Random.Range(0, 120);
	if (discoverLevel[224] == 2)
		rng2 -= 3;
	
	if (curLocation == "Town")
	{
		// A 1 in 5 roll picks the small-catch table, which never sets isRare. Unshifted, rng2
		// gives 60, 35 and 25 values to the three picks; shifted, it gives 63, 35 and 22.
		if (Random.Range(0,5)==0)
		{
			if (rng2 < 60)
				fish = 249;		//tiny fish
			else if (rng2 < 95)
				fish = 284;		//tiny plower
			else
				fish = 250;		//tiny snail
		}
		else
		{
				// This method only ever sets isRare to true and never clears it.
				if (rng2 < 1)
					isRare = true;
				// Each season picks from a rare, uncommon and common id in steps of one per
				// season. For example, season 2 with rng2 = 5 returns 166.
				switch (season)
				{
				
				  case 0:
					if (rng2 < 1) {
						fish = 168;
					}
					else if (rng2 < 10) {
						fish = 164;
					}
					else {
						fish = 160;
					}
					break;
						
				  case 1:
					if (rng2 < 1) {
						fish = 169;
					}
					else if (rng2 < 10) {
						fish = 165;
					}
					else {
						fish = 161;
					}
					break;
						
				  case 2:
					if (rng2 < 1) {
						fish = 170;
					}
					else if (rng2 < 10) {
						fish = 166;
					}
					else {
						fish = 162;
					}
					break;
						
				  case 3:
					if (rng2 < 1) {
						fish = 171;
					}
					else if (rng2 < 10) {
						fish = 167;
					}
					else {
						fish = 163;
					}
					break;
					
				  default:
					break;
				}
		}
	}
	else if (curLocation == "Deluca")
	{
		if (Random.Range(0,5)==0)
		{
			if (rng2 < 60)
				fish = 285;		//deep tiny fish
			else if (rng2 < 95)
				fish = 286;		//deep tiny plower
			else
				fish = 287;		//deep tiny snail
		}
		else
		{
				if (rng2 < 1)
					isRare = true;
					
			// Deluca shares the uncommon and common ids of Town but uses rare ids 176–179.
			switch (season)
			{
			  case 0:
					if (rng2 < 1) {
						fish = 176;
					}
					else if (rng2 < 10) {
						fish = 164;
					}
					else {
						fish = 160;
					}
					break;
					
				case 1:
					if (rng2 < 1) {
						fish = 177;
					}
					else if (rng2 < 10) {
						fish = 165;
					}
					else {
						fish = 161;
					}
					break;
					
				case 2:
					if (rng2 < 1) {
						fish = 178;	//frog
					}
					else if (rng2 < 10) {
						fish = 166;		//flower fin
					}
					else {
						fish = 162;		//splashy carp
					}
					break;
					
				case 3:
					if (rng2 < 1) {
						fish = 179;	//palette
					}
					else if (rng2 < 10) {
						fish = 167;		//blowfish
					}
					else {
						fish = 163;		//marlin
					}
					break;
					
					default:
					break;
			}
			
		}
	}
	else if (curLocation == "Endless Forest")
	{
		if (Random.Range(0,5)==0)
		{
			if (rng2 < 60)
				fish = 288;		//mushroom tiny fish
			else if (rng2 < 95)
				fish = 251;		//mushroom tiny plower
			else
				fish = 252;		//mushroom tiny snail
		}
		else
		{
				if (rng2 < 1)
					isRare = true;
			// The Endless Forest seasonal table returns exactly the same ids as the one in Town.
			switch (season)
			{
			  case 0:
					if (rng2 < 1) {
						fish = 168;
					}
					else if (rng2 < 10) {
						fish = 164;
					}
					else {
						fish = 160;
					}
					break;
						
				  case 1:
					if (rng2 < 1) {
						fish = 169;
					}
					else if (rng2 < 10) {
						fish = 165;
					}
					else {
						fish = 161;
					}
					break;
						
				  case 2:
					if (rng2 < 1) {
						fish = 170;
					}
					else if (rng2 < 10) {
						fish = 166;
					}
					else {
						fish = 162;
					}
					break;
						
				  case 3:
					if (rng2 < 1) {
						fish = 171;
					}
					else if (rng2 < 10) {
						fish = 167;
					}
					else {
						fish = 163;
					}
					break;
					
				  default:
					break;
			}
		}
	}
	else if (curLocation == "Dust Cavern")
	{
		if (Random.Range(0,5)==0)
		{
			if (rng2 < 60)
				fish = 253;		//candy tiny plower
			else if (rng2 < 95)
				fish = 289;		//candy tiny fish
			else
				fish = 290;		//candy tiny snail
		}
		else
		{
				if (rng2 < 1)
					isRare = true;
			// Dust Cavern uses rare ids 172–175 with the shared uncommon and common ids.
			switch (season)
			{
			  case 0:
					if (rng2 < 1) {
						fish = 172;
					}
					else if (rng2 < 10) {
						fish = 164;
					}
					else {
						fish = 160;
					}
					break;
						
				  case 1:
					if (rng2 < 1) {
						fish = 173;
					}
					else if (rng2 < 10) {
						fish = 165;
					}
					else {
						fish = 161;
					}
					break;
						
				  case 2:
					if (rng2 < 1) {
						fish = 174;
					}
					else if (rng2 < 10) {
						fish = 166;
					}
					else {
						fish = 162;
					}
					break;
						
				  case 3:
					if (rng2 < 1) {
						fish = 175;
					}
					else if (rng2 < 10) {
						fish = 167;
					}
					else {
						fish = 163;
					}
					break;
					
				  default:
					break;
			}
		}
			
		
	}
	return fish;
}

/// <summary>
/// Returns 200 when no location or season matches. rng2 is shifted by 3 when discoverLevel[223] is
/// 2, just as in GetFishReward.
/// </summary>
private int GetBugReward()
{
	int bug = 200;
	int rng2 = Random.Range(0, 120);
	if (discoverLevel[223] == 2)
		rng2 -= 3;
	if (curLocation == "Town")
	{
						// The 1 in 5 small-catch pick splits at 90: 90 of 120 values give 291
						// unshifted, and 93 do when shifted.
						if (Random.Range(0,5)==0)
						{
							if (rng2 < 90)
								bug = 291;		//tiny bee
							else
								bug = 254;		//tiny jelly
						}
						else
						{
							
							// In Town the seasonal rare band returns ids 208–211 without setting
							// isRare.
							switch (season)
							{
							  case 0:
									if (rng2 < 1) {
										bug = 208;
									}
									else if (rng2 < 10) {
										bug = 204;
									}
									else {
										bug = 200;
									}
									break;
									
								case 1:
									if (rng2 < 1) {
										bug = 209;
									}
									else if (rng2 < 10) {
										bug = 205;
									}
									else {
										bug = 201;
									}
									break;
									
								case 2:
									if (rng2 < 1) {
										bug = 210;
									}
									else if (rng2 < 10) {
										bug = 206;
									}
									else {
										bug = 202;
									}
									break;
									
								case 3:
									if (rng2 < 1) {
										bug = 211;
									}
									else if (rng2 < 10) {
										bug = 207;
									}
									else {
										bug = 203;
									}
									break;
									
								  default:
									break;
							}
						}
					}
					else if (curLocation == "Deluca")
					{
						
					// Deluca has no small-catch roll, so every catch comes from this seasonal
					// table, which has the same ids as Town.
					switch (season)
					{
					  case 0:
							if (rng2 < 1) {
								bug = 208;
							}
							else if (rng2 < 10) {
								bug = 204;
							}
							else {
								bug = 200;
							}
							break;
							
						case 1:
							if (rng2 < 1) {
								bug = 209;
							}
							else if (rng2 < 10) {
								bug = 205;
							}
							else {
								bug = 201;
							}
							break;
							
						case 2:
							if (rng2 < 1) {
								bug = 210;
							}
							else if (rng2 < 10) {
								bug = 206;
							}
							else {
								bug = 202;
							}
							break;
							
						case 3:
							if (rng2 < 1) {
								bug = 211;
							}
							else if (rng2 < 10) {
								bug = 207;

							}
							else {
								bug = 203;
							}
							break;
							
						  default:
							break;
					}
					}
					else if (curLocation == "Endless Forest")
					{
						if (Random.Range(0,5)==0)
						{
							if (rng2 < 90)
								bug = 255;		//moth
							else
								bug = 292;		//tiny flutter
						}
						else
						{
							if (rng2 < 1)
								isRare = true;
					// Endless Forest marks rare catches and uses rare ids 212–215.
					switch (season)
					{
					  case 0:
							if (rng2 < 1) {
								bug = 212;
							}
							else if (rng2 < 10) {
								bug = 204;
							}
							else {
								bug = 200;
							}
							break;
						case 1:
							if (rng2 < 1) {
								bug = 213;
							}
							else if (rng2 < 10) {
								bug = 205;
							}
							else {
								bug = 201;
							}
							break;
							
						case 2:
							if (rng2 < 1) {
								bug = 214;
							}
							else if (rng2 < 10) {
								bug = 206;
							}
							else {
								bug = 202;
							}
							break;
							
						case 3:
							if (rng2 < 1) {
								bug = 215;
							}
							else if (rng2 < 10) {
								bug = 207;
							}
							else {
								bug = 203;
							}
							break;
							
						  default:
							break;
					}
				}
				
					}
					else if (curLocation == "Dust Cavern")
					{
						if (Random.Range(0,5)==0)
						{
							if (rng2 < 90)
								bug = 294;		//clamberfly
							else
								bug = 293;		//wisp
						}
						else
						{
							if (rng2 < 1)
							isRare = true;
					// Dust Cavern uses rare ids 216–219.
					switch (season)
					{
					  case 0:
							if (rng2 < 1) {
								bug = 216;
							}
							else if (rng2 < 10) {
								bug = 204;
							}
							else {
								bug = 200;
							}
							break;
						case 1:
							if (rng2 < 1) {
								bug = 217;
							}
							else if (rng2 < 10) {
								bug = 205;
							}
							else {
								bug = 201;
							}
							break;
							
						case 2:
							if (rng2 < 1) {
								bug = 218;
							}
							else if (rng2 < 10) {
								bug = 206;
							}
							else {
								bug = 202;
							}
							break;
							
						case 3:
							if (rng2 < 1) {
								bug = 219;
							}
							else if (rng2 < 10) {
								bug = 207;
							}
							else {
								bug = 203;
							}
							break;
							
						  default:
							break;
    
						}
					}
					}

		return bug;
}

/// <summary>
/// Applies one frame index to the skin, hair and outfit layers together so they stay in step. Index
/// a must be valid in all three arrays.
/// </summary>
private void SetSpriteIndex(int a)
{
	skinSpriteObj.sprite = skinSprite[a];
	hairSpriteObj.sprite = hairSprite[a];
	outfitSpriteObj.sprite = outfitSprite[a];
}

/// <summary>
/// Coroutine that plays the two-frame net swing. The three Animators are disabled first because an
/// enabled Animator would overwrite the sprites set by SetSpriteIndex.
/// </summary>
private IEnumerator CatchBug()
{
	bugNetObj.SetActive(true);
	skinSpriteObj.GetComponent<Animator>().enabled = false;
	hairSpriteObj.GetComponent<Animator>().enabled = false;
	outfitSpriteObj.GetComponent<Animator>().enabled = false;
	
	// Each facing shows a wind-up frame, waits 0.2 s, plays the sound and sends Request to the
	// object in that direction, then shows a swing frame for 0.2 s. A facingDir outside 0–3 skips
	// straight to re-enabling the Animators.
	if (facingDir == 0)
	{
	
		SetSpriteIndex(2);
		bugNetObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[0];
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
		// SendMessage needs adjacentObj[facingDir] to be non-null, and by default Unity logs an
		// error if nothing on it handles Request.
		adjacentObj[facingDir].SendMessage("Request");
		
		
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[1];
		SetSpriteIndex(1);
		yield return new WaitForSeconds(0.2f);
		bugNetObj.SetActive(false);
		
	}
	else if (facingDir == 1)
	{
		bugNetObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[2];
		SetSpriteIndex(11);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
		adjacentObj[facingDir].SendMessage("Request");
		
		
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[3];
		SetSpriteIndex(10);
		yield return new WaitForSeconds(0.2f);
		
		bugNetObj.SetActive(false);
	}
	else if (facingDir == 2)
	{
		bugNetObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[4];
		SetSpriteIndex(4);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
		adjacentObj[facingDir].SendMessage("Request");
		
		
		// Facing 2 alone flips the net's local z sign between its two frames.
		bugNetObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[5];
		SetSpriteIndex(5);
		yield return new WaitForSeconds(0.2f);
		
		bugNetObj.SetActive(false);
	}
	else if (facingDir == 3)
	{
		bugNetObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[6];
		SetSpriteIndex(7);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(bugNetSound, MenuScript.soundEffectsVolume);
		adjacentObj[facingDir].SendMessage("Request");
		
		bugNetObj.GetComponent<SpriteRenderer>().sprite = bugNetSprite[7];
		SetSpriteIndex(8);
		yield return new WaitForSeconds(0.2f);
		bugNetObj.SetActive(false);
	}
	skinSpriteObj.GetComponent<Animator>().enabled = true;
	hairSpriteObj.GetComponent<Animator>().enabled = true;
	outfitSpriteObj.GetComponent<Animator>().enabled = true;
		// The adjacent-object check is scheduled 0.1 s out, and this coroutine waits the same 0.1
		// s. interacting is then cleared only if the player is not immobilized.
		StartCoroutine(DelayedAdjacentObjectCheck(0.1f));
	yield return new WaitForSeconds(0.1f);
	if (currentlyImmobilized == false)
	{
		interacting = false;
		AdjacentElevationCheck();		
	}
}

/// <summary>
/// Casts the rod in facingDir. The bobber lands 0.2 units ahead with z = y × 0.001, so lower
/// bobbers get a smaller z. It then scares anything at the landing point and lures a nearby catch.
/// </summary>
private IEnumerator Fishing()
{
	fishingRodObj.SetActive(true);
	skinSpriteObj.GetComponent<Animator>().enabled = false;
	hairSpriteObj.GetComponent<Animator>().enabled = false;
	outfitSpriteObj.GetComponent<Animator>().enabled = false;
	
	if (facingDir == 0)
	{
		SetSpriteIndex(2);
		fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[0];
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[1];
		SetSpriteIndex(1);
		bobber.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y-0.2f, (playerTransform.position.y-0.2f) * 0.001f);
		bobber.SetActive(true);
		//vector 2, float, int mask
		Vector2 origin = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f-0.2f);
		// A zero-direction, zero-distance raycast works as a point query at origin, and the mask 1
		// << 13 limits it to layer 13. origin sits 0.05 below the bobber.
		RaycastHit2D hit = Physics2D.Raycast(origin,Vector2.zero,0f, 1 << 13);
        if (hit)
        {
			hit.transform.gameObject.SendMessage("RunAway");
        }
		

										// The lookup uses the bobber's 2D position. If it finds
										// something, that object is sent the same point through
										// InterestedFish.
										potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
				
				
				if (potentialCatch != null)
				{

							potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
				}
		
	}
	else if (facingDir == 1)
	{
		fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[2];
		SetSpriteIndex(11);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[3];
		SetSpriteIndex(10);
		bobber.transform.position = new Vector3(playerTransform.position.x-0.2f, playerTransform.position.y,(playerTransform.position.y) * 0.001f);
		bobber.SetActive(true);
		//vector 2, float, int mask
		Vector2 origin = new Vector2(playerTransform.position.x-0.2f, playerTransform.position.y-0.05f);
		RaycastHit2D hit = Physics2D.Raycast(origin,Vector2.zero,0f,1 << 13);
        if (hit)
        {
			hit.transform.gameObject.SendMessage("RunAway");
        }
		
				potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
				
				
				if (potentialCatch != null)
				{

						potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
						}
		
	}
	else if (facingDir == 2)
	{
		fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, -0.0001f);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[4];
		SetSpriteIndex(4);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
		fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[5];
		SetSpriteIndex(5);
		bobber.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y+0.2f,(playerTransform.position.y+0.2f) * 0.001f);
		bobber.SetActive(true);
		//vector 2, float, int mask
		Vector2 origin = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f+0.2f);
		RaycastHit2D hit = Physics2D.Raycast(origin,Vector2.zero,0f,1 << 13);
        if (hit)
        {
			hit.transform.gameObject.SendMessage("RunAway");
        }
		
				potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
				
				
				if (potentialCatch != null)
				{

						potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
				}
	}
	else if (facingDir == 3)
	{
		fishingRodObj.transform.localPosition = new Vector3(0, -0.06f, 0.0001f);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[6];
		SetSpriteIndex(7);
			yield return new WaitForSeconds(0.2f);
			audio.PlayOneShot(fishingSound, MenuScript.soundEffectsVolume);
		fishingRodObj.GetComponent<SpriteRenderer>().sprite = fishingRodSprite[7];
		
		SetSpriteIndex(8);
		bobber.transform.position = new Vector3(playerTransform.position.x+0.2f, playerTransform.position.y,playerTransform.position.y * 0.001f);
		bobber.SetActive(true);
		//vector 2, float, int mask
		Vector2 origin = new Vector2(playerTransform.position.x+0.2f, playerTransform.position.y - 0.05f);
		RaycastHit2D hit = Physics2D.Raycast(origin,Vector2.zero,0f,1 << 13);
        if (hit)
        {
			hit.transform.gameObject.SendMessage("RunAway");
        }
		
			
					potentialCatch = GetPotentialCatch(new Vector2(bobber.transform.position.x, bobber.transform.position.y));
				
				
				if (potentialCatch != null)
				{

							potentialCatch.SendMessage("InterestedFish", new Vector2(bobber.transform.position.x, bobber.transform.position.y));
				}
	}
	// The rod object stays active when this coroutine ends. canReelIn is set immediately, with no
	// wait after the cast frame.
	interacting = false;
	canReelIn = true;
	AdjacentElevationCheck();

}

private void AddEXPPackage(PackageEXP p)
{
	AddEXP(p.hobby, p.hobbyEXP);
}

/// <summary>
/// Slots last 10 progress points, or 15 once the structure 29 upgrade level reaches 10. A slot that
/// is empty (id -1) or has reached duration is reset to id -1 and exp 0 and hidden.
/// </summary>
private void RefreshPassiveBonuses()
{
	int duration = 10;
	int[] upgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[29]);
	if (upgrade[0] >= 10)		//last child structure
		duration = 15;
	for (int i = 0; i < 3; i++)
	{
		if (passiveBonusArray[i].id == -1 || passiveBonusArray[i].exp >= duration)
		{
			passiveBonusObj[i].SetActive(false);
			passiveBonusArray[i].id = -1;
			passiveBonusArray[i].exp = 0;
		}
		else
		{
			passiveBonusObj[i].SetActive(true);
			// Ids below 10 show a hobby icon; any other id shows the dewdrop icon.
			if (passiveBonusArray[i].id < 10)
				passiveBonusImage[i].sprite = hobbySprite[passiveBonusArray[i].id];
			else
				passiveBonusImage[i].sprite = passiveBonusDewdropSprite;
			// The float cast avoids integer division; for example, exp 4 with duration 10 scales
			// the bar to 0.4.
			passiveBonusBar[i].transform.localScale = new Vector3(passiveBonusArray[i].exp / (float)duration, 1, 1);
		}
	}
}

/// <summary>
/// Every slot whose id matches advances by one and adds one bonus EXP, so two matching slots give
/// 2. The refresh that follows can expire a slot that has just reached duration.
/// </summary>
private int CheckToTriggerPassiveBonuses(int hobbyID)
{
	bool checkAgain = false;
	int bonusEXP = 0;
	for (int i = 0; i < 3; i++)
	{
		if (passiveBonusArray[i].id == hobbyID)
		{
			passiveBonusObj[i].GetComponent<Animation>().Play();
			passiveBonusArray[i].exp++;
			checkAgain = true;
			bonusEXP++;
		}
	}

	if (checkAgain)
	{
			audio.PlayOneShot(bonusSound, MenuScript.soundEffectsVolume);
		RefreshPassiveBonuses();
	}
	
	int[] upgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[29]);
	
	// The extras apply only when some slot matched. For example, one match at upgrade level 6
	// returns 1 + 1 + 1 = 3, and no match always returns 0.
	if (upgrade[0] >=3 && bonusEXP > 0)		//BonusII
		bonusEXP += 1;
	if (upgrade[0] >=6 && bonusEXP > 0)		//BonusIII
		bonusEXP += 1;
	
	return bonusEXP;
}

/// <summary>
/// Fills only the first slot with id -1, with progress 0. When all three slots are in use nothing
/// is added, but the display is still refreshed. The same id may fill several slots.
/// </summary>
private void AddPassiveBonus(int hobbyID)
{
	for (int i = 0; i < 3; i++)
	{
		if (passiveBonusArray[i].id == -1)
		{
			passiveBonusArray[i] = new PassiveBonus(hobbyID, 0);
			break;
		}
	}
	RefreshPassiveBonuses();
}

/// <summary>
/// After a 2 second delay, hides the hangout menu and then allows dewdrops to be found.
/// </summary>
private IEnumerator EnableFindingDewdrops()
{
	yield return new WaitForSeconds(2.0f);
	menuHangout.SetActive(false);
	canFindDewdrops = true;
}

	/// <summary>
	/// Maps ids 1–13 to a spoken line about finding dewdrops, and cases 1 and 7 insert Name(). Any
	/// other id returns string.Empty.
	/// </summary>
	private string GetDewdropsText(int id)
	{
		string s = string.Empty;	
switch (id)
			{
				case 1: 
					s = Name() + "！我在地上找到了些露珠！";
				break;
						case 2:
						s = "哇……我找到了露珠！";
						break;
						case 3:
						s = "快过来看啊。我找到了露珠！";
						break;
						case 4:
						s = "我发现了一件稀有物品！哦，等一下……这是露珠。";
						break;
						case 5:
						s = "这个粘在我鞋底的是什么？";
						break;
						case 6:
						s = "我找到了露珠！好极了！";
						break;
						case 7:
						s = "哦，露珠！你应该把它们留着，" + Name() + "!";
						break;
						case 8:
						s = "是谁把露珠掉在这里了吗？";
						break;
						case 9:
						s = "紧急消息！我在地上发现了一些露珠！";
						break;
						case 10:
						s = "哦，天啊……有人把露珠落在这儿了！";
						break;
						case 11:
						s = "嗯？露珠？你把它们拿着吧。";
						break;
						case 12:
						s = "喔！这些亮晶晶的东西是什么？你把它们叫作露珠？";
						break;
		case 13: s = "我能感觉到黑暗在我的灵魂中燃烧。";
						break;
					}
		return s;
	}
}
