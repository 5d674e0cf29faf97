/*
 * Runs the player's one-off interactions from one part of the shared GameScript state: hobby
 * chests, the tarott card binder, the museum poster, riding the whirlybug, forest sprites, a daily
 * score event and two casino games. A score event runs BeginScoreEvent, then the countdown
 * coroutine and BeginTimer, then EndScoreEvent, which removes spawned objects, gives a drop and
 * shows the reward screen, where ScoreEventAnim counts up the score and pays any thresholds
 * crossed. Each casino machine builds its prize ids lazily on first refresh and keeps them in
 * casinoSlotId or casinoSpinId. Spin starts the matching coroutine, which takes one Deluca Coin
 * from inventory[280] when it lands. The flags interacting, gambling and animatingPersonalGoals
 * mark when those flows are busy.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

using TMPro;
using Random = UnityEngine.Random;
using Screen = UnityEngine.Screen;

public partial class GameScript : MonoBehaviour {
    /// <summary>
    /// The chest opens only when the hobby level is at least reqLevel. For reqLevel 50 it also
    /// needs discoverLevel[220 + hobbyId] still at 0, which blocks a second opening. If the level
    /// is high enough but no opening happens, interacting is cleared so the player is not left
    /// stuck. A level below the requirement only shows a message.
    /// </summary>
    private void TryOpeningHobbyChest(int hobbyId, int reqLevel) {
        if (hobbyEXPPackage[hobbyId].level >= reqLevel) {
            // The opening coroutine is only started on this path, so every other reqLevel with
            // enough level falls to the else branch.
            if (reqLevel == 50 && discoverLevel[220 + hobbyId] == 0) {
                StartCoroutine(OpenSealedChest(hobbyId, reqLevel));
            } else {
                interacting = false;
            }
        } else {
            TalkToSelf("这个箱子被魔法封印了。我得达到" + reqLevel + " " + GetHobbyName(hobbyId) + "级才能打开！");
        }
    }

    /// <summary>
    /// Plays a two-frame opening pose for the facing direction with 0.2 s waits, and sends
    /// OpenChest to the adjacent object halfway through. The four branches differ only in their
    /// frame pair: down 1 then 2, up 10 then 11, right 5 then 4, left 8 then 7. An unknown
    /// facingDir skips all of them.
    /// </summary>
    private IEnumerator OpenSealedChest(int hobby, int reqLevel) {
            // The three layer animators are switched off while SetSpriteIndex sets frames by hand,
            // and switched back on at the end. If a branch is added without that final step, the
            // character stays frozen.
            skinSpriteObj.GetComponent<Animator>().enabled = false;
            hairSpriteObj.GetComponent<Animator>().enabled = false;
            outfitSpriteObj.GetComponent<Animator>().enabled = false;

            // The chest is saved in curChestObj before the first yield, so later code still
            // reaches this chest even if adjacentObj changes during the waits.
            curChestObj = adjacentObj[facingDir];

            if (facingDir == 0) {
                //Facing down
                SetSpriteIndex(1);
                yield return new WaitForSeconds(0.2f);
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                curChestObj.SendMessage("OpenChest", dewdrop12);
                if (reqLevel == 50) {
                    // Marks this hobby's chest as opened at the same moment as the sound and the
                    // chest's own animation. TryOpeningHobbyChest checks this flag later.
                    Unlock(220 + hobby);
                }
                SetSpriteIndex(2);
                yield return new WaitForSeconds(0.2f);
            } else if (facingDir == 1) {
                //Facing up
                SetSpriteIndex(10);
                yield return new WaitForSeconds(0.2f);
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                curChestObj.SendMessage("OpenChest", dewdrop12);
                if (reqLevel == 50) {
                    Unlock(220 + hobby);
                }
                SetSpriteIndex(11);
                yield return new WaitForSeconds(0.2f);
            } else if (facingDir == 2) {
                //Facing right
                SetSpriteIndex(5);
                yield return new WaitForSeconds(0.2f);
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                curChestObj.SendMessage("OpenChest", dewdrop12);
                if (reqLevel == 50) {
                    Unlock(220 + hobby);
                }
                SetSpriteIndex(4);
                yield return new WaitForSeconds(0.2f);
            } else if (facingDir == 3) {
                //Facing left
                SetSpriteIndex(8);
                yield return new WaitForSeconds(0.2f);
                audio.PlayOneShot(chestSound, MenuScript.soundEffectsVolume);
                curChestObj.SendMessage("OpenChest", dewdrop12);
                if (reqLevel == 50) {
                    Unlock(220 + hobby);
                }
                SetSpriteIndex(7);
                yield return new WaitForSeconds(0.2f);
            }
            skinSpriteObj.GetComponent<Animator>().enabled = true;
            hairSpriteObj.GetComponent<Animator>().enabled = true;
            outfitSpriteObj.GetComponent<Animator>().enabled = true;
    }
    
    /// <summary>
    /// Builds the binder before it is shown, then puts focus on the first card for button
    /// navigation.
    /// </summary>
    private void CardBinder() {
        RefreshCardBinder();
        menuCardBinder.SetActive(true);
        SetButton(bFirstTarottCard);
    }

    /// <summary>
    /// Goes through all 24 cards. A card is counted and shows its own art only when tarottUnlock[i]
    /// is 1. Any other value shows the sprite at index 39 as a hidden placeholder. For example, 5
    /// unlocked cards give "5/24 Found".
    /// </summary>
    private void RefreshCardBinder() {
        int counter = 0;
        for (int i = 0; i < 24; i++) {
            if (tarottUnlock[i] == 1) {
                counter++;
                tarottMonsterImage[i].sprite = tarottMonsterSprite[i];
            } else {
                tarottMonsterImage[i].sprite = tarottMonsterSprite[39];
            }
        }
        txtTarottCount.text = counter + "/24 Found";
    }

    /// <summary>
    /// Only one attempt per day is allowed. didEventToday is set before the coroutine starts, so a
    /// second press during the countdown hits the error branch. newEventScore is reset here, and
    /// the event's gameplay and ScoreEventAnim later read it.
    /// </summary>
    public void BeginScoreEvent() {
        if (didEventToday) {
            ErrorMessage("只能等到明年再尝试了！");
        } else {
            didEventToday = true;
            newEventScore = 0;
            SetButton(null);

            // The info panel is hidden and focus cleared so no menu input reaches the game during
            // the countdown.
            menuScoreEventInfo.SetActive(false);
            StartCoroutine(BeginScoreEvent2());
        }
    }

    /// <summary>
    /// Sets interacting for the whole event. Only EndScoreEvent2 clears it again. The screen fades
    /// out for 0.4 s, and event objects are spawned while it is dark. Then comes a 3-2-1-GO
    /// countdown. The timer starts about 4.1 s after the call (0.4 + 0.5 + 3 × 0.9 + 0.5) with the
    /// event's startingTime.
    /// </summary>
    private IEnumerator BeginScoreEvent2() {
        interacting = true;

        int todaysEvent = GetTodaysEvent();
        ScoreEvent e = GetScoreEvent(todaysEvent);

        FadeOutFast();
        yield return new WaitForSeconds(0.4f);
        // Only events 5 and 24 place objects on the map. Other event ids go straight to the
        // countdown.
        if (todaysEvent == 5) {
            SpawnEventChickens();
        } else if (todaysEvent == 24) {
            SpawnEventCows();
        }
        FadeInFast();

        yield return new WaitForSeconds(0.5f);
        txtStartingCountdown.text = "3";
        audio.PlayOneShot(timerSound, MenuScript.soundEffectsVolume);
        menuStartingCountdown.SetActive(true);
        yield return new WaitForSeconds(0.9f);
        menuStartingCountdown.GetComponent<Animation>().Play();
        txtStartingCountdown.text = "2";
        audio.PlayOneShot(timerSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.9f);
        menuStartingCountdown.GetComponent<Animation>().Play();
        txtStartingCountdown.text = "1";
        audio.PlayOneShot(timerSound, MenuScript.soundEffectsVolume);

        // The event music starts on "1", one beat before GO, so it is already playing when the
        // timer begins.
        musicBox.SendMessage("PlayEvent");

        yield return new WaitForSeconds(0.9f);
        menuStartingCountdown.GetComponent<Animation>().Play();
        txtStartingCountdown.text = "GO!";
        audio.PlayOneShot(deliverSound, MenuScript.soundEffectsVolume);

        yield return new WaitForSeconds(0.5f);
        menuStartingCountdown.SetActive(false);
        StartCoroutine(BeginTimer(e.startingTime));
    }

    /// <summary>
    /// Places up to 25 chickens on distinct random free tiles by drawing without replacement from
    /// GetOpenSpacesXL. If fewer tiles exist, for example 18, only eventObj[0..17] are filled and
    /// the rest are left as they were.
    /// </summary>
    private void SpawnEventChickens() {
        List<Vector3> positions = GetOpenSpacesXL();
        for (int i = 0; i < 25; i++) {
            if (positions.Count > 0) {
                int randPos = Random.Range(0, positions.Count);
                eventObj[i] = Instantiate(chickenEventPrefab, positions[randPos], Quaternion.identity);
                eventObj[i].name = "chickenEvent";
                // Removing the used position stops two chickens from sharing a tile.
                positions.RemoveAt(randPos);
            }
        }
    }

    /// <summary>
    /// Places 10 cows. Each picks one of three zones at random and takes a random free spot there.
    /// If that zone is full, it falls back to the next zone (0 to 1, 1 to 2, 2 to 0). Each cow is
    /// parented to its zone's object. When both the chosen zone and its fallback are empty, that
    /// index gets no cow, even if the third zone has room.
    /// </summary>
    private void SpawnEventCows() {
        List<Vector3> deluca = GetCowEventSpaces(0);
        List<Vector3> forest = GetCowEventSpaces(1);
        List<Vector3> cavern = GetCowEventSpaces(2);
        for (int i = 0; i < 10; i++) {
            // Random.Range with int arguments excludes the upper bound, so randZone is 0, 1 or 2.
            int randZone = Random.Range(0, 3);
            if (randZone == 0) {
                if (deluca.Count > 0) {
                    int randPos = Random.Range(0, deluca.Count);
                    eventObj[i] = Instantiate(cowEventPrefab, deluca[randPos], Quaternion.identity);
                    eventObj[i].name = "Cow Event";
                    eventObj[i].transform.SetParent(delucaObj.transform);
                    deluca.RemoveAt(randPos);
                } else if (forest.Count > 0) {
                    int randPos = Random.Range(0, forest.Count);
                    eventObj[i] = Instantiate(cowEventPrefab, forest[randPos], Quaternion.identity);
                    eventObj[i].name = "Cow Event";
                    eventObj[i].transform.SetParent(forestEntrance.transform);
                    forest.RemoveAt(randPos);
                }
            } else if (randZone == 1) {
                if (forest.Count > 0) {
                    int randPos = Random.Range(0, forest.Count);
                    eventObj[i] = Instantiate(cowEventPrefab, forest[randPos], Quaternion.identity);
                    eventObj[i].name = "Cow Event";
                    eventObj[i].transform.SetParent(forestEntrance.transform);
                    forest.RemoveAt(randPos);
                } else if (cavern.Count > 0) {
                    int randPos = Random.Range(0, cavern.Count);
                    eventObj[i] = Instantiate(cowEventPrefab, cavern[randPos], Quaternion.identity);
                    eventObj[i].name = "Cow Event";
                    eventObj[i].transform.SetParent(CavernEntrance.transform);
                    cavern.RemoveAt(randPos);
                }
            } else if (randZone == 2) {
                if (cavern.Count > 0) {
                    int randPos = Random.Range(0, cavern.Count);
                    eventObj[i] = Instantiate(cowEventPrefab, cavern[randPos], Quaternion.identity);
                    eventObj[i].name = "Cow Event";
                    eventObj[i].transform.SetParent(CavernEntrance.transform);
                    cavern.RemoveAt(randPos);
                } else if (deluca.Count > 0) {
                    int randPos = Random.Range(0, deluca.Count);
                    eventObj[i] = Instantiate(cowEventPrefab, deluca[randPos], Quaternion.identity);
                    eventObj[i].name = "Cow Event";
                    eventObj[i].transform.SetParent(delucaObj.transform);
                    deluca.RemoveAt(randPos);
                }
            }
        }
    }

    /// <summary>
    /// A plain wrapper so the coroutine can be started from code that cannot start one itself.
    /// </summary>
    private void EndScoreEvent() {
        StartCoroutine(EndScoreEvent2());
    }

    /// <summary>
    /// Clears the event while the screen is faded out. The 25-slot loop covers both the 25 chickens
    /// and the 10 cows, and null checks skip empty slots or objects already gone. Each of the two
    /// events gives a 1 in 100 rare drop of one item, otherwise 3 of a common item, then opens the
    /// reward screen. The flags are reset last, after the fade back in.
    /// </summary>
    private IEnumerator EndScoreEvent2() {
        FadeOutFast();
        yield return new WaitForSeconds(0.4f);

        int todaysEvent = GetTodaysEvent();

        if (todaysEvent == 5) {
            for (int i = 0; i < 25; i++) {
                if (eventObj[i] != null) {
                    Destroy(eventObj[i]);
                }
            }
            headChicken.SetActive(false);
            // Random.Range(0, 100) returns 0 to 99, so exactly one value in 100 takes the rare
            // branch.
            if (Random.Range(0, 100) == 0) {
                AddItem(242, 1);
            } else {
                AddItem(241, 3);
            }
            EventRewards();
        } else if (todaysEvent == 24) {
            for (int i = 0; i < 25; i++) {
                if (eventObj[i] != null) {
                    Destroy(eventObj[i]);
                }
            }
            if (Random.Range(0, 100) == 0) {
                AddItem(244, 1);
            } else {
                AddItem(243, 3);
            }
            EventRewards();
        }

        FadeInFast();
        interacting = false;
        timerGoing = false;
    }


    /// <summary>
    /// Fills the title and description for today's event, then shows the panel with the Begin
    /// button focused.
    /// </summary>
    private void EventSign() {
        RefreshScoreEventInfo();
        menuScoreEventInfo.SetActive(true);
        bScoreEventBegin.SetActive(true);
        SetButton(bScoreEventBegin);
    }

    /// <summary>
    /// The reward screen is filled first from the saved score, so bars show progress from before
    /// this run. The count-up only runs if this run scored anything.
    /// </summary>
    private void EventRewards() {
        RefreshScoreEventRewards();
        menuScoreEventRewards.SetActive(true);
        if (newEventScore > 0) {
            StartCoroutine(ScoreEventAnim());
        }
    }

    /// <summary>
    /// animatingPersonalGoals marks that the count-up is running. The score goes up by one per 0.1
    /// s tick, so a gain of 30 takes about 3 s. oldScore is kept so that only thresholds crossed by
    /// this run pay out. For example, with old 40, new 65 and thresholds 50 and 100, only the 50
    /// reward is given.
    /// </summary>
    private IEnumerator ScoreEventAnim() {
        animatingPersonalGoals = true;

        int todaysEvent = GetTodaysEvent();
        ScoreEvent e = GetScoreEvent(todaysEvent);
        int oldScore = eventScore[todaysEvent];

        for (int i = 0; i < newEventScore; i++) {
            eventScore[todaysEvent]++;
            txtScoreEventRewardsPoints.text = eventScore[todaysEvent] + " " + e.valueName;
            audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
            yield return new WaitForSeconds(0.1f);
        }

        //Score bar animation
        for (int i = 0; i < 5; i++) {
            // A threshold pays only when the new score reaches it and the old one was below it.
            // This stops earlier rewards from being paid again on later runs.
            if (eventScore[todaysEvent] >= e.thresholds[i] && oldScore < e.thresholds[i]) {
                audio.PlayOneShot(levelupSound, MenuScript.soundEffectsVolume);
                scoreBar[i].sprite = thresholdCompleteSprite;
                // Reward id rule, shared with RefreshScoreEventRewards: above 1000 unlocks build
                // id minus 1000, -1 gives 200 dewdrops, and anything else gives 10 of that item.
                if (e.rewardIds[i] > 1000) {
                    Unlock(e.rewardIds[i] - 1000);
                } else if (e.rewardIds[i] == -1) {
                    AddDewdrops(200);
                } else {
                    AddItem(e.rewardIds[i], 10);
                }
            }
        }
        yield return new WaitForSeconds(0.2f);

        animatingPersonalGoals = false;
        // Resetting the run score keeps a second EventRewards call from counting the same points
        // again.
        newEventScore = 0;
    }

    private void RefreshScoreEventInfo() {
        ScoreEvent e = GetScoreEvent(GetTodaysEvent());
        txtScoreEventTitle.text = e.name;
        txtScoreEventDesc.text = e.desc;
    }

    /// <summary>
    /// Draws all five reward slots from the stored eventScore. The icon uses the same id rule as
    /// the payout, and each bar is shown complete only when the score is at least its threshold.
    /// </summary>
    private void RefreshScoreEventRewards() {
        int todaysEvent = GetTodaysEvent();
        int score = eventScore[todaysEvent];
        ScoreEvent e = GetScoreEvent(todaysEvent);

        txtScoreEventRewardsTitle.text = e.name;
        txtScoreEventRewardsPoints.text = score + " " + e.valueName;
        for (int i = 0; i < 5; i++) {
            txtScoreEventRewardsQ[i].text = e.thresholds[i] + " " + e.valueName;
            if (e.rewardIds[i] > 1000) {
                scoreEventRewardsImage[i].sprite = buildIconSprite[e.rewardIds[i] - 1000];
            } else if (e.rewardIds[i] == -1) {
                scoreEventRewardsImage[i].sprite = dewdrop12;
            } else {
                scoreEventRewardsImage[i].sprite = itemSprite[e.rewardIds[i]];
            }
            // SetNativeSize is needed because build icons, the dewdrop and item sprites can have
            // different pixel sizes.
            scoreEventRewardsImage[i].SetNativeSize();

            if (score >= e.thresholds[i]) {
                scoreBar[i].sprite = thresholdCompleteSprite;
            } else {
                scoreBar[i].sprite = thresholdIncompleteSprite;
            }
        }

        txtScoreEventDesc.text = e.desc;
    }

    private void MuseumPoster() {
        RefreshMuseumPoster();
        menuMuseum.SetActive(true);
    }

    /// <summary>
    /// When the player's y is at least 0.8, the poster shows the current room's progress. Otherwise
    /// it shows the whole museum against 118. Each room counts true flags in fixed blocks of
    /// museumDonatedItem. Rooms 0 and 1 read two blocks of 5, and the other rooms read one block of
    /// 10 or 20. The bar's x scale is count / max; for example, 3 of 10 gives 0.3.
    /// </summary>
    private void RefreshMuseumPoster() {
        string name = string.Empty;
        int donationCount = 0;
        int donationMax = 0;
        // The position test picks room view or whole-museum view. curMuseumRoom is only read in
        // the room view.
        if (playerTransform.position.y >= 0.8f) {
            switch (curMuseumRoom) {
            case 0:
                name = "Wood & Plank Room";
                for (int i = 0; i < 5; i++) {
                    if (museumDonatedItem[40 + i]) {
                        donationCount++;
                    }
                    if (museumDonatedItem[60 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 10;
                break;
            case 1:
                name = "Ore & Brick Room";
                for (int i = 0; i < 5; i++) {
                    if (museumDonatedItem[80 + i]) {
                        donationCount++;
                    }
                    if (museumDonatedItem[100 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 10;
                break;
            case 2:
                name = "Fruit Room";
                for (int i = 0; i < 10; i++) {
                    if (museumDonatedItem[120 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 10;
                break;
            case 3:
                name = "Crop Room";
                for (int i = 0; i < 10; i++) {
                    if (museumDonatedItem[140 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 10;
                break;
            case 4:
                name = "Fish Room";
                for (int i = 0; i < 20; i++) {
                    if (museumDonatedItem[160 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 20;
                break;
            case 5:
                name = "Bug Room";
                for (int i = 0; i < 20; i++) {
                    if (museumDonatedItem[200 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 20;
                break;
            case 6:
                name = "Misc Room";
                for (int i = 0; i < 20; i++) {
                    if (museumDonatedItem[240 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 19;
                break;
            case 7:
                name = "Misc Room 2";
                for (int i = 0; i < 20; i++) {
                    if (museumDonatedItem[280 + i]) {
                        donationCount++;
                    }
                }
                donationMax = 19;
                break;
            }

            // The cast to float avoids integer division, which would give 0 for any partial count.
            float xScale = (float)donationCount / donationMax;
            barMuseum.localScale = new Vector3(xScale, 1, 1);

            txtMuseumCompletion.text = donationCount + "/" + donationMax + " items donated";
        } else {
            name = TownName() + "'s Museum";
            float xScale = museumDonations / 118f;
            barMuseum.localScale = new Vector3(xScale, 1, 1);

            txtMuseumCompletion.text = museumDonations + "/118 items donated";
        }

        txtMuseumName.text = name;
    }

    /// <summary>
    /// i is the zero-based card slot, while the name lookup takes i + 1. Rarity follows a fixed
    /// pattern in each group of 8 cards: positions 0 to 3 are Common, 4 to 6 are Rare and 7 is
    /// Legendary. Locked cards show "???" and no rarity.
    /// </summary>
    public void HoverTarott(int i) {
        if (tarottUnlock[i] == 1) {
            txtTarottBinderName.text = GetTarottMonsterName(i + 1);
            if (i == 7 || i == 15 || i == 23) {
                txtTarottRarity.text = "Legendary";
            } else if (i == 4 || i == 5 || i == 6 || i == 12 || i == 13 || i == 14 || i == 20 || i == 21 || i == 22) {
                txtTarottRarity.text = "Rare";
            } else {
                txtTarottRarity.text = "Common";
            }
        } else {
            txtTarottBinderName.text = "???";
            txtTarottRarity.text = string.Empty;
        }
        // The hover highlight moves to the card whether or not it is unlocked.
        HoverButtonEmpty(tarottCardButton[i].GetComponent<RectTransform>());
    }

    /// <summary>
    /// The weekly limit is checked here before the menu opens, and again in Spin in case the flag
    /// changes while the menu is open. On refusal, interacting is cleared so the player can move
    /// again.
    /// </summary>
    private void SlotMachine() {
        if (usedSlotMachineThisWeek) {
            ErrorMessage("I can only play this game once a week!");
            interacting = false;
        } else {
            txtCasinoTitle.text = "Lucky Slots!";

            menuCasino.SetActive(true);
            panelSlotMachine.SetActive(true);
            panelSpinMachine.SetActive(false);

            RefreshSlotMachine();
        }
    }

    /// <summary>
    /// The wheel has no weekly limit. Only the coin check in Spin limits how often it can be
    /// played.
    /// </summary>
    private void SpinMachine() {
        txtCasinoTitle.text = "Wheel of Loot!";

        menuCasino.SetActive(true);
        panelSlotMachine.SetActive(false);
        panelSpinMachine.SetActive(true);

        RefreshSpinMachine();
    }

    /// <summary>
    /// Builds 5 wheel prizes. Each slot has a 1 in 4 chance of taking a build unlock that is not
    /// yet discovered, stored as id + 1000. Otherwise it takes a random item from the 36-entry
    /// list. Both draws are without replacement, so no prize repeats. With one unlock id, at most
    /// one slot can hold an unlock. Item id 0 in the list is later shown and paid as a dewdrop
    /// slot.
    /// </summary>
    private void InitSpinMachine() {
        casinoSpinId = new int[5];
        int[] idUnlocks = new int[] {0, 1, 2, 40, 41, 42, 60, 61, 62, 80, 81, 82, 100, 101, 102, 120, 121, 122, 123, 
            124, 125, 126, 127, 140, 141, 142, 143, 144, 145, 146, 147, 240, 241, 243, 245, 247};
        int[] uncapIds = new int[] {730};
        List<int> remainingHats = new List<int> ();
        List<int> uncappedUnlocks = new List<int> ();

        for (int i = 0; i < idUnlocks.Length; i++) {
            remainingHats.Add(idUnlocks[i]);
        }
        for (int i = 0; i < uncapIds.Length; i++) {
            if (discoverLevel[uncapIds[i]] == 0) {
                uncappedUnlocks.Add(uncapIds[i]);
            }
        }

        // With 36 items and 5 draws, the item list cannot run out.
        for (int i = 0; i < 5; i++) {
            int rand1 = Random.Range(0, 4);
            if (rand1 == 0 && uncappedUnlocks.Count > 0) {
                int randFromList = Random.Range(0, uncappedUnlocks.Count);
                casinoSpinId[i] = uncappedUnlocks[randFromList] + 1000;
                uncappedUnlocks.RemoveAt(randFromList);
            } else {
                int randFromList = Random.Range(0, remainingHats.Count);
                casinoSpinId[i] = remainingHats[randFromList];
                remainingHats.RemoveAt(randFromList);
            }
        }
    }

    /// <summary>
    /// Builds a 3 × 3 grid stored row by row in casinoSlotId (row r uses indices 3r to 3r + 2).
    /// Only the first cell of a row can become an unlock, with a 1 in 5 chance while undiscovered
    /// ones remain. The other two cells in that row are then set to 0. So a 0 only ever appears in
    /// a row that holds an unlock, and ShowSlot never gives item 0. This also clears the weekly-use
    /// flag, so calling it makes the machine playable again.
    /// </summary>
    private void InitSlotMachine() {
        casinoSlotId = new int[9];
        usedSlotMachineThisWeek = false;
        int[] idUnlocks = new int[] {1, 2, 40, 41, 42, 60, 61, 62, 80, 81, 82, 100, 101, 102, 120, 121, 122, 123, 
            124, 125, 126, 127, 140, 141, 142, 143, 144, 145, 146, 147, 240, 241, 243, 245, 247};
        int[] uncapIds = new int[] {267, 307, 347, 387, 427, 467, 547};
        List<int> remainingHats = new List<int> ();
        List<int> uncappedUnlocks = new List<int> ();

        for (int i = 0; i < idUnlocks.Length; i++) {
            remainingHats.Add(idUnlocks[i]);
        }
        for (int i = 0; i < uncapIds.Length; i++) {
            if (discoverLevel[uncapIds[i]] == 0) {
                uncappedUnlocks.Add(uncapIds[i]);
            }
        }

        // counter walks the flat array once across both loops, reaching 9.
        int counter = 0;
        for (int i = 0; i < 3; i++) {
            bool gottenUncapped = false;
            for (int j = 0; j < 3; j++) {
                // A roll is made for every cell, but only j == 0 can use it, so each row has at
                // most one unlock.
                int rand1 = Random.Range(0, 5);
                if (j == 0 && rand1 == 0 && uncappedUnlocks.Count > 0) {
                    int randFromList = Random.Range(0, uncappedUnlocks.Count);
                    casinoSlotId[counter] = uncappedUnlocks[randFromList] + 1000;
                    uncappedUnlocks.RemoveAt(randFromList);
                    gottenUncapped = true;
                } else if (gottenUncapped) {
                    //If they've gotten the uncapped already, give an empty id
                    casinoSlotId[counter] = 0;
                } else {
                    int randFromList = Random.Range(0, remainingHats.Count);
                    casinoSlotId[counter] = remainingHats[randFromList];
                    remainingHats.RemoveAt(randFromList);
                }
                counter++;
            }
            
        }
    }

    /// <summary>
    /// Resets gambling so Spin accepts input again, shows the coin count and builds the grid on
    /// first use. The checks run in order: an id of 1000 or more is a build icon, 0 is the dewdrop
    /// placeholder, and anything else is an item sprite.
    /// </summary>
    private void RefreshSlotMachine() {
        gambling = false;
        txtDelucaCoinStorage.text = string.Empty + inventory[280];

        if (casinoSlotId == null) {
            InitSlotMachine();
        }

        for (int i = 0; i < 9; i++) {
            if (casinoSlotId[i] >= 1000) {
                casinoSlotImage[i].sprite = buildIconSprite[casinoSlotId[i] - 1000];
            } else if (casinoSlotId[i] == 0) {
                casinoSlotImage[i].sprite = dewdrop12;
            } else {
                casinoSlotImage[i].sprite = itemSprite[casinoSlotId[i]];
            }
        }
        // After this week's play the hover is left on the row that won, so it stays visible.
        if (!usedSlotMachineThisWeek) {
            slotHover.SetActive(false);
        }
        bSpin.SetActive(true);
        SetButton(bSpin);
    }

    /// <summary>
    /// Same flow as the slot refresh for the 5 wheel cells. The hover is always hidden here, since
    /// the wheel has no weekly state to show.
    /// </summary>
    private void RefreshSpinMachine() {
        gambling = false;
        txtDelucaCoinStorage.text = string.Empty + inventory[280];

        if (casinoSpinId == null) {
            InitSpinMachine();
        }

        for (int i = 0; i < 5; i++) {
            if (casinoSpinId[i] == 0) {
                casinoSpinImage[i].sprite = dewdrop12;
            } else if (casinoSpinId[i] >= 1000) {
                casinoSpinImage[i].sprite = buildIconSprite[casinoSpinId[i] - 1000];
            } else {
                casinoSpinImage[i].sprite = itemSprite[casinoSpinId[i]];
            }
        }
        spinHover.SetActive(false);
        bSpin.SetActive(true);
        SetButton(bSpin);
    }

    /// <summary>
    /// gambling blocks a second spin while the animation runs. Spin is also refused while the
    /// unlock menu is open. Having at least one coin is required. The coin itself is taken only
    /// when the animation ends. The open panel decides which machine spins.
    /// </summary>
    public void Spin() {
        if (!gambling && menuUnlock.activeSelf == false) {
            if (inventory[280] > 0) {
                if (panelSlotMachine.activeSelf) {
                    if (usedSlotMachineThisWeek) {
                        ErrorMessage("I can only play this game once a week!");
                    } else {
                        gambling = true;
                        SetButton(null);
                        bSpin.SetActive(false);
                        StartCoroutine(ShowSlot());
                    }
                } else {
                    gambling = true;
                    SetButton(null);
                    bSpin.SetActive(false);
                    StartCoroutine(ShowSpin());
                }
            } else {
                ErrorMessage("I don't have enough Deluca Coins!");
            }
        }
    }

    /// <summary>
    /// The hover steps through the 3 rows, then stops. It takes 12 to 19 fast steps, then 10 to 15
    /// slower ones, then 5 slow ones, and the last row is the result. For example, starting on row
    /// 1 with 13 + 10 + 5 = 28 steps ends on (1 + 28) % 3 = 2, which is cells 6 to 8. The coin is
    /// taken after the landing animation.
    /// </summary>
    private IEnumerator ShowSlot() {
        int pos = Random.Range(0, 3);
        SetSlotHover(pos);

        int phase1Count = Random.Range(12, 20);
        int phase2Count = Random.Range(10, 16);
        int phase3Count = 5;

        for (int i = 0; i < phase1Count; i++) {
            audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
            pos++;
            if (pos > 2) {
                pos = 0;
            }
            SetSlotHover(pos);
            yield return new WaitForSeconds(0.07f);
        }

        for (int i = 0; i < phase2Count; i++) {
            audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
            pos++;
            if (pos > 2) {
                pos = 0;
            }
            SetSlotHover(pos);
            yield return new WaitForSeconds(0.15f);
        }

        for (int i = 0; i < phase3Count; i++) {
            audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
            pos++;
            if (pos > 2) {
                pos = 0;
            }
            SetSlotHover(pos);
            yield return new WaitForSeconds(0.4f);
        }

        slotHover.GetComponent<Animation>().Play();
        audio.PlayOneShot(casinoSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.5f);
        inventory[280]--;

        // all3 stays true only if the row has no unlock cell. Only then is 5 of each of its three
        // items given. A row with a new unlock gives that unlock plus 100 dewdrops instead.
        bool all3 = true;
        int[] item = new int[3];
        for (int i = 0; i < 3; i++) {
            if (casinoSlotId[pos * 3 + i] >= 1000) {
                all3 = false;
                if (discoverLevel[casinoSlotId[pos * 3 + i] - 1000] == 0) {
                    Unlock(casinoSlotId[pos * 3 + i] - 1000);
                    AddDewdrops(100);
                }
            } else {
                item[i] = casinoSlotId[pos * 3 + i];
            }
        }

        // The weekly flag is set whatever the outcome, so RefreshSlotMachine keeps the hover on
        // the winning row.
        usedSlotMachineThisWeek = true;
        if (all3) {
            AddItem(new int[] {item[0], item[1], item[2]}, new int[] {5, 5, 5});
        }
        yield return new WaitForSeconds(0.1f);
        // The refresh is skipped while the unlock menu is showing.
        if (!menuUnlock.activeSelf) {
            RefreshSlotMachine();
        }
    }

    /// <summary>
    /// The same three-phase stepping over the 5 wheel cells, ending with 3 slow steps. For example,
    /// starting at 0 with 12 + 10 + 3 = 25 steps lands on 25 % 5 = 0. A won cell is set to 0, so
    /// the next spin that lands there gives 20 dewdrops.
    /// </summary>
    private IEnumerator ShowSpin() {
        int pos = Random.Range(0, 5);
        SetSpinHover(pos);

        int phase1Count = Random.Range(12, 20);
        int phase2Count = Random.Range(10, 16);
        int phase3Count = 3;

        for (int i = 0; i < phase1Count; i++) {
            audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
            pos++;
            if (pos > 4) {
                pos = 0;
            }
            SetSpinHover(pos);
            yield return new WaitForSeconds(0.07f);
        }

        for (int i = 0; i < phase2Count; i++) {
            audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
            pos++;
            if (pos > 4) {
                pos = 0;
            }
            SetSpinHover(pos);
            yield return new WaitForSeconds(0.15f);
        }

        for (int i = 0; i < phase3Count; i++) {
            audio.PlayOneShot(tickSound, MenuScript.soundEffectsVolume);
            pos++;
            if (pos > 4) {
                pos = 0;
            }
            SetSpinHover(pos);
            yield return new WaitForSeconds(0.4f);
        }

        spinHover.GetComponent<Animation>().Play();
        audio.PlayOneShot(casinoSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.5f);
        inventory[280]--;

        // An unlock cell pays only if the build is still undiscovered, and is then cleared to 0.
        // This branch does not refresh the wheel.
        if (casinoSpinId[pos] >= 1000) {
            if (discoverLevel[casinoSpinId[pos] - 1000] == 0) {
                Unlock(casinoSpinId[pos] - 1000);
                casinoSpinId[pos] = 0;
            }
        } else {
            if (casinoSpinId[pos] == 0) {
                AddDewdrops(20);
            } else {
                AddItem(casinoSpinId[pos], 3);
            }
            casinoSpinId[pos] = 0;

            yield return new WaitForSeconds(0.1f);
            if (!menuUnlock.activeSelf) {
                RefreshSpinMachine();
            }
        }
    }

    /// <summary>
    /// Moves the shared hover frame under the chosen cell and resets its local position and scale.
    /// The frame then sits centred and unscaled on its new parent, and the cell plays its own pulse
    /// animation.
    /// </summary>
    private void SetSpinHover(int pos) {
        spinHover.transform.SetParent(casinoSpinObj[pos].transform);
        spinHover.transform.localPosition = new Vector3(0, 0, 0);
        spinHover.transform.localScale = new Vector3(1, 1, 1);
        spinHover.SetActive(true);
        casinoSpinObj[pos].GetComponent<Animation>().Play();
    }

    private void SetSlotHover(int pos) {
        slotHover.transform.SetParent(casinoSlotObj[pos].transform);
        slotHover.transform.localPosition = new Vector3(0, 0, 0);
        slotHover.transform.localScale = new Vector3(1, 1, 1);
        slotHover.SetActive(true);
        casinoSlotObj[pos].GetComponent<Animation>().Play();
    }

    /// <summary>
    /// finalPos is taken from the player's position at the start, just up and to the left, and just
    /// in front in z. The bug rises 0.1, flies to that point, closes and takes the player as a
    /// child with input turned off. It then climbs 50 × 0.01 = 0.5 units while the screen fades.
    /// The player is unparented and restored before the scene changes.
    /// </summary>
    private IEnumerator RideWhirlybug(GameObject g) {
        Vector3 finalPos = new Vector3(playerTransform.position.x - 0.05f, playerTransform.position.y + 0.04f, playerTransform.position.z - 0.01f);
        
        yield return new WaitForSeconds(0.1f);
        g.GetComponent<Animator>().Play("whirlyBurst");
        yield return new WaitForSeconds(0.3f);

        //Set offset
        Vector3 newPos = new Vector3(g.transform.position.x, g.transform.position.y + 0.1f, g.transform.position.z);

        // MoveTowards lands exactly on its target, so the equality test ends each flight loop once
        // the target is reached.
        while (g.transform.position != newPos) {
            g.transform.position = Vector3.MoveTowards(g.transform.position, newPos, Time.deltaTime * 0.5f);
            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(0.1f);
        StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceDownFast" }));

        while (g.transform.position != finalPos) {
            //Whirlybug to player
            g.transform.position = Vector3.MoveTowards(g.transform.position, finalPos, Time.deltaTime * 0.5f);
            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(0.2f);
        g.GetComponent<Animator>().Play("whirlyClosed");

        // Parenting carries the player up with the bug. Turning off PlayerController stops input
        // from moving the player away during the ride.
        playerTransform.SetParent(g.transform);
        playerTransform.GetComponent<PlayerController>().enabled = false;
        yield return new WaitForSeconds(0.2f);

        playerShadow.SetActive(false);
        
        FadeOut();

        for (int i = 0; i < 50; i ++) {
            //Go higher and higher for upper-half fade
            g.transform.position = new Vector3(g.transform.position.x, g.transform.position.y + 0.01f, g.transform.position.z);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(0.1f);

        playerTransform.SetParent(null);
        playerTransform.GetComponent<PlayerController>().enabled = true;
        playerShadow.SetActive(true);

        TravelToLocation("Endless Forest");
    }
    
    /// <summary>
    /// The sprite gets Touch, then after 0.6 s it is removed and counted. The adjacency checks are
    /// run again so the player's facing target and elevation are recomputed after the object is
    /// gone. interacting is cleared one short wait later.
    /// </summary>
    private IEnumerator ForestSprite() {
        adjacentObj[facingDir].SendMessage("Touch");
        yield return new WaitForSeconds(0.6f);
        audio.PlayOneShot(forestSpriteSound, MenuScript.soundEffectsVolume);
        Destroy(adjacentObj[facingDir]);
        forestSpritesFound++;
        AdjacentObjectCheck();
        AdjacentElevationCheck();
        yield return new WaitForSeconds(0.01f);

        interacting = false;
    }
}
