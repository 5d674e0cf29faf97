/*
 * Sets up a play session and runs the scripted scenes between the player and townsfolk. InitGame
 * rebuilds a loaded game: it scans the map, wipes it, restores it and reloads it, then picks
 * music, background colour and season for the saved location, and fades in. InitFirstTime builds a
 * new game's starting state, saves it, loads the map and then hands off to IntroCutscene. Most
 * cutscene coroutines follow one shape: stop any hangout, set `interacting`, move player and
 * townsfolk with awaited `Move` calls, raise that townsfolk's `townsfolkLevel` entry, then open
 * dialogue with TalkToSpecificTownsfolk. The last few methods swap the talk panel's portrait and
 * mouth sprites.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Tilemaps;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Coroutine that rebuilds a loaded game in stages separated by short waits. `interacting` is
    /// set true midway and cleared at the end, so for most of the run, control is held by the game.
    /// </summary>
    IEnumerator InitGame()
    {

        //Ensure correct opening locations
        discoverLevel[0] = 1;
        discoverLevel[1] = 1;
        discoverLevel[2] = 0;

        //Reopen graphics

        mainTownObj.SetActive(true);
        // Every area except the main town starts hidden; the location branch below turns the
        // matching entrance back on.
        forestEntrance.SetActive(false);
        CavernEntrance.SetActive(false);

        forestParentObj.SetActive(false);
        CavernParentObj.SetActive(false);
        delucaObj.SetActive(false);

        // The coroutine resumes only after this delay, so the activation changes above are in
        // place before the map is scanned.
        yield return new WaitForSeconds(0.1f);

        //Build the map based on prior map change data
        mapDataObjectString = ScanMapForObjects();
        // Both scans run before WipeMap and DestroyMapObjects, so they capture what the scene held
        // before it was cleared. RestoreMapDataFromMenuScript and LoadMap then rebuild from the
        // restored data.
        indoorMapDataObjectString = ScanIndoorMapForObjects();
        WipeMap();
        DestroyMapObjects();
        RestoreMapDataFromMenuScript();
        LoadMap();

        // Each shop refresh starts only if its indoor room slot exists. It is started without a
        // yield, so it runs alongside the rest of InitGame.
        if (IndoorParentObj[25] != null)
        {
            StartCoroutine(RefreshGeneralShop());
        }

        if (IndoorParentObj[31] != null)
        {
            StartCoroutine(RefreshDecorShop());
        }

        yield return new WaitForSeconds(0.1f);

        // Runs after the second wait, so the rooms created by LoadMap exist when their wallpaper
        // and flooring are applied.
        SetWallpapersAndFloors();

        interacting = false;
        talking = false;

        //Reposition player correct boolean switches
        if (playerTransform.position.x>9.0f)
        {
            // Any x above 9.0 counts as indoors; exactly 9.0 counts as outdoors. For example,
            // IntroCutscene places the player at x 15.1, so reloading there sets isIndoor true.
            isIndoor = true;
        } else
        {
            isIndoor = false;
        }

        //Set Camera to follow player
        CameraScript.followingPlayer = true;
        // The camera's SetTarget receives the player's transform through SendMessage. It is
        // resolved by name on the camera's components at run time.
        Camera.main.SendMessage("SetTarget", playerTransform);

        //Initialize dayTime color overlay
        RefreshTopMenu();

        txtLoadingObj.SetActive(false);

        // Started and not awaited, so the elevation work overlaps the location setup below.
        StartCoroutine(DelayedSetElevation());

        // curLocation is matched as an exact string; any other value falls through to the town
        // branch.
        if (curLocation == "Forest Entrance")
        {
            mainTownObj.SetActive(false);
            forestEntrance.SetActive(true);

            // Day and night are split at maxDayEXP - 20. With maxDayEXP 100, dayEXP 79 plays
            // forest music with the day colour. At 80, only the night colour is set and no music
            // message is sent in this branch.
            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayForest");
                Camera.main.backgroundColor = forestBGColor;
            }
            else
            {
                Camera.main.backgroundColor = forestBGColorNight;
            }
        }
        else if (curLocation == "Cavern Entrance")
        {
          
            mainTownObj.SetActive(false);
            CavernEntrance.SetActive(true);

            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayCavern");
                Camera.main.backgroundColor = CavernBGColor;
            }
            else
            {
                Camera.main.backgroundColor = CavernBGColorNight;
            }

            // The blocker's visibility mirrors exploredCavernToday whenever the game loads at the
            // cavern entrance.
            if (exploredCavernToday == true)
            {
                cavernBlocker.SetActive(true);
            }
            else
            {
                cavernBlocker.SetActive(false);
            }
        }
        else
        {
            // In town both halves send a music message, while the background colour is
            // normalBGColor whichever way the test goes.
            if (dayEXP < maxDayEXP - 20)
            {
                musicBox.SendMessage("PlayDay");
            }
            else
            {
                musicBox.SendMessage("PlayNight");
            }

            Camera.main.backgroundColor = normalBGColor;
        }


        //Wait a moment
        yield return new WaitForSeconds(0.2f);


        //Set seasonal state
        if (season==3)
        {
            // Only season values 3 and 2 trigger a change here; any other value leaves the map as
            // loaded.
            SetWinter();
        } else if (season==2)
        {
            SetAutumn();
        }


        // The null check comes first so activeSelf is never read on an empty slot. The theater
        // gets the same value that is stored in currentEvent further down.
        if (townsfolkHouseObj[30] != null)
        {
            if (townsfolkHouseObj[30].activeSelf == true)
            {
                //Set the theater's event
                townsfolkHouseObj[30].SendMessage("InitEvent", GetTodaysEvent());
            }
        }

        //Refresh the Deluca Shops if the upgrade level is 3 or more
        int[] delucaUpgrade = GetUpgradeLevelAndRemainder(structureUpgradeEXP[28]);


        // Element 0 of the returned array is read as the upgrade level, so a level of exactly 3
        // already refreshes the shops.
        if (delucaUpgrade[0] >= 3)
        {
            RefreshDelucaShops();
        }

        //Set main control to only interact with game
        interacting = true;

        // Waits once more before fading in, so the changes above are done before the screen is
        // shown.
        yield return new WaitForSeconds(0.1f);

        //Fade back in
        FadeIn();

        //Reset Player's hair animation
        hairSpriteObj.GetComponent<ReSkinAnimation>().enabled = false;
        // Disabling and re-enabling the component in the same frame makes Unity run its OnDisable
        // and OnEnable in turn, which restarts whatever those hooks set up.
        hairSpriteObj.GetComponent<ReSkinAnimation>().enabled = true;

        //Start Event
        currentEvent = GetTodaysEvent();
        // Tile placement is enabled only once the map, season and event are set.
        canPlaceTile = true;

        // Checking that discoverLevel[208] is 0 makes this unlock happen once. A townsfolkLevel[4]
        // of 21 triggers it; 20 does not.
        if (townsfolkLevel[4] > 20 && discoverLevel[208] == 0)
        {
            Unlock(208);
        }


        yield return new WaitForSeconds(0.2f);

        // Control is released only after a last 0.2 s, so input stays blocked through the fade-in.
        interacting = false;


        AdjacentElevationCheck();
        AdjacentElevationCheck();
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Applies saved wallpaper and flooring to rooms 0 to 19, using the same index into
    /// IndoorParentObj, wallpaper and flooring. Empty slots are skipped. Rooms at 20 and above,
    /// such as the shop rooms 25 and 31, are not touched here.
    /// </summary>
    void SetWallpapersAndFloors()
	{
        //Run through all rooms and ensure their flooring and wallpapers are applied after loading
        for (int i = 0; i < 20; i++)
        {
            if (IndoorParentObj[i] != null)
            {
                // A non-null room is expected to carry an IndoorScript; GetComponent gives null
                // when it does not.
                IndoorScript indoorScript = IndoorParentObj[i].GetComponent<IndoorScript>();
                indoorScript.ChangeWallpaper(wallpaper[i]);
                indoorScript.ChangeFlooring(flooring[i]);
            }
        }
    }

    /// <summary>
    /// Activates each of the 12 farm animals whose level is above 0 and places it at its saved
    /// position. Animals at level 0 are left as they are, not disabled.
    /// </summary>
    void EnableFarmAnimals()
    {
        for (int i = 0; i < 12; i++)
        {
            if (farmAnimalLevel[i] > 0)
            {
                farmAnimalObj[i].SetActive(true);
                // z is y × 0.001, so animals lower on screen get a smaller z. For example, y = 2
                // gives z = 0.002 and y = -1 gives z = -0.001.
                farmAnimalObj[i].transform.position = new Vector3(farmAnimalPositions[i].x, farmAnimalPositions[i].y, farmAnimalPositions[i].y * 0.001f);

                // A pending want takes priority over a pending drop. Each animal gets exactly one
                // Init message.
                if (farmAnimalWant[i] > 0)
                {
                    farmAnimalObj[i].SendMessage("InitWant");
                }
                else if (farmAnimalDrop[i] > 0)
                {
                    farmAnimalObj[i].SendMessage("InitDrop");
                }
                else
                {
                    farmAnimalObj[i].SendMessage("InitNormal");
                }
            }
        }
    }

    /// <summary>
    /// Hides all 12 farm animals whatever their level. EnableFarmAnimals turns back on those with a
    /// level above 0.
    /// </summary>
    void DisableFarmAnimals()
    {
        for (int i = 0; i < 12; i++)
        {
            farmAnimalObj[i].SetActive(false);
        }
    }

    /// <summary>
    /// Coroutine that builds a new game's starting state. It saves once the map scan is done,
    /// reloads the map and then starts IntroCutscene, which takes over control and the screen.
    /// </summary>
    IEnumerator InitFirstTime()
    {

        //Main control to only interact with game
        interacting = true;
        musicBox.SendMessage("PlayDay");
        canHangOutToday = false;

        //Blank out the map
        chestRewardID = new int[2500];
        // Both reward arrays are replaced with 2500 zeroed entries, dropping whatever a previous
        // game left in them.
        chestRewardQ = new int[2500];

        //Starting Time Settings
        week = 0;
        season = 0;
        year = 1;
        // Called after week, season and year are set, so it starts from week 0, season 0, year 1.
        NewYear();

        //Ensure correct opening locations
        discoverLevel[0] = 1;
        discoverLevel[1] = 1;
        discoverLevel[2] = 0;


        // These entries start at the values shown whatever a previous game held.
        discoverLevel[121] = 2;
        discoverLevel[162] = 2;
        discoverLevel[167] = 2;
        discoverLevel[200] = 1;
        discoverLevel[205] = 2;
        discoverLevel[206] = 2;
        discoverLevel[207] = 2;

        //Clear Mail
        mailList = new List<Mail>();

        //Set Tools to basic level
        for (int i = 0; i < 5; i++)
        {
            // All five tool slots, 0 to 4, start at level 0.
            toolLevel[i] = 0;
        }

        //Set day to correct value
        txtDayOfWeek.text = "Monday";

        //Set starting inventory
        inventory[0] = 50;
        // Only inventory slots 0 and 1 are given a starting count of 50; the other slots keep
        // their values.
        inventory[1] = 50;


        //Close down Running Menus + Player
        menuTop.SetActive(false);
        // The player stays hidden until IntroCutscene turns it back on after the camera pans.
        playerTransform.gameObject.SetActive(false);
        DisableFarmAnimals();

        //Clear any itemstands
        itemStand = new int[8];
        // Every one of the 8 stands is marked -1 rather than left at the array's default 0.
        for (int i = 0; i < 8; i++)
        {
            itemStand[i] = -1;
        }

        //Build the map based on prior map change data
        mapDataObjectString = ScanMapForObjects();
        indoorMapDataObjectString = ScanIndoorMapForObjects();
        // The save runs after the scans and before the wipe, so it records the scanned state
        // together with the fresh values set above.
        SaveGame();
        WipeMap();
        DestroyMapObjects();
        // Townsfolk 1 and 2 are raised from 0 to 1 and placed before LoadMap, so they exist in the
        // first loaded map. Higher levels are kept.
        if (townsfolkLevel[1] == 0)
        {
            townsfolkLevel[1] = 1;
        }
        if (townsfolkLevel[2] == 0)
        {
            townsfolkLevel[2] = 1;
        }
        townsfolkPositions[1] = new Vector2(0.1f, -0.1f);
        townsfolkPositions[2] = new Vector2(0.7f, -0.5f);
        // Unlike InitGame, this path has no RestoreMapDataFromMenuScript call between the wipe and
        // the load.
        LoadMap();

        //Wait a moment
        yield return new WaitForSeconds(0.1f);

        //Set Time of day
        day = 1;

        //Initialize dayTime color overlay
        RefreshTopMenu();

        //Start intro cutscene
        StartCoroutine(IntroCutscene());

        // Same theater setup as in InitGame.
        if (townsfolkHouseObj[30] != null)
        {
            if (townsfolkHouseObj[30].activeSelf == true)
            {
                //Set the theater's event
                townsfolkHouseObj[30].SendMessage("InitEvent", GetTodaysEvent());
            }
        }

        //Start Event
        currentEvent = GetTodaysEvent();
        // IntroCutscene was started without a yield, so this runs while the cutscene is still in
        // its first wait. `interacting` stays true until the cutscene clears it.
        canPlaceTile = true;
    }

    /// <summary>
    /// Shows two timed camera pans with fades, then places the player indoors in room 1 and hands
    /// back control. Total running time is 1 + 4 + 0.8 + 4 + 0.8 + 0.1 = 10.7 seconds before
    /// FadeIn.
    /// </summary>
    IEnumerator IntroCutscene()
    {
        //Set Camera to control manually
        CameraScript.followingPlayer = false;


        yield return new WaitForSeconds(1.0f);

        // The camera is placed by hand because followingPlayer was turned off above. panningDir
        // selects the pan that CameraScript runs during the 4-second wait.
        Camera.main.transform.position = new Vector3(0.68f, 2.22f, -5.0f);
        CameraScript.panningDir = 1;
        FadeIn();

        yield return new WaitForSeconds(4f);

        FadeOut();
        yield return new WaitForSeconds(0.8f);

        Camera.main.transform.position = new Vector3(0.0f, -0.6f, -5.0f);
        CameraScript.panningDir = 3;
        FadeIn();


        yield return new WaitForSeconds(4f);

        FadeOut();
        yield return new WaitForSeconds(0.8f);

        // The pan is reset to 0 before the camera goes back to following the player.
        CameraScript.panningDir = 0;

        //Reset Player position
        PlayerController.pos = new Vector3(15.1f, 0.4f, 0.151f);
        // PlayerController.pos, the debug square and the transform all get the same point, so the
        // three stay in step. The camera is set 0.3 above the player at z -5.
        debugSquare.position = PlayerController.pos;
        playerTransform.position = new Vector3(15.1f, 0.4f, 0.151f);
        Camera.main.transform.position = new Vector3(PlayerController.pos.x, PlayerController.pos.y + 0.3f, -5f);
        CameraScript.followingPlayer = true;

        //Set Room indoors
        IndoorParentObj[1].SetActive(true);
        curHouse = 1;
        isIndoor = true;

        //Setup for outdoor view
        Vector2 ray = new Vector2(-0.3f, 0.15f);
        RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0f, 65536);
        // Holds the outdoor spot that is used as the player's last position outside.
        lastOutsidePos = new Vector3(-0.3f, 0.1f, 0.0001f);

        //Open Player
        playerTransform.gameObject.SetActive(true);

        // The day-light overlay is switched off while the player is indoors.
        dayLightObj.SetActive(false);

        yield return new WaitForSeconds(0.1f);

        txtLoadingObj.SetActive(false);

        //Swing Player open the door
        StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceDownFast" }));

        //Fade back in
        FadeIn();

        //Main control to only interact with game
        interacting = false;
    }

    /// <summary>
    /// Stops any hangout, turns the player, then walks townsfolk 1 four tiles left and one up.
    /// AdjacentObjectCheck runs before Talk so the dialogue picks up the townsfolk now beside the
    /// player. This coroutine clears `interacting` but never sets it.
    /// </summary>
    IEnumerator WillowCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceDownFast"}));

        yield return new WaitForSeconds(0.2f);

        Exclamation(spawnedTownsfolkObj[1]);

        yield return new WaitForSeconds(1.1f);

        // Awaited, so Talk only runs once the walk has ended.
        yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "Left", "Left", "Left", "Left", "Up" }));

        AdjacentObjectCheck();
        Talk();

        interacting = false;
        yield return null;
    }

    /// <summary>
    /// Sets willowBedCutscene before anything moves. The player steps out of the doorway, then
    /// townsfolk 1 appears at the player's old spot and walks four tiles up.
    /// </summary>
    IEnumerator WillowBedCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        willowBedCutscene = true;

        FaceUp(spawnedTownsfolkObj[1]);
        yield return new WaitForSeconds(0.2f);

        // Captured before the player moves; SetPos later puts the townsfolk at this spot, so they
        // appear where the player stood.
        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Left", "Left", "FaceRight" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[1].SendMessage("SetPos", startPos);

        // The door sound plays right after the townsfolk is placed, so they seem to come in
        // through the door.
        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "Up", "Up", "Up", "Up", "FaceDown" }));

        TalkToSpecificTownsfolk("Willow0");
    }

    /// <summary>
    /// Same door-entry pattern for townsfolk 2. AdjacentObjectCheck runs between the two walks,
    /// while the townsfolk is beside the player. townsfolkLevel[2] becomes 5 before the dialogue
    /// opens.
    /// </summary>
    private IEnumerator DaltonCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[2]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Left", "Left", "FaceDown", "FaceUp", "FaceRight" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[2], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[2].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[2], new string[] { "Up", "Up", "FaceRight"}));

        AdjacentObjectCheck();
        yield return StartCoroutine(Move(spawnedTownsfolkObj[2], new string[] { "Up", "FaceLeft", "FaceRight", "FaceDown" }));

        // The level is set before TalkToSpecificTownsfolk, so the dialogue sees the new value.
        townsfolkLevel[2] = 5;
        TalkToSpecificTownsfolk("Dalton");
    }

    /// <summary>
    /// Door-entry pattern for townsfolk 3, with the player stepping right instead of left. It ends
    /// by setting townsfolkLevel[3] to 3.
    /// </summary>
    private IEnumerator DudleyCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[3]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[3], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[3].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[3], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[3] = 3;

        TalkToSpecificTownsfolk("Dudley");
    }



    /// <summary>
    /// Spawns or moves townsfolk 7, shows fionaObj, walks the player down two tiles and points the
    /// camera at fionaObj while it walks in. Both level entries are set before the dialogue. This
    /// one also sets inCutscene and makes no QuickStopHangout call.
    /// </summary>
    IEnumerator LilithCutscene()
    {

        interacting = true;
        inCutscene = true;

        //Reposition NPCs
        Vector3 lilithStartPos = new Vector3(-0.2f, -0.1f, -0.0001f);
        if (spawnedTownsfolkObj[7] == null)
        {
            // The object is created from the Resources path only when slot 7 is empty; otherwise
            // the existing one is moved.
            spawnedTownsfolkObj[7] = (GameObject)Instantiate(Resources.Load("Object/Lilith"), lilithStartPos, Quaternion.identity);
        }
        else
        {
            spawnedTownsfolkObj[7].transform.position = lilithStartPos;
        }
        // The name is set in both branches, so it is the same whether the object was created or
        // reused.
        spawnedTownsfolkObj[7].name = "Lilith";


        fionaObj.transform.position = new Vector3(0.1f, -0.1f, -0.0001f);
        fionaObj.SetActive(true);
        yield return new WaitForSeconds(0.1f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Down", "Down"}));

        yield return StartCoroutine(Move(spawnedTownsfolkObj[7], new string[] { "FaceRight" }));

        yield return new WaitForSeconds(0.1f);

        // The camera switches to fionaObj, so the player's view follows that entrance rather than
        // the player.
        Camera.main.SendMessage("SetTarget", fionaObj.transform);

        //Fiona enters Lilith's
        yield return new WaitForSeconds(0.2f);
        yield return StartCoroutine(Move(fionaObj, new string[] { "Left", "Left" }));

        //Enable event
        townsfolkLevel[29] = 1;

        //Enable Lilith after meeting

        townsfolkLevel[7] = 1;

        //Fiona dialogue


        TalkToSpecificTownsfolk("Fiona");
    }

    /// <summary>
    /// Door-entry pattern for townsfolk 7. It ends by setting townsfolkLevel[7] to 8 before the
    /// dialogue.
    /// </summary>
    IEnumerator LilithCutscene2()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[7]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[7], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[7].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[7], new string[] { "Up", "Up", "FaceRight" }));

        townsfolkLevel[7] = 8;

        TalkToSpecificTownsfolk("Lilith");
    }

    /// <summary>
    /// Shakes the scene object, plays three thumps 0.4 s and 0.4 s apart, and points the camera at
    /// it. townsfolkLevel[6] is set to 1 before the dialogue opens.
    /// </summary>
    IEnumerator AshCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }
        print("ashcutscene1");
        sceneAshObj.SendMessage("AshShake");
        interacting = true;
        audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.4f);
        audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
        Camera.main.SendMessage("SetTarget", sceneAshObj.transform);
        // The scene object is stored as townsfolk 6, so dialogue and later moves address it
        // through the usual slot.
        spawnedTownsfolkObj[6] = sceneAshObj;

        yield return new WaitForSeconds(0.4f);
        audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);

        yield return new WaitForSeconds(0.2f);

        //Ash's GameState
        townsfolkLevel[6] = 1;
        TalkToSpecificTownsfolk("Ash");

    }

    /// <summary>
    /// Stores the scene object as townsfolk 6 again and sends the camera back to the player. The
    /// object walks three tiles down and faces left while the player faces right, then the level
    /// becomes 2.
    /// </summary>
    IEnumerator AshCutscene2()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;
        spawnedTownsfolkObj[6] = sceneAshObj;

        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;


        Camera.main.SendMessage("SetTarget", playerTransform);


        yield return StartCoroutine(Move(spawnedTownsfolkObj[6], new string[] { "Down", "Down", "Down", "FaceLeft" }));
        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "FaceRight" }));

        yield return new WaitForSeconds(0.1f);

        //Ash's GameState
        townsfolkLevel[6] = 2;


        TalkToSpecificTownsfolk("Ash");


    }

    /// <summary>
    /// Creates the townsfolk 11 object once and parents it under delucaObj. It is then moved to x
    /// 220 every time, whether or not it was just created. The player steps up one tile and the
    /// level becomes 1 before the dialogue.
    /// </summary>
    IEnumerator MaximilianCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        if (spawnedTownsfolkObj[11] == null)
        {
            spawnedTownsfolkObj[11] = Instantiate(Resources.Load<GameObject>("Object/Maximilian"), new Vector3(0f, 0f, 0f), Quaternion.identity);
            spawnedTownsfolkObj[11].name = "Maximilian";
            // SetParent keeps the world position by default, and the world position is set right
            // after in any case.
            spawnedTownsfolkObj[11].transform.SetParent(delucaObj.transform);
        }
        spawnedTownsfolkObj[11].transform.position = new Vector3(220f, 0.5f, 0.0005f);

        FaceUp(spawnedTownsfolkObj[11]);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up" }));

        Vector3 startPos = playerTransform.position;

        townsfolkLevel[11] = 1;

        TalkToSpecificTownsfolk("Maximilian");


    }

    /// <summary>
    /// Prepares the spin and slot machines, spawns townsfolk 8 and 28 if they are missing, and
    /// places 28 at 0.3 to the right of 8. After the player's move, 28 steps left. Both levels
    /// become 1, and the dialogue opens for "Hamilton".
    /// </summary>
    IEnumerator ZanaCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;
        inCutscene = true;

        InitSpinMachine();
        InitSlotMachine();

        //Reposition NPCs
        if (spawnedTownsfolkObj[8] == null)
        {
            spawnedTownsfolkObj[8] = Instantiate(Resources.Load<GameObject>("Object/Zana"), new Vector3(0f, 0f, 0f), Quaternion.identity);
            spawnedTownsfolkObj[8].name = "Zana";
        }

        if (spawnedTownsfolkObj[28] == null)
        {
            spawnedTownsfolkObj[28] = Instantiate(Resources.Load<GameObject>("Object/Hamilton"), new Vector3(0f, 0f, 0f), Quaternion.identity);
            spawnedTownsfolkObj[28].name = "Hamilton";
        }

        spawnedTownsfolkObj[8].transform.position = new Vector3(209.8f, 0.4f, 0.0004f);
        spawnedTownsfolkObj[28].transform.position = new Vector3(210.1f, 0.4f, 0.0004f);
        FaceUp(spawnedTownsfolkObj[8]);
        FaceLeft(spawnedTownsfolkObj[28]);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Left", "FaceUp" }));

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(spawnedTownsfolkObj[28], new string[] { "Left" }));

        townsfolkLevel[8] = 1;
        townsfolkLevel[28] = 1;

        TalkToSpecificTownsfolk("Hamilton");
    }

    /// <summary>
    /// Door-entry pattern for townsfolk 8. It ends by setting townsfolkLevel[8] to 10 before the
    /// dialogue.
    /// </summary>
    IEnumerator ZanaCutscene2()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[8]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[8], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[8].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[8], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[8] = 10;

        TalkToSpecificTownsfolk("Zana");
    }

    /// <summary>
    /// Door-entry pattern for townsfolk 4. It ends by setting townsfolkLevel[4] to 5.
    /// </summary>
    IEnumerator LauraCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[4]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[4].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[4] = 5;

        TalkToSpecificTownsfolk("Laura");
    }

    /// <summary>
    /// Door-entry pattern for townsfolk 9. It ends by setting townsfolkLevel[9] to 3.
    /// </summary>
    IEnumerator TerricCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[9]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[9], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[9].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[9], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[9] = 3;

        TalkToSpecificTownsfolk("Terric");
    }

    /// <summary>
    /// Door-entry pattern for townsfolk 10. It ends by setting townsfolkLevel[10] to 9.
    /// </summary>
    IEnumerator MelCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[10]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[10], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[10].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[10], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[10] = 9;

        TalkToSpecificTownsfolk("Mel");
    }

    /// <summary>
    /// Like LauraCutscene, but the player steps right only once. It ends by setting
    /// townsfolkLevel[4] to 12.
    /// </summary>
    IEnumerator LauraCutscene2()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[4]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[4].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[4], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[4] = 12;

        TalkToSpecificTownsfolk("Laura");
    }


    /// <summary>
    /// Door-entry pattern for townsfolk 5. It ends by setting townsfolkLevel[5] to 3.
    /// </summary>
    IEnumerator BubsyCutscene()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[5]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[5].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[5] = 3;

        TalkToSpecificTownsfolk("Bubsy");
    }

    /// <summary>
    /// Same moves as BubsyCutscene, but it sets townsfolkLevel[5] to 7.
    /// </summary>
    IEnumerator BubsyCutscene2()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[5]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[5].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[5], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[5] = 7;

        TalkToSpecificTownsfolk("Bubsy");
    }




    /// <summary>
    /// Door-entry pattern for townsfolk 1, with the player stepping right. It ends by setting
    /// townsfolkLevel[1] to 14.
    /// </summary>
    IEnumerator WillowCutsceneOffice()
    {
        if (hangingOut) { QuickStopHangout(); }

        interacting = true;

        FaceUp(spawnedTownsfolkObj[1]);
        yield return new WaitForSeconds(0.2f);

        Vector3 startPos = playerTransform.position;

        yield return StartCoroutine(Move(playerTransform.gameObject, new string[] { "Up", "Up", "Right", "Right", "FaceDown", "FaceUp", "FaceLeft" }));
        yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "FaceUp" }));

        spawnedTownsfolkObj[1].SendMessage("SetPos", startPos);

        audio.PlayOneShot(doorSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(0.2f);

        yield return StartCoroutine(Move(spawnedTownsfolkObj[1], new string[] { "Up", "Up", "FaceRight"}));

        townsfolkLevel[1] = 14;

        TalkToSpecificTownsfolk("Willow");
    }


    /// <summary>
    /// Swaps the portrait and takes the mouth from mouthSprite[curTalkingNPC]. No shake animation
    /// plays.
    /// </summary>
    void LauraMessy()
	{
        portrait.sprite = lauraMessy;
        mouth.sprite = mouthSprite[curTalkingNPC];
    }
    /// <summary>
    /// Plays the shake animation and replaces both portrait and mouth.
    /// </summary>
    void LauraMessySad()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = lauraMessySad;
        mouth.sprite = lauraSadMouth;
    }

    /// <summary>
    /// Only the portrait changes; the mouth sprite is left as it was.
    /// </summary>
    void WillowLaughing()
	{
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = willowLaughing;
    }

    /// <summary>
    /// The sprite is picked by curTalkingNPC, so it follows whoever is talking; the mouth is left
    /// unchanged.
    /// </summary>
    void PortraitBlush()
	{
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = portraitSpriteBlush[curTalkingNPC];
    }

    /// <summary>
    /// Same as PortraitBlush but reads from the crying sprite array.
    /// </summary>
    void PortraitCry()
	{
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = portraitSpriteCry[curTalkingNPC];
    }

    /// <summary>
    /// Shakes the panel and sets a fixed portrait; the mouth is left unchanged.
    /// </summary>
    void DaltonBigEyes()
	{
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = daltonBigEyes;
    }
}
