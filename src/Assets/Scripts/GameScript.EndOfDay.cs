/*
 * Runs the change from one day to the next and the end-of-day summaries for GameScript. NewDayMenu
 * advances the date and shows the new-day card. It calls CheckForEventToday to show the event
 * panel and fill the eventInfo arrays, then calls NewDay, and may pan the camera before posting a
 * sleep notification. EndOfDay moves temporary exp into the permanent totals and runs up to six
 * ShowExpCard coroutines at once. These coordinate through expSlotStatus (0 free, 1 animating, 2
 * finished) and GetHeartExpPackage, which turns an exp total into level, remainder and cap.
 * OldTownBeauty counts the beauty number toward its new value, and the dialogue coroutines reveal
 * text one character at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Holds interacting true for the whole sequence and clears it only on the last line. The date
    /// is advanced before anything is shown, so the card displays the new day.
    /// </summary>
    IEnumerator NewDayMenu()
    {
        IncreaseDate();
        interacting = true;
        panelEvent.SetActive(false);
        txtNewDay.text = GetDayName(day);
        // With week 2 and day 3 this reads "Day 17 of" followed by the season name, since week * 7
        // + day = 14 + 3.
        txtNewDaySeason.text = "Day " + ((week * 7) + day) + " of " + GetSeasonName(season);
        menuNewDay.SetActive(true);
        yield return new WaitForSeconds(1f);
        // CheckForEventToday returns true only when today's event id is above zero. In that case
        // the card stays up 2 seconds instead of 0.4, which leaves time to read the event panel it
        // has just opened.
        if (CheckForEventToday())
        {
            yield return new WaitForSeconds(2f);
        }
        else
        {
            yield return new WaitForSeconds(0.4f);
        }
        menuNewDay.GetComponent<Animation>().Play("menunewday2");
        yield return new WaitForSeconds(1.2f);
        menuNewDay.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        NewDay();
        yield return new WaitForSeconds(0.65f);

        // The event id is fetched again after NewDay has run, and currentEvent is overwritten with
        // it.
        int todaysEvent = GetTodaysEvent();
        currentEvent = todaysEvent;
        // The cutscene runs at most once a day. It needs a positive event id, and slot 30 of
        // townsfolkHouseObj must exist and be active.
        if (!showedEventCutsceneToday && todaysEvent > 0 && (townsfolkHouseObj[30] != null) && (townsfolkHouseObj[30].activeSelf))
        {
            canHangOutToday = false;
            // Covers townsfolk 1 to 13. For example, event 125 or 145 matches i = 5. That
            // townsfolk is moved to a free spot near the town square, and its romance level is set
            // to four times its date count: 3 dates gives 12. No hang-out is allowed on a cutscene
            // day.
            for (int i = 1; i < 14; i++)
            {
                if (todaysEvent == 120 + i || todaysEvent == 140 + i)
                {
                    spawnedTownsfolkObj[i].transform.position = GetOpenSpaceAroundTownSquare();
                    townsfolkRomanceLevel[i] = timesDated[i] * 4;
                }
            }
            yield return new WaitForSeconds(0.2f);
            // The flag is set before the camera pan starts, so a second run on the same day takes
            // the plain FadeIn branch.
            showedEventCutsceneToday = true;

            // Inside Town the coroutine waits for the pan around the slot-30 object to finish.
            // Anywhere else it only fades in.
            if (curLocation == "Town")
            {
                yield return StartCoroutine(PanCameraAroundObj(townsfolkHouseObj[30]));
            }
            else
            {
                FadeIn();
            }
        }
        else
        {
            FadeIn();
        }
        yield return new WaitForSeconds(0.01f);
        // QuickSave runs only when maxDayEXP equals exactly 125, and it runs before the
        // notification below. Any other value skips the save.
        if (maxDayEXP == 125)
        {
            QuickSave();
        }
        yield return new WaitForSeconds(0.1f);
        if (maxDayEXP == 125)
        {
            bonusPlus.SetActive(true);
            audio.PlayOneShot(restSound, MenuScript.soundEffectsVolume);
            // Random.Range with int bounds excludes the upper bound, so the result is 0 to 4 and
            // every case is reachable. The chosen message goes out with restSound and bonusPlus
            // shown.
            switch(Random.Range(0, 5))
            {
                case 0:
                    NotificationMessage( "美美地睡了一觉后，我感觉精神满满了！");
                    break;
                case 1:
                    NotificationMessage("美美地睡了一觉后，我感觉创意满满了！");
                    break;
                case 2:
                    NotificationMessage("美美地睡了一觉后，我感觉自信满满了！");
                    break;
                case 3:
                    NotificationMessage("美美地睡了一觉后，我感觉好满足啊！");
                    break;
                case 4:
                    NotificationMessage("美美地睡了一觉后，我感觉一切都好美好啊！");
                    break;
            }
        }
        else
        {
            bonusPlus.SetActive(false);
            audio.PlayOneShot(noRestSound, MenuScript.soundEffectsVolume);
            // Same five-way random pick. Here bonusPlus is hidden and noRestSound is played
            // instead.
            switch (Random.Range(0, 5))
            {
                case 0:
                    NotificationMessage( "昨天晚上没有睡好觉……今天感觉好烦啊。");
                    break;
                case 1:
                    NotificationMessage("昨天晚上没有睡好觉……今天感觉好累啊。");
                    break;
                case 2:
                    NotificationMessage("昨天晚上没有睡好觉……今天感觉好怪啊。");
                    break;
                case 3:
                    NotificationMessage("昨天晚上没有睡好觉……今天感觉好懒啊。");
                    break;
                case 4:
                    NotificationMessage("昨天晚上没有睡好觉……今天感觉好没力气啊。");
                    break;
            }
        }
        interacting = false;
    }

    /// <summary>
    /// Shows or hides the event panel for today, counts the event, and prepares the per-event data
    /// arrays. It returns true exactly when the event id is positive. The house object in slot 30
    /// is told the event id even when that id is zero, as long as the object is active and the
    /// player is in Town.
    /// </summary>
    bool CheckForEventToday()
    {
        int todaysEvent = GetTodaysEvent();
        currentEvent = todaysEvent;
        if (todaysEvent > 0)
        {
            audio.PlayOneShot(eventSound, MenuScript.soundEffectsVolume);
            // calendarEventSprite is indexed directly by the event id, so it must be longer than
            // the largest id in use.
            panelEventImage.sprite = calendarEventSprite[todaysEvent];
            txtPanelEvent.text = GetEventName(todaysEvent);
            panelEvent.SetActive(true);
            eventsExperienced++;
            AddToPersonalGoals("Town_Event");
            // Three fresh 20-entry arrays replace the old ones on every event day, so no data
            // carries over from an earlier event.
            eventInfoInt = new int[20];
            eventInfoInt2 = new int[20];
            eventInfoString = new string[20];

            if (todaysEvent == 1)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Fills only the first five slots, each with a value from 140 to 145.
                    // Random.Range excludes 146.
                    eventInfoInt[i] = Random.Range(140, 146);
                    eventInfoString[i] = string.Empty;
                }
            }
            else if (todaysEvent == 2)
            {
                // Fills four slots. Each slot flips a coin. Tails always gives one of the five
                // sprite values, with flag 0. Heads picks a random id from the six-entry pool. An
                // undiscovered id (discoverLevel 0) is used with flag 1 and then removed, so it
                // can't repeat. A discovered id falls back to a sprite value and stays in the
                // pool. At most four removals happen, so the pool is never empty when indexed.
                // eventInfoString keeps its fresh null entries here.
                int[] spriteOptions = { 41, 61, 83, 126, 163 };
                int[] idOptions = { 560, 561, 562, 563, 620, 643 };
                List<int> availableIds = new List<int>();
                for (int i = 0; i < idOptions.Length; i++)
                {
                    availableIds.Add(idOptions[i]);
                }
                for (int i = 0; i < 4; i++)
                {
                    int type = Random.Range(0, 2);
                    if (type == 0)
                    {
                        int randomIndex = Random.Range(0, availableIds.Count);
                        if (discoverLevel[availableIds[randomIndex]] != 0)
                        {
                            eventInfoInt[i] = spriteOptions[Random.Range(0, 5)];
                            eventInfoInt2[i] = 0;
                        }
                        else
                        {
                            eventInfoInt[i] = availableIds[randomIndex];
                            eventInfoInt2[i] = 1;
                            availableIds.RemoveAt(randomIndex);
                        }
                    }
                    else
                    {
                        eventInfoInt[i] = spriteOptions[Random.Range(0, 5)];
                        eventInfoInt2[i] = 0;
                    }
                }
            }
            else
            {
                // Every other event id gets all 20 ints set to zero and all 20 strings set to
                // empty.
                for (int i = 0; i < 20; i++)
                {
                    eventInfoInt[i] = 0;
                    eventInfoString[i] = string.Empty;
                }
            }
        }
        else
        {
            panelEvent.SetActive(false);
        }

        if ((townsfolkHouseObj[30] != null) && (townsfolkHouseObj[30].activeSelf) && curLocation == "Town")
        {
            // GetTodaysEvent is called a third time here, not the local value, and its result is
            // passed to the house object's InitEvent handler.
            townsfolkHouseObj[30].SendMessage("InitEvent", GetTodaysEvent());
        }

        if (todaysEvent > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Resets the marketplace if it is open, clears all six card slots, and hides the confirm
    /// button until every card has finished. Temporary exp is added to the permanent totals here,
    /// before any card animates. ShowExpCard depends on this, because it subtracts the temp value
    /// to rebuild the starting total. Townsfolk 1 to 19 are queued before hobbies 0 to 9, and only
    /// entries above zero get a card.
    /// </summary>
    IEnumerator EndOfDay()
    {
        if (MarketplaceObj.activeSelf)
        {
            ResetMarketplace();
        }
        bEndOfDayConfirm.SetActive(false);
        menuEndOfDay.SetActive(true);
        for (int i = 0; i < 6; i++)
        {
            expSlotStatus[i] = 0;
            expCard[i].SetActive(false);
        }

        //create list of all exp gained
        List<ExpCard> expCardList = new List<ExpCard>();
        for (int i = 1; i < 20; i++)
        {
            if (townsfolkHeartEXPTemp[i] > 0)
            {

                expCardList.Add(new ExpCard("Townsfolk", i, townsfolkHeartEXPTemp[i]));
                townsfolkHeartEXP[i] += townsfolkHeartEXPTemp[i];
            }
        }
        for (int i = 0; i < 10; i++)
        {
            if (hobbyEXPTemp[i] > 0)
            {
                expCardList.Add(new ExpCard("Hobby", i, hobbyEXPTemp[i]));
                hobbyEXP[i] += hobbyEXPTemp[i];
            }
        }
        // Hands out one queued card every 0.5 seconds to whichever slot GetNextOpenOrCompleteSlot
        // returns. When it returns 99 no slot is free, so the loop waits and tries again. Each
        // card animates in its own coroutine, so several can run at once.
        while (true)
        {
            if (expCardList.Count == 0)
            {
                break;
            }
            int nextSlot = GetNextOpenOrCompleteSlot();
            if (nextSlot != 99)
            {
                expSlotStatus[nextSlot] = 1;
                StartCoroutine(ShowExpCard(nextSlot, expCardList[0]));
                expCardList.RemoveAt(0);
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }
        }
        // Checks every 0.1 seconds until no slot is still marked 1. Slots marked 2 count as
        // finished.
        while (true)
        {
            bool canProceed = true;
            for (int i = 0; i < 6; i++)
            {
                if (expSlotStatus[i] == 1)
                {
                    canProceed = false;
                }
            }
            if (canProceed)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        bEndOfDayConfirm.SetActive(true);
        // The confirm button has been active for a short wait before it is selected.
        yield return new WaitForSeconds(0.01f);
        SetButton(bEndOfDayConfirm);
    }

    /// <summary>
    /// Shows the stored beauty level and its tag, then compares it with a fresh
    /// CalculateTownBeauty. If they are equal the panel stays up with no animation. Otherwise it
    /// shows a red minus or green plus difference, counts the number toward the new value, and
    /// updates both oldTownBeautyLvl and townBeautyLvl. appraising is set false on every exit.
    /// </summary>
    public IEnumerator OldTownBeauty()
    {
        txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
        txtOldBeautyTitle.text = GetTownBeautyTag(oldTownBeautyLvl);
        int newTownBeautyLvl = CalculateTownBeauty();
        panelTownBeauty.SetActive(true);
        if (oldTownBeautyLvl == newTownBeautyLvl)
        {
            appraising = false;
            yield break;
        }
        bool wasPositive = false;
        txtDif.gameObject.SetActive(false);
        menuOldTownBeauty.SetActive(true);
        yield return new WaitForSeconds(.6f);
        int dif = 0;
        if (oldTownBeautyLvl > newTownBeautyLvl)
        {
            dif = oldTownBeautyLvl - newTownBeautyLvl;
            txtDif.color = colorRedText;
            txtDif.text = "-" + dif;
        }
        else
        {
            wasPositive = true;
            dif = newTownBeautyLvl - oldTownBeautyLvl;
            txtDif.color = colorGreenText;
            txtDif.text = "+" + dif;
        }
        txtDif.gameObject.SetActive(true);
        int count = 0;
        // Counts up in steps of 50 while townBeautyLvl is more than 500 above the shown value, and
        // in steps of 5 after that. Steps can overshoot: from 100 toward 112 it shows 105, 110,
        // 115, and the snap below then corrects it.
        while (oldTownBeautyLvl < newTownBeautyLvl)
        {
            if (townBeautyLvl - oldTownBeautyLvl > 500)
            {
                oldTownBeautyLvl += 50;
            }
            else
            {
                oldTownBeautyLvl += 5;
            }
            txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
            count++;
            // Every fourth step plays a tick, so fast counts don't play a sound on every frame.
            if (count % 4 == 0)
            {
                audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
            }
            yield return new WaitForSeconds(.01f);
        }
        // Counting down uses the gap to the new value. From 1000 toward 300 it goes 950, 900, 850,
        // 800, and once the gap is 500 it drops by 5.
        while (oldTownBeautyLvl > newTownBeautyLvl)
        {
            if (oldTownBeautyLvl - newTownBeautyLvl > 500)
            {
                oldTownBeautyLvl -= 50;
            }
            else
            {
                oldTownBeautyLvl -= 5;
            }
            txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
            count++;
            if (count % 4 == 0)
            {
                audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
            }
            yield return new WaitForSeconds(.01f);
        }
        // Snaps to the exact target, because steps of 5 or 50 can pass it. It also stores the
        // result as the current townBeautyLvl.
        oldTownBeautyLvl = newTownBeautyLvl;
        townBeautyLvl = oldTownBeautyLvl;
        txtOldBeauty.text = string.Empty + oldTownBeautyLvl;
        oldBeautyAnim.Play();

        //if tagline is different
        string newTitle = GetTownBeautyTag(oldTownBeautyLvl);
        // txtOldBeautyTitle still holds the tag for the starting level, so this checks whether the
        // change crossed into another tag. Flowers are updated only when the tag changes, with a
        // level-up sound for a gain or a cancel click for a loss.
        if (newTitle != txtOldBeautyTitle.text)
        {
            txtOldBeautyTitle.text = newTitle;
            oldBeautyTagAnim.Play();
            if (wasPositive)
            {
                audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
            }
            else
            {
                audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
            }
            SetBeautyFlowers(oldTownBeautyLvl);
            yield return new WaitForSeconds(0.2f);
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
        }
        appraising = false;
    }

    /// <summary>
    /// Animates one exp card in the given slot. The starting level is rebuilt by subtracting
    /// today's temp exp from the already-updated total. The card shows that level and percent, then
    /// after 0.4 seconds fills the bar once for each level gained and finally rises to the end
    /// percent. Setting the slot to 2 at the end lets EndOfDay reuse the slot and stop waiting on
    /// it.
    /// </summary>
    IEnumerator ShowExpCard(int slot, ExpCard e)
    {
        expCard[slot].SetActive(false);
        float percent = 0f;
        int percentFinal = 0;

        HeartExpPackage originalPackage;
        if (e.type == "Townsfolk")
        {
            originalPackage = GetHeartExpPackage(townsfolkHeartEXP[e.id] - townsfolkHeartEXPTemp[e.id]);
            txtEXPCardName[slot].text = GetTownsfolkName(e.id);
            txtEXPCardLevel[slot].text = "Lv." + originalPackage.level;

            if (originalPackage.level >= 99)
            {
                txtEXPCardPercent[slot].text = "MAX";
                expCardBar[slot].localScale = new Vector3(1, 1f, 1f);
            }
            else
            {
                // Rounds the remainder as a share of the cap. A remainder of 3 with a cap of 10
                // shows 30% and a bar scaled to 0.3.
                percent = Mathf.Round(((float)originalPackage.remainder / originalPackage.cap) * 100f);
                percentFinal = (int)percent;
                txtEXPCardPercent[slot].text = percentFinal + "%";
                expCardBar[slot].localScale = new Vector3(percentFinal / 100f, 1f, 1f);
            }
            expCardImage[slot].GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            expCardImage[slot].sprite = townsfolkSprite[e.id];
            expCardImage[slot].SetNativeSize();
        }
        else
        {
            originalPackage = GetHeartExpPackage(hobbyEXP[e.id] - hobbyEXPTemp[e.id]);
            txtEXPCardName[slot].text = GetHobbyName(e.id);
            txtEXPCardLevel[slot].text = "Lv." + originalPackage.level;
            if (originalPackage.level >= 99)
            {
                txtEXPCardPercent[slot].text = "MAX";
                expCardBar[slot].localScale = new Vector3(1, 1f, 1f);
            }
            else
            {
                percent = Mathf.Round(((float)originalPackage.remainder / originalPackage.cap) * 100f);
                percentFinal = (int)percent;
                txtEXPCardPercent[slot].text = percentFinal + "%";
                expCardBar[slot].localScale = new Vector3(percentFinal / 100f, 1f, 1f);
            }
            // Hobby images sit one unit lower than townsfolk images, which are placed at the
            // origin.
            expCardImage[slot].GetComponent<RectTransform>().localPosition = new Vector3(0f, -1f, 0f);
            expCardImage[slot].sprite = hobbySprite[e.id];
            expCardImage[slot].SetNativeSize();
        }
        expCard[slot].SetActive(true);
        audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);

        yield return new WaitForSeconds(0.4f);

        HeartExpPackage finalPackage;
        if (e.type == "Townsfolk")
        {
            finalPackage = GetHeartExpPackage(townsfolkHeartEXP[e.id]);

        }
        else
        {
            finalPackage = GetHeartExpPackage(hobbyEXP[e.id]);
        }

        // Runs once for each level gained and stops counting at 99. Starting at Lv.2 30% and
        // ending at Lv.4 50%, the bar goes 30 to 100 in steps of 2 and shows Lv.3, then 0 to 100
        // and shows Lv.4. The loop below then climbs 0 to 50 in steps of 1.
        while (finalPackage.level > originalPackage.level && originalPackage.level < 99)
        {
            while (percentFinal < 100)
            {
                percentFinal += 2;
                // A tick plays when the percent is a multiple of 8, and the level-up loop below
                // ticks on multiples of 14.
                if (percentFinal % 8 == 0)
                {
                    audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
                }
                expCardBar[slot].localScale = new Vector3(percentFinal / 100f, 1f, 1f);
                txtEXPCardPercent[slot].text = percentFinal + "%";
                yield return new WaitForSeconds(0.001f);
            }
            yield return new WaitForSeconds(0.02f);
            audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
            originalPackage.level++;
            txtEXPCardLevel[slot].text = "Lv." + originalPackage.level;
            percentFinal = 0;
            expCardBar[slot].localScale = new Vector3(percentFinal / 100f, 1f, 1f);
            expCard[slot].GetComponent<Animation>().Play("expCardShake");
        }
        // At level 99 or above the card shows MAX with a full bar instead of a percent.
        if (originalPackage.level >= 99)
        {
            originalPackage.level = 99;
            expCardBar[slot].localScale = new Vector3(1f, 1f, 1f);
            txtEXPCardPercent[slot].text = "MAX";
        }
        else
        {
            percent = Mathf.Round(((float)finalPackage.remainder / finalPackage.cap) * 100f);
            int targetPercent = (int)percent;
            while (percentFinal < targetPercent)
            {
                percentFinal++;
                if (percentFinal % 14 == 0)
                {
                    audio.PlayOneShot(expTick, MenuScript.soundEffectsVolume);
                }
                expCardBar[slot].localScale = new Vector3(percentFinal / 100f, 1f, 1f);
                txtEXPCardPercent[slot].text = percentFinal + "%";
                yield return new WaitForSeconds(0.01f);
            }
        }
        yield return new WaitForSeconds(0.5f);
        expSlotStatus[slot] = 2;
    }

    /// <summary>
    /// Prefers the lowest slot that is still free (0). If there is none, it takes the lowest
    /// finished slot (2) and replaces that card. It returns 99 when every slot is still animating.
    /// </summary>
    int GetNextOpenOrCompleteSlot()
    {
        int nextSlot = 99;
        bool found = false;
        for (int i = 0; i < 6; i++)
        {
            if (expSlotStatus[i] == 0)
            {
                nextSlot = i;
                found = true;
                break;
            }
        }
        if (!found)
        {
            for (int i = 0; i < 6; i++)
            {
                if (expSlotStatus[i] == 2)
                {
                    nextSlot = i;
                    found = true;
                    break;
                }
            }
        }
        return nextSlot;
    }

    /// <summary>
    /// Turns a total exp into level, leftover exp and the cap for the next level. It starts at
    /// level 1 with a cap of 10 and pays for one level each pass. The cap then grows by 1 on levels
    /// divisible by 3, by 5 on multiples of 10, and by 1, 1 and 10 more from 50, 75 and 90 onward.
    /// For 25 exp: 25 becomes 15 at Lv.2, then 5 at Lv.3 where the cap becomes 11, so the result is
    /// (3, 5, 11). A negative input returns level 1 with that negative remainder.
    /// </summary>
    HeartExpPackage GetHeartExpPackage(int exp)
    {
        int lv = 1;
        int cap = 10;
        while (exp - cap >= 0)
        {
            exp -= cap;
            lv++;
            if (lv % 3 == 0)
            {
                cap++;
            }
            if (lv % 10 == 0)
            {
                cap += 5;
            }
            if (lv >= 50)
            {
                cap++;
            }
            if (lv >= 75)
            {
                cap++;
            }
            if (lv >= 90)
            {
                cap += 10;
            }

        }
        // Level 99 or more is clamped to 99 with a remainder and cap of 1, so any percent worked
        // out from it comes to 100.
        if (lv >= 99)
        {
            lv = 99;
            exp = 1;
            cap = 1;
        }

        return new HeartExpPackage(lv, exp, cap);
    }

    /// <summary>
    /// Loops until stopped. It hides the blink object for 1.25 to 3.5 seconds (5 to 14
    /// quarter-seconds, since the int upper bound is excluded), then shows it for 0.15 seconds.
    /// </summary>
    IEnumerator Blink()
    {
        blinkObj.gameObject.SetActive(false);
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(5, 15) * .25f);
            blinkObj.gameObject.SetActive(true);
            yield return new WaitForSeconds(.15f);
            blinkObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reveals the line one character every 0.03 seconds through maxVisibleCharacters. A pop sound
    /// from one of the first three dialoguePopSound clips plays on every second character, and the
    /// mouth sprite toggles every fourth. The loop ends only when the counter reaches a nonzero
    /// characterCount. After that, a pending question moves focus to buttonYes and clears the flag;
    /// otherwise the continue arrow is shown.
    /// </summary>
    IEnumerator ShowDialogue(string s)
    {
        canSkipDialogue = false;
        txtDialogueText.gameObject.SetActive(false);
        txtDialogueText.text = s;

        showingDialogue = true;
        StartCoroutine(EnableSkipDialogue());
        yield return new WaitForSeconds(0.1f);
        mouth.gameObject.SetActive(false);
        int counter = 0;
        txtDialogueText.maxVisibleCharacters = 200;
        txtDialogueText.gameObject.SetActive(true);
        while (true)
        {
            txtDialogueText.maxVisibleCharacters = counter;
            if (counter % 2 == 0)
            {
                audio.PlayOneShot(dialoguePopSound[Random.Range(0, 3)], MenuScript.soundEffectsVolume);
            }
            if (counter % 4 == 0)
            {
                if (mouth.gameObject.activeSelf)
                    mouth.gameObject.SetActive(false);
                else mouth.gameObject.SetActive(true);
            }
            if (counter >= txtDialogueText.textInfo.characterCount && txtDialogueText.textInfo.characterCount != 0)
            {
                break;
            }
            counter += 1;
            yield return new WaitForSeconds(0.03f);
        }
        showingDialogue = false;
        if (question)
        {
            question = false;
            SetButton(buttonYes);
        }
        else
        {
            Dialogue_Arrow.SetActive(true);
        }
        mouth.gameObject.SetActive(false);
    }

    /// <summary>
    /// Works the same way as ShowDialogue but on the self-dialogue text with no mouth sprite. It
    /// also sets showingDialogue only after the 0.1-second wait, not before it.
    /// </summary>
    IEnumerator SelfShowDialogue(string s)
    {
        canSkipDialogue = false;
        txtSelfDialogueText.gameObject.SetActive(false);
        txtSelfDialogueText.text = s;

        StartCoroutine(EnableSkipDialogue());
        yield return new WaitForSeconds(0.1f);
        showingDialogue = true;
        int counter = 0;
        txtSelfDialogueText.maxVisibleCharacters = 200;
        txtSelfDialogueText.gameObject.SetActive(true);
        while (true)
        {
            txtSelfDialogueText.maxVisibleCharacters = counter;
            if (counter % 2 == 0)
            {
                audio.PlayOneShot(dialoguePopSound[Random.Range(0, 3)], MenuScript.soundEffectsVolume);
            }
            if (counter >= txtSelfDialogueText.textInfo.characterCount && txtSelfDialogueText.textInfo.characterCount != 0)
            {
                break;
            }
            counter += 1;
            yield return new WaitForSeconds(0.03f);
        }
        showingDialogue = false;
        Dialogue_Arrow.SetActive(true);
    }

    /// <summary>
    /// Item ids start at 1 in itemSprite, so id 1 maps to index 0. Both branches use the same
    /// index.
    /// </summary>
    Sprite GetItemSprite(int id)
    {
        Sprite output;
        if (id < 100)
        {
            output = itemSprite[id - 1];
        }
        else
        {
            output = itemSprite[id - 1];
        }
        return output;
    }
    /// <summary>
    /// Maps ids 40 to 43 to structure names. Any other id returns an empty string.
    /// </summary>
    string GetDelucaStructureName(int id)
    {
        string output = string.Empty;
        switch (id)
        {
            case 40:
                output = "Casino";
                break;
            case 41:
                output = "Pet Rescue";
                break;
            case 42:
                output = "Card Shop";
                break;
            case 43:
                output = "Auction House";
                break;
        }
        return output;
    }
}
