/*
 * Plays the player's short interaction animations for pulling weeds, using kitchen stations,
 * opening chests, picking crops and chopping wood, and applies each action's effect to shared
 * GameScript state. Each action coroutine switches off the skin, hair and outfit Animators and
 * sets a facing-dependent pair of frames with SetSpriteIndex, 0.2 s apart. The effect happens
 * between the two frames, and most actions then restore the Animators and clear the shared
 * interacting flag. Chest openers guard against double rewards with openingChest and record the
 * chest in curChestObj and curChestIndex; they either read per-tile reward tables or roll a random
 * reward through the Get...ChestReward helpers. The kitchen keeps a nine-slot activeIngredients
 * array whose images RefreshActiveIngredients redraws after each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class GameScript : MonoBehaviour
{
    ////////////////////
    // P I C K    U P //
    ////////////////////
    IEnumerator PickUpWeeds()
    {
        // The three Animators are switched off while SetSpriteIndex sets the frames by hand, and
        // they are switched back on once the pose ends.
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        // Each facing has its own frame pair: facing 0 shows frame 1 then 2, facing 1 shows 10
        // then 11, facing 2 shows 5 then 4, and facing 3 shows 8 then 7. The weed is harvested
        // between the two frames, 0.2 s into the action.
        if (facingDir == 0)
        {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);

            // The weed's pickup sprite is spawned at adjacentObj[facingDir]'s position before that
            // object is passed to Destroy, so the position is read while the reference is still in
            // hand.
            AddItem(240, 1);
            AddEXP(0, 1);
            SpawnItemSprite(240, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(weedSound, MenuScript.soundEffectsVolume);

            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);

            AddItem(240, 1);
            AddEXP(0, 1);
            SpawnItemSprite(240, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(weedSound, MenuScript.soundEffectsVolume);

            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);

            AddItem(240, 1);
            AddEXP(0, 1);
            SpawnItemSprite(240, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(weedSound, MenuScript.soundEffectsVolume);

            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 3)
        {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);

            AddItem(240, 1);
            AddEXP(0, 1);
            SpawnItemSprite(240, adjacentObj[facingDir].transform.position);
            Destroy(adjacentObj[facingDir]);
            audio.PlayOneShot(weedSound, MenuScript.soundEffectsVolume);

            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        // These updates run once per call whatever the facing, so a facingDir outside 0–3 skips
        // the pose and the item but still adds day EXP, goal and quest progress and bumps
        // itemsGathered.
        AddDayEXP(3);
        AddToPersonalGoals("Hobby_Perform", 0);
        CheckQuestHobby(0);
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        itemsGathered++;
        yield return new WaitForSeconds(0.05f);
        // interacting is cleared only when the menuUnlock object is inactive and the player is not
        // immobilized; otherwise this coroutine leaves the flag set.
        if (menuUnlock.activeSelf == false && currentlyImmobilized == false)
        {
            interacting = false;
        }

        // Runs after the 0.05 s wait, whether or not interacting was cleared above.
        AdjacentElevationCheck();
    }

    /////////////////////////
    // K I T C H E N  /  C//
    /////////////////////////

    void RefreshActiveIngredients()
    {
        // A slot value of 0 marks an empty slot and gets the transIngredient sprite. Any other
        // value is an item id used directly as an index into itemSprite. For example,
        // activeIngredients {12, 0, ...} shows itemSprite[12] in image 0 and transIngredient in
        // image 1.
        for (int i = 0; i < 9; i++)
        {
            if (activeIngredients[i] != 0)
            {
                ingredientImage[i].sprite = itemSprite[activeIngredients[i]];
            }
            else
            {
                ingredientImage[i].sprite = transIngredient;
            }
        }
    }
    /// <summary>
    /// Chooses the kitchen action from the GameObject's name: Ingredients maps to type 0, Bubble to
    /// 1, Sizzle to 2 and Chop to 3. Any other name keeps the initial 0 and is handled as the
    /// ingredient station.
    /// </summary>
    IEnumerator Kitchen(GameObject g)
    {
        int type = 0;
        if(g.name == "Ingredients")
        {
            type = 0;
        }
        else if(g.name == "Bubble")
        {
            type = 1;
        }
        else if(g.name == "Sizzle")
        {
            type = 2;
        }
        else if (g.name == "Chop")
        {
            type = 3;
        }

        // At the ingredient station the player's x position picks the operation. Below 110.15 it
        // removes an ingredient; at 110.15 or beyond it opens the add menu through
        // AddIngredientMenu.
        if (type == 0)
        {
            if (playerTransform.position.x < 110.15f)
            {
                // Removing needs at least one filled slot, and adding needs fewer than nine. When
                // the chosen operation is not possible, the coroutine only releases interacting
                // after a 0.01 s yield.
                if (GetTotalActiveIngredients() != 0)
                {
                    StartCoroutine(RemoveIngredient());
                }
                else
                {
                    // The short wait makes the coroutine resume on a later frame before releasing
                    // interacting, so the flag is not cleared in the same frame the interaction
                    // began.
                    yield return new WaitForSeconds(0.01f);
                    interacting = false;
                }
            }
            else
            {
                if (GetTotalActiveIngredients() != 9)
                {
                    // interacting is not cleared on this path, so it stays set while the add menu
                    // is open.
                    AddIngredientMenu(g);
                }
                else
                {
                    yield return new WaitForSeconds(0.01f);
                    interacting = false;
                }
            }
        }
        else
        {
            

            // The cooking stations turn the Animators off before checking the facing.
            skinSpriteObj.GetComponent<Animator>().enabled = false;
            hairSpriteObj.GetComponent<Animator>().enabled = false;
            outfitSpriteObj.GetComponent<Animator>().enabled = false;
            // Cooking only happens when facingDir is 2. Any other facing just releases interacting
            // after 0.01 s, with no station animation and no cooking.
            if (facingDir == 2)
            {
                SetSpriteIndex(5);
                yield return new WaitForSeconds(0.2f);
                // KitchenAnim is sent to the station after the first 0.2 s frame, before the sound
                // and the cooking call.
                g.SendMessage("KitchenAnim");

                if (type == 1)
                {
                    audio.PlayOneShot(bubbleSound, MenuScript.soundEffectsVolume);
                    // The bubble pot has no upgrade requirement and cooks at any level.
                    CookBubblePot();
                }
                else if (type == 2)
                {
                    audio.PlayOneShot(sizzleSound, MenuScript.soundEffectsVolume);

                    // The level is element 0 of
                    // GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]), and the sizzle pan
                    // needs 3 or more. The sound and the station animation play even when the
                    // level is too low; in that case ErrorMessage is shown instead of cooking.
                    int[] upgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
                    if (upgrade[0] >= 3)
                    {
                        CookSizzlePan();
                    }
                    else
                    {
                        ErrorMessage("我得先升级酒馆才行！");
                    }
                }
                else if (type == 3)
                {
                    audio.PlayOneShot(chopCookSound, MenuScript.soundEffectsVolume);
                    int[] upgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[20]);
                    // The chopping board needs level 6 or more. At level 4, for example, the
                    // sizzle pan cooks but this branch shows the error message.
                    if (upgrade[0] >= 6)
                    {
                        CookChopBoard();
                    }
                    else
                    {
                        ErrorMessage("我得先升级酒馆才行！");
                    }
                }

                // The closing frame, the axe hide and the Animator restore run for all three
                // cooking types, including when an upgrade check failed.
                SetSpriteIndex(4);
                yield return new WaitForSeconds(0.2f);
                axeObj.SetActive(false);
                skinSpriteObj.GetComponent<Animator>().enabled = true;
                hairSpriteObj.GetComponent<Animator>().enabled = true;
                outfitSpriteObj.GetComponent<Animator>().enabled = true;

                yield return new WaitForSeconds(0.05f);
                // Unlike the weed and crop actions, this release does not look at
                // currentlyImmobilized, and AdjacentElevationCheck runs only when interacting is
                // actually cleared.
                if (menuUnlock.activeSelf == false)
                {
                    interacting = false;
                    AdjacentElevationCheck();
                }
            }
            else
            {
                yield return new WaitForSeconds(0.01f);
                interacting = false;
            }
        }
    }
    /// <summary>
    /// Takes back the ingredient in the highest-numbered filled slot by scanning from 8 down to 0,
    /// then returns it to the inventory and spawns its pickup sprite at the station. For example,
    /// slots {5, 7, 0, ...} clear slot 1 and return item 7. Kitchen starts this only when
    /// GetTotalActiveIngredients is nonzero; with every slot at 0, id would stay -1.
    /// </summary>
    IEnumerator RemoveIngredient()
    {
        audio.PlayOneShot(removeIngredientSound, MenuScript.soundEffectsVolume);

        int id = -1;
        for(int i = 8; i >= 0; i--)
        {
            if (activeIngredients[i] != 0)
            {
                id = activeIngredients[i];
                activeIngredients[i] = 0;
                break;
            }
        }
        AddItem(id, 1);
        SpawnItemSprite(id, adjacentObj[facingDir].transform.position);
        // The images are redrawn after the array changes, so the emptied slot now shows
        // transIngredient.
        RefreshActiveIngredients();

        // Like the other release paths, the coroutine yields once before interacting is cleared.
        yield return new WaitForSeconds(0.01f);
        interacting = false;
    }

    /////////////////////
    // C H E S T       //
    /////////////////////
         
    IEnumerator OpenChest(GameObject g)
    {
        // Opens a placed chest whose reward is read from the chestRewardID and chestRewardQ tables
        // at the chest's tile index. It uses the same facing poses as the weed action, but it
        // stops after the second frame without re-enabling the Animators or clearing interacting.
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);

            // openingChest is set here and never cleared in this file. While it is true, later
            // calls still play the pose but grant nothing and leave curChestObj unchanged.
            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                // GetTrueTileIndex turns the chest's world position into the index used by both
                // reward tables, and that index is kept in curChestIndex.
                int index = GetTrueTileIndex(g.transform.position);
                curChestIndex = index;
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                // A non-negative reward id is an item: its name goes to chestRewardName, its
                // sprite goes to the chest's OpenChest handler, and q copies are added. A negative
                // id means dewdrops with q as the amount; for example, id -1 with q 30 adds 30
                // dewdrops and shows dewdropSprite.
                int id = chestRewardID[index];
                int q = chestRewardQ[index];
                if (chestRewardID[index] >= 0)
                {
                    chestRewardName = GetItemName(chestRewardID[index]);
                    curChestObj.SendMessage("OpenChest", itemSprite[id]);
                    AddItem(id, q);
                }
                else
                {
                    chestRewardName = "Dewdrop";
                    curChestObj.SendMessage("OpenChest", dewdropSprite);
                    AddDewdrops(q);
                }
            }

            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                int index = GetTrueTileIndex(g.transform.position);
                curChestIndex = index;
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                int id = chestRewardID[index];
                int q = chestRewardQ[index];
                if (chestRewardID[index] >= 0)
                {
                    chestRewardName = GetItemName(chestRewardID[index]);
                    curChestObj.SendMessage("OpenChest", itemSprite[id]);
                    AddItem(id, q);
                }
                else
                {
                    chestRewardName = "Dewdrop";
                    curChestObj.SendMessage("OpenChest", dewdropSprite);
                    AddDewdrops(q);
                }
            }

            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                int index = GetTrueTileIndex(g.transform.position);
                curChestIndex = index;
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                int id = chestRewardID[index];
                int q = chestRewardQ[index];
                if (chestRewardID[index] >= 0)
                {
                    chestRewardName = GetItemName(chestRewardID[index]);
                    curChestObj.SendMessage("OpenChest", itemSprite[id]);
                    AddItem(id, q);
                }
                else
                {
                    chestRewardName = "Dewdrop";
                    curChestObj.SendMessage("OpenChest", dewdropSprite);
                    AddDewdrops(q);
                }
            }

            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 3)
        {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                int index = GetTrueTileIndex(g.transform.position);
                curChestIndex = index;
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                int id = chestRewardID[index];
                int q = chestRewardQ[index];
                if (chestRewardID[index] >= 0)
                {
                    chestRewardName = GetItemName(chestRewardID[index]);
                    curChestObj.SendMessage("OpenChest", itemSprite[id]);
                    AddItem(id, q);
                }
                else
                {
                    chestRewardName = "Dewdrop";
                    curChestObj.SendMessage("OpenChest", dewdropSprite);
                    AddDewdrops(q);
                }
            }

            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Same poses and openingChest guard as OpenChest, but with no tile lookup. The reward is
    /// rolled by GetFancyChestReward, which also sends the sprite to curChestObj, so curChestObj
    /// must be set before that call.
    /// </summary>
    IEnumerator OpenFancyChest(GameObject g)
    {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetFancyChestReward();
            }

            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetFancyChestReward();
            }

            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetFancyChestReward();
            }

            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 3)
        {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetFancyChestReward();
            }

            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Same flow as OpenFancyChest, except that the reward comes from GetForestChestReward.
    /// </summary>
    IEnumerator OpenForestChest(GameObject g)
    {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetForestChestReward();
            }

            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetForestChestReward();
            }

            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetForestChestReward();
            }

            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 3)
        {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetForestChestReward();
            }

            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Same flow as OpenFancyChest, except that the reward comes from GetCavernChestReward.
    /// </summary>
    IEnumerator OpenCavernChest(GameObject g)
    {
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetCavernChestReward();
            }

            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetCavernChestReward();
            }

            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetCavernChestReward();
            }

            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 3)
        {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);

            if (openingChest == false)
            {
                openingChest = true;
                curChestObj = g;
                curChestIndex = -1; // means no flag
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);

                GetCavernChestReward();
            }

            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
        }
    }

    void GetFancyChestReward()
    {
        // The integer Random.Range(0, 100) returns 0 to 99, which gives these bands: 0–4 is a
        // discovery (5%), 5–79 gives 25 dewdrops (75%), 80–89 gives one of item 280 (10%), and
        // 90–99 gives one of item 281 (10%).
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll < 5)
        {
            // DISCOVERY
            bool gottenByDewdrop = false;

            // Unlocks the first of these fourteen ids, in the written order, whose discoverLevel
            // is still 0. Once all fourteen are nonzero, the discovery roll pays 100 dewdrops
            // instead.
            if (discoverLevel[262] == 0)
            {
                Unlock(262);
            }
            else if (discoverLevel[302] == 0)
            {
                Unlock(302);
            }
            else if (discoverLevel[342] == 0)
            {
                Unlock(342);
            }
            else if (discoverLevel[382] == 0)
            {
                Unlock(382);
            }
            else if (discoverLevel[422] == 0)
            {
                Unlock(422);
            }
            else if (discoverLevel[462] == 0)
            {
                Unlock(462);
            }
            else if (discoverLevel[542] == 0)
            {
                Unlock(542);
            }
            else if (discoverLevel[263] == 0)
            {
                Unlock(263);
            }
            else if (discoverLevel[303] == 0)
            {
                Unlock(303);
            }
            else if (discoverLevel[343] == 0)
            {
                Unlock(343);
            }
            else if (discoverLevel[383] == 0)
            {
                Unlock(383);
            }
            else if (discoverLevel[423] == 0)
            {
                Unlock(423);
            }
            else if (discoverLevel[463] == 0)
            {
                Unlock(463);
            }
            else if (discoverLevel[543] == 0)
            {
                Unlock(543);
            }
            else
            {
                gottenByDewdrop = true;
                AddDewdrops(100);
            }

            // An unlock sends the trans sprite to the chest's OpenChest handler, while the dewdrop
            // fallback sends dewdropSprite.
            if (gottenByDewdrop == true)
                curChestObj.SendMessage("OpenChest", dewdropSprite);
            else
                curChestObj.SendMessage("OpenChest", trans);
        }
        else if (roll < 80)
        {
            // DEWDROPS
            AddDewdrops(25);
            curChestObj.SendMessage("OpenChest", dewdropSprite);
        }
        else if (roll < 90)
        {
            // Each item band grants exactly one copy and shows that item's own sprite.
            AddItem(280, 1);
            curChestObj.SendMessage("OpenChest", itemSprite[280]);
        }
        else if (roll < 100)
        {
            AddItem(281, 1);
            curChestObj.SendMessage("OpenChest", itemSprite[281]);
        }
    }

    void GetForestChestReward()
    {
        // Forest bands for a roll of 0 to 99: exactly 0 is a discovery (1%), 1–79 gives 10
        // dewdrops (79%), 80–89 gives one of items 40–42 (10%), and the remaining 90–99 gives one
        // of items 0–2 (10%).
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll == 0)
        {
            // EPIC DISCOVERY
            bool gottenByDewdrop = false;

            // Seven ids are checked in order and the first with discoverLevel 0 is unlocked. When
            // all seven are nonzero, the roll pays 100 dewdrops instead.
            if (discoverLevel[265] == 0)
            {
                Unlock(265);
            }
            else if (discoverLevel[305] == 0)
            {
                Unlock(305);
            }
            else if (discoverLevel[345] == 0)
            {
                Unlock(345);
            }
            else if (discoverLevel[385] == 0)
            {
                Unlock(385);
            }
            else if (discoverLevel[425] == 0)
            {
                Unlock(425);
            }
            else if (discoverLevel[465] == 0)
            {
                Unlock(465);
            }
            else if (discoverLevel[545] == 0)
            {
                Unlock(545);
            }
            else
            {
                gottenByDewdrop = true;
                AddDewdrops(100);
            }

            if (gottenByDewdrop == true)
                curChestObj.SendMessage("OpenChest", dewdropSprite);
            else
                curChestObj.SendMessage("OpenChest", trans);
        }
        else if (roll < 80)
        {
            // DEWDROPS
            AddDewdrops(10);
            curChestObj.SendMessage("OpenChest", dewdropSprite);
        }
        else if (roll < 90)
        {
            // COMMON FOREST ITEM
            int id = UnityEngine.Random.Range(40, 43);
            // The quantity is a separate draw, Random.Range(1, 4), so it is 1 to 3. The sprite
            // follows the id draw; for example, id 41 with quantity 3 adds three of item 41 and
            // shows itemSprite[41].
            AddItem(id, UnityEngine.Random.Range(1, 4));
            curChestObj.SendMessage("OpenChest", itemSprite[id]);
        }
        else
        {
            // Random.Range(0, 3) picks item 0, 1 or 2, again in a quantity of 1 to 3.
            int id = UnityEngine.Random.Range(0, 3);
            AddItem(id, UnityEngine.Random.Range(1, 4));
            curChestObj.SendMessage("OpenChest", itemSprite[id]);
        }
    }

    void GetCavernChestReward()
    {

        // Same bands and amounts as the forest chest, except for the discovery list and the top
        // band.
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll == 0)
        {
            // EPIC DISCOVERY
            bool gottenByDewdrop = false;

            // Seven ids are checked in order and the first with discoverLevel 0 is unlocked. When
            // all seven are nonzero, the roll pays 100 dewdrops instead.
            if (discoverLevel[266] == 0)
            {
                Unlock(266);
            }
            else if (discoverLevel[306] == 0)
            {
                Unlock(306);
            }
            else if (discoverLevel[346] == 0)
            {
                Unlock(346);
            }
            else if (discoverLevel[386] == 0)
            {
                Unlock(386);
            }
            else if (discoverLevel[426] == 0)
            {
                Unlock(426);
            }
            else if (discoverLevel[466] == 0)
            {
                Unlock(466);
            }
            else if (discoverLevel[546] == 0)
            {
                Unlock(546);
            }
            else
            {
                gottenByDewdrop = true;
                AddDewdrops(100);
            }

            if (gottenByDewdrop == true)
                curChestObj.SendMessage("OpenChest", dewdropSprite);
            else
                curChestObj.SendMessage("OpenChest", trans);
        }
        else if (roll < 80)
        {
            // DEWDROPS
            AddDewdrops(10);
            curChestObj.SendMessage("OpenChest", dewdropSprite);
        }
        else if (roll < 90)
        {
            // COMMON FOREST ITEM
            int id = UnityEngine.Random.Range(40, 43);
            AddItem(id, UnityEngine.Random.Range(1, 4));
            curChestObj.SendMessage("OpenChest", itemSprite[id]);
        }
        else if (roll < 100)
        {
            // Random.Range(80, 84) excludes 84, so the top band gives one of items 80–83, in a
            // quantity of 1 to 3.
            int id = UnityEngine.Random.Range(80, 84);
            AddItem(id, UnityEngine.Random.Range(1, 4));
            curChestObj.SendMessage("OpenChest", itemSprite[id]);
        }
    }

    /////////////////
    // P I C K  /  //
    /////////////////

    IEnumerator PickCrop()
    {
        // Plays the facing pose and, between the two frames, sends Request to the adjacent object,
        // whose handler decides what the pick yields. SendMessage without options requires a
        // receiver, so a target that has no Request method logs an error.
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            // Wood particles spawn at the target's position, together with the tree sound, in the
            // same frame as the Request.
            ParticleWood(adjacentObj[facingDir].transform.position);
            adjacentObj[facingDir].SendMessage("Request");

            SetSpriteIndex(2);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 1)
        {
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);

            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");

            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);
        }
        else if (facingDir == 2)
        {
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);

            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");

            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 3)
        {
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);

            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(treeSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");

            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        // The Animators are restored before the 0.05 s pause, so normal animation resumes while
        // interacting is still set.
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.05f);

        // Same release rule as the weed action: interacting is cleared, and elevation rechecked,
        // only when menuUnlock is inactive and the player is not immobilized.
        if (menuUnlock.activeSelf == false && currentlyImmobilized == false)
        {
            interacting = false;
            AdjacentElevationCheck();
        }
    }

    /////////////////
    // C H O P     //
    /////////////////
    IEnumerator ChopWood()
    {
        // The axe is shown for the swing. Facings 0 to 3 use axeSprite pairs 0/1, 2/3, 4/5 and
        // 6/7, with the first sprite before the 0.2 s wait and the second after the strike. The
        // player frames run in the reverse order of the other actions: 2 then 1, 11 then 10, 4
        // then 5, and 7 then 8.
        axeObj.SetActive(true);
        skinSpriteObj.GetComponent<Animator>().enabled = false;
        hairSpriteObj.GetComponent<Animator>().enabled = false;
        outfitSpriteObj.GetComponent<Animator>().enabled = false;
        if (facingDir == 0)
        {
            SetSpriteIndex(2);
            // The axe's local z is -0.001 or 0.001 depending on the facing and frame. Facing 2
            // switches from -0.001 to 0.001 between its two frames, while the other facings keep
            // one value.
            axeObj.transform.localPosition = new Vector3(0, -0.06f, -0.001f);
            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[0];
            yield return new WaitForSeconds(0.2f);
            audio.PlayOneShot(chopSound, MenuScript.soundEffectsVolume);
            ParticleWood(adjacentObj[facingDir].transform.position);
            // Request is sent after the particles and the sound, and the chopped object's handler
            // decides what happens to it.
            adjacentObj[facingDir].SendMessage("Request");

            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[1];
            SetSpriteIndex(1);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 1)
        {
            axeObj.transform.localPosition = new Vector3(0, -0.06f, 0.001f);
            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[2];
            SetSpriteIndex(11);
            yield return new WaitForSeconds(0.2f);

            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(chopSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");

            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[3];
            SetSpriteIndex(10);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 2)
        {
            axeObj.transform.localPosition = new Vector3(0, -0.06f, -0.001f);
            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[4];
            SetSpriteIndex(4);
            yield return new WaitForSeconds(0.2f);

            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(chopSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");

            axeObj.transform.localPosition = new Vector3(0, -0.06f, 0.001f);
            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[5];
            SetSpriteIndex(5);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        else if (facingDir == 3)
        {
            axeObj.transform.localPosition = new Vector3(0, -0.06f, 0.001f);
            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[6];
            SetSpriteIndex(7);
            yield return new WaitForSeconds(0.2f);

            ParticleWood(adjacentObj[facingDir].transform.position);
            audio.PlayOneShot(chopSound, MenuScript.soundEffectsVolume);
            adjacentObj[facingDir].SendMessage("Request");

            axeObj.GetComponent<SpriteRenderer>().sprite = axeSprite[7];
            SetSpriteIndex(8);
            yield return new WaitForSeconds(0.2f);
            axeObj.SetActive(false);
        }
        // Only after the Animators are restored does the 0.1 s pause run.
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(0.1f);

        // Both adjacency checks run after the Request and the pause, and before the held-button
        // test below, so a chained Interact uses their fresh results.
        AdjacentObjectCheck();
        AdjacentElevationCheck();

        //autoChopping
        yield return new WaitForSeconds(0.01f);
        // Holding Submit chains another chop by clearing interacting and calling Interact again,
        // for as long as dayEXP stays below maxDayEXP. For example, with maxDayEXP 100 a chop at
        // dayEXP 99 can chain, but at dayEXP 100 the chain stops.
        if (Input.GetButton("Submit") && dayEXP < maxDayEXP)
        {
            interacting = false;
            Interact();
        }
        else if (currentlyImmobilized == false)
        {
            // When the chain stops, interacting is cleared only if the player is not immobilized;
            // otherwise this coroutine leaves it set.
            interacting = false;
        }
    }
}
