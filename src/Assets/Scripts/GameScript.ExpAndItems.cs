/*
 * Handles the player's day meter, heart and hobby experience, picked-up items and their on-screen
 * notices, day and night transitions, placement and fishing probes, top-tab menu navigation, and
 * the build-cost panel. AddDayEXP is the hub for day progress: both multi-argument AddHeartEXP
 * overloads call it, and it can trigger a hangout dewdrop find, nightfall or exhaustion. The item
 * methods share one pool of three notification slots held in addItemArray, addItemRunningTotal and
 * disableAddItemCoroutine, and DisablePickupObj frees a slot after a delay. The build-cost flow
 * stores a cost in curCost through BuildCost, deducts it in ChargeBuildCost, and redraws it in
 * RefreshBuildCost. The menu handlers reset curAudioCounter so that HoverAudio stays silent on the
 * next hover.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public partial class GameScript : MonoBehaviour {
    /// <summary>
    /// Adds a to dayEXP, then takes at most one of three outcomes in order. With maxDayEXP 100 and
    /// dayEXP 78, adding 5 gives 83, which is at least 80, so night starts. At 100, any further
    /// nonzero gain while timerGoing is false exhausts the player. At 98 with night already set,
    /// adding 5 gives 103, which is clamped to 100 and shows the tired message. The first crossing
    /// of the maximum takes the night branch while timeOfDay is not 2, and that branch does not
    /// clamp.
    /// </summary>
    private void AddDayEXP(int a) {
        dayEXPObjAnim.Play();
        int previousDayEXP = dayEXP;
        dayEXP += a;
        // Random.Range with ints excludes 8, so a find has a 1 in 8 chance per call while hanging
        // out. canFindDewdrops is cleared below and EnableFindingDewdrops is started, so no second
        // find can happen until the flag is set again.
        if (hangingOut && Random.Range(0, 8) == 0 && canFindDewdrops) {
            // AddHeartEXPNoDayEXP reads townsfolkToAddHeartEXP and then resets it to 0, so the
            // target must be set just before the call.
            townsfolkToAddHeartEXP = curTownsfolkHangingOutId;
            AddHeartEXPNoDayEXP(2);
            int dewdropBonus = 0;
            // Adds 5 per level of the wish entry at 99 plus the townsfolk id. At level 2 with
            // discoverLevel[228] at 2, the bonus is 10 + 10 and the find is 40.
            dewdropBonus += 5 * townWishLevel[99 + curTownsfolkHangingOutId];
            if (discoverLevel[228] == 2) {
                dewdropBonus += 10;
            }
            AddDewdrops(20 + dewdropBonus);
            txtDewdropsFound.text = "+" + (20 + dewdropBonus);
            SpawnItemSprite(9999, spawnedTownsfolkObj[curTownsfolkHangingOutId].transform.position);
            txtFoundDewdrops.text = GetDewdropsText(curTownsfolkHangingOutId);
            foundDewdropsImage.sprite = townsfolkHeadSprite[curTownsfolkHangingOutId];
            menuHangout.SetActive(true);
            canFindDewdrops = false;
            StartCoroutine(EnableFindingDewdrops());
        }
        // Exhaustion needs the meter to have already been full before this gain, so reaching the
        // maximum for the first time never exhausts in the same call.
        if (previousDayEXP == maxDayEXP && !timerGoing && a != 0) {
            dayEXP = maxDayEXP;
            interacting = true;
            SetButton(null);
            goodNightsSleep = false;
            PlayerExhaust();
        } else if (dayEXP >= maxDayEXP - 20 && timeOfDay != 2) {
            timeOfDay = 2;
            StartCoroutine(NightTime());
        } else if (dayEXP >= maxDayEXP) {
            dayEXP = maxDayEXP;
            ErrorMessage("我累了。我要去睡觉！");
        }
        RefreshDayEXPBar();
        // Re-checks adjacent objects after a 0.2 second delay instead of at once.
        StartCoroutine(DelayedAdjacentObjectCheck(0.2f));
    }
    /// <summary>
    /// Waits w seconds, then runs the elevation check. The object check below follows the same
    /// pattern.
    /// </summary>
    private IEnumerator DelayedAdjacentElevationCheck(float w) {
        yield return new WaitForSeconds(w);
        AdjacentElevationCheck();
    }
    private IEnumerator DelayedAdjacentObjectCheck(float w) {
        yield return new WaitForSeconds(w);
        AdjacentObjectCheck();
    }
    private void RefreshDayEXPBar() {
        // The float cast avoids integer division. For example, 50 of 200 gives an x scale of 0.25,
        // and the y scale is kept.
        barDayEXP.transform.localScale = new Vector2((float)dayEXP / maxDayEXP, barDayEXP.transform.localScale.y);
    }
    /// <summary>
    /// Unpacks a two-element array of id and quantity so AddItem can be reached through a call that
    /// passes a single argument, such as SendMessage.
    /// </summary>
    private void AddItemMsg(int[] package) {
        AddItem(package[0], package[1]);
    }
    /// <summary>
    /// Only ids below inventory.Length other than 999 change inventory and count toward personal
    /// goals. Id 999 is still shown, with the dewdrop12 sprite and only this call's q.
    /// </summary>
    private void AddItem(int id, int q) {
        if (id != 999 && id < inventory.Length) {
            inventory[id] += q;
            AddToPersonalGoals("Collect", id, q);
        }
        // Looks for a notification slot already showing this id so repeated pickups add up in one
        // notice.
        bool alreadyShown = false;
        int slot = 0;
        for (int i = 0; i < 3; i++) {
            if (addItemArray[i] == id) {
                alreadyShown = true;
                slot = i;
                break;
            }
        }
        // When an unmatched id arrives, slot stays 0, so a new item always takes the first slot
        // and replaces what it showed.
        if (alreadyShown) {
            // Stops the old hide timer so it cannot hide the slot while the restarted notice is
            // showing.
            if (disableAddItemCoroutine[slot] != null) {
                StopCoroutine(disableAddItemCoroutine[slot]);
            }
            // A fresh enumerator is stored so later pickups can stop this exact timer.
            disableAddItemCoroutine[slot] = DisablePickupObj(slot);
            pickupNotificationAnim[slot].Play("pickupShake");
            // The running total grows with each pickup of the same id within the display window.
            // For example, picking up 2 and then 3 shows +5.
            addItemRunningTotal[slot] += q;
            txtPickupNotification[slot].text = "+" + addItemRunningTotal[slot] + " " + GetItemName(id);
            StartCoroutine(disableAddItemCoroutine[slot]);
        } else {
            if (disableAddItemCoroutine[slot] != null) {
                StopCoroutine(disableAddItemCoroutine[slot]);
            }
            disableAddItemCoroutine[slot] = DisablePickupObj(slot);
            addItemArray[slot] = id;
            addItemRunningTotal[slot] = q;
            // Turning the object off before turning it on below makes it re-enable even if it was
            // already visible.
            pickupNotificationObj[slot].SetActive(false);
            if (id == 999) {
                pickupNotificationSprite[slot].sprite = dewdrop12;
                txtPickupNotification[slot].text = "+" + q + "露珠";
            } else if (id < inventory.Length) {
                pickupNotificationSprite[slot].sprite = itemSprite[id];
                txtPickupNotification[slot].text = "+" + addItemRunningTotal[slot] + " " + GetItemName(id);
            }
            pickupNotificationObj[slot].SetActive(true);
            StartCoroutine(disableAddItemCoroutine[slot]);
            // Ids 120 to 139 map to the discovery entry at id minus 80, so 125 maps to 45. Id 129
            // is excluded. Unlock runs only when the entry is still 0 and no build is in progress.
            if (id >= 120 && id < 140) {
                if (id != 129) {
                    int fruitTreeId = id - 80;
                    if (discoverLevel[fruitTreeId] == 0 && !building) {
                        Unlock(fruitTreeId);
                    }
                }
            } else if (id >= 140 && id < 160) {
                // Id 149 ends the method before any discovery handling.
                if (id == 149) {
                    return;
                }
                // When the object the player faces is named Dudley, the discovery entry is set to
                // 1 directly instead of calling Unlock, and the method returns.
                if (adjacentObj[facingDir] != null && adjacentObj[facingDir].name == "Dudley") {
                    discoverLevel[id - 60] = 1;
                    return;
                }
                // Ids 140 to 159 map to id minus 60, so 145 maps to 85.
                int cropId = id - 60;
                if (discoverLevel[cropId] == 0 && !building) {
                    Unlock(cropId);
                }
            }
        }
    }
    /// <summary>
    /// Works like AddItem but skips personal goals and the 129, 149 and Dudley exceptions. Any id
    /// other than 999 is added to inventory.
    /// </summary>
    private void AddItemRefund(int id, int q) {
        if (id != 999) {
            inventory[id] += q;
        }
        bool alreadyShown = false;
        int slot = 0;
        for (int i = 0; i < 3; i++) {
            if (addItemArray[i] == id) {
                alreadyShown = true;
                slot = i;
                break;
            }
        }
        if (alreadyShown) {
            if (disableAddItemCoroutine[slot] != null) {
                StopCoroutine(disableAddItemCoroutine[slot]);
            }
            disableAddItemCoroutine[slot] = DisablePickupObj(slot);
            pickupNotificationAnim[slot].Play("pickupShake");
            addItemRunningTotal[slot] += q;
            // For dewdrops, a matched slot shows only this call's q rather than the running total.
            if (id == 999) {
                txtPickupNotification[slot].text = "+" + q + "露珠";
            } else {
                txtPickupNotification[slot].text = "+" + addItemRunningTotal[slot] + " " + GetItemName(id);
            }
            StartCoroutine(disableAddItemCoroutine[slot]);
        } else {
            if (disableAddItemCoroutine[slot] != null) {
                StopCoroutine(disableAddItemCoroutine[slot]);
            }
            disableAddItemCoroutine[slot] = DisablePickupObj(slot);
            addItemArray[slot] = id;
            addItemRunningTotal[slot] = q;
            pickupNotificationObj[slot].SetActive(false);
            if (id == 999) {
                pickupNotificationSprite[slot].sprite = dewdrop12;
                txtPickupNotification[slot].text = "+" + q + "露珠";
            } else {
                pickupNotificationSprite[slot].sprite = itemSprite[id];
                txtPickupNotification[slot].text = "+" + addItemRunningTotal[slot] + " " + GetItemName(id);
            }
            pickupNotificationObj[slot].SetActive(true);
            StartCoroutine(disableAddItemCoroutine[slot]);
            if (id >= 120 && id < 140) {
                int fruitTreeId = id - 80;
                if (discoverLevel[fruitTreeId] == 0 && !building) {
                    Unlock(fruitTreeId);
                }
            } else if (id >= 140 && id < 160) {
                int cropId = id - 60;
                if (discoverLevel[cropId] == 0 && !building) {
                    Unlock(cropId);
                }
            }
        }
    }
    /// <summary>
    /// Adds several items from the parallel arrays ids and qs, matched by index. Ids 120 to 128 and
    /// 140 to 148 have their discovery entry set to 1 directly, with no Unlock call and no building
    /// check.
    /// </summary>
    private void AddItem(int[] ids, int[] qs) {
        for (int i = 0; i < ids.Length; i++) {
            inventory[ids[i]] += qs[i];
            if (ids[i] >= 120 && ids[i] < 129 && discoverLevel[ids[i] - 80] == 0) {
                discoverLevel[ids[i] - 80] = 1;
            }
            if (ids[i] >= 140 && ids[i] < 149 && discoverLevel[ids[i] - 60] == 0) {
                discoverLevel[ids[i] - 60] = 1;
            }
            bool alreadyShown = false;
            // The default slot is the item's position in the batch, so different new items in one
            // call land in different slots instead of all in slot 0.
            int slot = i;
            for (int j = 0; j < 3; j++) {
                if (addItemArray[j] == ids[i]) {
                    alreadyShown = true;
                    slot = j;
                    break;
                }
            }
            if (alreadyShown) {
                if (disableAddItemCoroutine[slot] != null) {
                    StopCoroutine(disableAddItemCoroutine[slot]);
                }
                disableAddItemCoroutine[slot] = DisablePickupObj(slot);
                pickupNotificationAnim[slot].Play("pickupShake");
                addItemRunningTotal[slot] += qs[i];
                txtPickupNotification[slot].text = "+" + addItemRunningTotal[slot] + " " + GetItemName(ids[i]);
                StartCoroutine(disableAddItemCoroutine[slot]);
            } else {
                if (disableAddItemCoroutine[slot] != null) {
                    StopCoroutine(disableAddItemCoroutine[slot]);
                }
                disableAddItemCoroutine[slot] = DisablePickupObj(slot);
                addItemArray[slot] = ids[i];
                addItemRunningTotal[slot] = qs[i];
                pickupNotificationObj[slot].SetActive(false);
                pickupNotificationSprite[slot].sprite = itemSprite[ids[i]];
                txtPickupNotification[slot].text = "+" + addItemRunningTotal[slot] + " " + GetItemName(ids[i]);
                pickupNotificationObj[slot].SetActive(true);
                StartCoroutine(disableAddItemCoroutine[slot]);
            }
        }
    }
    /// <summary>
    /// Adds heart points to the townsfolk chosen by townsfolkToAddHeartEXP without touching the day
    /// meter, then resets that selector to 0. The spawned object for that townsfolk must exist,
    /// because its transform is read.
    /// </summary>
    private void AddHeartEXPNoDayEXP(int a) {
        townsfolkHeartEXPTemp[townsfolkToAddHeartEXP] += a;
        ShowHeartParticles(spawnedTownsfolkObj[townsfolkToAddHeartEXP].transform);
        townsfolkToAddHeartEXP = 0;
    }
    /// <summary>
    /// Gives a fixed 12 heart points to the selected townsfolk. When that townsfolk is not spawned,
    /// the hearts appear on the faced adjacent object instead. The 5 day points added afterward can
    /// trigger nightfall or exhaustion.
    /// </summary>
    public void AddHeartEXP() {
        townsfolkHeartEXPTemp[townsfolkToAddHeartEXP] += 12;
        if (spawnedTownsfolkObj[townsfolkToAddHeartEXP] != null) {
            ShowHeartParticles(spawnedTownsfolkObj[townsfolkToAddHeartEXP].transform);
        } else if (adjacentObj[facingDir] != null) {
            ShowHeartParticles(adjacentObj[facingDir].transform);
        }
        AddDayEXP(5);
        townsfolkToAddHeartEXP = 0;
    }
    /// <summary>
    /// Adds day points before the heart points. It needs spawnedTownsfolkObj[townsfolk] to be set,
    /// because its transform is read.
    /// </summary>
    public void AddHeartEXP(int townsfolk, int value) {
        AddDayEXP(5);
        townsfolkHeartEXPTemp[townsfolk] += value;
        ShowHeartParticles(spawnedTownsfolkObj[townsfolk].transform);
        townsfolkToAddHeartEXP = 0;
    }
    /// <summary>
    /// The particle object is turned off, moved, then turned on again, so it is re-enabled at the
    /// new position even if it was already active.
    /// </summary>
    private void ShowHeartParticles(Transform t) {
        audio.PlayOneShot(heartSound, MenuScript.soundEffectsVolume);
        heartParticleObj.SetActive(false);
        heartParticleObj.transform.position = t.position;
        heartParticleObj.SetActive(true);
    }
    private void AddEXP(int stat, int value) {
        // The passive bonus is added before storing, so the popup shows the combined value.
        value += CheckToTriggerPassiveBonuses(stat);
        hobbyEXPTemp[stat] += value;
        // The popup is created at the origin and parented to the canvas, then its Init receives
        // the text through SendMessage.
        GameObject expPopup = Instantiate(addEXPObj, new Vector3(0f, 0f, 0f), Quaternion.identity);
        expPopup.transform.SetParent(canvasObj.transform);
        expPopup.SendMessage("Init", "+" + value + " " + GetHobbyName(stat) + "经验");
    }
    /// <summary>
    /// Moves the transform 10 units along its up axis every 0.01 seconds. The loop ends on the
    /// first step that reaches or passes target.y, with no clamping. MoveUIObjDown mirrors this
    /// downward.
    /// </summary>
    private IEnumerator MoveUIObjUp(RectTransform t, Vector2 target) {
        while (t.anchoredPosition.y < target.y) {
            t.Translate(Vector2.up * 10f);
            yield return new WaitForSeconds(0.01f);
        }
    }
    private IEnumerator MoveUIObjDown(RectTransform t, Vector2 target) {
        while (t.anchoredPosition.y > target.y) {
            t.Translate(Vector2.down * 10f);
            yield return new WaitForSeconds(0.01f);
        }
    }
    /// <summary>
    /// Keeps the notice visible for 3 seconds, plays pickupOut, and hides it 0.3 seconds later.
    /// Resetting addItemArray to -1 lets the slot stop matching that id. Stopping this coroutine
    /// keeps the slot visible.
    /// </summary>
    private IEnumerator DisablePickupObj(int i) {
        yield return new WaitForSeconds(3f);
        pickupNotificationAnim[i].Play("pickupOut");
        yield return new WaitForSeconds(0.3f);
        pickupNotificationObj[i].SetActive(false);
        if (i < 3) {
            addItemArray[i] = -1;
        }
    }
    /// <summary>
    /// The daylight object is enabled only outdoors, but its fade animation is played either way.
    /// </summary>
    private IEnumerator DayTime() {
        nightLightObj.SetActive(false);
        if (!isIndoor) {
            dayLightObj.SetActive(true);
        }
        dayLightObj.GetComponent<Animation>().Play("DayFadeIn");
        // Messages each of the 40 house slots that is set, pausing 0.1 seconds after each one.
        // DontRequireReceiver avoids an error when a house has no DayTime method.
        for (int i = 0; i < 40; i++) {
            if (townsfolkHouseObj[i] != null) {
                townsfolkHouseObj[i].SendMessage("DayTime", SendMessageOptions.DontRequireReceiver);
                yield return new WaitForSeconds(0.1f);
            }
        }
        yield return null;
    }
    /// <summary>
    /// Runs 30 steps, each moving the color 12 percent closer over 0.05 seconds, for about 1.5
    /// seconds. About 0.88 to the 30th power, roughly 2 percent of the original gap, remains
    /// afterward. Other locations only wait 0.1 seconds.
    /// </summary>
    private IEnumerator LerpBGColorNight() {
        if (curLocation == "Endless Forest" || curLocation == "Forest Entrance") {
            for (int i = 0; i < 30; i++) {
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, forestBGColorNight, 0.12f);
                yield return new WaitForSeconds(0.05f);
            }
        } else if (curLocation == "Cavern Entrance") {
            for (int i = 0; i < 30; i++) {
                Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, CavernBGColorNight, 0.12f);
                yield return new WaitForSeconds(0.05f);
            }
        }
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Night music always starts. Lighting and house changes happen only in Town or Deluca, and any
    /// other location just waits one frame.
    /// </summary>
    private IEnumerator NightTime() {
        musicBox.SendMessage("PlayNight");
        if (curLocation == "Town" || curLocation == "Deluca") {
            textCounter = 0;
            dayLightObj.GetComponent<Animation>().Play("DayFadeOut");
            // Indoors, the night light fade is skipped, and the houses still switch after the
            // waits below.
            if (!isIndoor) {
                yield return new WaitForSeconds(0.4f);
                if (!nightLightObj.activeSelf) {
                    nightLightObj.SetActive(true);
                }
                nightLightObj.GetComponent<Animation>().Play("NightFadeIn");
            }
            yield return new WaitForSeconds(1.5f);
            for (int i = 0; i < 40; i++) {
                if (townsfolkHouseObj[i] != null) {
                    townsfolkHouseObj[i].SendMessage("NightTime", SendMessageOptions.DontRequireReceiver);
                    yield return new WaitForSeconds(0.1f);
                }
            }
            // The daylight object is turned off last, after the houses have switched.
            yield return new WaitForSeconds(0.5f);
            dayLightObj.SetActive(false);
        } else {
            yield return null;
        }
        yield break;
    }
    /// <summary>
    /// Searches outward for a free cell in steps of 0.1. The first direction at distance 1 is
    /// random, in the order below, left, above, right. For example, starting at above gives above,
    /// right, below, left. After all four directions fail, distance grows and the search restarts
    /// from below. Each probe is a zero-length raycast, used as a point test 0.05 below the
    /// candidate. The loop exits only when a free cell is found.
    /// </summary>
    private Vector3 GetAdjacentEmptySpace(Vector3 v) {
        float x = v.x;
        float y = v.y;
        int dir = Random.Range(0, 4);
        int dirsTried = 0;
        int distance = 1;
        Vector3 result = new Vector3(0f, 0f, 0f);
        while (true) {
            if (dir == 0) {
                Vector2 origin = new Vector2(x, y - 0.05f - distance * 0.1f);
                RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, (int)spawnMask);
                if (!hit) {
                    // The z value is set from y times 0.001, so a spawned object's depth follows
                    // its vertical position.
                    result = new Vector3(x, y - distance * 0.1f, (y - distance * 0.1f) * 0.001f);
                    break;
                }
            } else if (dir == 1) {
                Vector2 origin = new Vector2(x - distance * 0.1f, y - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, (int)spawnMask);
                if (!hit) {
                    result = new Vector3(x - distance * 0.1f, y, y * 0.001f);
                    break;
                }
            } else if (dir == 2) {
                Vector2 origin = new Vector2(x, y - 0.05f + distance * 0.1f);
                RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, (int)spawnMask);
                if (!hit) {
                    result = new Vector3(x, y + distance * 0.1f, (y + distance * 0.1f) * 0.001f);
                    break;
                }
            } else if (dir == 3) {
                Vector2 origin = new Vector2(x + distance * 0.1f, y - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, (int)spawnMask);
                if (!hit) {
                    result = new Vector3(x + distance * 0.1f, y, y * 0.001f);
                    break;
                }
            }
            dir++;
            dirsTried++;
            // After four tries at one distance, the ring grows by one step. Otherwise the
            // direction only wraps from 3 back to 0.
            if (dirsTried > 3) {
                dirsTried = 0;
                dir = 0;
                distance++;
            } else if (dir > 3) {
                dir = 0;
            }
        }
        return result;
    }
    /// <summary>
    /// Does nothing unless fishing is active. Otherwise it plays the ready sound, splashes at the
    /// bobber, and allows a catch.
    /// </summary>
    private void AbleToCatch() {
        if (fishing) {
            audio.PlayOneShot(fishReadySound, MenuScript.soundEffectsVolume);
            ParticleWater(bobber.transform.position);
            canCatchFish = true;
            bobberAnim.GetComponent<Animator>().Play("bobberReady");
        }
    }
    private void NotAbleToCatch() {
        canCatchFish = false;
        bobberAnim.GetComponent<Animator>().Play("bobberIdle");
    }
    /// <summary>
    /// Point-tests the four neighbors 0.1 away, in the order below, left, above, right, with layer
    /// mask 8192. The first hit is returned, and null is returned if none hit.
    /// </summary>
    private GameObject GetPotentialCatch(Vector2 bobberPos) {
        Vector2 origin = new Vector2(bobberPos.x, bobberPos.y - 0.05f - 0.1f);
        RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 8192);
        if (hit) {
            return hit.transform.gameObject;
        }
        origin = new Vector2(bobberPos.x - 0.1f, bobberPos.y - 0.05f);
        hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 8192);
        if (hit) {
            return hit.transform.gameObject;
        }
        origin = new Vector2(bobberPos.x, bobberPos.y - 0.05f + 0.1f);
        hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 8192);
        if (hit) {
            return hit.transform.gameObject;
        }
        origin = new Vector2(bobberPos.x + 0.1f, bobberPos.y - 0.05f);
        hit = Physics2D.Raycast(origin, Vector2.zero, 0f, 8192);
        if (hit) {
            return hit.transform.gameObject;
        }
        return null;
    }
    /// <summary>
    /// Covers only the first 20 entries of the townsfolk and gobby arrays, skipping empty or
    /// already inactive entries.
    /// </summary>
    private void DisableTownsfolk() {
        for (int i = 0; i < 20; i++) {
            if (spawnedTownsfolkObj[i] != null && spawnedTownsfolkObj[i].activeSelf) {
                spawnedTownsfolkObj[i].SetActive(false);
            }
            if (spawnedGobbyObj[i] != null && spawnedGobbyObj[i].activeSelf) {
                spawnedGobbyObj[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Each spawned entry is moved to a free spot around its current position before it is
    /// activated. Every entry that is set is activated, whatever its state before disabling.
    /// </summary>
    private void EnableTownsfolk() {
        for (int i = 0; i < 20; i++) {
            if (spawnedTownsfolkObj[i] != null) {
                spawnedTownsfolkObj[i].transform.position = FindEmptySpaceAroundPosition(spawnedTownsfolkObj[i].transform.position);
                spawnedTownsfolkObj[i].SetActive(true);
            }
            if (spawnedGobbyObj[i] != null) {
                spawnedGobbyObj[i].transform.position = FindEmptySpaceAroundPosition(spawnedGobbyObj[i].transform.position);
                spawnedGobbyObj[i].SetActive(true);
            }
        }
    }
    /// <summary>
    /// The 0.21 second wait separates the fast fade-out from the setup, so the selector, player and
    /// townsfolk are hidden between the two fades. After another 0.11 seconds, edit-mode flags are
    /// set again, mask is set to 131584, and all four adjacency flags are cleared.
    /// </summary>
    private IEnumerator InitEditMode() {
        FadeOutFast();
        inEditMode = true;
        yield return new WaitForSeconds(0.21f);
        editRoomSelector.SetActive(false);
        editRoomSelector.transform.position = playerTransform.position;
        playerTransform.gameObject.SendMessage("HideForEditMode");
        DisableTownsfolk();
        FadeInFast();
        menuEditMode.SetActive(true);
        // Indoor and outdoor edit panels are mutually exclusive, and the first action button of
        // the visible panel gets focus.
        if (isIndoor) {
            panelIndoorButtons.SetActive(true);
            panelOutdoorButtons.SetActive(false);
            SetButton(bActionIndoor[0]);
        } else {
            panelIndoorButtons.SetActive(false);
            panelOutdoorButtons.SetActive(true);
            SetButton(bAction[0]);
        }
        yield return new WaitForSeconds(0.11f);
        inEditMode = true;
        mask = 131584;
        menuOpen = false;
        hasAdjacent[0] = false;
        hasAdjacent[1] = false;
        hasAdjacent[2] = false;
        hasAdjacent[3] = false;
    }
    public void SelectTopRecipeButton(int a) {
        lastRecipeButton = a;
        SetButton(firstRecipeButton);
        // The three top recipe tabs are locked only when MenuScript.gameType is 1.
        if (MenuScript.gameType == 1) {
            for (int i = 0; i < 3; i++) {
                topRecipeButton[i].GetComponent<Button>().interactable = false;
            }
        }
    }
    public void SelectTopInventoryButton(int a) {
        // Page 9 is the tool page, which is the page HoverTopInventoryButton refreshes with
        // RefreshToolMenu. Selecting it always locks all 10 top tabs and the first five main
        // buttons and focuses the first tool.
        if (a == 9) {
            audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
            curAudioCounter = 0;
            lastTopInventoryButtonSelected = a;
            for (int i = 0; i < 10; i++) {
                inventoryTopButton[i].GetComponent<Button>().interactable = false;
                if (i < 5) {
                    mainButton[i].interactable = false;
                }
            }
            SetButton(inventoryToolObj[0]);
            return;
        }
        // Other pages respond only when the category has items, and they lock the tabs only when
        // gameType is 1.
        if (HaveItemsInCategory(a)) {
            audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
            curAudioCounter = 0;
            lastTopInventoryButtonSelected = a;
            SetButton(GetNextActiveButtonInInventory());
            if (MenuScript.gameType == 1) {
                for (int j = 0; j < 10; j++) {
                    inventoryTopButton[j].GetComponent<Button>().interactable = false;
                    if (j < 5) {
                        mainButton[j].interactable = false;
                    }
                }
            }
        }
    }
    public void HoverMainButton() {
        HoverAudio();
    }
    public void HoverTopInventoryButton(int a) {
        panelToolDesc.SetActive(false);
        inventoryBarImage.sprite = slicedTan3;
        HoverAudio();
        // Hovering alone changes curInventoryPage and refreshes the content, so the shown page
        // follows the hover without a selection.
        curInventoryPage = a;
        for (int i = 0; i < 10; i++) {
            if (i != a) {
                inventoryTopButton[i].GetComponent<Image>().sprite = inventoryTopSprite0;
            } else {
                inventoryTopButton[i].GetComponent<Image>().sprite = inventoryTopSprite1;
            }
        }
        SetPointerOnButton(inventoryTopButton[a].GetComponent<RectTransform>());
        txtInventoryPage.text = GetInventoryTopButtonName(a);
        panelInventoryDew.SetActive(false);
        if (a == 9) {
            RefreshToolMenu();
        } else {
            RefreshInventory();
        }
    }
    /// <summary>
    /// Resetting curAudioCounter to 0 silences the next hover. For example, after a selection sets
    /// the counter to 0, the next hover plays nothing and raises the counter to 1, and later hovers
    /// play clickMove.
    /// </summary>
    private void HoverAudio() {
        if (curAudioCounter > 0) {
            audio.PlayOneShot(clickMove, MenuScript.soundEffectsVolume);
        }
        curAudioCounter++;
    }
    public void HoverTopBuildButton(int a) {
        HoverAudio();
        curBuildPage = a;
        // Highlights one of the five build tabs and blanks the three cost preview images so stale
        // costs from the previous tab do not show.
        for (int i = 0; i < 5; i++) {
            if (i != a) {
                buildTopObj[i].GetComponent<Image>().sprite = inventoryTopSprite0;
            } else {
                buildTopObj[i].GetComponent<Image>().sprite = inventoryTopSprite1;
            }
            if (i < 3) {
                previewCostImage[i].sprite = trans;
            }
        }
        SetPointerOnButton(buildTopObj[curBuildPage].GetComponent<RectTransform>());
        RefreshBuildPanel();
    }
    public void HoverTopRecipeButton(int a) {
        // Hides the recipe hover panel and replays the blank animation before the page is redrawn.
        panelHoverRecipe.SetActive(false);
        HoverAudio();
        curRecipePage = a;
        for (int i = 0; i < 3; i++) {
            if (i != a) {
                topRecipeButton[i].GetComponent<Image>().sprite = inventoryTopSprite0;
            } else {
                topRecipeButton[i].GetComponent<Image>().sprite = inventoryTopSprite1;
            }
        }
        SetPointerOnButton(topRecipeButton[curRecipePage].GetComponent<RectTransform>());
        panelBlankAnim.Play();
        RefreshRecipeMenu();
    }
    public void SelectTopBuildButton(int a) {
        // When nothing on the page can be built, the call is ignored with no sound and no focus
        // change.
        if (!CanBuildAnything(a)) {
            return;
        }
        curBuildPage = a;
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
        curAudioCounter = 0;
        SetButton(GetNextActiveButton());
        // Locks the five build tabs and all 10 edit-mode buttons while the option list has focus.
        for (int i = 0; i < 10; i++) {
            if (i < 5) {
                buildTopObj[i].GetComponent<Button>().interactable = false;
            }
            editModeButton[i].interactable = false;
        }
    }
    public void SetSelectedBuildOptionPageButtonSprite() {
        // Selected-page sprites start at index 7, so page 2 uses buildTopSprite[9].
        buildOptionTopButton[curBuildPage].GetComponent<Image>().sprite = buildTopSprite[7 + curBuildPage];
    }
    private void SetPlayerPosToWall() {
        // Keeps x and fixes y at 0.7, then moves the debug square and the player there and
        // refreshes the raycasts against the new position.
        PlayerController.pos = new Vector2(PlayerController.pos.x, 0.7f);
        debugSquare.position = PlayerController.pos;
        playerTransform.position = PlayerController.pos;
        ObjectAndEmptySpaceRaycasts();
    }
    /// <summary>
    /// A cost array holds up to three item and quantity pairs, as in [item, qty, item, qty, item,
    /// qty], where an item of -1 marks an unused pair. ChargeBuildCost and RefreshBuildCost read
    /// curCost, so it must be set through this method first.
    /// </summary>
    private void BuildCost(int[] a) {
        curCost = a;
        menuBuildCost.SetActive(true);
        RefreshBuildCost();
    }
    /// <summary>
    /// Deducts each used pair from inventory and plays that slot's animation. The refresh afterward
    /// updates the shown counts and canAffordToBuild.
    /// </summary>
    private void ChargeBuildCost() {
        if (curCost[0] != -1) {
            inventory[curCost[0]] -= curCost[1];
            spriteBuildCostAnim[0].Play();
        }
        if (curCost[2] != -1) {
            inventory[curCost[2]] -= curCost[3];
            spriteBuildCostAnim[1].Play();
        }
        if (curCost[4] != -1) {
            inventory[curCost[4]] -= curCost[5];
            spriteBuildCostAnim[2].Play();
        }
        RefreshBuildCost();
    }
    private void RefreshBuildCost() {
        canAffordToBuild = true;
        // canAffordToBuild becomes false as soon as any needed quantity exceeds what is held. For
        // a cost of 1 of item 0 with none held, the slot shows 1 over 0 and the flag is false.
        for (int i = 0; i < 3; i++) {
            if (curCost[i * 2] == -1) {
                buildCostObj[i].SetActive(false);
            } else {
                buildCostObj[i].SetActive(true);
                buildCostSprite[i].sprite = itemSprite[curCost[i * 2]];
                txtbuildCost[i].text = curCost[i * 2 + 1] + "\n" + inventory[curCost[i * 2]];
                if (curCost[i * 2 + 1] > inventory[curCost[i * 2]]) {
                    canAffordToBuild = false;
                }
            }
        }
        // Indoors, no limit is shown. Outdoors, action 3 shows tree, ore, fruit-tree or crop
        // counts. Action 4 shows decor counts on some pages.
        if (isIndoor) {
            panelLimit.SetActive(false);
        } else if (curAction == 3) {
            panelLimit.SetActive(true);
            if (curBuildPage == 0) {
                print("curBuildOption: " + curBuildOption);
                if (curBuildOption == 20 || curBuildOption == 21 || curBuildOption == 22) {
                    int[] totalTrees = GetTotalTrees();
                    int treeCount = totalTrees[0];
                    int treeLimit = 30;
                    txtLimit.text = "Trees: " + treeCount + "/" + treeLimit;
                } else if (curBuildOption == 23 || curBuildOption == 24 || curBuildOption == 25) {
                    int[] totalOres = GetTotalOres();
                    int oreCount = totalOres[0];
                    int oreLimit = 30;
                    txtLimit.text = "Ores: " + oreCount + "/" + oreLimit;
                } else {
                    int[] totalFruitTrees = GetTotalFruitTrees();
                    int fruitTreeCount = totalFruitTrees[0];
                    // The fruit-tree limit rises by 2 per level of townWishLevel[0]. For example,
                    // level 3 gives 12. The crop limit below works the same way with
                    // townWishLevel[1].
                    int fruitTreeLimit = 6 + townWishLevel[0] * 2;
                    txtLimit.text = "Fruits: " + fruitTreeCount + "/" + fruitTreeLimit;
                }
            } else {
                int[] totalCrops = GetTotalCrops();
                int cropCount = totalCrops[0];
                int cropLimit = 6 + townWishLevel[1] * 2;
                txtLimit.text = "Crops: " + cropCount + "/" + cropLimit;
            }
        } else if (curAction == 4) {
            // The && binds tighter than ||, so the test reads as page 2 excluding options 0 and 1,
            // or page 3, or page 4.
            if (curBuildPage == 2 && curBuildOption != 0 && curBuildOption != 1 || curBuildPage == 3 || curBuildPage == 4) {
                panelLimit.SetActive(true);
                int[] totalTownDecor = GetTotalTownDecor();
                int decorCount = totalTownDecor[0];
                // The decor limit is 15 plus 5 per level, so level 2 gives 25.
                int decorLimit = 15 + townWishLevel[5] * 5;
                txtLimit.text = "Decor: " + decorCount + "/" + decorLimit;
            } else {
                panelLimit.SetActive(false);
            }
        } else {
            panelLimit.SetActive(false);
        }
    }
    /// <summary>
    /// Works only while inEditMode is set, and this call clears it and enters building mode. The
    /// cost is set to 1 of item 0, and tile placement stays blocked until canPlaceTile is set
    /// elsewhere.
    /// </summary>
    private void SelectElevateAndMove() {
        if (!inEditMode) {
            return;
        }
        SetWhiteSquareColor(0);
        SetElevation();
        BuildCost(new int[] {
            0,
            1,
            -1,
            -1,
            -1,
            -1
        });
        editRoomSelector.SetActive(true);
        whiteSquareObj.SetActive(true);
        SetButton(null);
        SetPointerOnButton(bAction[curAction].GetComponent<RectTransform>());
        canPlaceTile = false;
        building = true;
        inEditMode = false;
        tileHoverObj.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same as SelectElevateAndMove except that BuildCost is not called, so curCost keeps whatever
    /// was last stored.
    /// </summary>
    private void SelectLowerAndDestroy() {
        if (!inEditMode) {
            return;
        }
        SetWhiteSquareColor(0);
        SetElevation();
        editRoomSelector.SetActive(true);
        whiteSquareObj.SetActive(true);
        SetButton(null);
        SetPointerOnButton(bAction[curAction].GetComponent<RectTransform>());
        canPlaceTile = false;
        building = true;
        inEditMode = false;
        tileHoverObj.gameObject.SetActive(true);
    }
    /// <summary>
    /// SelectFlooring, SelectNature and SelectStructures share this body. Each refreshes the build
    /// tabs and panel, opens the options menu, and focuses the first tab.
    /// </summary>
    private void SelectFlooring() {
        RefreshBuildTopSprite();
        RefreshBuildPanel();
        menuBuildOptions.SetActive(true);
        SetButton(buildTopObj[0]);
    }
    private void SelectNature() {
        RefreshBuildTopSprite();
        RefreshBuildPanel();
        menuBuildOptions.SetActive(true);
        SetButton(buildTopObj[0]);
    }
    private void SelectStructures() {
        RefreshBuildTopSprite();
        RefreshBuildPanel();
        menuBuildOptions.SetActive(true);
        SetButton(buildTopObj[0]);
    }
}
