/*
 * Runs the player's timed interactions: entering a building, reeling in a fishing rod, mining,
 * shaking trees, picking up special items, and the whistle sequence. The action coroutines share
 * one pattern. They freeze the skin, hair and outfit Animators and pick a pose frame from
 * facingDir. They wait, then act on adjacentObj[facingDir] by SendMessage or Destroy. Finally they
 * restore the Animators and clear interacting, unless the player is immobilized or the unlock menu
 * is open. OpenDoor moves the player into an interior slot, shows the location name, and then
 * starts one first-visit cutscene or sets up a workshop. The pantry helpers scan the 18 pantryItem
 * slots for the value 999.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class GameScript : MonoBehaviour {

    // All of the IEnumerators:

    // Opens door, enters buildings
    IEnumerator OpenDoor (int curHouseNum) {
        // curHouse is set before anything else, and house 0 alone sets inMyHouse.
        curHouse = curHouseNum;

        if (curHouse == 0) {
            inMyHouse = true;
        } else {
            inMyHouse = false;
        }

        // The outdoor position is saved here because PlayerController.pos is overwritten further
        // down.
        lastOutsidePos = PlayerController.pos;

        audio.PlayOneShot (doorSound, MenuScript.soundEffectsVolume);

        // Houses 25 and 29 play a store chime on top of the door sound.
        if (curHouseNum == 25 || curHouseNum == 29) {
            audio.PlayOneShot (enterStoreSound, MenuScript.soundEffectsVolume);
        }

        FadeOutFast ();
        // The player's collider stays off through the fade and the teleport, and is turned back on
        // only after the waits below, about 0.47 s in total.
        playerTransform.GetComponent<BoxCollider2D> ().enabled = false;
        yield return new WaitForSeconds (0.21f);

        // Interiors lie in a row along y = 0, 5 units apart. For example, house 3 maps to (25, 0)
        // and house 40 maps to (210, 0).
        Vector2 newPos = new Vector2 (10 + (curHouseNum) * 5, 0);
        PlayerController.pos = new Vector2 (newPos.x, newPos.y);
        debugSquare.position = PlayerController.pos;
        // The z value is y * 0.001, so at y = 0 the player sits at z = 0.
        playerTransform.position = new Vector3 (newPos.x, newPos.y, newPos.y * 0.001f);

        // Both outdoor lighting objects are switched off indoors.
        dayLightObj.SetActive(false);
        nightLightObj.SetActive(false);
        // Houses below 40 index IndoorParentObj, and houses 40 to 43 each have their own object. A
        // number above 43 activates nothing here.
        if (curHouseNum < 40) {
            IndoorParentObj [curHouseNum].SetActive (true);
        } else if (curHouseNum == 40) {
            casinoIndoorObj.SetActive(true);
        } else if (curHouseNum == 41) {
            petRescueIndoorObj.SetActive(true);
        } else if (curHouseNum == 42) {
            cardShopIndoorObj.SetActive(true);
        } else if (curHouseNum == 43) {
            auctionHouseIndoorObj.SetActive(true);
        }
        // The camera is placed 1 unit below the player at z = -5, while the screen is faded out.
        Camera.main.transform.position = new Vector3 (playerTransform.position.x, playerTransform.position.y - 1f, -5f);
        FadeInFast ();
        yield return new WaitForSeconds (0.15f);

        // Houses 40 and up take their name from GetDelucaStructureName, and house 20 shows no
        // panel. The rest map to build item 120 + house, plus 20 more from house 20 upward. For
        // example, house 5 gives 125 and house 22 gives 162.
        if (curHouse >= 40) {
            ShowLocationPanel (GetDelucaStructureName (curHouse));
        } else if (curHouse != 20) {
            int curBldgNameNum = 120 + curHouse;
            if (curHouse >= 20) {
                curBldgNameNum += 20;
            }
            ShowLocationPanel (GetBuildItemName(curBldgNameNum));
        }

        // After the name panel appears, the logical position is nudged up 0.1 while the transform
        // stays put.
        PlayerController.pos = new Vector2 (newPos.x, newPos.y + 0.1f);
        debugSquare.position = PlayerController.pos;
        yield return new WaitForSeconds (0.11f);

        isIndoor = true;
        playerTransform.GetComponent<BoxCollider2D> ().enabled = true;

        // Any companion is moved onto the player's spot. It is told its LastPosition only when its
        // GameObject is active.
        if (hangingOut) {
            if (hangOutObj) {
                hangOutObj.transform.position = playerTransform.position;

                // Update state of whoever we're hanging out with
                if (hangOutObj.activeSelf) {
                    hangOutObj.SendMessage ("LastPosition", playerTransform.position);
                }
            }
        }
        
        // Only the first matching branch runs, and a cutsceneLevel entry of 0 starts that
        // cutscene. Cutscenes come before workshop setup. For example, entering house 20 with
        // cutsceneLevel[7] == 0 starts BubsyCutscene2 and skips the ingredients menu. Only the
        // final else clears interacting.
        if (curHouseNum == 25 && cutsceneLevel[1] == 0) {
            StartCoroutine (DaltonCutscene ());
        } else if (curHouseNum == 0 && cutsceneLevel[2] == 0) {
            StartCoroutine(WillowBedCutscene());
        } else if (curHouseNum == 3 && cutsceneLevel[3] == 0) {
            StartCoroutine(DudleyCutscene());
        } else if (curHouseNum == 4 && cutsceneLevel[4] == 0) {
            StartCoroutine(LauraCutscene());
        } else if (curHouseNum == 21 && cutsceneLevel[5] == 0) {
            StartCoroutine(LauraCutscene2());
        } else if (curHouseNum == 5 && cutsceneLevel[6] == 0) {
            StartCoroutine(BubsyCutscene());
        } else if (curHouseNum == 20 && cutsceneLevel[7] == 0) {
            StartCoroutine(BubsyCutscene2());
        } else if (curHouseNum == 23 && cutsceneLevel[8] == 0) {
            StartCoroutine(WillowCutsceneOffice());
        } else if (curHouseNum == 40 && cutsceneLevel[11] == 0) {
            StartCoroutine(ZanaCutscene());
        } else if (curHouseNum == 9 && cutsceneLevel[12] == 0) {
            StartCoroutine(TerricCutscene());
        } else if (curHouseNum == 10 && cutsceneLevel[13] == 0) {
            StartCoroutine(MelCutscene());
        } else if (curHouseNum == 42 && cutsceneLevel[14] == 0) {
            StartCoroutine(MaximilianCutscene());
        } else if (curHouseNum == 8 && cutsceneLevel[15] == 0) {
            StartCoroutine(ZanaCutscene2());
        } else if (curHouseNum == 7 && cutsceneLevel[16] == 0) {
            StartCoroutine(LilithCutscene2());
        } else if (curHouseNum == 22) { // Lumber Mill
            // The lumber mill and the smelter share the three lumberImage slots. The mill fills
            // them with itemSprite 40 to 42.
            for (int a = 0; a < 3; a++) {
                lumberImage[a].sprite = itemSprite [40 + a];
            }
            InitLumberMill ();
            yield return new WaitForSeconds (0.1f);
            AdjacentObjectCheck ();
        } else if (curHouseNum == 27) { // Smelter
            // The smelter fills the same three slots with itemSprite 80 to 82.
            for (int a = 0; a < 3; a++) {
                lumberImage[a].sprite = itemSprite[80 + a];
            }
            InitSmelter ();
            yield return new WaitForSeconds (0.1f);
            AdjacentObjectCheck ();
        } else if (curHouseNum == 20) {
            // House 20 opens the active-ingredients menu, and its interior object gets an
            // exclamation marker whenever DewdropsInPantry is true.
            menuActiveIngredients.SetActive(true);
            RefreshActiveIngredients();

            if (DewdropsInPantry () && IndoorParentObj[20] != null) {
                IndoorParentObj [20].SendMessage ("EnableExcla");
            } else {
                IndoorParentObj [20].SendMessage ("DisableExcla");
            }

            yield return new WaitForSeconds (0.1f);
            AdjacentObjectCheck ();
        } else {
            // For any other house, AdjacentObjectCheck runs after 0.1 s and then interacting is
            // released.
            yield return new WaitForSeconds (0.1f);
            AdjacentObjectCheck ();

            interacting = false;
        }

        // This runs after the whole chain, so house 21 refreshes the museum front room even when
        // LauraCutscene2 has just started.
        if (curHouseNum == 21) {
            RefreshMuseumFrontRoom ();
        }
    }

    // Collects dewdrops from the pantry if the player has walked in
    void CollectDewdropsFromPantry () {
        // The flag is set here and cleared at the end of this same call.
        if (!collectingDewdrops) {
            collectingDewdrops = true;

            // The scan goes from slot 17 down and collects only the highest-index slot holding 999
            // per call. That slot gives 200 dewdrops if it is a masterpiece and 50 if not, and is
            // then set to -1.
            for (int a = 17; a >= 0; a--) {
                if (pantryItem [a] == 999) {
                    audio.PlayOneShot (dewdropSound, MenuScript.soundEffectsVolume);

                    if (isMasterpiece [a] == true) {
                        AddDewdrops (200);
                        isMasterpiece [a] = false;
                        pantryItem [a] = -1;
                    } else {
                        AddDewdrops (50);
                        pantryItem [a] = -1;
                    }
                    RefreshPantry ();
                    break;
                }
            }
        }

        collectingDewdrops = false;
    }


    /// <summary>
    /// Returns true if any of the 18 pantry slots holds 999. The loop checks every slot and does
    /// not stop at the first match.
    /// </summary>
    bool DewdropsInPantry () {
        bool returnVal = false;

        for (int a = 0; a < 18; a++) {
            if (pantryItem [a] == 999) {
                returnVal = true;
            }
        }

        return returnVal;
    }

    // Refreshes the location panel which shows the name of the current location
    void ShowLocationPanel (string s) {
        // Turning the panel off and then on makes its components get their disable and enable
        // callbacks again, even when it was already visible.
        panelLocation.SetActive(false);
        txtLocation.text = s;
        panelLocation.SetActive(true);
    }
    
    // Reels in a fishing rod after a cast
    IEnumerator ReelIn () {
        // The reeled-in frame is fishingRodSprite[2 * facingDir], that is 0, 2, 4 or 6. A
        // facingDir outside 0 to 3 skips both the frame and the wait.
        audio.PlayOneShot (reelInSound, MenuScript.soundEffectsVolume);

        if (facingDir == 0) {
            fishingRodObj.GetComponent<SpriteRenderer> ().sprite = fishingRodSprite [0];
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 1) {
            fishingRodObj.GetComponent<SpriteRenderer> ().sprite = fishingRodSprite [2];
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 2) {
            fishingRodObj.GetComponent<SpriteRenderer> ().sprite = fishingRodSprite [4];
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 3) {
            fishingRodObj.GetComponent<SpriteRenderer> ().sprite = fishingRodSprite [6];
            yield return new WaitForSeconds (0.2f);
        }

        // A catch needs both canCatchFish and a live potentialCatch. Otherwise any fish present is
        // sent RunAway.
        if (canCatchFish && potentialCatch != null) {
            audio.PlayOneShot (successSound, MenuScript.soundEffectsVolume);
            CatchFishSuccess ();
            Destroy (potentialCatch.gameObject);
            canCatchFish = false;
        } else {
            if (potentialCatch != null) {
                potentialCatch.SendMessage ("RunAway");
            }
        }

        fishingRodObj.SetActive(false);
        // The Animators are re-enabled after the rod is hidden.
        skinSpriteObj.GetComponent<Animator> ().enabled = true;
        hairSpriteObj.GetComponent<Animator> ().enabled = true;
        outfitSpriteObj.GetComponent<Animator> ().enabled = true;

        // interacting is released unless the player is immobilized, but fishing and the bobber are
        // reset either way.
        if (!currentlyImmobilized) {
            interacting = false;
        }
        fishing = false;
        bobber.SetActive (false);
        yield return null;
    }

    // Returns how much EXP the player gets when gathering an item of the given tier
    int GetEXP (int tier) {
        // Tier 36 gives 5 EXP, tier 37 gives 10, and any other tier gives 0.
        int returnVal = 0;

        switch (tier) {
        case 36:
            returnVal = 5;
            break;
        case 37:
            returnVal = 10;
            break;
        }

        return returnVal;
    }

    // Mines a rock, takes 0.4 seconds total
    IEnumerator Mine () {
        // Each direction uses pickaxeSprite[2 * dir] for the wind-up and [2 * dir + 1] for the
        // strike. The rock is sent Request at the 0.2 s mark, between the two frames.
        pickaxeObj.SetActive (true);

        skinSpriteObj.GetComponent<Animator> ().enabled = false;
        hairSpriteObj.GetComponent<Animator> ().enabled = false;
        outfitSpriteObj.GetComponent<Animator> ().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(2);
            // The small z offsets on the pickaxe change which way it sorts against the player
            // sprite, and they differ by direction.
            pickaxeObj.transform.localPosition = new Vector3 (0, -0.06f, -0.00001f);
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [0];
            yield return new WaitForSeconds (0.2f);

            audio.PlayOneShot (mineSound, MenuScript.soundEffectsVolume);
            adjacentObj [facingDir].SendMessage ("Request");
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [1];
            SetSpriteIndex(1);
            yield return new WaitForSeconds (0.2f);

            pickaxeObj.SetActive (false);
        } else if (facingDir == 1) {
            pickaxeObj.transform.localPosition = new Vector3 (0, -0.06f, 0.00001f);
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [2];
            SetSpriteIndex(11);
            yield return new WaitForSeconds (0.2f);

            audio.PlayOneShot (mineSound, MenuScript.soundEffectsVolume);
            adjacentObj [facingDir].SendMessage ("Request");
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [3];
            SetSpriteIndex(10);
            yield return new WaitForSeconds (0.2f);

            pickaxeObj.SetActive (false);
        } else if (facingDir == 2) {
            pickaxeObj.transform.localPosition = new Vector3 (0, -0.06f, -0.0001f);
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [4];
            SetSpriteIndex(4);
            yield return new WaitForSeconds (0.2f);

            audio.PlayOneShot (mineSound, MenuScript.soundEffectsVolume);
            adjacentObj [facingDir].SendMessage ("Request");
            pickaxeObj.transform.localPosition = new Vector3 (0, -0.06f, 0.0001f);
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [5];
            SetSpriteIndex(5);
            yield return new WaitForSeconds (0.2f);

            pickaxeObj.SetActive (false);
        } else if (facingDir == 3) {
            pickaxeObj.transform.localPosition = new Vector3 (0, -0.06f, 0.0001f);
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [6];
            SetSpriteIndex(7);
            yield return new WaitForSeconds (0.2f);

            audio.PlayOneShot (mineSound, MenuScript.soundEffectsVolume);
            adjacentObj [facingDir].SendMessage ("Request");
            pickaxeObj.GetComponent<SpriteRenderer> ().sprite = pickaxeSprite [7];
            SetSpriteIndex(8);
            yield return new WaitForSeconds (0.2f);

            pickaxeObj.SetActive (false);
        }

        skinSpriteObj.GetComponent<Animator> ().enabled = true;
        hairSpriteObj.GetComponent<Animator> ().enabled = true;
        outfitSpriteObj.GetComponent<Animator> ().enabled = true;

        yield return new WaitForSeconds (0.1f);

        // After the 0.1 s pause, holding Submit while dayEXP is below maxDayEXP chains another
        // swing at once through Interact. Otherwise, including when the cap is reached,
        // interacting is released unless the player is immobilized.
        if (Input.GetButton("Submit") && dayEXP < maxDayEXP) {
            interacting = false;// Don't wait for the animation to play
            Interact ();
        } else if (!currentlyImmobilized) {
            interacting = false;
        }
    }

    // Shake a tree, takes 0.4 seconds total
    IEnumerator ShakeTree () {
        // This follows Mine's timing, but there is no tool object. Wood particles spawn at the
        // tree's position just before it is sent Request.
        skinSpriteObj.GetComponent<Animator> ().enabled = false;
        hairSpriteObj.GetComponent<Animator> ().enabled = false;
        outfitSpriteObj.GetComponent<Animator> ().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds (0.2f);

            audio.PlayOneShot (treeSound, MenuScript.soundEffectsVolume);
            ParticleWood (adjacentObj [facingDir].transform.position);
            adjacentObj [facingDir].SendMessage ("Request");
            SetSpriteIndex(2);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds (0.2f);

            ParticleWood (adjacentObj [facingDir].transform.position);
            audio.PlayOneShot (treeSound, MenuScript.soundEffectsVolume);
            adjacentObj [facingDir].SendMessage ("Request");
            SetSpriteIndex(11);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds (0.2f);

            ParticleWood (adjacentObj [facingDir].transform.position);
            audio.PlayOneShot (treeSound, MenuScript.soundEffectsVolume);
            adjacentObj [facingDir].SendMessage ("Request");
            SetSpriteIndex(4);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        } else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds (0.2f);

            ParticleWood (adjacentObj [facingDir].transform.position);
            audio.PlayOneShot (treeSound, MenuScript.soundEffectsVolume);
            adjacentObj [facingDir].SendMessage ("Request");
            SetSpriteIndex(7);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        }

        skinSpriteObj.GetComponent<Animator> ().enabled = true;
        hairSpriteObj.GetComponent<Animator> ().enabled = true;
        outfitSpriteObj.GetComponent<Animator> ().enabled = true;

        yield return new WaitForSeconds (0.05f);

        // interacting stays true while menuUnlock is showing or the player is immobilized.
        if (!menuUnlock.activeSelf && !currentlyImmobilized) {
            interacting = false;
        }
    }

    // Picking up a meteorite item
    IEnumerator PickUpMeteorite () {
        // The pickup adds item 283 and AddEXP(0, 5), and spawns the item sprite at the object's
        // position before destroying it. Afterward it adds 3 day EXP, itemsGathered and the hobby
        // goal and quest progress.
        skinSpriteObj.GetComponent<Animator> ().enabled = false;
        hairSpriteObj.GetComponent<Animator> ().enabled = false;
        outfitSpriteObj.GetComponent<Animator> ().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds (0.2f);

            AddItem (283, 1);
            AddEXP (0, 5);
            SpawnItemSprite (283, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(2);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds (0.2f);

            AddItem (283, 1);
            AddEXP (0, 5);
            SpawnItemSprite (283, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(11);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds (0.2f);

            AddItem (283, 1);
            AddEXP (0, 5);
            SpawnItemSprite (283, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        } else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds (0.2f);

            AddItem (283, 1);
            AddEXP (0, 5);
            SpawnItemSprite (283, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (meteoriteSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(7);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        }

        AddDayEXP (3);
        itemsGathered++;
        AddToPersonalGoals ("Hobby_Perform", 0);
        CheckQuestHobby (0);

        skinSpriteObj.GetComponent<Animator> ().enabled = true;
        hairSpriteObj.GetComponent<Animator> ().enabled = true;
        outfitSpriteObj.GetComponent<Animator> ().enabled = true;

        yield return new WaitForSeconds (0.05f);

        if (!menuUnlock.activeSelf && !currentlyImmobilized) {
            interacting = false;
        }

        // Surroundings are checked again after the picked-up object is removed.
        AdjacentElevationCheck ();
    }

    /// <summary>
    /// The adjacent object is destroyed, the screen shakes, and after 1 s the camera targets
    /// sceneAshObj. The four wompers are then destroyed 0.2 s apart, and after another 0.2 s
    /// AshCutscene2 starts. The whole sequence takes about 2 s.
    /// </summary>
    IEnumerator WomperWhistle () {
        Destroy (adjacentObj[facingDir]);
        audio.PlayOneShot (whistleSound, MenuScript.soundEffectsVolume);
        Camera.main.SendMessage("ScreenShake");

        yield return new WaitForSeconds (1f);

        Camera.main.SendMessage("SetTarget", sceneAshObj.transform);
        for (int a = 0; a < 4; a++) {
            sceneWomperObj[a].SendMessage("DestroyWomper");
            audio.PlayOneShot (wompSound, MenuScript.soundEffectsVolume);
            yield return new WaitForSeconds (0.2f);
        }

        yield return new WaitForSeconds (0.2f);
        StartCoroutine (AshCutscene2 ());
    }

    // Picking up the Laura's Notebook item
    IEnumerator PickUpLauraNotebook () {
        // The notebook gives item 321 with no EXP and plays the level-up sound. Afterward
        // townsfolkLevel[4] is set to 3.
        skinSpriteObj.GetComponent<Animator> ().enabled = false;
        hairSpriteObj.GetComponent<Animator> ().enabled = false;
        outfitSpriteObj.GetComponent<Animator> ().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds (0.2f);

            AddItem (321, 1);
            SpawnItemSprite (321, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(2);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds (0.2f);

            AddItem (321, 1);
            SpawnItemSprite (321, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(11);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds (0.2f);

            AddItem (321, 1);
            SpawnItemSprite (321, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        } else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds (0.2f);

            AddItem (321, 1);
            SpawnItemSprite (321, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (levelupSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(7);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        }

        townsfolkLevel [4] = 3;

        skinSpriteObj.GetComponent<Animator> ().enabled = true;
        hairSpriteObj.GetComponent<Animator> ().enabled = true;
        outfitSpriteObj.GetComponent<Animator> ().enabled = true;

        yield return new WaitForSeconds (0.05f);

        // Only the unlock menu holds interacting here, because immobilization is not checked.
        if (!menuUnlock.activeSelf) {
            interacting = false;
        }

        AdjacentElevationCheck ();
    }

    /// <summary>
    /// The clover is picked only while hanging out with someone. Otherwise the player just speaks a
    /// line to themself and the clover stays.
    /// </summary>
    void HeartClover () {
        if (hangingOut) {
            StartCoroutine(PickUpHeartClover());
        } else {
            TalkToSelf ("这是心形三叶草！我应该在和我喜欢的人出去玩的时候把它摘下来……");
        }
    }

    // Picking up a Heart-shaped Clover item in normal levels
    IEnumerator PickUpHeartClover () {
        // The clover gives item 258 and AddEXP(0, 5) and counts toward the hobby goals and
        // itemsGathered, but adds no day EXP.
        skinSpriteObj.GetComponent<Animator> ().enabled = false;
        hairSpriteObj.GetComponent<Animator> ().enabled = false;
        outfitSpriteObj.GetComponent<Animator> ().enabled = false;

        if (facingDir == 0) {
            SetSpriteIndex(1);
            yield return new WaitForSeconds (0.2f);

            AddItem (258, 1);
            AddEXP (0, 5);
            SpawnItemSprite (258, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(2);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 1) {
            SetSpriteIndex(10);
            yield return new WaitForSeconds (0.2f);

            AddItem (258, 1);
            AddEXP (0, 5);
            SpawnItemSprite (258, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(11);
            yield return new WaitForSeconds (0.2f);
        } else if (facingDir == 2) {
            SetSpriteIndex(5);
            yield return new WaitForSeconds (0.2f);

            AddItem (258, 1);
            AddEXP (0, 5);
            SpawnItemSprite (258, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(4);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        } else if (facingDir == 3) {
            SetSpriteIndex(8);
            yield return new WaitForSeconds (0.2f);

            AddItem (258, 1);
            AddEXP (0, 5);
            SpawnItemSprite (258, adjacentObj[facingDir].transform.position);

            Destroy (adjacentObj[facingDir]);
            audio.PlayOneShot (heartCloverSound, MenuScript.soundEffectsVolume);
            SetSpriteIndex(7);
            yield return new WaitForSeconds (0.2f);

            axeObj.SetActive (false);
        }

        AddToPersonalGoals ("Hobby_Perform", 0);
        CheckQuestHobby (0);

        skinSpriteObj.GetComponent<Animator> ().enabled = true;
        hairSpriteObj.GetComponent<Animator> ().enabled = true;
        outfitSpriteObj.GetComponent<Animator> ().enabled = true;
        itemsGathered++;

        yield return new WaitForSeconds (0.05f);

        AdjacentElevationCheck ();

        // If no menu is open, the player is not immobilized, and a companion exists, the companion
        // turns to the player. The player then turns toward the companion, checking below, left
        // and above in that order with a 0.05 tolerance, and otherwise faces right. For example,
        // with the companion at y 1.0 and the player at y 1.2, 1.05 < 1.2 gives FaceDownFast.
        if (!menuUnlock.activeSelf && !currentlyImmobilized && hangOutObj != null) {
            // Big conversation heyooo
            hangOutObj.SendMessage ("FacePlayer", playerTransform.position);
            if (hangOutObj.transform.position.y + 0.05f < playerTransform.position.y) {
                StartCoroutine (Move (playerTransform.gameObject, new string[] { "FaceDownFast" }));
            } else if (hangOutObj.transform.position.x + 0.05f < playerTransform.position.x) {
                StartCoroutine (Move (playerTransform.gameObject, new string[] { "FaceLeftFast" }));
            } else if (hangOutObj.transform.position.y - 0.05f > playerTransform.position.y) {
                StartCoroutine (Move (playerTransform.gameObject, new string[] { "FaceUpFast" }));
            } else {
                StartCoroutine (Move (playerTransform.gameObject, new string[] { "FaceRightFast" }));
            }

            // The clover conversation starts using the name stored for the current companion.
            BeginCloverTalk (curTownsfolkHangingOutName);
        }
    }
}
