/*
 * Runs the build menu and generates the forest. The player picks an action with SelectAction,
 * which is outdoor or indoor depending on isIndoor, and sees its label through HoverAction.
 * SelectBuildOption then takes an item from the current page: it either applies the item at once
 * or leaves edit mode for building mode, with a preview from GenerateTempObject that is parented
 * to the player. RefreshBuildTopSprite and RefreshBuildPanel redraw the tabs and the 40 item slots
 * from curAction, curBuildPage and discoverLevel. GenerateForest clears the old forest,
 * random-walks chunk cells into forestMap and forestNodeList, then adds edge nodes, walls and
 * extras that read that layout back through the map and through raycasts.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Entry point for the five action buttons. Index a runs from 0 to 4 and means a different
    /// category outdoors than indoors. Clicks are ignored until doneFading is true, so input during
    /// a fade does nothing.
    /// </summary>
    public void SelectAction(int a)
    {
        if (doneFading)
        {
            moveIcon.SetActive(false);

            // Every selection starts at page 0 and stores the choice in curAction.
            // SelectBuildOption, RefreshBuildTopSprite and RefreshBuildPanel all read curAction
            // later.
            curAudioCounter = 0;
            curBuildPage = 0;
            curAction = a;
            audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
            lastSelectedAction = a;

            // The hover label bar is hidden once a choice is made; HoverAction shows it again on
            // the next hover.
            buildOptionBar.SetActive(false);
            if (isIndoor == false)
            {
                switch (a)
                {
                    case 0: //ElevateAndMove
                        SelectElevateAndMove();
                        break;

                    case 1: //LowerAndDestroy
                        SelectLowerAndDestroy();
                        break;

                    case 2: //Flooring
                        SelectFlooring();
                        break;

                    case 3: // Nature
                        SelectNature();
                        break;

                    case 4: // Structures
                        SelectStructures();
                        break;
                }
            }
            else
            {
                // Indoors, the tabs and item slots are redrawn here, before the per-action method
                // runs, so any panel it opens already shows page 0 of the new action.
                curBuildPage = 0;
                comingFromBottom = false;
                RefreshBuildTopSprite();
                RefreshBuildPanel();

                switch (a)
                {
                    case 0: //Move
                        SelectIndoorMove();
                        break;

                    case 1: //Destroy
                        SelectIndoorDestroy();
                        break;

                    case 2: //WallpaperAndFlooring
                        SelectIndoorWallpaperAndFlooring();
                        break;

                    case 3: //Essentials
                        SelectIndoorEssentials();
                        break;

                    case 4: //Decor
                        SelectIndoorDecor();
                        break;
                }
            }

            // Runs after every accepted selection, outdoors and indoors, with curAction already
            // updated.
            ObjectAndEmptySpaceRaycasts();
        }
    }
    /// <summary>
    /// Acts only while inEditMode is true. It leaves edit mode and enters building mode, with the
    /// room selector, the white square and the tile hover marker shown. A second call after that
    /// changes only the white square colour, because inEditMode is already false.
    /// </summary>
    private void SelectIndoorMove()
    {
        SetWhiteSquareColor(0);
        if (inEditMode == true)
        {
            DisableMoveArrows();
            SetElevation();

            editRoomSelector.SetActive(true);
            whiteSquareObj.SetActive(true);
            // No button is selected; the pointer moves to the indoor action button for curAction.
            SetButton(null);
            SetPointerOnButton(bActionIndoor[curAction].GetComponent<RectTransform>());
            // Placement starts disabled. Pairing building = true with inEditMode = false gives the
            // same state that SelectBuildOption sets when an item is picked.
            canPlaceTile = false;
            building = true;
            inEditMode = false;
            tileHoverObj.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Same steps as SelectIndoorMove. Only curAction tells the two actions apart afterwards.
    /// </summary>
    private void SelectIndoorDestroy()
    {
        SetWhiteSquareColor(0);
        if (inEditMode == true)
        {
            DisableMoveArrows();
            SetElevation();

            editRoomSelector.SetActive(true);
            whiteSquareObj.SetActive(true);
            SetButton(null);
            SetPointerOnButton(bActionIndoor[curAction].GetComponent<RectTransform>());
            canPlaceTile = false;
            building = true;
            inEditMode = false;
            tileHoverObj.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Opens the item panel with the first tab selected. It also points the main camera at this
    /// house's interior root through SendMessage("SetTarget"), which needs a receiver on a
    /// component of the camera object.
    /// </summary>
    private void SelectIndoorWallpaperAndFlooring()
    {
        //show menu option panel
        menuBuildOptions.SetActive(true);
        SetButton(buildTopObj[0]);
        Camera.main.SendMessage("SetTarget", IndoorParentObj[curHouse].transform);
    }
    /// <summary>
    /// Essentials only opens the panel on its first tab; the actual item is picked later in
    /// SelectBuildOption.
    /// </summary>
    private void SelectIndoorEssentials()
    {
        //show menu option panel
        menuBuildOptions.SetActive(true);
        SetButton(buildTopObj[0]);
    }
    /// <summary>
    /// Same as Essentials: opens the panel on its first tab and waits for SelectBuildOption.
    /// </summary>
    private void SelectIndoorDecor()
    {
        //show menu option panel
        menuBuildOptions.SetActive(true);
        SetButton(buildTopObj[0]);
    }
    /// <summary>
    /// Passes a horizontal offset to the main camera by message name. The string must match a
    /// method on one of the camera's components, or nothing happens.
    /// </summary>
    private void OffsetCameraX(float f)
    {
        Camera.main.SendMessage("SetOffsetX", f);
    }
    /// <summary>
    /// Handles a click on item slot a of the current page. It does nothing unless the fade is done
    /// and inEditMode is true, so clicking an item while already building is ignored.
    /// </summary>
    public void SelectBuildOption(int a)
    {
        if (doneFading)
        {
            audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
            curAudioCounter = 0;
            curBuildOption = a;
            if (inEditMode == true)
            {
                // bid is the build item ID behind this slot. It is used for the cost, the
                // discovery state and, through GenerateTempObject, the prefab name.
                int bid = GetBuildItemID(a);
                if (isIndoor == false)
                {
                    // Outdoors, the pop sound plays on top of the click played above.
                    SetWhiteSquareColor(0);
                    audio.PlayOneShot(popSound, MenuScript.soundEffectsVolume);


                    // Flooring leaves edit mode without creating a preview object, so the tile
                    // marker alone shows where the floor goes. The cost comes from bid.
                    if (curAction == 2) //Flooring
                    {
                        SetWhiteSquareEmpty();
                        editRoomSelector.SetActive(true);
                        canPlaceTile = false;
                        building = true;
                        inEditMode = false;
                        tileHoverObj.gameObject.SetActive(true);
                        SetElevation();
                        menuBuildOptions.SetActive(false);
                        BuildCost(GetBuildItemCost(bid));
                    }
                    else if (curAction == 3) //Nature
                    {
                        SetWhiteSquareEmpty();
                        editRoomSelector.SetActive(true);
                        canPlaceTile = false;
                        building = true;
                        inEditMode = false;
                        tileHoverObj.gameObject.SetActive(true);
                        SetWhiteSquareEmpty();
                        SetElevation();
                        BuildCost(GetBuildItemCost(bid));
                        GenerateTempObject(a, curBuildPage);
                    }
                    else if (curAction == 4) //Structures
                    {
                        if (curBuildPage == 0)
                        {
                            if (discoverLevel[bid] == 1)
                            {
                                SetWhiteSquareEmpty();
                                editRoomSelector.SetActive(true);
                                canPlaceTile = false;
                                building = true;
                                inEditMode = false;
                                tileHoverObj.gameObject.SetActive(true);
                                SetElevation();
                                BuildCost(GetBuildItemCost(bid));
                                GenerateTempObject(a, curBuildPage);
                                menuBuildOptions.SetActive(false);
                            }
                            else
                            {
                                ErrorMessage("I already built this!");
                            }
                        }
                        else if (curBuildPage == 1)
                        {
                            if (discoverLevel[bid] == 1)
                            {
                                SetWhiteSquareEmpty();
                                editRoomSelector.SetActive(true);
                                canPlaceTile = false;
                                building = true;
                                inEditMode = false;
                                tileHoverObj.gameObject.SetActive(true);
                                SetElevation();
                                BuildCost(GetBuildItemCost(bid));
                                GenerateTempObject(a, curBuildPage);
                                menuBuildOptions.SetActive(false);
                            }
                            else
                            {
                                ErrorMessage("I already built this!");
                            }
                        }
                        else if (curBuildPage == 2)
                        {
                            // On page 2, slots 0 to 4 skip the discovery check and create no
                            // preview object. From slot 5 on, the once-only rule of pages 0 and 1
                            // applies.
                            if (a < 5)
                            {
                                SetWhiteSquareEmpty();
                                editRoomSelector.SetActive(true);
                                canPlaceTile = false;
                                building = true;
                                inEditMode = false;
                                tileHoverObj.gameObject.SetActive(true);
                                // Unlike pages 0 and 1, pages 2 to 4 do not call SetElevation
                                // before charging the cost.
                                BuildCost(GetBuildItemCost(bid));
                                menuBuildOptions.SetActive(false);
                            }
                            else if (discoverLevel[bid] == 1)
                            {
                                SetWhiteSquareEmpty();
                                editRoomSelector.SetActive(true);
                                canPlaceTile = false;
                                building = true;
                                inEditMode = false;
                                tileHoverObj.gameObject.SetActive(true);
                                BuildCost(GetBuildItemCost(bid));
                                GenerateTempObject(a, curBuildPage);
                                menuBuildOptions.SetActive(false);
                            }
                            else
                            {
                                ErrorMessage("I already built this!");
                            }
                        }
                        else if (curBuildPage == 3)
                        {
                            // Pages 3 and 4 have no discovery check; every pick leaves edit mode
                            // and creates a preview.
                            SetWhiteSquareEmpty();
                            editRoomSelector.SetActive(true);
                            canPlaceTile = false;
                            building = true;
                            inEditMode = false;
                            tileHoverObj.gameObject.SetActive(true);
                            BuildCost(GetBuildItemCost(bid));
                            GenerateTempObject(a, curBuildPage);
                            menuBuildOptions.SetActive(false);
                        }
                        else if (curBuildPage == 4)
                        {
                            SetWhiteSquareEmpty();
                            editRoomSelector.SetActive(true);
                            canPlaceTile = false;
                            building = true;
                            inEditMode = false;
                            tileHoverObj.gameObject.SetActive(true);
                            BuildCost(GetBuildItemCost(bid));
                            GenerateTempObject(a, curBuildPage);
                            menuBuildOptions.SetActive(false);
                        }
                    }

                }
                else
                {
                    // Indoor wall and floor choices apply at once. On page 0 the slot index is
                    // stored as this house's wallpaper; on any other page it is stored as the
                    // flooring. IndoorScript then redraws it. No cost is charged and edit mode
                    // stays on, so the player can try several styles in a row.
                    if (curAction == 2) // Indoor WallpaperAndFlooring
                    {
                        if (curBuildPage == 0)
                        {
                            wallpaper[curHouse] = curBuildOption;
                            IndoorParentObj[curHouse].GetComponent<IndoorScript>().ChangeWallpaper(wallpaper[curHouse]);
                        }
                        else
                        {
                            flooring[curHouse] = curBuildOption;
                            IndoorParentObj[curHouse].GetComponent<IndoorScript>().ChangeFlooring(flooring[curHouse]);
                        }
                    }
                    else if (curAction == 3)
                    {
                        // Indoor Essentials
                        SetWhiteSquareEmpty();
                        editRoomSelector.SetActive(true);
                        canPlaceTile = false;
                        building = true;
                        audio.PlayOneShot(popSound, MenuScript.soundEffectsVolume);
                        inEditMode = false;
                        tileHoverObj.gameObject.SetActive(true);

                        // Tests the hovered tile with a zero-length ray 0.05 below its centre,
                        // using layer mask 1024. If something is hit, the player moves to an
                        // adjacent empty space, so the preview, which is parented to the player,
                        // starts on a free tile. PlayerController.pos, debugSquare and the player
                        // transform are set together so they stay in step.
                        objCheckRay = new Vector2(tileHoverObj.position.x,
                            tileHoverObj.position.y - 0.05f);
                        objCheckRayHit = Physics2D.Raycast(objCheckRay,
                            Vector2.zero, 0f, 1024);
                        var t = new Vector3(0f, 0f, 0f);
                        if (objCheckRayHit)
                        {
                            t = GetAdjacentEmptySpace(playerTransform.position);
                            PlayerController.pos = t;
                            debugSquare.position = PlayerController.pos;
                            playerTransform.position = t;
                        }
                        // Only the Essentials path turns the move arrows off here.
                        DisableMoveArrows();

                        BuildCost(GetBuildItemCost(bid));
                        GenerateTempObject(a, curBuildPage);
                    }
                    else if (curAction == 4)
                    {
                        // Indoor Decor
                        editRoomSelector.SetActive(true);
                        // Decor uses the same occupancy test as Essentials, but it does not call
                        // SetWhiteSquareEmpty or DisableMoveArrows.
                        canPlaceTile = false;
                        building = true;
                        audio.PlayOneShot(popSound, MenuScript.soundEffectsVolume);
                        inEditMode = false;
                        tileHoverObj.gameObject.SetActive(true);

                        objCheckRay = new Vector2(tileHoverObj.position.x,
                            tileHoverObj.position.y - 0.05f);
                        objCheckRayHit = Physics2D.Raycast(objCheckRay,
                            Vector2.zero, 0f, 1024);
                        var t = new Vector3(0f, 0f, 0f);
                        if (objCheckRayHit)
                        {
                            t = GetAdjacentEmptySpace(playerTransform.position);
                            PlayerController.pos = t;
                            debugSquare.position = PlayerController.pos;
                            playerTransform.position = t;
                        }

                        // Page 3 of Decor holds paintings. The player's position is saved in
                        // lastPosBeforePainting before SetPlayerPosToWall moves them; the saved
                        // position already includes any move made by the test above.
                        if (curBuildPage == 3)
                        {
                            placingPainting = true;
                            lastPosBeforePainting = playerTransform.position;
                            SetPlayerPosToWall();
                        }

                        BuildCost(GetBuildItemCost(bid));
                        GenerateTempObject(a, curBuildPage);
                    }
                }
            }
        }
    }
    /// <summary>
    /// a holds up to three (item id, amount) pairs as [id0, n0, id1, n1, id2, n2], where -1 as an
    /// id marks an unused pair. Only the ids at 0, 2 and 4 are counted, and the count decides how
    /// many leading pairs are returned. For example, {5, 3, 8, 2, -1, 0} counts 2 and calls AddItem
    /// with ids {5, 8} and amounts {3, 2}. A count of 0 returns nothing.
    /// </summary>
    void RefundMaterials(int[] a)
    {
        int mats = 0;
        if (a[0] != -1)
        {
            mats += 1;
        }
        if (a[2] != -1)
        {
            mats += 1;
        }
        if (a[4] != -1)
        {
            mats += 1;
        }

        // A single material goes through AddItemRefund. Two or three go through one AddItem call
        // with parallel id and amount arrays.
        if (mats == 1)
        {
            AddItemRefund(a[0], a[1]);
        }
        else if (mats == 2)
        {
            AddItem(new [] { a[0], a[2] }, new [] { a[1], a[3] });
        }
        if (mats == 3)
        {
            AddItem(new [] { a[0], a[2], a[4] }, new [] { a[1], a[3],a[5] });
        }
    }
    /// <summary>
    /// Builds the preview for slot buildOptionIndex. buildPage is never read here, because the item
    /// comes from GetBuildItemID and its name from GetBuildItemName. The build panel is hidden
    /// first.
    /// </summary>
    void GenerateTempObject(int buildOptionIndex, int buildPage)
    {
        menuBuildOptions.SetActive(false);
        string buildOptionName = string.Empty;
        int buildIndex = GetBuildItemID(buildOptionIndex);
        buildOptionName = GetBuildItemName(buildIndex);
        if (isIndoor == false)
        {
            // Outdoors, these structures exist once in the scene and are reused as the preview
            // instead of being instantiated: each is activated and sent DisableContents, and
            // Marketplace also has its stand colliders turned off. Every other name loads a prefab
            // from Resources at "Object/<name>", so the item name must match the prefab path
            // exactly.
            if (buildOptionName == "Marketplace")
            {
                tempObjectToPlace = MarketplaceObj;
                DisableStandColliders();
                tempObjectToPlace.SetActive(true);
                tempObjectToPlace.SendMessage("DisableContents");
            }
            else if (buildOptionName == "Town Square")
            {
                tempObjectToPlace = townSquareObj;
                tempObjectToPlace.SetActive(true);
                tempObjectToPlace.SendMessage("DisableContents");
            }
            else if (buildOptionName == "Air Balloon Platform")
            {
                tempObjectToPlace = airBalloonPlatformObj;
                tempObjectToPlace.SetActive(true);
                tempObjectToPlace.SendMessage("DisableContents");
            }
            else if (buildOptionName == "Animal Pasture 1")
            {
                tempObjectToPlace = animalPastureObj[0];
                tempObjectToPlace.SetActive(true);
            }
            else if (buildOptionName == "Animal Pasture 2")
            {
                tempObjectToPlace = animalPastureObj[1];
                tempObjectToPlace.SetActive(true);
            }
            else if (buildOptionName == "Animal Pasture 3")
            {
                tempObjectToPlace = animalPastureObj[2];
                tempObjectToPlace.SetActive(true);
            }
            else if (buildOptionName == "Animal Pasture 4")
            {
                tempObjectToPlace = animalPastureObj[3];
                tempObjectToPlace.SetActive(true);
            }
            else
            {
                tempObjectToPlace =
                    Instantiate(Resources.Load<GameObject>("Object/" + buildOptionName));
            }
            // Renaming to the item name replaces the "(Clone)" suffix that Instantiate adds.
            tempObjectToPlace.name = buildOptionName;
            // Parenting the preview to the player makes it follow the player. A tiny negative
            // local z separates it in depth from the player.
            tempObjectToPlace.transform.SetParent(playerTransform);
            tempObjectToPlace.transform.localPosition =
                new Vector3(0f, 0f, 0f - 0.00001f);
            // The preview's BoxCollider2D is switched off, so point raycasts at its position, such
            // as the occupancy test in SelectBuildOption, do not find the preview itself. Every
            // prefab used here needs a BoxCollider2D, or GetComponent returns null.
            tempObjectToPlace.GetComponent<BoxCollider2D>().enabled =
                false;
            tempObjectToPlace.SetActive(true);
            // The room selector is hidden while a preview exists, and the white square is fitted
            // to the preview's transform.
            editRoomSelector.SetActive(false);
            SetWhiteSquare(tempObjectToPlace.transform);
        }
        else
        {
            // Indoors, every item is instantiated from Resources; the steps after that are the
            // same as outdoors.
            tempObjectToPlace =
                Instantiate(Resources.Load<GameObject>("Object/" + buildOptionName));
            tempObjectToPlace.name = buildOptionName;
            tempObjectToPlace.transform.SetParent(playerTransform);
            tempObjectToPlace.transform.localPosition =
                new Vector3(0f, 0f, 0f - 0.00001f);
            tempObjectToPlace.GetComponent<BoxCollider2D>().enabled =
                false;
            tempObjectToPlace.SetActive(true);
            editRoomSelector.SetActive(false);
            SetWhiteSquare(tempObjectToPlace.transform);
        }
    }
    /// <summary>
    /// Called when an action button is hovered. It plays the hover sound, writes the category name
    /// into the label bar and moves the bar under the hovered button. The move icon appears only
    /// for outdoor action 0.
    /// </summary>
    public void HoverAction(int a)
    {
        HoverAudio();
        // play fade animation
        buildOptionBar.SetActive(true);
        txtBuildOptionName.text = GetBuildOptionName(a);

        if (isIndoor == false)
        {
            if (a == 0)
            {
                moveIcon.SetActive(true);
            }
            else
            {
                moveIcon.SetActive(false);
            }

            // Reparenting under the hovered button lets one shared bar serve all five buttons.
            buildOptionBar.transform.SetParent(bAction[a].transform);
            SetPointerOnButton(bAction[a].GetComponent<RectTransform>());
        }
        else
        {
            moveIcon.SetActive(false);
            buildOptionBar.transform.SetParent(bActionIndoor[a].transform);
            SetPointerOnButton(bActionIndoor[a].GetComponent<RectTransform>());
        }
        // Because the bar is reparented first, the same local offset places it at the same spot
        // beside every button. The animation replays on each hover.
        buildOptionBar.transform.localPosition = new Vector2(38.5f, 0f);
        buildOptionBar.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// Returns the hover label for action a in the current mode. Any index outside 0 to 4 gives an
    /// empty string.
    /// </summary>
    string GetBuildOptionName(int a)
    {
        string buildOptionName = string.Empty;
        if (isIndoor == false)
        {
            switch (a)
            {
                case 0:
                    buildOptionName = "Elevate/Move";
                    break;

                case 1:
                    buildOptionName = "Lower/Destroy";
                    break;

                case 2:
                    buildOptionName = "Flooring";
                    break;

                case 3:
                    buildOptionName = "Nature";
                    break;

                case 4:
                    buildOptionName = "Objects";
                    break;

                default:
                    buildOptionName = string.Empty;
                    break;
            }
        }
        else
        {
            switch (a)
            {
                case 0:
                    buildOptionName = "Move";
                    break;

                case 1:
                    buildOptionName = "Destroy";
                    break;

                case 2:
                    buildOptionName = "Wall/Floor";
                    break;

                case 3:
                    buildOptionName = "Essentials";
                    break;

                case 4:
                    buildOptionName = "Decorative";
                    break;

                default:
                    buildOptionName = string.Empty;
                    break;
            }
        }
        return buildOptionName;
    }
    /// <summary>
    /// Sets up the tab images above the item panel for curAction. buildTopObj holds five tab slots
    /// and buildTopImage their icons. The trailing comments name the slots by their outdoor use,
    /// but the indoor actions reuse the same slots. Tabs shown: Flooring 1, Nature 2, Structures 5,
    /// indoor wall/floor 2, Essentials 4, Decor 4. Actions 0 and 1 change nothing and leave the
    /// previous tabs in place.
    /// </summary>
    private void RefreshBuildTopSprite()
    {
        int buildOptionIndex = curAction;

        if (isIndoor == false)
        {
            if (buildOptionIndex == 2) //FlootTop
            {
                buildTopImage[0].sprite = buildTopSprite[0];
                buildTopObj[0].SetActive(true); //FloorTop
                buildTopObj[1].SetActive(false); //NatureTopLeft
                buildTopObj[2].SetActive(false); //NatureTopRight
                buildTopObj[3].SetActive(false); //StructuresTopLeft
                buildTopObj[4].SetActive(false); //StructuresTopRight
            }
            else if (buildOptionIndex == 3) //NatureTop
            {
                buildTopImage[0].sprite = buildTopSprite[1];
                buildTopImage[1].sprite = buildTopSprite[2];
                buildTopObj[0].SetActive(true); //FloorTop
                buildTopObj[1].SetActive(true); //NatureTopLeft
                buildTopObj[2].SetActive(false); //NatureTopRight
                buildTopObj[3].SetActive(false); //StructuresTopLeft
                buildTopObj[4].SetActive(false); //StructuresTopRight
            }
            else if (buildOptionIndex == 4) //StructuresTop
            {
                buildTopImage[0].sprite = buildTopSprite[3];
                buildTopImage[1].sprite = buildTopSprite[17];
                buildTopImage[2].sprite = buildTopSprite[4];
                buildTopImage[3].sprite = buildTopSprite[18];
                buildTopImage[4].sprite = buildTopSprite[19];
                buildTopObj[0].SetActive(true); //FloorTop
                buildTopObj[1].SetActive(true); //NatureTopLeft
                buildTopObj[2].SetActive(true); //NatureTopRight
                buildTopObj[3].SetActive(true); //StructuresTopLeft
                buildTopObj[4].SetActive(true); //StructuresTopRight
            }
        }
        else
        {
            if (buildOptionIndex == 2) //WallpaperAndFlooring
            {
                buildTopImage[0].sprite = buildTopSprite[5];
                buildTopImage[1].sprite = buildTopSprite[7];
                buildTopObj[0].SetActive(true); //FloorTop
                buildTopObj[1].SetActive(true); //NatureTopLeft
                buildTopObj[2].SetActive(false); //NatureTopRight
                buildTopObj[3].SetActive(false); //StructuresTopLeft
                buildTopObj[4].SetActive(false); //StructuresTopRight
            }
            else if (buildOptionIndex == 3) //Essentials
            {
                buildTopImage[0].sprite = buildTopSprite[9];
                buildTopImage[1].sprite = buildTopSprite[10];
                buildTopImage[2].sprite = buildTopSprite[11];
                buildTopImage[3].sprite = buildTopSprite[12];
                buildTopObj[0].SetActive(true); //FloorTop
                buildTopObj[1].SetActive(true); //NatureTopLeft
                buildTopObj[2].SetActive(true); //NatureTopRight
                buildTopObj[3].SetActive(true); //StructuresTopLeft
                buildTopObj[4].SetActive(false); //StructuresTopRight
            }
            else if (buildOptionIndex == 4) //Decor
            {
                buildTopImage[0].sprite = buildTopSprite[13];
                buildTopImage[1].sprite = buildTopSprite[14];
                buildTopImage[2].sprite = buildTopSprite[15];
                buildTopImage[3].sprite = buildTopSprite[16];
                buildTopObj[0].SetActive(true); //FloorTop
                buildTopObj[1].SetActive(true); //NatureTopLeft
                buildTopObj[2].SetActive(true); //NatureTopRight
                buildTopObj[3].SetActive(true); //StructuresTopLeft
                buildTopObj[4].SetActive(false); //StructuresTopRight
            }
        }
    }

    /// <summary>
    /// Redraws the 40 item slots for curAction and curBuildPage. Each page maps to a block of 40
    /// entries in discoverLevel and buildIconSprite that starts at discoveredIndex. For example,
    /// Structures page 1 starts at 160, so slot 7 reads entry 167. The outdoor decoration pages 3
    /// and 4 use 640 and 680, after the indoor blocks at 240 to 639.
    /// </summary>
    private void RefreshBuildPanel()
    {
        // When no branch matches, such as for actions 0 and 1 or an unlisted page, the base stays
        // 0 and the first block is shown.
        int discoveredIndex = 0;
        if (isIndoor == false)
        {
            if (curAction == 2) //Flooring
            {
                txtBuildPage.text = "Ground";
                discoveredIndex = 0;
            }
            else if (curAction == 3) //Nature
            {
                if (curBuildPage == 0)
                {
                    txtBuildPage.text = "树和矿石";
                    discoveredIndex = 40;
                }
                else
                {
                    txtBuildPage.text = "Crops";
                    discoveredIndex = 80;
                }
            }
            else if (curAction == 4) //Structures
            {
                if (curBuildPage == 0)
                {
                    txtBuildPage.text = "Houses";
                    discoveredIndex = 120;
                }
                else if (curBuildPage == 1)
                {
                    txtBuildPage.text = "Structures";
                    discoveredIndex = 160;
                }
                else if (curBuildPage == 2)
                {
                    txtBuildPage.text = "栅栏 + 独特小镇装饰";
                    discoveredIndex = 200;
                }
                else if (curBuildPage == 3)
                {
                    txtBuildPage.text = "小镇装饰 1";
                    discoveredIndex = 640;
                }
                else
                {
                    txtBuildPage.text = "小镇装饰 2";
                    discoveredIndex = 680;
                }
            }
        }
        else
        {
            if (curAction == 2) //IndoorWallpaperAndFlooring
            {
                if (curBuildPage == 0)
                {
                    txtBuildPage.text = "Wallpaper";
                    discoveredIndex = 240;
                }
                else if (curBuildPage == 1)
                {
                    txtBuildPage.text = "Flooring";
                    discoveredIndex = 280;
                }
            }
            else if (curAction == 3) //Indoor Essentials
            {
                if (curBuildPage == 0)
                {
                    txtBuildPage.text = "Beds";
                    discoveredIndex = 320;
                }
                else if (curBuildPage == 1)
                {
                    txtBuildPage.text = "Tables";
                    discoveredIndex = 360;
                }
                else if (curBuildPage == 2)
                {
                    txtBuildPage.text = "Chairs";
                    discoveredIndex = 400;
                }
                else if (curBuildPage == 3)
                {
                    txtBuildPage.text = "Lamps";
                    discoveredIndex = 440;
                }
            }
            else if (curAction == 4) //Indoor Decor
            {
                if (curBuildPage == 0)
                {
                    txtBuildPage.text = "装饰 1";
                    discoveredIndex = 480;
                }
                else if (curBuildPage == 1)
                {
                    txtBuildPage.text = "装饰 2";
                    discoveredIndex = 520;
                }
                else if (curBuildPage == 2)
                {
                    txtBuildPage.text = "装饰 3";
                    discoveredIndex = 560;
                }
                else if (curBuildPage == 3)
                {
                    txtBuildPage.text = "Paintings";
                    discoveredIndex = 600;
                }
            }
        }

        // discoverLevel 1 shows the icon without a check mark, 2 shows it with a check mark, and
        // any other value hides the slot. Both arrays need at least discoveredIndex + 40 entries,
        // which is 720 for the highest block.
        for (int i = 0; i < 40; i++)
        {
            if (discoverLevel[i+discoveredIndex] == 1)
            {
                buildOptionIcon[i].sprite = buildIconSprite[i+discoveredIndex];
                bBuildOption[i].SetActive(true);
                buildCheck[i].SetActive(false);
            }
            else if (discoverLevel[i+discoveredIndex] == 2)
            {
                buildOptionIcon[i].sprite = buildIconSprite[i+discoveredIndex];
                bBuildOption[i].SetActive(true);
                buildCheck[i].SetActive(true);
            }
            else
            {
                bBuildOption[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Rebuilds the forest from scratch, and the order matters. Chunk placement fills forestMap and
    /// forestNodeList. Edge nodes are then found by raycasting against the spawned chunks. Walls
    /// read forestMap, and extras sample points inside each chunk with raycasts.
    /// </summary>
    void GenerateForest()
    {
        DeleteForest();

        // A fresh all-zero grid; a 1 marks a cell that holds a chunk.
        forestMap = new int[forestWidth, forestHeight];

        SpawnForestChunks();
        SpawnForestEdgeNodes();

        SpawnForestWalls();
        SpawnForestExtras();
    }
    /// <summary>
    /// Grows the chunk layout from cell (0, 0) by a random walk. Each step picks an existing node
    /// to grow from and asks GetOpenNodeAroundForestNode for a free neighbour. A result with x ==
    /// -1 means there is none, and that step adds nothing. So there are at most maxForestChunks
    /// cells, possibly fewer, and spawnedForestChunkObj slots past forestNodeList.Count stay null.
    /// </summary>
    void SpawnForestChunks()
    {
        Vector2 randomWalkChunkPos = new Vector2(0, 0);
        forestMap[(int)randomWalkChunkPos.x, (int)randomWalkChunkPos.y] = 1;
        spawnedForestChunkObj = new GameObject[maxForestChunks];
        forestNodeList = new List<Vector2>();
        forestNodeList.Add(randomWalkChunkPos);
        // -1 means no event chunk has been chosen yet.
        forestEventChunk = -1;

        for (int i = 1; i < maxForestChunks; i++)
        {
            int ind;
            // The integer Random.Range excludes its upper bound, so this draws 0 to 2. One time in
            // three the walk branches from a random existing node; otherwise it extends from the
            // newest one.
            if (Random.Range(0, 3) == 0)
            {
                ind = Random.Range(0, forestNodeList.Count);
            }
            else 
            {
                ind = forestNodeList.Count-1;
            }

            Vector2 chunk = GetOpenNodeAroundForestNode(forestNodeList[ind]);
            if (chunk.x != -1)
            {
                forestNodeList.Add(chunk);
                forestMap[(int)chunk.x, (int)chunk.y] = 1;
            }
        }

        // Each cell (x, y) becomes a base chunk at world position (0.9x, 0.9y) with z = 0.0009y.
        // Edge nodes and extras use the same position rule.
        for (int i = 0; i < forestNodeList.Count; i++)
        {
            spawnedForestChunkObj[i] =
                Instantiate(
                    Resources.Load<GameObject>(
                        "Forest Chunk Base"),
                    new Vector3(
                        forestNodeList[i].x * 0.9f,
                        forestNodeList[i].y * 0.9f,
                        forestNodeList[i].y * 0.9f * 0.001f),
                    Quaternion.identity);
        spawnedForestChunkObj[i].transform.SetParent(forestParentObj.transform);
        spawnedForestChunkObj[i].name = "Chunk " + i;

        // Each chunk has a 1 in 100 chance (a draw of 0 to 99 below 1) of becoming the event
        // chunk, and only the first hit counts. The event chunk always gets layout 100, because
        // the integer Random.Range(100, 101) can only return 100. Other chunks get layouts 0 to 5.
        int r = 0;
            int eventChance = 1;
            if (Random.Range(0, 100) < eventChance && forestEventChunk == -1)
            {
                forestEventChunk = i;
                r = Random.Range(100, 101);
            }
            else
            {
                r = Random.Range(0, 6);
            }

            // The layout prefab "Forest Chunks/Forest Chunk <r>" is placed on the base chunk and
            // parented to it.
            GameObject chunkObj = Instantiate(Resources.Load<GameObject>("Forest Chunks/Forest Chunk " + r), spawnedForestChunkObj[i].transform.position, Quaternion.identity);
        chunkObj.transform.SetParent(spawnedForestChunkObj[i].transform);
        }
    }
    /// <summary>
    /// Scans a (forestWidth+2) × (forestHeight+2) grid of points spaced 0.9 apart. At each point it
    /// tests four spots 0.4 away along the diagonals against mask 524288 and builds a
    /// four-character string, one digit per test: lower-left, upper-left, upper-right, lower-right.
    /// "0000" is skipped. "1111" gets a node half the time. Any other pattern always gets a node,
    /// with its sprite chosen by GetForestSpriteIndex.
    /// </summary>
    void SpawnForestEdgeNodes()
    {
        for (int y = 0; y < forestHeight+2; y++)
        {
            for (int x = 0; x < forestWidth+2; x++)
            {
                string info = string.Empty;
                Vector2 pos = new Vector2(x * 0.9f - 0.4f, y * 0.9f - 0.4f);
                // A zero-length ray with distance 0 works as a point test at pos.
                RaycastHit2D rayHit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (rayHit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }

                pos = new Vector2(x * 0.9f - 0.4f, y * 0.9f + 0.4f);
                rayHit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (rayHit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }

                pos = new Vector2(x * 0.9f + 0.4f, y * 0.9f + 0.4f);
                rayHit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (rayHit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }


                pos = new Vector2(x * 0.9f + 0.4f, y * 0.9f - 0.4f);
                rayHit = Physics2D.Raycast(pos, Vector2.zero, 0f, 524288);
                if (rayHit)
                {
                    info += "1";
                }
                else
                {
                    info += "0";
                }


                if (info == "0000")
                {
                    continue;
                }
                else if (info == "1111")
                {
                    if (Random.Range(0, 2) == 0)
                    {
                        // Edge nodes use the same position and z rule as chunks and are parented
                        // under forestParentObj, so DeleteForest removes them.
                        GameObject forestEdgeNode = Instantiate(Resources.Load<GameObject>("forestEdgeNode"), new Vector3(x * 0.9f, y * 0.9f, y * 0.9f * 0.001f), Quaternion.identity);
                        int forestSpriteInt = GetForestSpriteIndex(info);
                        forestEdgeNode.SendMessage("SetSprite", forestEdgeNodeSprites[forestSpriteInt]);
                        forestEdgeNode.transform.SetParent(forestParentObj.transform);
                    }
                }
                else
                {
                    GameObject forestEdgeNode = Instantiate(Resources.Load<GameObject>("forestEdgeNode"), new Vector3(x * 0.9f, y * 0.9f, y * 0.9f * 0.001f), Quaternion.identity);
                    int forestSpriteInt = GetForestSpriteIndex(info);
                    forestEdgeNode.SendMessage("SetSprite", forestEdgeNodeSprites[forestSpriteInt]);
                    forestEdgeNode.transform.SetParent(forestParentObj.transform);
                }


            }
        }
    }
    /// <summary>
    /// Maps a four-test pattern (lower-left, upper-left, upper-right, lower-right) to an index in
    /// forestEdgeNodeSprites. For example, "1001" (both lower tests hit) gives 1, "0110" gives 2,
    /// "1100" (the left pair) gives 3, and "0011" gives 4. Single hits give 5 to 8. Three or four
    /// hits, and the diagonal pairs "0101" and "1010", share 0. "0000" never arrives here because
    /// the caller skips it. Any other string returns -99.
    /// </summary>
    int GetForestSpriteIndex(string info)
    {
        if (info == "1111" || info == "1110" || info == "1101" || info == "1011" || info == "0111" || info == "0101" || info == "1010")
        {
            return 0;
        }
        else if (info == "1001")
        {
            return 1;
        }
        else if (info == "0110")
        {
            return 2;
        }
        else if (info == "1100")
        {
            return 3;
        }
        else if (info == "0011")
        {
            return 4;
        }
        else if (info == "1000")
        {
            return 5;
        }
        else if (info == "0100")
        {
            return 6;
        }
        else if (info == "0010")
        {
            return 7;
        }
        else if (info == "0001")
        {
            return 8;
        }

        return -99;
    }
    /// <summary>
    /// For each chunk cell, flags which neighbouring cells also hold a chunk: index 0 is below
    /// (y−1), 1 is left, 2 is above and 3 is right. The checks are skipped on the map border so
    /// forestMap is never read out of range, and border sides stay 0. spawnedForestChunkObj[f]
    /// matches forestNodeList[f] because both were filled in the same order.
    /// </summary>
    void SpawnForestWalls()
    {
        for (int f = 0; f < forestNodeList.Count; f++)
        {
            int[] walls = new int[4];
            int x = (int)forestNodeList[f].x;
            int y = (int)forestNodeList[f].y;
            if (y == 0)
            {
            }
            else if (forestMap[x, y - 1] == 1)
            {
                walls[0] = 1;
            }
            if (x == 0)
            {
            }
            else if (forestMap[x - 1, y] == 1)
            {
                walls[1] = 1;
            }

            if (y == forestHeight - 1)
            {
            }
            else if (forestMap[x, y + 1] == 1)
            {
                walls[2] = 1;
            }
            if (x == forestWidth - 1)
            {
            }
            else if (forestMap[x + 1, y] == 1)
            {
                walls[3] = 1;
            }

            // The flags go to the base chunk by message, so a component on it must have a SetWalls
            // method that takes an int array.
            spawnedForestChunkObj[f].SendMessage("SetWalls", walls);
        }
    }
    /// <summary>
    /// The loop variable x is a chunk index, not a coordinate. Every chunk except the event chunk
    /// gets 0 to maxNumOfForestExtras−1 extras, since the integer Random.Range excludes its upper
    /// bound. Each extra draws a name from the weighted table and then a free spot. When no spot is
    /// found, the -999 sentinel comes back and that extra is skipped.
    /// </summary>
    void SpawnForestExtras()
    {
        for (int x = 0; x < forestNodeList.Count; x++)
        {
            bool outsideEventChunk = false;
            if (forestEventChunk == -1)
            {
                outsideEventChunk = true;
            }
            else if (x != forestEventChunk)
            {
                outsideEventChunk = true;
            }

            if (outsideEventChunk == true)
            {
                int numOfExtras = Random.Range(0, maxNumOfForestExtras);
                for (int i = 0; i < numOfExtras; i++)
                {
                    string forestExtra = GetForestExtraObjName();
                    Vector3 forestExtraPosition = GetEmptyForestSpace(forestNodeList[x]);
                    if (forestExtraPosition.x != -999)
                    {
                        // Extras load from "Object/<name>", take that name, and are parented under
                        // forestParentObj so DeleteForest removes them.
                        GameObject forestExtraObj = Instantiate(Resources.Load<GameObject>("Object/" + forestExtra), forestExtraPosition, Quaternion.identity);
                        forestExtraObj.name = forestExtra;
                        forestExtraObj.transform.SetParent(forestParentObj.transform);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Samples an 8×8 grid of points spaced 0.1 apart from the chunk position, with x and y from 1
    /// to 8 and each test 0.05 lower than the returned point. A point is rejected if it hits mask
    /// 19968 and kept only if it also hits mask 524288, the mask used by the edge scan. One kept
    /// point is picked at random; if none are kept, (-999, -999, -999) is returned. Example: chunk
    /// (2, 1) has origin (1.8, 0.9); x = 3, y = 4 tests (2.1, 1.25) and returns (2.1, 1.3, 0.0013).
    /// </summary>
    Vector3 GetEmptyForestSpace(Vector2 chunk)
    {
        Vector3 forestChunkPosition = new Vector3(chunk.x * 0.9f, chunk.y * 0.9f, chunk.y * 0.9f * 0.001f);
        List<Vector3> emptyForestSpaces = new List<Vector3>();
        for (int y = 1; y < 9; y++)
        {
            for (int x = 1; x < 9; x++)
            {
                Vector2 voidForestSpace = new Vector2(forestChunkPosition.x + x * 0.1f,
                    forestChunkPosition.y + y * 0.1f - 0.05f);
                RaycastHit2D rayHit = Physics2D.Raycast(voidForestSpace, Vector2.zero, 0f, 19968);
                if (rayHit)
                {
                    continue;
                }
                RaycastHit2D originSpaceRayHit = Physics2D.Raycast(voidForestSpace, Vector2.zero, 0f,
                    524288);
                if (originSpaceRayHit)
                {
                    emptyForestSpaces.Add(new Vector3(forestChunkPosition.x + x * 0.1f,
                        forestChunkPosition.y + y * 0.1f, (forestChunkPosition.y + y * 0.1f) * 0.001f));
                }
            }
        }
        if (emptyForestSpaces.Count > 0)
        {
            int ind = Random.Range(0, emptyForestSpaces.Count);
            return emptyForestSpaces[ind];
        }
        else
        {
            return new Vector3(-999f, -999f, -999f);
        }
    }
    /// <summary>
    /// Picks an extra's name from r in 0 to 99 by bands. Each bonus raises a band's upper bound and
    /// takes that range from the next band. Base bands: chest 0–9, bug 10–19 and 35–44, magic tree
    /// 20–34, golden tree 45–49, stone 50–59, weeds 60–69 and 74–99, fruit tree 70–73. With all
    /// bonuses: magic 20–39, bug 40–44, golden 45–54, stone 55–59, fruit 70–78.
    /// </summary>
    string GetForestExtraObjName()
    {
        string forestExtraObj = string.Empty;
        int r = Random.Range(0, 100);
        // The level is the first element returned by GetUpgradeLevelAndRemainder for
        // structureUpgradeEXP[50]. The bonuses unlock at levels 3, 6 and 10 and stack.
        int[] bossSparkLevelInfo = GetUpgradeLevelAndRemainder(structureUpgradeEXP[50]);
        int fruitBonus = 0;
        int magicBonus = 0;
        int goldBonus = 0;
        if (bossSparkLevelInfo[0] >= 3)
        {
            fruitBonus = 5;
        }
        if (bossSparkLevelInfo[0] >= 6)
        {
            magicBonus = 5;
        }
        if (bossSparkLevelInfo[0] >= 10)
        {
            goldBonus = 5;
        }
        if (r < 10)
        {
            forestExtraObj = "Forest Chest";
        }
        else if (r < 20)
        {
            forestExtraObj = "Bug";
        }
        else if (r < 35 + magicBonus)
        {
            forestExtraObj = GetRandomMagicTree();
        }
        else if (r < 45)
        {
            forestExtraObj = "Bug";
        }
        else if (r < 50 + goldBonus)
        {
            forestExtraObj = GetRandomGoldenTree();
        }
        else if (r < 60)
        {
            forestExtraObj = "Stone Deposit";
        }
        else if (r < 70)
        {
            forestExtraObj = "Weeds";
        }
        else if (r < 74 + fruitBonus)
        {
            forestExtraObj = GetRandomFruitTree();
        }
        else
        {
            forestExtraObj = "Weeds";
        }
        return forestExtraObj;
    }
    /// <summary>
    /// Draws build item ID 40 to 43 (the upper bound is excluded) and returns that item's name, so
    /// the four fruit trees are equally likely.
    /// </summary>
    string GetRandomFruitTree()
    {
        int r = Random.Range(40, 44);
        return GetBuildItemName(r);
    }
    /// <summary>
    /// Each of the four magic tree sizes has a 1 in 4 chance; r == 3 falls through to the tall
    /// tree.
    /// </summary>
    string GetRandomMagicTree()
    {
        int r = Random.Range(0, 4);
        if (r == 0)
        {
            return "Magic Stump";
        }
        else if (r == 1)
        {
            return "Small Magic Tree";
        }
        else if (r == 2)
        {
            return "Medium Magic Tree";
        }
        return "Tall Magic Tree";
    }
    /// <summary>
    /// Same pattern as GetRandomMagicTree for golden trees, with the tall tree as the fall-through.
    /// </summary>
    string GetRandomGoldenTree()
    {
        int r = Random.Range(0, 4);
        if (r == 0)
        {
            return "Golden Stump";
        }
        else if (r == 1)
        {
            return "Small Golden Tree";
        }
        else if (r == 2)
        {
            return "Medium Golden Tree";
        }
        return "Tall Golden Tree";
    }
    /// <summary>
    /// Clears the previous forest. It destroys the base chunk recorded for each node, then every
    /// child of forestParentObj, where chunks, edge nodes and extras are all parented. Then it
    /// drops the map and empties the node list. On the first call forestNodeList is null and both
    /// list steps are skipped. Destroy takes effect at the end of the frame.
    /// </summary>
    void DeleteForest()
    {
        if (forestNodeList != null)
        {
            for (int i = 0; i < forestNodeList.Count; i++)
            {
                Destroy(spawnedForestChunkObj[i]);
            }
        }

        forestMap = null;

        foreach (Transform child in forestParentObj.transform)
        {
            Destroy(child.gameObject);
        }
        if (forestNodeList != null)
        {
            forestNodeList.Clear();
        }
    }
}
