/*
 * Runs the per-frame input and movement loop and moves the player between game areas. Update polls
 * input every frame. It plays footsteps when PlayerController.pos changes and does tile-arrival
 * work once movement stops on a new debugSquare position. It then routes Submit, held X/Submit,
 * Cancel and button release through either building mode or the live-game interaction chain.
 * TravelToLocation sets interacting and starts the TravelToLocation2 coroutine, which fades out,
 * swaps which area root objects are active, moves PlayerController.pos, debugSquare and
 * playerTransform together, and then either walks the player off the arrival pad or fades back in.
 * BeginTimer is a countdown coroutine that ends in EndScoreEvent, while TouchedTownSquare feeds
 * AddScoreEvent during that event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Shows startValue, then ticks down once per second until it reaches 0, so startValue 3
	/// displays 3, 2, 1, 0, each held for one second: about four seconds in all. A startValue of 0
	/// or less is shown once for a second before finishing.
	/// </summary>
	private IEnumerator BeginTimer(int startValue)
	{
		// Clearing interacting lets Update's Interact branch run while the countdown is going.
		interacting = false;
		menuTimer.SetActive(true);
		timerGoing = true;
		timerCount = startValue;
		txtTimer.text = timerCount+" Seconds left!";
		yield return new WaitForSeconds(1);
		while(timerCount > 0)
		{
			timerCount--;
			txtTimer.text = timerCount+" Seconds left!";
			yield return new WaitForSeconds(1);
		}

		// interacting is set again so Update's Interact branch stays blocked through the finish
		// sound and the music switch.
		interacting = true;
			txtTimer.text = "FINISH!";
			audio.PlayOneShot(finishSound, MenuScript.soundEffectsVolume);

		yield return new WaitForSeconds(0.5f);
		// The same day/night threshold is used on travel: with maxDayEXP 100, a dayEXP of 79 gets
		// day music and 80 gets night music.
		if(dayEXP < maxDayEXP-20)
			musicBox.SendMessage("PlayDay");
		else
			musicBox.SendMessage("PlayNight");
		
		// The timer panel is hidden before EndScoreEvent runs, so the end-of-event handling starts
		// with no countdown on screen.
		menuTimer.SetActive(false);
		EndScoreEvent();
	}
	/// <summary>
	/// Scores only while headChicken is visible. Hiding it here means touching the square again
	/// does not score twice until headChicken is shown again.
	/// </summary>
	private void TouchedTownSquare()
	{
		if(headChicken.activeSelf)
		{
			SpawnSprite(chickenSprite, playerTransform.position);
			headChicken.SetActive(false);
			AddScoreEvent();
		}
	}
	
	/// <summary>
	/// Each call adds exactly one to newEventScore and replays the counter animation with the new
	/// value.
	/// </summary>
	private void AddScoreEvent()
	{
		audio.PlayOneShot(goSound, MenuScript.soundEffectsVolume);
		newEventScore++;
		menuCountAnim.Play();
		txtCount.text = newEventScore.ToString();
	}
	
	/// <summary>
	/// A footstep plays only when steps is even, so one sound per two tiles. Random.Range with ints
	/// excludes the upper bound: indoors or in Deluca it gives -5..2, for a pitch of 0.75 to 1.10,
	/// and outdoors it gives -3..3, for a pitch of 0.7 to 1.3.
	/// </summary>
	private void WalkSound()
	{
		if(steps % 2 == 0)
		{
			if(isIndoor || curLocation == "Deluca")
			{
				audioWalk.pitch = Random.Range(-5, 3) * 0.05f + 1;
				audioWalk.PlayOneShot(stepSound2, MenuScript.soundEffectsVolume);
			}
			else
			{
				// The probe point sits 0.05 below the hover tile so it lands on the ground
				// collider under that tile.
				Vector2 ray = new Vector2(tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f);
				// A zero direction and zero distance make these point queries against layers 23
				// and 25. A hit on layer 25 wins over layer 23, and grass is the fallback when
				// neither hits.
				RaycastHit2D dirtHit = Physics2D.Raycast(ray, Vector2.zero, 0, 1 << 23);
				RaycastHit2D platformHit = Physics2D.Raycast(ray, Vector2.zero, 0, 1 << 25);
				
				audioWalk.pitch = Random.Range(-3, 4) * 0.1f + 1;
				if(platformHit)
					audioWalk.PlayOneShot(stepSound, MenuScript.soundEffectsVolume);
				else if(dirtHit)
					audioWalk.PlayOneShot(dirtSound, MenuScript.soundEffectsVolume);
				else
					audioWalk.PlayOneShot(grassSound, MenuScript.soundEffectsVolume);
			}
		}
		// Update assigns lastPlayerControllerPos only after this call, so this test sees the
		// position from before the move.
		if(lastPlayerControllerPos.x != 999) //arriving at the loaded spot is not a step
			steps++;
	}

	/// <summary>
	/// Order matters here. Step detection runs before tile-arrival processing, which runs before
	/// Submit handling, so the Submit branch sees a tileHoverObj already moved to debugSquare on an
	/// arrival frame.
	/// </summary>
	void Update()
	{
		if(debugMode)
		{
			// Unscaled time keeps the counter honest when the V key changes Time.timeScale; a
			// frame delta of 0.016 gives 62.5, truncated to 62.
			float fpsCount = (int)(1f / Time.unscaledDeltaTime);
			int newFpsCount = (int) fpsCount;
			txtFPSCounter.text = newFpsCount.ToString();
		}
		
		//Interacting during events:
		if(menuEventAdded.activeSelf)
			interacting = true;

		DynamicMouseToControllerSystem();
		// The selector eases toward the player each frame and uses y*0.001 as its z, so y 1.2
		// gives z 0.0012. At 60 fps the factor deltaTime*8 closes about 13% of the remaining gap
		// per frame.
		if(editRoomSelector.activeSelf)
			editRoomSelector.transform.position = Vector3.Lerp(editRoomSelector.transform.position, new Vector3(PlayerController.pos.x, PlayerController.pos.y, PlayerController.pos.y*0.001f), Time.deltaTime * 8);

		//Keyboard Shortcuts - DEBUG ONLY
		if(debugMode)
		{
			// The loop covers indices 1 to 13; index 0 is left untouched.
			if(Input.GetKeyDown(KeyCode.P))
				for(int i = 1; i < 14; i++)
					townsfolkLevel[i] = 10;

			if(Input.GetKeyDown(KeyCode.L))
			{
				AddDayEXP(30);
				InitializeDecorShop();
			}
			if(Input.GetKeyDown(KeyCode.O))
				for(int i = 0; i < discoverLevel.Length; i++)
				{
					discoverLevel[i] = 0;
				}
			if(Input.GetKeyDown(KeyCode.R))
				PlayerPrefs.DeleteAll();
			if(Input.GetKeyDown(KeyCode.I))
			{
				AddRandomItemToInventory();
				canHangOutToday = true;
			}
			if(Input.GetKeyDown(KeyCode.B))
			{
				IncreaseDate();
			}
			if(Input.GetKeyDown(KeyCode.U))
			{
				mapDataObjectString = ScanMapForObjects();
			}
			// The else-if makes a single press flip the follow flag only once.
			if(Input.GetKeyDown(KeyCode.J) && CameraScript.followingPlayer)
				CameraScript.followingPlayer = false;
			else if(Input.GetKeyDown(KeyCode.J))
				CameraScript.followingPlayer = true;
			
			if(Input.GetKeyDown(KeyCode.N))
				StartCoroutine(GoToSleep());
			
			if(Input.GetKeyDown(KeyCode.Alpha1))
				InitTownWishes();
			if(Input.GetKeyDown(KeyCode.Alpha2))
				InitSlotMachine();
			if(Input.GetKeyDown(KeyCode.Alpha3))
				TravelToLocation("Forest Entrance");
			
			if(Input.GetKeyDown(KeyCode.Alpha4))
				TravelToLocation("Endless Forest");
			if(Input.GetKeyDown(KeyCode.Alpha5))
				TravelToLocation("Cavern Entrance");
			if(Input.GetKeyDown(KeyCode.Alpha6))
				TravelToLocation("Dust Cavern");
			
			if(Input.GetKeyDown(KeyCode.Alpha7))
				structureUpgradeEXP[52] += 4;
			
			if(Input.GetKeyDown(KeyCode.Alpha8))
				structureUpgradeEXP[28] += 4;
			
			if(Input.GetKeyDown(KeyCode.Alpha9))
				AddDewdrops(2500);
			
			//The 0 key (season shift)
			if(Input.GetKeyDown(KeyCode.Alpha0))
			{
				// season cycles 0, 1, 2, 3 and wraps from 3 back to 0.
				season ++;
				if(season > 3)
					season = 0;
					
				if(season == 0)
					SetSpring();
				else if(season == 1)
					SetSpring();
				else if(season == 2)
					SetAutumn();
				else if(season == 3)
					SetWinter();
			}
			if(Input.GetKeyDown(KeyCode.T))
				AddToolLevels();
			if(Input.GetKeyDown(KeyCode.F))
			{
				museumDonatedItem[0] = true;
				museumDonatedItem[3] = true;
				museumDonatedItem[6] = true;
				museumDonatedItem[90] = true;
				museumDonatedItem[91] = true;
				museumDonatedItem[92] = true;
			}
			
			// Each press steps timeScale through 1, 2, 3, 0.5 and back to 1; any other current
			// value resets it to 1.
			if(Input.GetKeyDown(KeyCode.V))
			{
				if(Time.timeScale == 1)
					Time.timeScale = 2;
				else if(Time.timeScale == 2)
					Time.timeScale = 3;
				else if(Time.timeScale == 3)
					Time.timeScale = 0.5f;
				else
					Time.timeScale = 1;
			}
			if(Input.GetKeyDown(KeyCode.C))
				UnlockAllDiscoverLevel();
			if(Input.GetKeyDown(KeyCode.Alpha7))
				RemoveAllDiscoverLevel();
				
			if(Input.GetKeyDown(KeyCode.M))
				NewYear();
				
			//DEBUG ONLY:
			if(Input.GetKeyDown(KeyCode.Q))
			{
				// This is the reverse of the P key: indices 1 to 13 are set back to level 1.
				for(int i = 1; i < 14; i++)
					townsfolkLevel[i] = 1;
			}
			if(Input.GetKeyDown(KeyCode.G))
				for(int h = 0; h < 10; h++)
					hobbyEXPTemp[h] += 4;
			
			if(Input.GetKeyDown(KeyCode.H))
				for(int i = 1; i < 14; i++)
					townsfolkHeartEXPTemp[i] += 50;
		}
	
		AlwaysSelectedButton();
		
		//Occurs when player has finished moving from one square to another
		if(PlayerController.pos != lastPlayerControllerPos)
		{
			//Walking sound
			if(!building)
				WalkSound();
			
			// Storing the new position makes this block fire once per tile change. While
			// canPlaceTile is set, the raycasts refresh the object and empty-space hits that the
			// Submit and hold branches rely on.
			lastPlayerControllerPos = PlayerController.pos;
			if(canPlaceTile)
				ObjectAndEmptySpaceRaycasts();
		}
		
		//Run updates only when player has finished walking and is on a new tile
		if(!PlayerController.moving && lastCheckedPos != debugSquare.position)
		{
			// This block runs once per arrival. It needs the player to have stopped and
			// debugSquare to differ from lastCheckedPos, which is updated just below.
			SetElevation();
			//Play Sound
			if(tileHoverObj.gameObject.activeSelf)
				audio.PlayOneShot(clickSound2, MenuScript.soundEffectsVolume);
				
			// Moving the hover tile onto debugSquare is what makes the position-equality test in
			// the building Submit branch pass.
			tileHoverObj.position = debugSquare.position;
			lastCheckedPos = debugSquare.position;
			
			if(building) //Building Mode
			{
				// The move click is skipped on a frame where Submit was also pressed.
				if(!Input.GetButtonDown("Submit"))
					audio.PlayOneShot(clickMove, MenuScript.soundEffectsVolume);

				// While a lowering hold is active, each new tile resets the water collider and
				// then lowers that tile too.
				if(loweringTile)
				{
					ResetWaterCollider();
					LowerTile();
				}
			}
			else //Live in-game
			{				
				// In live play, arriving on a tile refreshes the adjacent objects and elevations
				// that the Interact condition reads, then checks for doors.
				AdjacentElevationCheck();
				DoorCheck();
			}
		}

		//Player presses submit button
		if(Input.GetButtonDown("Submit") && doneFading)
		{
			
		// Building actions wait until the hover tile has caught up with debugSquare. Within this
		// branch, a pending new object comes first, then pickup or erase when nothing is held,
		// then painting placement, then placing the held object.
		if(building && tileHoverObj.transform.position == debugSquare.position) //Building Mode
		{
			if(canPlaceTile) //Ensure object doesnt need to be moved somewhere first
			{
				if(tempObjectToPlace != null && tempObjectToPlace.activeSelf && canPlaceTile)
				{
					// When the materials check fails, the player gets an error message instead.
					if(canAffordToBuild)
						SpawnObject();
					else
						ErrorMessage("没有足够的材料！");
				}
				else if(pickedUpObj == null && canPlaceTile)
				{
					// RaycastHit2D converts to false when the object raycast found nothing.
					if(objCheckRayHit != false)
					{
						if(pickedUpObj == null)
						{
							//Destructable, upgrade, or pickup things
							if(curAction == 1 && objCheckRayHit != false) //ERASE MODE
							{
								// Erase mode refuses wood, ore, layer-13 objects, bugs, weeds,
								// chests and farm animals. Anything else asks a yes/no question
								// with code 1 before removal.
								GameObject curObjHit =  objCheckRayHit.collider.transform.gameObject;
								if(curObjHit.tag == "wood" || curObjHit.tag == "ore" ||  curObjHit.layer == 13 || curObjHit.tag == "bug" || curObjHit.tag == "weed")
								{
									ErrorMessage("此对象必须使用建造模式之外的工具获取！");
								}
							
								else if(curObjHit.name == "Chest")
								{
									ErrorMessage("你必须在建造模式之外打开它！");
								}
								else if(!panelMiniQuestion.activeSelf && !answeringMiniQuestion)
								{
									// The target is stored here so the mini question's answer can
									// act on it later.
									objectToDestroy = objCheckRayHit.collider.transform.gameObject;
									if(objectToDestroy.tag != "chicken" && objectToDestroy.tag != "cow" && objectToDestroy.tag != "pig" && objectToDestroy.tag != "sheep")
										AskMiniQuestion("拆除" + objCheckRayHit.collider.transform.name + "?", 1);
									else
										ErrorMessage("我可不想毁了我的农场动物！");
								}
							}
							else if(curAction == 0)
							{
								//Ensures player wont pickup the gate while indoors
								if(isIndoor && curHouse >= 20)
								{}
								else
									PickupObject();
							}
						}
					}
				}
				//If player is about to put object into place
				else if(placingPainting)
				{
					// A painting only needs a free spot under the hover; it skips the overEdge and
					// non-empty-space checks that ordinary placement below applies.
					if(!hoveringOverObj && canPlaceTile)
						PlaceObject();
				}
				else if(!overEdge && !hoveringOverObj && nonEmptySpaceHit == false && canPlaceTile)
					PlaceObject();
				else
				{
					// Reached when a held object's target is over an edge, over another object or
					// over a non-empty space.
					ErrorMessage("有东西挡路了！");
				}
			}
		}
		else
		{
			// The donate menu closes once nothing is selected and donating has finished;
			// DelayedSetInteracting is started to restore the interacting state afterwards.
			if(menuDonate.activeSelf && eventSystem.currentSelectedGameObject == null && doneDonating)
			{
				menuDonate.SetActive(false);
				StartCoroutine(DelayedSetInteracting());
			}
			// The unlock prompt takes priority over chest opening, and both take priority over
			// normal play.
			if(menuUnlock.activeSelf)
			{
				if(canAcceptUnlock)
					AcceptUnlock();
			}
			else if (openingChest)
				DestroyChest(curChestObj, curChestIndex);
			else //Not in building mode
			{
				// The branches form one chain, so a single press triggers at most one of interact,
				// skip dialogue, skip end of day, close pantry, or continue talk.
				if(!inEditMode && !building)
				{
					//Make sure the player is more or the same elevation as target surface
					//First entry point for grid based interaction, make sure everything else is closed before moving onwards!
					if(adjacentObj[facingDir] != null && (adjacentElevation[facingDir] == elevation || OnStairs() || fishing)
						&& !menuInteract.activeSelf && !menuTalk.activeSelf && !menuBuildOptions.activeSelf && !menuMain.activeSelf && !menuInventory.activeSelf && !interacting && !menuKeyboard.activeSelf && !talkPhasing && !menuUnlock.activeSelf && !menuOptions.activeSelf && !menuJournal.activeSelf)
					{	
						// Reached only when an object is in the facing direction at the same
						// elevation (or the player is on stairs or fishing), no listed menu is
						// open, interacting is false and talk is not phasing.
						Interact();
					}
					//Conversation/cinematic skipper
					else if(showingDialogue)
						SkipDialogue();
					//Overnight event skipper
					else if(menuEndOfDay.activeSelf && !bEndOfDayConfirm.activeSelf)
						SkipEndOfDay();
					//Pantry Closer
					else if(menuPantryStock.activeSelf)
						CollectDewdropsFromPantry();
					//Conversation Skip
					else if(Dialogue_Arrow.activeSelf && !menuUnlock.activeSelf && !menuEventAdded.activeSelf && canContinueWithConversation && !menuKeyboard.activeSelf)
						ContinueTalk();
				}
			}
		}
		}
		
		//Checking for space key presses when nothing is pressed
		if(Input.GetKey(KeyCode.X) || Input.GetButton("Submit"))
		{
			// Unlike the Submit branch, this one repeats every frame while X or Submit is held, so
			// elevating, lowering, flooring and fencing paint across tiles as the player walks. It
			// needs no held object, no stairs or flooring under the hover, and a hover tile that
			// has caught up.
			if(building && canPlaceTile && pickedUpObj == null && doneFading && !overStairsOrFlooring && !justPlacedPickedUpObject && tileHoverObj.transform.position == debugSquare.position && canPlaceTile)
			{
				if(!isIndoor) //Outdoors
				{
					// Elevating and lowering both need an empty tile (objCheckRayHit false).
					// Lowering also waits until any pending mini question is closed.
					if(curAction == 0 && !overEdge && objCheckRayHit == false) //ELEVATE
					{
						ElevateTile();
					}
					else if(curAction == 1 && !panelMiniQuestion.activeSelf && !answeringMiniQuestion && !sayingYesToMiniQuestion && canPlaceTile && objCheckRayHit == false) //LOWER
					{
						LowerTile();
					}
					else if(curAction == 2) //FLOORING
					{
						// Build option 1 places tilled soil; every other flooring option uses
						// PlaceFlooring.
						if(curBuildOption == 1) //Tilled soil
							PlaceTilledSoil();
						else
							PlaceFlooring();
					}
					else if(curAction == 4 && !overEdge && curBuildOption == 0 && curBuildPage == 2) //Fence
					{
						// A fence is placed only from build page 2, option 0, and not over an
						// edge.
						PlaceFence();
					}
				}
			}
		}
		
		// Cancel, Jump and keypad 0 all cancel, but only once the screen has finished fading.
		if(Input.GetButtonDown("Cancel") || Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.Keypad0))
		{
			if(doneFading)
				Cancel();
			//Cancel
		}
		
		//Player released button and his mashing them
		if(Input.GetKeyUp(KeyCode.N) || Input.GetButtonUp("Submit"))
		{
			// Releasing the button ends one hold: releasedButtonCounter counts releases, the
			// per-hold flags are cleared and canPlaceTile is re-enabled, and the raycasts are
			// redone so the next press starts from the current tile's state.
			if(building && doneFading)
			{
				releasedButtonCounter += 1;
				canPlaceTile = true;
				loweringTile = false;
				removingFence = false;
				removingFloor = false;
				placedWaterTile = false;
				sayingYesToMiniQuestion = false;
				justPlacedPickedUpObject = false;
				loweringType = 99;
				elevatingType = 99;
				ObjectAndEmptySpaceRaycasts();
			}
		}
		// The last non-null UI selection is kept so it survives frames where the event system has
		// nothing selected.
		if(eventSystem.currentSelectedGameObject != null)
			lastSelectedObj = eventSystem.currentSelectedGameObject;

		// The map panel eases toward solemnMapTarget with factor deltaTime*5 while the air balloon
		// menu is open.
		if(menuAirBalloon.activeSelf)
			solemnMap.anchoredPosition = Vector3.Lerp(solemnMap.anchoredPosition, solemnMapTarget, Time.deltaTime * 5);
	}
	
	private IEnumerator AStarPathfinding(Vector3 targetPos)
	{
		yield return new WaitForSeconds(1f);
		
	}
	
	/// <summary>
	/// interacting is set before the coroutine starts, so Update blocks interaction from this frame
	/// on, even though the travel itself spans several frames.
	/// </summary>
	private void TravelToLocation(string s)
	{
		interacting = true;
		StartCoroutine(TravelToLocation2(s));
	}

	
	/// <summary>
	/// Timeline: fade out, wait 0.4 s, per-area setup, set curLocation, wait 0.1 s, snap the
	/// camera, resume any hangout, wait 0.1 s, then one of three endings. exitingAirBalloon starts
	/// true and is cleared for arrivals from the inner forest or cavern and for the random areas.
	/// </summary>
	private IEnumerator TravelToLocation2(string s) //Sets everything to false
	{
		bool doingCutscene = false;
		bool dateCutscene = false;
		// Endless Forest is entered without the fast fade-out.
		if(s != "Endless Forest")
			FadeOutFast();
		yield return new WaitForSeconds(0.4f);
		
		menuMain.SetActive(false);
		bool exitingAirBalloon = true;
		menuForge.SetActive(false);

		// All four season particle systems are switched off; only the Town case turns the current
		// season's back on.
		for(int i = 0; i < 4; i++)
			seasonParticleObj[i].SetActive(false);
			
		// A string matching no case changes no area objects, but curLocation is still set to it
		// and the air-balloon ending still runs.
		switch(s)
		{
			case "Town":
				//Particle system
				for(int i = 0; i < 4; i++)
				{
					if(i == season)
					seasonParticleObj[i].SetActive(true);
					else
					seasonParticleObj[i].SetActive(false);
				}
				//Music
				if(dayEXP < maxDayEXP - 20)
					musicBox.SendMessage("PlayDay");
				else
				{
					// At night, each house in the 40 slots gets NightTime with a 0.1 s pause, so a
					// full set adds up to 4 s before the rest of the setup. Empty slots are
					// skipped without a pause.
					musicBox.SendMessage("PlayNight");
					dayLightObj.SetActive(false);
					nightLightObj.SetActive(true);
					nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
					for(int i = 0; i < 40; i++)
					{
						if(townsfolkHouseObj[i] != null)
						{
							townsfolkHouseObj[i].SendMessage("NightTime", SendMessageOptions.DontRequireReceiver);
							yield return new WaitForSeconds(0.1f);
						}
					}
				}
				//attempt to fix camera bug
				Camera.main.backgroundColor = normalBGColor;
				forestEntrance.SetActive(false);
				forestParentObj.SetActive(false);
				CavernEntrance.SetActive(false);
				CavernParentObj.SetActive(false);
				delucaObj.SetActive(false);
				grandLibraryObj.SetActive(false);
				masterForgeObj.SetActive(false);
				mainTownObj.SetActive(true);
				// The spawn is offset from the balloon platform: a platform at (1, 2) gives (1.5,
				// 2.3, 2.4), with z taken from y+0.4.
				PlayerController.pos = new Vector3(airBalloonPlatformObj.transform.position.x + 0.5f, airBalloonPlatformObj.transform.position.y + 0.3f, airBalloonPlatformObj.transform.position.y + 0.4f);
				debugSquare.position = PlayerController.pos;
				playerTransform.position = PlayerController.pos;
				// Both lights are switched off and the correct one is chosen again from the day
				// threshold. This overrides the night setup above, which only served the per-house
				// loop.
				nightLightObj.SetActive(false);
				dayLightObj.SetActive(false);
				if(dayEXP >= maxDayEXP - 20)
					nightLightObj.SetActive(true);
				else
					dayLightObj.SetActive(true);
				isIndoor = false;
				
			break;
			case "Deluca":
				//Music
				if(dayEXP < maxDayEXP - 20)
					musicBox.SendMessage("PlayDay");
				else
				{
					musicBox.SendMessage("PlayNight");
					dayLightObj.SetActive(false);
					nightLightObj.SetActive(true);
					nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
				}
				//attempt to fix camera bug
				Camera.main.backgroundColor = normalBGColor;
				mainTownObj.SetActive(false);
				forestParentObj.SetActive(false);
				CavernEntrance.SetActive(false);
				CavernParentObj.SetActive(false);
				forestEntrance.SetActive(false);
				grandLibraryObj.SetActive(false);
				masterForgeObj.SetActive(false);
				delucaObj.SetActive(true);
				PlayerController.pos = new Vector3(2.4f, 1.2f, 1.2f);
				debugSquare.position = PlayerController.pos;
				playerTransform.position = PlayerController.pos;
				RefreshDeluca();

				// A date cutscene plays when the player is hanging out with the townsfolk whose id
				// equals today's event minus 120; for example, event 123 matches id 3.
				int todaysEvent = GetTodaysEvent();
				if(hangingOut && curTownsfolkHangingOutId == todaysEvent - 120)
					dateCutscene = true;
			break;
			
			case "Grand Library":
				//Music
				if(dayEXP < maxDayEXP - 20)
					musicBox.SendMessage("PlayDay");
				else
				{
					musicBox.SendMessage("PlayNight");
					dayLightObj.SetActive(false);
					nightLightObj.SetActive(true);
					nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
				}
				//attempt to fix camera bug
				Camera.main.backgroundColor = grandLibraryBGColor;
				mainTownObj.SetActive(false);
				forestParentObj.SetActive(false);
				CavernEntrance.SetActive(false);
				CavernParentObj.SetActive(false);
				forestEntrance.SetActive(false);
				delucaObj.SetActive(false);
				grandLibraryObj.SetActive(true);
				masterForgeObj.SetActive(false);
				PlayerController.pos = new Vector3(0.9f, 0.1f, 0.0001f);
				debugSquare.position = PlayerController.pos;
				playerTransform.position = PlayerController.pos;


			break;
			
			case "Master Forge":
				//Music
				if(dayEXP < maxDayEXP - 20)
					musicBox.SendMessage("PlayDay");
				else
				{
					musicBox.SendMessage("PlayNight");
					dayLightObj.SetActive(false);
					nightLightObj.SetActive(true);
					nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
				}
				//attempt to fix camera bug
				Camera.main.backgroundColor = masterForgeBGColor;
				mainTownObj.SetActive(false);
				forestParentObj.SetActive(false);
				CavernEntrance.SetActive(false);
				CavernParentObj.SetActive(false);
				forestEntrance.SetActive(false);
				delucaObj.SetActive(false);
				grandLibraryObj.SetActive(false);
				masterForgeObj.SetActive(true);
				// The forge is initialised once its area object is active and before the player is
				// placed.
				InitForge();
				PlayerController.pos = new Vector3(-0.1f, 0.0f, 0f);
				debugSquare.position = PlayerController.pos;
				playerTransform.position = PlayerController.pos;

			break;
			
			case "Forest Entrance":
				//Music
				if(dayEXP < maxDayEXP - 20)
				{
					musicBox.SendMessage("PlayForest");
					Camera.main.backgroundColor = forestBGColor;
				}
				else
				{
					musicBox.SendMessage("PlayNight");
					Camera.main.backgroundColor = forestBGColor; //To emulate night
				}
				//Reset whirlybugs
				whirlybugObj[0].transform.position = new Vector3(0.4f, -0.3f, -0.0003f);
				whirlybugObj[1].transform.position = new Vector3(0.6f, -0.3f, -0.0003f);
				whirlybugObj[2].transform.position = new Vector3(0.8f, -0.3f, -0.0003f);

				//Disable other areas
				mainTownObj.SetActive(false);
				forestParentObj.SetActive(false);
				CavernEntrance.SetActive(false);
				CavernParentObj.SetActive(false);
				delucaObj.SetActive(false);
				grandLibraryObj.SetActive(false);
				masterForgeObj.SetActive(false);
				forestEntrance.SetActive(true);
				//Entering from one of the travel points
				if(curLocation == "Endless Forest")
				{
					PlayerController.pos = new Vector3(-0.2f, 0.1f, 0f);
					debugSquare.position = PlayerController.pos;
					exitingAirBalloon = false;
				}
				else
				{
					PlayerController.pos = new Vector3(-0.2f, 0.6f, 0.6f);
					debugSquare.position = PlayerController.pos;
				}
					debugSquare.position = PlayerController.pos;
					playerTransform.position = PlayerController.pos;
					
				//Check for first visit cutscene
				if(cutsceneLevel[9] == 0)
				{
					// doingCutscene stops QuickResumeHangout from running while the first-visit
					// cutscene plays.
					doingCutscene = true;
					StartCoroutine(LilithCutscene());
				}
				
				//Check for witherweed
				if(enteredForestCount >= 10)
					witherWeedObj.SetActive(false);
				else
					witherWeedObj.SetActive(true);
					
				// The axe chest stays visible until discover entry 727 becomes nonzero.
				if(discoverLevel[727] == 0)
					axeChest.SetActive(true);
				else
					axeChest.SetActive(false);
					
			break;
			case "Cavern Entrance":
				//Music
				if(dayEXP < maxDayEXP - 20)
				{
					musicBox.SendMessage("PlayCavern");
					Camera.main.backgroundColor = CavernBGColor; 
				}
				else
				{
					musicBox.SendMessage("PlayNight");
					Camera.main.backgroundColor = CavernBGColor; //To emulate night
				}

				//Disable other areas
				mainTownObj.SetActive(false);
				CavernParentObj.SetActive(false);
				forestEntrance.SetActive(false);
				forestParentObj.SetActive(false);
				delucaObj.SetActive(false);
				grandLibraryObj.SetActive(false);
				masterForgeObj.SetActive(false);
				CavernEntrance.SetActive(true);

				//Entering from one of the travel points
				if(curLocation == "Dust Cavern")
				{
					PlayerController.pos = new Vector3(-0.4f, 0.2f, 0.0002f);
					debugSquare.position = PlayerController.pos;
					exitingAirBalloon = false;
				}
				else
				{
					PlayerController.pos = new Vector3(0.6f, 0.6f, 0.6f);
					debugSquare.position = PlayerController.pos;
				}
				// As with the forest, a return from Dust Cavern uses the inner-exit spot and skips
				// the pad walk-off.
				playerTransform.position = PlayerController.pos;
				

				//Blocker
				if(exploredCavernToday)
					cavernBlocker.SetActive(true);
				else
					cavernBlocker.SetActive(false);
					
				//Check for toadstool
				if(enteredCavernCount >= 10)
				{
					// After ten cavern entries the toad moves to its other spot and the note
					// appears.
					toadObj.transform.position = new Vector3(-0.6f, 0.1f, 0.0001f);
					cavernNote.SetActive(true);
				}
				else
				{
					toadObj.transform.position = new Vector3(-0.1f, 0.9f, 0.0009f);
					cavernNote.SetActive(false);
				}
				
				//Check for pickaxe chest
				if(discoverLevel[724] == 0)
					pickAxeChest.SetActive(true);
				else
					pickAxeChest.SetActive(false);
			break;
			case "Endless Forest":
				//Count of entering
				enteredForestCount++;
			
				// Each visit regenerates the forest and places the player in an empty space of a
				// randomly chosen node; Random.Range with ints never returns the upper bound, so
				// the index stays below Count.
				Camera.main.backgroundColor = forestBGColor;
				mainTownObj.SetActive(false);
				forestEntrance.SetActive(false);
				CavernEntrance.SetActive(false);
				CavernParentObj.SetActive(false);
				delucaObj.SetActive(false);
				forestParentObj.SetActive(true);
				//KnockOutImmunity
				StartCoroutine(KnockOutImmunity());
				//Randomize
				GenerateForest();
				//Find random spot
				PlayerController.pos = GetEmptyForestSpace(forestNodeList[Random.Range(0, forestNodeList.Count)]);
				debugSquare.position = PlayerController.pos;
				playerTransform.position = PlayerController.pos;
				
				exitingAirBalloon = false;
				exploredForestToday = true;
			break;
			case "Dust Cavern":
				//Count of entering
				enteredCavernCount++;
				
				Camera.main.backgroundColor = CavernBGColor;
				mainTownObj.SetActive(false);
				CavernEntrance.SetActive(false);
				forestEntrance.SetActive(false);
				forestParentObj.SetActive(false);
				delucaObj.SetActive(false);
				CavernParentObj.SetActive(true);
				//KnockOutImmunity
				StartCoroutine(KnockOutImmunity());
				//Randomize
				GenerateCavern();
				//Find random space
				int node = Random.Range(0, CavernNodeList.Count);
				// Starting from a random node, the search steps forward and wraps to 0 until it
				// finds a node id below 100. With Count 5 and a start at 4 whose id is 100 or
				// more, the next node tried is 0.
				while(CavernNodeIdList[node] >= 100)
				{
					node++;
					if(node >= CavernNodeList.Count)
						node = 0;
				}
				PlayerController.pos = GetEmptyCavernSpace(CavernNodeList[node]);
				debugSquare.position = PlayerController.pos;
				playerTransform.position = PlayerController.pos;
				
				exitingAirBalloon = false;
				exploredCavernToday = true;
			break;
		}
		
		// curLocation is updated only after the switch, which is why the cases above can test
		// where the player came from.
		curLocation = s;
		yield return new WaitForSeconds(0.1f);
		
		//Camera movement
		Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.4f, -5f);
		if(hangingOut && !doingCutscene)
			QuickResumeHangout();
			
		yield return new WaitForSeconds(0.1f);
		if(dateCutscene)
			StartCoroutine(DateCutscene());
		else if(exitingAirBalloon) //Teleportation List
		{
			FadeIn();

			//Move control to below player
				Vector2 ray = new Vector2(playerTransform.position.x, (playerTransform.position.y - 0.1f) - 0.05f);
				// A point raycast on layer 16 just below the player finds the arrival pad. The pad
				// is hidden while the Move coroutine walks the player two tiles down, then shown
				// again.
				RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0f, 1 << 16);

				if(hit)
				{
					GameObject hitObj = hit.transform.gameObject;
					hitObj.SetActive(false);
					yield return new WaitForSeconds(0.1f);
					yield return StartCoroutine(Move(playerTransform.gameObject, new string[]{"Down", "Down"}));
					yield return new WaitForSeconds(0.1f);
					hitObj.SetActive(true);
					// Control and the location panel are restored except on a Forest Entrance
					// visit whose cutscene level is still 0; Town shows TownName() instead of the
					// raw location string.
					if(curLocation != "Forest Entrance" || cutsceneLevel[9] != 0)
					{
						AdjacentObjectCheck();
						interacting = false;
						menuOpen = false;
						if(curLocation == "Town")
							ShowLocationPanel(TownName());
						else
							ShowLocationPanel(curLocation);
					}
				}
		}
		else //Return Back to houses
		{
			// These arrivals skip the walk-off. A knocked-out player is first taken out of the
			// knock-out animation.
			FadeIn();
			//If player was KO'd quit the knocked out anim
			if(PlayerController.knockingOut)
				playerTransform.gameObject.SendMessage("DoneKnockingOut");
			
			// The first Dust Cavern visit with sceneAshObj present hands control to AshCutscene;
			// otherwise adjacency is refreshed and control is given back.
			if(curLocation == "Dust Cavern" && cutsceneLevel[10] == 0 && sceneAshObj != null)
				StartCoroutine(AshCutscene());
			else
			{
				AdjacentObjectCheck();
				interacting = false;
				menuOpen = false;
			}
		}
	}
}
