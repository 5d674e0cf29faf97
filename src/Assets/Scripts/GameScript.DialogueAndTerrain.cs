/*
 * Refreshes the town area's buildings, ruins and visiting townsfolk, and drives the dialogue skip
 * and continue flow, unlock confirmation and the shared error popup. It also picks the cursor icon
 * from 2D point raycasts and edits terrain tilemaps: it raises, lowers and tills cells. Dialogue
 * works in two presses: TryToContinueTalk first cuts the typing short through SkipDialogue, and a
 * later press reaches ContinueTalk. Terrain edits share the fields elevation, elevatingType,
 * loweringType, removingFence, removingFloor and lastEditedPosition. Once an edit type is
 * recorded, later calls perform only that same kind of edit until the type is set back to 99.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Random = UnityEngine.Random;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public partial class GameScript : MonoBehaviour
{
	//AUCTION HOUSE
	void RefreshDeluca(){
		// Index 0 of the returned array is the upgrade level. The level picks one of four tiers,
		// and each building's ruin object is always set opposite to the building. For example,
		// level 7 falls in the 6 to 9 tier: the card shop and pet rescue are shown and the auction
		// house stays a ruin.
		int[] delucaLevelInfo = GetUpgradeLevelAndRemainder(structureUpgradeEXP[52]);
		if(delucaLevelInfo[0] >= 10){
			cardShopObj.SetActive(true);
			petRescueObj.SetActive(true);
			auctionHouseObj.SetActive(true);
			cardShopRUINObj.SetActive(false);
			petRescueRUINObj.SetActive(false);
			auctionHouseRUINObj.SetActive(false);
		}
		else if(delucaLevelInfo[0] >= 6){
			cardShopObj.SetActive(true);
			petRescueObj.SetActive(true);
			auctionHouseObj.SetActive(false);
			cardShopRUINObj.SetActive(false);
			petRescueRUINObj.SetActive(false);
			auctionHouseRUINObj.SetActive(true);
		}
		else if(delucaLevelInfo[0] >= 3){
			cardShopObj.SetActive(false);
			petRescueObj.SetActive(true);
			auctionHouseObj.SetActive(false);
			cardShopRUINObj.SetActive(true);
			petRescueRUINObj.SetActive(false);
			auctionHouseRUINObj.SetActive(true);
		}
		else{
			cardShopObj.SetActive(false);
			petRescueObj.SetActive(false);
			auctionHouseObj.SetActive(false);
			cardShopRUINObj.SetActive(true);
			petRescueRUINObj.SetActive(true);
			auctionHouseRUINObj.SetActive(true);
		}

		// A negative x scale mirrors the sprite horizontally, so the fisherman faces the other way
		// once the level reaches 3.
		if(delucaLevelInfo[0] >= 3){
			gobbyFishermanObj.transform.position = new Vector3(-1.7f, -0.9f, -0.0009f);
			gobbyFishermanObj.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
		}
		else{
			gobbyFishermanObj.transform.position = new Vector3(-0.3f, -0.9f, -0.0009f);
			gobbyFishermanObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		}

		//FISHING POLE CHEST
		if(discoverLevel[733] == 0){
			fishingPoleChestObj.SetActive(true);
		}
		else{
			fishingPoleChestObj.SetActive(false);
		}

		// Every refresh starts with all four indoor objects hidden.
		casinoIndoorObj.SetActive(false);
		petRescueIndoorObj.SetActive(false);
		cardShopIndoorObj.SetActive(false);
		auctionHouseIndoorObj.SetActive(false);

		// Slot 8 appears only at townsfolk level 5 on day 6 or 7. An existing instance is moved
		// and reactivated rather than instantiated a second time.
		if(townsfolkLevel[8] == 5){
			if(day == 6 || day == 7){
				if(spawnedTownsfolkObj[8] == null){
					spawnedTownsfolkObj[8] = Instantiate(Resources.Load<GameObject>("Object/Zana"), new Vector3(-1.5f, 0.8f, 0.0f), Quaternion.identity);
					spawnedTownsfolkObj[8].name = "Zana";
					spawnedTownsfolkObj[8].transform.SetParent(delucaObj.transform);
				}
				else{
					spawnedTownsfolkObj[8].transform.position = new Vector3(-1.5f, 0.8f, 0.0f); 
					spawnedTownsfolkObj[8].SetActive(true);
				}
			}
		}

		//tempHamilton
		if(spawnedTownsfolkObj[28] == null && townsfolkLevel[28] == 0){
			spawnedTownsfolkObj[28] = Instantiate(Resources.Load<GameObject>("Object/Hamilton"), new Vector3(210.1f, 0.4f, 0.0004f), Quaternion.identity);
			spawnedTownsfolkObj[28].name = "Hamilton";
			spawnedTownsfolkObj[28].transform.SetParent(delucaObj.transform);		
		}
		//perm Hamilton
		else if(spawnedTownsfolkObj[28] == null && townsfolkLevel[28] > 9){
			// Even days use the near position and odd days the far one; day 4 gives the near
			// position, for example.
			if(day % 2 == 0){
				spawnedTownsfolkObj[28] = Instantiate(Resources.Load<GameObject>("Object/Hamilton"), new Vector3(-0.8f, 0.8f, 0.0009f), Quaternion.identity);	
			}
			else{
				spawnedTownsfolkObj[28] = Instantiate(Resources.Load<GameObject>("Object/Hamilton"), new Vector3(210.1f, 0.4f, 0.0004f), Quaternion.identity);
			}
			spawnedTownsfolkObj[28].name = "Hamilton";
			spawnedTownsfolkObj[28].transform.SetParent(delucaObj.transform);			
		}
		else if(spawnedTownsfolkObj[28] != null && townsfolkLevel[28] > 9){
			if(day % 2 == 0){
				spawnedTownsfolkObj[28].transform.position = new Vector3(-0.8f, 0.8f, 0.0009f);
			}
			else{
				spawnedTownsfolkObj[28].transform.position = new Vector3(210.1f, 0.4f, 0.0004f);
			}
			spawnedTownsfolkObj[28].name = "Hamilton";
			spawnedTownsfolkObj[28].transform.SetParent(delucaObj.transform);			
		}
	}

	IEnumerator KnockOutImmunity(){
		// Run as a coroutine, this holds the flag true for five seconds and then clears it.
		knockOutImmunity = true;
		yield return new WaitForSeconds(5.0f);
		knockOutImmunity = false;
	}

    void SetClickWhiteBox(Vector3 mPos)
	{	
		Vector3 mPosConverted = Camera.main.ScreenToWorldPoint(mPos);

		// Subtracting 0.05 before rounding and adding it back to y afterwards snaps the box onto a
		// 0.1 grid offset by half a cell. For example, world (1.27, 0.34) becomes (1.2, 0.35) with
		// z 0.0003. Because z comes from y, lower rows get a smaller z.
		float roundedX = Mathf.Round((mPosConverted.x - 0.05f) * 10) / 10;
		float roundedY = Mathf.Round((mPosConverted.y) * 10) / 10;

		Vector3 newPos= new Vector3(roundedX, roundedY + 0.05f, roundedY * 0.001f);

		clickWhiteBox.transform.position = newPos;

		SetCursorSprite(clickWhiteBox.transform.position);
	}
	
	void SetCursorSprite(Vector3 pos){

		//CHECK IF MOUSE ON SOIL
        Vector2 targetPos = new Vector2(pos.x, pos.y); 
        // A zero-length raycast with a zero direction acts as a point test at targetPos, limited
        // to the layers in the mask argument.
        RaycastHit2D hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 1024);

		if(hit){

			// The cursor index changes and the animation is replayed only when the type actually
			// differs, so it does not restart on every call. A soil-layer hit whose tag is not
			// listed leaves the cursor as it is.
			if(hit.transform.gameObject.tag == "weed" || hit.transform.gameObject.tag == "tree" || hit.transform.gameObject.tag == "crop"){
				if(cursorType != 1){
					cursorType = 1;
					cursorRenderer.sprite = cursor[cursorType];
					cursorAnim.Play();
				}
			}
			else if(hit.transform.gameObject.tag == "ore"){
				if(cursorType != 2){
					cursorType = 2;
					cursorRenderer.sprite = cursor[cursorType];		
					cursorAnim.Play();
				}
			}
			else if(hit.transform.gameObject.tag == "wood"){
				if(cursorType != 3){
					cursorType = 3;
					cursorRenderer.sprite = cursor[cursorType];	
					cursorAnim.Play();
				}
			}
			else if(hit.transform.gameObject.tag == "bug"){
				if(cursorType != 4){
					cursorType = 4;
					cursorRenderer.sprite = cursor[cursorType];
					cursorAnim.Play();
				}
			}
		}
		else{
			//CHECK IF MOUSE ON WATER
			targetPos = new Vector2(pos.x, pos.y); 
			// The water test runs only when the soil test hit nothing, so soil objects take
			// priority over water.
			hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 16384);

			if(hit && cursorType != 5){
				cursorType = 5;
				cursorRenderer.sprite = cursor[cursorType];		
				cursorAnim.Play();					
			}
			else if(!hit && cursorType != 0){
				cursorType = 0;
				cursorRenderer.sprite = cursor[cursorType];	
			}
		}
    }

    void AcceptUnlock()
    {
		// The popup is hidden and canAcceptUnlock is cleared first, so a repeated confirm cannot
		// run this twice. The branch taken then depends on the context: an open chest, the casino
		// menu, or an ordinary conversation.
		menuUnlock.SetActive(false);
		canAcceptUnlock = false;
		print("Accepting Unlock;");

		if(openingChest){
			print("OPENING CHEST");
			if(curChestObj != null){
				DestroyChest(curChestObj, curChestIndex);
			}
			interacting = false;
			menuOpen = false;
		}
		else if(menuCasino.activeSelf){		
			// The active casino panel decides whether the spin machine or the slot machine is
			// refreshed.
			if(panelSpinMachine.activeSelf){
				RefreshSpinMachine();
			}
			else{
				RefreshSlotMachine();
			}
		}
		else{
			interacting = false;
			DoneTalking();
		}
    }

    public void TryToAcceptUnlock(){
        // Confirming works only while the unlock menu is visible and acceptance has been enabled.
        if(menuUnlock.activeSelf && canAcceptUnlock){  
		   AcceptUnlock();
        }
    }

	void SkipDialogue()
	{
		// Clearing canSkipDialogue prevents a second skip until EnableSkipDialogue sets it again.
		// Stopping the typing coroutine and raising maxVisibleCharacters to 200 reveals the rest
		// of the line at once.
		if(canSkipDialogue){
			canSkipDialogue = false;
			StopCoroutine(showDialogueCoroutine);
			Dialogue_Arrow.gameObject.SetActive(true);
			txtDialogueText.maxVisibleCharacters = 200;
			txtSelfDialogueText.maxVisibleCharacters = 200;
			showingDialogue = false;
			mouth.gameObject.SetActive(false);
		}
	}

	IEnumerator EnableSkipDialogue()
	{
		// The 0.3 second wait keeps the same press that opened the dialogue from also skipping it.
		yield return new WaitForSeconds(0.3f);
		canSkipDialogue = true;
	}
	
    void ContinueTalk()
    {
		// Branch order matters here: self-talk, then hangout, then compliment, then talk types 3
		// and 4. Anything else advances to the next talk phase with the current townsfolk name.
		canContinueWithConversation = false;
		panelTalkAnimator.Play("bacrConfirm");
		Dialogue_Arrow.gameObject.SetActive(false);
		if(talkingToSelf){
			DoneTalking();
		}
		else if(hangoutTalking){
			DoneTalkingHangout();
		}
		else if(complimenting){
			talking = false;
			menuOpen = false;

			talkingToSelf = false;

			if(adjacentObj[facingDir] != null){
				// The heart EXP target comes from the name of the adjacent object in the facing
				// direction, with 1 as the fallback when nothing is adjacent.
				townsfolkToAddHeartEXP = GetTownsfolkID(adjacentObj[facingDir].name);
			}
			else{
				townsfolkToAddHeartEXP = 1;
			}

			complimentedToday = true;
			menuTalk.SetActive(false);
			StartCoroutine(DelayedSetInteracting());
			talkPhasing = false;
			complimenting = false;

			int curTownsfolk = townsfolkToAddHeartEXP;

			// A romance value of 1 counts a flirt and adds 25 EXP. A value of 2 counts a date and
			// a flirt, adds 40 EXP and adds calendar event 120 plus the id, so townsfolk 7 gives
			// event 127. Any other value adds 20 EXP and a personal goal. The value is reset to 0
			// so each bonus applies once.
			if(townsfolkCanRomance[curTownsfolk] == 1){
				timesFlirted[curTownsfolk] += 1;
				townsfolkCanRomance[curTownsfolk] = 0;
				AddHeartEXP(townsfolkToAddHeartEXP, 25);
			}
			else if(townsfolkCanRomance[curTownsfolk] == 2){
				interacting = true;
				timesDated[curTownsfolk] += 1;
				timesFlirted[curTownsfolk] += 1;
				townsfolkCanRomance[curTownsfolk] = 0;
				AddHeartEXP(townsfolkToAddHeartEXP, 40);

				AddEventToCalendar(120 + curTownsfolk);
			}
			else{
				AddHeartEXP(townsfolkToAddHeartEXP, 20);
				AddToPersonalGoals("Compliment");
			}

			if(adjacentObj[facingDir] != null){
				adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
			}
		}else if(curTalkType == 3){
			talking = false;
			menuOpen = false;

			talkingToSelf = false;

			// Talk type 3 adds 10 heart EXP to curTalkingNPC.
			townsfolkToAddHeartEXP = curTalkingNPC;


			AddHeartEXP(townsfolkToAddHeartEXP, 10);
			menuTalk.SetActive(false);
			StartCoroutine(DelayedSetInteracting());
			talkPhasing = false;
			complimenting = false;

			if(adjacentObj[facingDir] != null){
				adjacentObj[facingDir].SendMessage("ResumeRandomLooking", SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(curTalkType == 4){
			talking = false;
			menuOpen = false;

			talkingToSelf = false;

			// Talk type 4 adds 25 heart EXP to the hangout partner.
			townsfolkToAddHeartEXP = curTownsfolkHangingOutId;

			AddHeartEXP(townsfolkToAddHeartEXP, 25);
			menuTalk.SetActive(false);
			StartCoroutine(DelayedSetInteracting());
			talkPhasing = false;
			complimenting = false;		
		}
		else{
			StartCoroutine(TalkPhase(curTownsfolkName));
		}
    }
	
    public void TryToContinueTalk()
    {

		// While text is still typing, a press only skips. Continuing requires the arrow to be
		// visible, the unlock, event and keyboard menus to be closed, and
		// canContinueWithConversation to be set.
		if(showingDialogue){
			SkipDialogue();
		}
		//continue talking
		else if(Dialogue_Arrow.gameObject.activeSelf && !menuUnlock.activeSelf && !menuEventAdded.activeSelf && canContinueWithConversation && !menuKeyboard.activeSelf){
			ContinueTalk();
		}
        
    }
	public void closeAirBalloonMenu(){
		menuAirBalloon.SetActive(false);
		interacting = false;
	}

	void UnlockAllDiscoverLevel(){
		// Only entries still at 0 are raised to 1, so higher levels are kept. Both loops assume
		// discoverLevel holds at least 1000 entries.
		for(int i = 0; i < 1000; i++){
			if(discoverLevel[i] == 0){
				discoverLevel[i] = 1;
			}
		}
	}
	void RemoveAllDiscoverLevel(){
		for(int i = 0; i < 1000; i++){
			discoverLevel[i] = 0;
		}
	}
	
	void ErrorShake(){
		errorMessageObj.GetComponent<Animation>().Play("errorShake");
	}
	
    void ErrorMessage(string s)
    {
		// A popup that is already showing has its pending hide stopped first, so the new message
		// gets a full 3.5 second timer.
		if(errorMessageObj.activeSelf && (errorMessageCoroutine != null)){
			StopCoroutine(errorMessageCoroutine);
			errorMessageObj.SetActive(false);
		}
		pointerHandParentAnim.Play();
		txtErrorMessage.text = s; 
		errorMessageObj.SetActive(true);
		audio.PlayOneShot(errorSound, MenuScript.soundEffectsVolume);

		// While givingAnimalFood is set, no hide timer is started and the popup stays up.
		if(givingAnimalFood){}
		else{
			errorMessageCoroutine = HideErrorMessage();
			StartCoroutine(errorMessageCoroutine);
		}
    }
	
    void NotificationMessage(string s)
    {
		// This follows the same flow as ErrorMessage but plays no error sound.
		if(errorMessageObj.activeSelf && (errorMessageCoroutine != null)){
			StopCoroutine(errorMessageCoroutine);
			errorMessageObj.SetActive(false);
		}
		pointerHandParentAnim.Play();
		txtErrorMessage.text = s; 
		errorMessageObj.SetActive(true);
		
		if(givingAnimalFood){}
		else{
			errorMessageCoroutine = HideErrorMessage();
			StartCoroutine(errorMessageCoroutine);
		}

    }
	
    IEnumerator HideErrorMessage()
    {
        yield return new WaitForSeconds(3.5f);
		errorMessageObj.SetActive(false);		
    }

	
    GameObject GetNextActiveButtonInInventory()
    {
		// The first active child is returned. When none is active, the first five build-top
		// buttons and ten edit-mode buttons are re-enabled and buildTopObj[0] is returned instead.
		foreach (Transform child in inventoryParent.transform) {
			if(child.gameObject.activeSelf){
				return child.gameObject;
			}
		}

		for(int i = 0; i < 10; i++){
			if(i < 5){
				buildTopObj[i].GetComponent<Button>().interactable = true;
			}
			editModeButton[i].interactable = true;
		}

		return buildTopObj[0];

    }

    GameObject GetNextActiveButton()
    {
		// This is the same fallback as GetNextActiveButtonInInventory, applied to the build icon
		// list.
		foreach (Transform child in buildIconParent.transform) {
			if(child.gameObject.activeSelf){
				return child.gameObject;
			}
		}

		for(int i = 0; i < 10; i++){
			if(i < 5){
				buildTopObj[i].GetComponent<Button>().interactable = true;
			}
			editModeButton[i].interactable = true;
		}

		return buildTopObj[0];
    }

	void ElevateTile(){
		if(canAffordToBuild){
			// The target cell is found by shifting the hover position down by 0.05, which undoes
			// the +0.05 added in SetClickWhiteBox. At -1, raising removes the water tile and sets
			// placedWaterTile.
			if(elevation == -1 && SameElevatingType(0)){	
				Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

				if(tilemapWater.HasTile(gridPos)){
					elevatingType = 0;
					CleanUpFish();
					audio.PlayOneShot(poofSound0, MenuScript.soundEffectsVolume);
					tilemapWater.SetTile(gridPos, null);	
					placedWaterTile = true;
					ChargeBuildCost();
				}
			}
			else if(elevation == 0 && SameElevatingType(1)){
				elevatingType = 1;

				Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

				// Flooring and tilled soil are removed and refunded as items 1 and 2. Because of
				// the else-if, removing tilled soil ends this call without raising, while removing
				// flooring does not stop the raise.
				if(tilemapFlooring.HasTile(gridPos)){
					tilemapFlooring.SetTile(gridPos, null);
					AddItem(1, 1);
				}
				if(tilemapTilledSoil.HasTile(gridPos)){
					tilemapTilledSoil.SetTile(gridPos, null);
					AddItem(2, 1);
				}
				else if(!placedWaterTile && !nonEmptySpaceHit){
					elevation = 1;
					audio.PlayOneShot(poofSound0, MenuScript.soundEffectsVolume);
					
					// Season 3 uses the winter tiles, season 2 the autumn tiles, and any other
					// value the default tiles.
					if(season == 3){
						tilemapElevationEdges1.SetTile(gridPos, elevatedEdge1Winter);
						tilemapElevationHeight1.SetTile(gridPos, elevatedHeight1Winter);	
					}
					else if(season == 2){
						tilemapElevationEdges1.SetTile(gridPos, elevatedEdge1Autumn);
						tilemapElevationHeight1.SetTile(gridPos, elevatedHeight1Autumn);	
					}
					else{
						tilemapElevationEdges1.SetTile(gridPos, elevatedEdge1);
						tilemapElevationHeight1.SetTile(gridPos, elevatedTile1);
					}
					ChargeBuildCost();
				}	
			}
			else if(elevation == 1 && !nonEmptySpaceHit && SameElevatingType(2)){
				elevatingType = 2;
				Vector3Int gridPos = tilemapElevationEdges2.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

				if(tilemapFlooring.HasTile(gridPos)){
					tilemapFlooring.SetTile(gridPos, null);
					AddItem(1, 1);
				}
				if(tilemapTilledSoil.HasTile(gridPos)){
					tilemapTilledSoil.SetTile(gridPos, null);
					AddItem(2, 1);
				}

				elevation = 2;
				audio.PlayOneShot(poofSound0, MenuScript.soundEffectsVolume);
				if(season == 3){
					tilemapElevationEdges2.SetTile(gridPos, elevatedEdge2Winter);
					tilemapElevationHeight2.SetTile(gridPos, elevatedHeight2Winter);	
				}
				else if(season == 2){
					tilemapElevationEdges2.SetTile(gridPos, elevatedEdge2Autumn);
					tilemapElevationHeight2.SetTile(gridPos, elevatedHeight2Autumn);	
				}
				else{
					tilemapElevationEdges2.SetTile(gridPos, elevatedEdge2);
					tilemapElevationHeight2.SetTile(gridPos, elevatedTile2);	
				}
				ChargeBuildCost();
			}
		}
		else{
			//cant afford
		}
	}
	
    bool HasWaterAtPos(Vector3 pos)
	{
        Vector2 targetPos = new Vector2(pos.x, pos.y - 0.05f); 
        // Like the other probes, this samples 0.05 below the given position.
        RaycastHit2D hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 16384);

		if(hit){
			return true;
		}
		else{
			return false;
		}
	}

    int GetElevationAtPos(Vector3 pos)
	{
        Vector2 targetPos = new Vector2(pos.x, pos.y - 0.05f); 
        RaycastHit2D hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 2048);

		if(hit){
			// The layer is tested first and its object name decides level 1 or 2. If nothing is
			// hit, two fallback masks are tried, and the last one samples 0.1 below the position.
			if(hit.transform.gameObject.name == "ElevationEdges1"){
				return 1;
			}
			else if(hit.transform.gameObject.name == "ElevationEdges2"){
				return 2;
			}
			else{
				return 0;
			}
		}
		else{
			targetPos = new Vector2(pos.x, pos.y - 0.05f); 
			hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 1048576);

			if(hit){
				return 2;
			}
			else{
				targetPos = new Vector2(pos.x, pos.y - 0.1f); 
				hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 524288);
				
				if(hit){
					return 1;
				}
				else{
					return 0;
				}	
			}
		}
	}

    bool HasObjectOnSameElevation(Vector3 pos, int curElevation)
	{

		Vector2 targetPos = new Vector2(pos.x, pos.y - 0.05f); 
        RaycastHit2D hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 1024);

		// The result is true only when an object is hit and it sits on the same level as
		// curElevation.
		if(hit){
			if(curElevation == GetElevationAtPos(pos)){
				return true;
			}
			else{
				return false;
			}
		}
		else{
			return false;
		}
	}

    void LowerTile()
	{
		// Recording lastEditedPosition lets PlaceTilledSoil skip a cell it has just edited.
		loweringTile = true;
		canPlaceTile = false;
		lastEditedPosition = tileHoverObj.transform.position;

		Vector2 targetPos = new Vector2(tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f); 
        RaycastHit2D digHit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 31457280);
        RaycastHit2D hit = Physics2D.Raycast(targetPos, Vector2.zero, 0f, 1024);

		// An object hit blocks lowering, unless a floor or soil removal (types 1 and 2) is already
		// under way.
		if(hit && loweringType != 1 && loweringType != 2){}
		else if(digHit){		
			Vector3Int gridPos = tilemapFence.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

			// The priority is fence, then floor, then soil. Once removingFence is set, floor and
			// soil are left alone. Removing a floor or soil tile also clears stairs on the same
			// cell.
			if(tilemapFence.HasTile(gridPos) && SameLoweringType(0)){
				loweringType = 0;
				audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
				tilemapFence.SetTile(gridPos, null);
				removingFence = true;
				RefundMaterials(new int[]{40, 1, -1, -1, -1, -1});
			}
			else if(!removingFence && tilemapFlooring.HasTile(gridPos) && SameLoweringType(1)){
				loweringType = 1;
				audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
				tilemapFlooring.SetTile(gridPos, null);
				removingFloor = true;
				AddItem(1, 1);
				
				if(tilemapStairs.HasTile(gridPos)){
					tilemapStairs.SetTile(gridPos, null);
				}
			}
			else if(!removingFence && tilemapTilledSoil.HasTile(gridPos) && SameLoweringType(2)){
				loweringType = 2;
				audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
				tilemapTilledSoil.SetTile(gridPos, null);
				removingFloor = true;
				AddItem(2, 1);

				if(tilemapStairs.HasTile(gridPos)){
					tilemapStairs.SetTile(gridPos, null);
				}
			}
		}
		else if(!removingFence && !removingFloor){
			if(elevation == 0){
				Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

				// Lowering level 0 turns the cell into water, sets elevation to -1, rebuilds the
				// water collider and gives item 0.
				if(!tilemapWater.HasTile(gridPos) && SameLoweringType(3)){
					loweringType = 3;
					elevation = -1;
					audio.PlayOneShot(waterTileSound, MenuScript.soundEffectsVolume);

					if(season == 3){
						tilemapWater.SetTile(gridPos, waterTileWinter);
					}
					else if(season == 2){
						tilemapWater.SetTile(gridPos, waterTileAutumn);
					}
					else{
						tilemapWater.SetTile(gridPos, waterTile);
					}
					ResetWaterCollider();
					AddItem(0, 1);
				}
			}
			else if(elevation == 1){
				
				Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));
				bool allGood = true;

				// Each of the 3x3 neighbours, spaced 0.1 apart, must be below level 2 and free of
				// any object at level 1. If the neighbour at x+0.1 reads 2, for example, allGood
				// becomes false and the cell stays raised.
				for (int i = -1; i <= 1; i++){
					for (int p = -1; p <= 1; p++){
						if(GetElevationAtPos(new Vector3(tileHoverObj.transform.position.x + (i * 0.1f), tileHoverObj.transform.position.y + (p * 0.1f), 0.0f)) != 2){
							if(!HasObjectOnSameElevation(new Vector3(tileHoverObj.transform.position.x + (i * 0.1f), tileHoverObj.transform.position.y + (p * 0.1f), 0.0f), (elevation))){
								continue;					
							}
						}
						allGood = false;
						break;
					}
				}

				if(allGood && SameLoweringType(4)){					
					loweringType = 4;
					int tilesRemoved = 0;
					if(tilemapElevationEdges1.HasTile(gridPos)){
						tilemapElevationEdges1.SetTile(gridPos, null);
						tilesRemoved++;
					}
					if(tilemapElevationHeight1.HasTile(gridPos)){
						tilemapElevationHeight1.SetTile(gridPos, null);
						tilesRemoved++;
					}
					if(tilesRemoved > 0){
						elevation = 0;
						audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
						AddItem(0, 1);
						if(!removingFence && !removingFloor){
							CleanUpDirt(gridPos);	
						}
					}
				}
			}
			else if(elevation == 2){
				Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));
				int tilesRemoved = 0;
				bool allGood = true;

				for (int i = -1; i <= 1; i++){
					for (int p = -1; p <= 1; p++){
						// At level 2 only objects on the same level block lowering.
						if(HasObjectOnSameElevation(new Vector3(tileHoverObj.transform.position.x + (i * 0.1f), tileHoverObj.transform.position.y + (p * 0.1f), 0.0f), (elevation))){
							allGood = false;
							break;
						}
					}
				}

				if(allGood && SameLoweringType(5)){
					loweringType = 5;
					// These checks test whether the tilemap references exist, not HasTile, so
					// tilesRemoved depends on the references rather than on the cell contents.
					if(tilemapElevationEdges2){
						tilemapElevationEdges2.SetTile(gridPos, null);
						tilesRemoved++;
					}
					if(tilemapElevationHeight2){
						tilesRemoved++;
						tilemapElevationHeight2.SetTile(gridPos, null);
					}
					if(tilesRemoved > 0){
						elevation = 1;
						audio.PlayOneShot(poofSound1, MenuScript.soundEffectsVolume);
						AddItem(0, 1);

						if(!removingFence && !removingFloor){
							CleanUpDirt(gridPos);	
						}
					}
				}
			}
		}
	}

	bool SameLoweringType(int a){
		// A value of 99 accepts any type. Otherwise only the recorded type passes, so after
		// placing water (type 3) a call of SameLoweringType(4) fails.
		if(a == loweringType || loweringType == 99){
			return true;
		}
		return false;
	}

	bool SameElevatingType(int a){
		if(a == elevatingType || elevatingType == 99){
			return true;
		}
		return false;
	}
	
	void PlaceTilledSoil(){

        // Requiring the hover to have moved means holding the button on one cell charges the cost
        // once.
        if(canAffordToBuild && tileHoverObj.transform.position != lastEditedPosition){
			lastEditedPosition = tileHoverObj.transform.position;
			
			if(overEdge){
				//don't build
			}
			else if(!nonEmptySpaceHit){
				Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

				if(tilemapFlooring.HasTile(gridPos)){
					tilemapFlooring.SetTile(gridPos, null);
					AddItem(1, 1);
				}	

				// Soil is placed and charged only when the cell does not already have it; flooring
				// is swapped out and refunded first.
				if(!tilemapTilledSoil.HasTile(gridPos)){
					tilemapTilledSoil.SetTile(gridPos, tilledSoilTile);
					ChargeBuildCost();

                }
            }	
        }
	}
}
