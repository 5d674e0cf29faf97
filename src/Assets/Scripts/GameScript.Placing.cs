/*
 * Handles what lies around the player and the town's build mode, using zero-length point raycasts
 * on a 0.1-unit tile grid. AdjacentObjectCheck and DoorCheck read the four tiles beside the
 * player. ObjectAndEmptySpaceRaycasts decides whether the carried object's footprint is free and
 * colours the square under it. SpawnObject, PickupObject and PlaceObject move objects between the
 * player and the town and update shared fields such as pickedUpObj, tempObjectToPlace, mapDataObj
 * and the spawned-object arrays. Each of the three then re-runs the raycasts so the hover state
 * fits the new layout. Fence and flooring placement write into tilemaps, and the remaining helpers
 * find open tiles, map positions to grid indices and turn town beauty into tiers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public partial class GameScript : MonoBehaviour
{
    //---------------------------------------------------------------------------------------------
    // Adjacent Objects
    //---------------------------------------------------------------------------------------------
    private void AdjacentObjectCheck()
    {
        // The origin sits 0.05 below the player, and each probe point is 0.1 away in the order
        // down, left, up, right. That order is the index used by adjacentObj, adjacentStairs,
        // doorObj and hasAdjacent, and DoorCheck reads 0 as down and 2 as up.
        Vector2 origin = new Vector2(playerTransform.position.x, playerTransform.position.y - .05f);
        Vector2[] direction = new Vector2[] {
            new Vector2(origin.x, origin.y - .1f), // down
            new Vector2(origin.x - .1f, origin.y), // left
            new Vector2(origin.x, origin.y + .1f), // up
            new Vector2(origin.x + .1f, origin.y)  // right
        };

        for (int i = 0; i < 4; i++)
        {
            // With direction Vector2.zero and distance 0, a raycast only reports colliders
            // overlapping the point. Layer 21 is left out of the general probe and tested on its
            // own for adjacentStairs.
            RaycastHit2D hit = Physics2D.Raycast(direction[i], Vector2.zero, 0f, mask & ~(1 << 21));
            adjacentObj[i] = hit ? hit.transform.gameObject : null;

            adjacentStairs[i] = Physics2D.Raycast(direction[i], Vector2.zero, 0f, mask & (1 << 21));

            RaycastHit2D doorHit = Physics2D.Raycast(direction[i], Vector2.zero, 0f, 1 << 16);
            doorObj[i] = doorHit ? doorHit.transform.gameObject : null;

            // A side is marked when an object is there or when its stored elevation differs from
            // the player's. adjacentElevation is read but not filled here, so it must be current
            // before this call.
            hasAdjacent[i] = adjacentObj[i] != null || adjacentElevation[i] != elevation;
        }
    }

    private void SetElevation()
    {
        // A water tile forces elevation -1 instead of the tile's own elevation.
        if (HasWaterAtPos(playerTransform.position))
            elevation = -1;
        else
            elevation = GetElevationAtPos(playerTransform.position);
    }

    //Walking up to a door goes in, walking down to a room's door goes back out
    private void DoorCheck()
    {
        // While an interaction runs, no second door transition starts, so the coroutines below are
        // not stacked.
        if (interacting)
            return;

        // Facing down at a door while indoors leaves. In house 21, with the room object active, it
        // returns from the inner room rather than going outside.
        if (isIndoor && facingDir == 0 && doorObj[0] != null)
        {
            interacting = true;
            if (curHouse == 21 && museumRoomObj.activeSelf)
                StartCoroutine(LeaveMuseumRoom());
            else
                StartCoroutine(GoOutside2());
        }
        else if (facingDir == 2 && doorObj[2] != null && doorObj[2].name != "airBalloonDoor")
        {
            // The door object's name is parsed as the door ID, so it must be an integer or
            // int.Parse throws. The object named airBalloonDoor is excluded before the parse.
            int doorID = int.Parse(doorObj[2].name);
            doorObj[2].SendMessage("OpenDoor");
            if (isIndoor && curHouse == 21)
            {
                curMuseumRoom = doorID;
                StartCoroutine(OpenMuseumDoor());
            }
            else
                StartCoroutine(OpenDoor(doorID));
        }
    }

    //---------------------------------------------------------------------------------------------
    // Build Mode
    //---------------------------------------------------------------------------------------------
    private void ObjectAndEmptySpaceRaycasts()
    {
        // objectMask holds the layers that block a carried object; it is reused for every
        // footprint tile below.
        int objectMask = (1 << 9) | (1 << 10) | (1 << 13) | (1 << 14) | (1 << 22) | (1 << 25);

        objCheckRay = new Vector2(PlayerController.pos.x, PlayerController.pos.y - 0.05f);
        // objCheckRayHit tests only three of these layers. PickupObject takes its collider, so it
        // must have hit before a pickup.
        objCheckRayHit = Physics2D.Raycast(objCheckRay, Vector2.zero, 0f, (1 << 10) | (1 << 13) | (1 << 25));

        nonEmptySpace = objCheckRay;
        // nonEmptySpaceHit adds three more layers to objectMask but probes only the single tile
        // under the player.
        nonEmptySpaceHit = Physics2D.Raycast(nonEmptySpace, Vector2.zero, 0f, objectMask | (1 << 16) | (1 << 17) | (1 << 21));

        //An edge is only in the way where its sprite is not a walkable one
        Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(new Vector3(objCheckRay.x, objCheckRay.y, 0f));
        // The second edge map is checked first, so a cell present on both takes its walkability
        // from it. A sprite missing from the walkable list makes IndexOf return -1, which marks
        // the edge as in the way.
        if (tilemapElevationEdges2.HasTile(gridPos))
            overEdge = System.Array.IndexOf(walkableElevation2, tilemapElevationEdges2.GetSprite(gridPos)) < 0;
        else if (tilemapElevationEdges1.HasTile(gridPos))
            overEdge = System.Array.IndexOf(walkableElevation1, tilemapElevationEdges1.GetSprite(gridPos)) < 0;
        else
            overEdge = false;

        // A visible temporary object from the build menu takes priority over a picked-up one.
        GameObject carried = pickedUpObj;
        if (tempObjectToPlace != null && tempObjectToPlace.activeSelf)
            carried = tempObjectToPlace;

        hoveringOverObj = false;
        if (carried == null)
        {
            SetWhiteSquareColor(0);
            return;
        }

        //Every tile under the carried object must be free
        BoxCollider2D c = carried.GetComponent<BoxCollider2D>();
        // Collider sizes are in units, and a tile is 0.1 units, so size times ten gives the tile
        // count, at least 1. For example, a size of 0.3 x 0.2 gives 3 columns and 2 rows. startX
        // is then pos.x + offset.x - 0.1, so the probes land at -0.1, 0 and +0.1 around the
        // collider centre, one per tile.
        int cols = Mathf.Max(1, Mathf.RoundToInt(c.size.x * 10));
        int rows = Mathf.Max(1, Mathf.RoundToInt(c.size.y * 10));
        float startX = PlayerController.pos.x + c.offset.x - cols * 0.05f + 0.05f;
        float startY = PlayerController.pos.y + c.offset.y - rows * 0.05f + 0.05f;
        // The row condition stops the scan after the first hit; the inner break only leaves the
        // current row.
        for (int y = 0; y < rows && !hoveringOverObj; y++)
        {
            for (int x = 0; x < cols; x++)
            {
                if (Physics2D.Raycast(new Vector2(startX + x * 0.1f, startY + y * 0.1f), Vector2.zero, 0f, objectMask))
                {
                    hoveringOverObj = true;
                    break;
                }
            }
        }

        // Paintings skip the edge and single-tile tests and are blocked only by the footprint
        // scan. SpawnObject uses the same expression, so the square's colour predicts the result.
        if (hoveringOverObj || (!placingPainting && (overEdge || nonEmptySpaceHit)))
            SetWhiteSquareColor(2);
        else
            SetWhiteSquareColor(1);
    }

    private void SpawnObject()
    {
        // This matches the red-square rule, which is accurate only if ObjectAndEmptySpaceRaycasts
        // ran after the last move.
        if (hoveringOverObj || (!placingPainting && (overEdge || nonEmptySpaceHit)))
        {
            ErrorMessage("有东西挡路了！");
            return;
        }

        GameObject g = tempObjectToPlace;
        // z is y times 0.001, so depth follows vertical position. PlaceObject and GetOpenSpacesXL
        // use the same rule.
        Vector3 pos = new Vector3(PlayerController.pos.x, PlayerController.pos.y, PlayerController.pos.y * 0.001f);
        int index = GetTrueTileIndex(pos);
        // info means {count, free slot}. With cap left at -1, the limit check is skipped and
        // info[1] is never used as an index.
        int[] info = new int[] { 0, -1 };
        int cap = -1;

        if (!isIndoor)
        {
            if (g.tag == "wood")
            {
                info = GetTotalTrees();
                cap = 30;
            }
            else if (g.tag == "ore")
            {
                info = GetTotalOres();
                cap = 30;
            }
            else if (g.tag == "tree")
            {
                info = GetTotalFruitTrees();
                // Fruit trees and crops gain two places per level of townWishLevel[0] and [1]. For
                // example, level 2 gives 6 + 4 = 10. Decor gains five per level of
                // townWishLevel[5].
                cap = 6 + townWishLevel[0] * 2;
            }
            else if (g.tag == "crop")
            {
                info = GetTotalCrops();
                cap = 6 + townWishLevel[1] * 2;
            }
            else if (g.tag != "house" && g.tag != "structure" && GetHouseNum(g.name) == 0)
            {
                info = GetTotalTownDecor();
                cap = 15 + townWishLevel[5] * 5;
            }

            // info[1] of -1 means the spawned array has no free slot, so placement is refused even
            // below the cap.
            if (cap != -1 && (info[0] >= cap || info[1] == -1))
            {
                ErrorMessage("已经达到上限了！");
                return;
            }
            // The soil cell is taken 0.05 below the position, the same offset the probes use.
            if (g.tag == "crop" && !tilemapTilledSoil.HasTile(tilemapElevationEdges1.WorldToCell(pos - new Vector3(0f, 0.05f, 0f))))
            {
                ErrorMessage("作物只能种在耕地上！");
                return;
            }
        }

        // Outdoor objects become children of the town object, so they show and hide with it;
        // indoor objects go to the scene root.
        g.transform.SetParent(isIndoor ? null : mainTownObj.transform);
        g.transform.position = pos;
        g.GetComponent<BoxCollider2D>().enabled = true;
        // The marketplace's stands lost their colliders while carried. They get them back here
        // before RefreshItemStands.
        if (g.name == "Marketplace")
        {
            for (int i = 0; i < itemStandObj.Length; i++)
                itemStandObj[i].GetComponent<BoxCollider2D>().enabled = true;
            RefreshItemStands();
        }
        audio.PlayOneShot(placeItemSound, MenuScript.soundEffectsVolume);
        particlePlaceTransform.position = pos;
        particlePlace.Play();

        if (!isIndoor)
        {
            // mapDataObj is indexed by the 50x50 tile index, so the object is found again by
            // position.
            mapDataObj[index] = g;
            switch (g.tag)
            {
                case "wood":
                    // info[1] is the free slot reported by the matching GetTotal call.
                    spawnedTreeObj[info[1]] = g;
                    g.SendMessage("SetBloomNumber", index);
                    break;
                case "ore":
                    spawnedOreObj[info[1]] = g;
                    break;
                case "tree":
                    spawnedFruitTreeObj[info[1]] = g;
                    break;
                case "crop":
                    spawnedCropObj[info[1]] = g;
                    // A new crop starts at bloom level 0 on its tile and receives that tile index
                    // in its init package.
                    bloomLevel[index] = 0;
                    g.SendMessage("InitCrop", new CropPackage(0, index));
                    break;
                case "house":
                case "structure":
                {
                    int houseNum = GetHouseNum(g.name);
                    townsfolkHouseObj[houseNum] = g;
                    g.SendMessage("SetHouseNum", houseNum);
                    // House 21 reuses an existing scene object and house 26 gets no interior.
                    // Every other number loads a prefab from Resources under Indoor/ and places it
                    // at x = 10 + 5 × houseNum, so house 3 sits at x 25 and interiors stay apart.
                    if (houseNum == 21)
                        IndoorParentObj[houseNum] = museumIndoorObj;
                    else if (houseNum != 26) //Gobby Statue
                        IndoorParentObj[houseNum] = Instantiate(Resources.Load<GameObject>("Indoor/" + GetIndoorName(houseNum)), new Vector3(10 + houseNum * 5, 0, 0), Quaternion.identity);

                    if (houseNum == 22)
                        lumberMillIndoorObj = IndoorParentObj[houseNum];
                    else if (houseNum == 27)
                        smelterIndoorObj = IndoorParentObj[houseNum];

                    // IndoorParentObj[26] is not set here, so it is excluded from hiding.
                    if (houseNum != 26)
                        IndoorParentObj[houseNum].SetActive(false);
                    break;
                }
                default:
                    // With a cap the object is decor and takes its slot. Without one it is a
                    // numbered building stored under its house number.
                    if (cap != -1)
                        spawnedTownDecorObj[info[1]] = g;
                    else
                        townsfolkHouseObj[GetHouseNum(g.name)] = g;
                    break;
            }
        }
        // The cost is charged only after every refusal check has passed and the object is in
        // place.
        ChargeBuildCost();

        //Houses, structures, unique decor and furniture are built once; the rest can be placed again
        if (isIndoor || (curAction == 4 && curBuildPage < 3))
        {
            // Level 2 takes the item out of CanBuildAnything, which counts only level 1.
            discoverLevel[GetBuildItemID(curBuildOption)] = 2;
            if (isIndoor && g.name == "Desk")
                townsfolkHasDesk[curHouse] = 1;
            tempObjectToPlace = null;
            menuBuildCost.SetActive(false);
            editRoomSelector.SetActive(true);
            SetWhiteSquareEmpty();
            // A painting was placed from a moved player position, so the player and the debug
            // square return to lastPosBeforePainting.
            if (placingPainting)
            {
                placingPainting = false;
                PlayerController.pos = lastPosBeforePainting;
                debugSquare.position = PlayerController.pos;
                playerTransform.position = lastPosBeforePainting;
            }
        }
        else
            GenerateTempObject(curBuildOption, curBuildPage);

        // This refreshes hoveringOverObj and the square for the changed layout.
        ObjectAndEmptySpaceRaycasts();
    }

    private void PickupObject()
    {
        // objCheckRayHit must hold a hit from the latest ObjectAndEmptySpaceRaycasts, or its
        // collider is null.
        pickedUpObj = objCheckRayHit.collider.transform.gameObject;
        // The disabled collider keeps the footprint scan from finding the carried object under
        // itself.
        pickedUpObj.GetComponent<BoxCollider2D>().enabled = false;
        if (pickedUpObj.name == "Marketplace")
            DisableStandColliders();
        pickedUpObj.transform.SetParent(playerTransform);
        // Parented to the player, the object moves with it, with a tiny negative local z.
        pickedUpObj.transform.localPosition = new Vector3(0f, 0f, 0f - 0.00001f);

        int id = GetBuildItemID(pickedUpObj.name);
        // Indoors, build IDs 600 to 639 are handled as paintings, which relaxes the blocking rule.
        placingPainting = isIndoor && id >= 600 && id < 640;
        pickingUpObject = true;

        audio.PlayOneShot(popSound, MenuScript.soundEffectsVolume);
        SetWhiteSquare(pickedUpObj.transform);
        ObjectAndEmptySpaceRaycasts();
    }

    private void PlaceObject()
    {
        // PlaceObject does no blocking check of its own; it places wherever the player stands.
        Vector3 pos = new Vector3(PlayerController.pos.x, PlayerController.pos.y, PlayerController.pos.y * 0.001f);
        pickedUpObj.transform.SetParent(isIndoor ? null : mainTownObj.transform);
        pickedUpObj.transform.position = pos;
        pickedUpObj.GetComponent<BoxCollider2D>().enabled = true;
        if (pickedUpObj.name == "Marketplace")
        {
            for (int i = 0; i < itemStandObj.Length; i++)
                itemStandObj[i].GetComponent<BoxCollider2D>().enabled = true;
        }

        audio.PlayOneShot(placeItemSound, MenuScript.soundEffectsVolume);
        particlePlaceTransform.position = pos;
        particlePlace.Play();

        pickedUpObj = null;
        pickingUpObject = false;
        placingPainting = false;
        justPlacedPickedUpObject = true;
        SetWhiteSquareEmpty();
        ObjectAndEmptySpaceRaycasts();
    }

    private void PlaceFence()
    {
        // Fences and flooring share lastEditedPosition, so holding over one tile builds and
        // charges at most once until the hovered tile changes.
        if (canAffordToBuild && tileHoverObj.transform.position != lastEditedPosition)
        {
            lastEditedPosition = tileHoverObj.transform.position;

            if (!nonEmptySpaceHit)
            {
                Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

                // An existing fence cell is neither replaced nor charged again; season 3 picks the
                // winter tile.
                if (!tilemapFence.HasTile(gridPos))
                {
                    if (season == 3)
                        tilemapFence.SetTile(gridPos, tileFenceWinter);
                    else
                        tilemapFence.SetTile(gridPos, tileFence);
                    ChargeBuildCost();
                }
            }
        }
    }

    private void PlaceFlooring()
    {
        if (canAffordToBuild && tileHoverObj.transform.position != lastEditedPosition)
        {
            lastEditedPosition = tileHoverObj.transform.position;

            if (!nonEmptySpaceHit)
            {
                Vector3Int gridPos = tilemapElevationEdges1.WorldToCell(tileHoverObj.transform.position - new Vector3(0.0f, 0.05f, 0f));

                //Flooring laid over a cliff face becomes stairs
                bool stairsHere = false;
                // Over an edge, flooring is allowed only on six edge sprites, two shapes in three
                // seasonal variants. Any other edge ends the call without a charge.
                if (overEdge)
                {
                    Sprite edge = tilemapElevationEdges2.HasTile(gridPos) ? tilemapElevationEdges2.GetSprite(gridPos) : tilemapElevationEdges1.GetSprite(gridPos);
                    stairsHere = edge == edgeForStairs1 || edge == edgeForStairs1Autumn || edge == edgeForStairs1Winter
                        || edge == edgeForStairs2 || edge == edgeForStairs2Autumn || edge == edgeForStairs2Winter;
                    if (!stairsHere)
                        return;
                }

                TileBase floor = flooringTile[0];
                TileBase stair = stairDirtTile;
                // Option 2 uses the stone tiles in every season; otherwise the season picks the
                // dirt variant.
                if (curBuildOption == 2) //Cobblestone Road
                {
                    floor = flooringTile[1];
                    stair = stairStoneTile;
                }
                else if (season == 3)
                {
                    floor = flooringTile[3];
                    stair = stairDirtTileWinter;
                }
                else if (season == 2)
                {
                    floor = flooringTile[4];
                    stair = stairDirtTileAutumn;
                }

                // Laying the same floor again does nothing and costs nothing.
                if (tilemapFlooring.GetTile(gridPos) == floor)
                    return;

                // Tilled soil under the new floor is removed, and AddItem(2, 1) is called.
                if (tilemapTilledSoil.HasTile(gridPos))
                {
                    tilemapTilledSoil.SetTile(gridPos, null);
                    AddItem(2, 1);
                }
                // A different floor already there is refunded: the stone tile as build option 2
                // and every other flooring tile as option 0.
                if (tilemapFlooring.HasTile(gridPos))
                    RefundMaterials(GetBuildItemCost(tilemapFlooring.GetTile(gridPos) == flooringTile[1] ? 2 : 0));

                tilemapFlooring.SetTile(gridPos, floor);
                // Stairs go on their own tilemap beside the floor tile on the same cell.
                if (stairsHere)
                    tilemapStairs.SetTile(gridPos, stair);
                ChargeBuildCost();
            }
        }
    }

    //White square under the carried object, as big as the object's collider
    private void SetWhiteSquare(Transform t)
    {
        // The scale is the collider size in tiles, so a 0.3 x 0.2 collider gives 3 x 2. This
        // matches the one-tile square of scale 1 in SetWhiteSquareEmpty.
        BoxCollider2D c = t.GetComponent<BoxCollider2D>();
        whiteSquareObj.transform.SetParent(playerTransform);
        whiteSquareObj.transform.localPosition = new Vector3(c.offset.x, c.offset.y, 0f);
        whiteSquareObj.transform.localScale = new Vector3(c.size.x * 10, c.size.y * 10, 1f);
        whiteSquareObj.SetActive(true);
    }

    private void SetWhiteSquareEmpty()
    {
        whiteSquareObj.transform.SetParent(playerTransform);
        // The -0.05 offset matches the probe offset, so the square covers the tile being tested.
        whiteSquareObj.transform.localPosition = new Vector3(0f, -0.05f, 0f);
        whiteSquareObj.transform.localScale = new Vector3(1f, 1f, 1f);
        whiteSquareObj.SetActive(true);
    }

    //0 = neutral, 1 = can place, 2 = blocked
    private void SetWhiteSquareColor(int a)
    {
        // Any value other than 1 or 2, including 0, gives white.
        Color color = colorWhite;
        if (a == 1)
            color = colorGreen;
        else if (a == 2)
            color = colorRed;

        for (int i = 0; i < whiteSquareSpriteObj.Length; i++)
            whiteSquareSpriteObj[i].GetComponent<SpriteRenderer>().color = color;
    }

    private int GetBuildItemID(int a)
    {
        // IDs come in blocks of 40 per page. For example, structures page 4, option 7, gives 640 +
        // 40 + 7 = 687, while structures pages 0 to 2 start at 120. Actions not listed start at 0.
        int startID = 0;
        if (isIndoor == false)
        {
            if (curAction == 3) //Nature
                startID = 40 + curBuildPage * 40;
            else if (curAction == 4) //Structures
                startID = curBuildPage < 3 ? 120 + curBuildPage * 40 : 640 + (curBuildPage - 3) * 40;
        }
        else
        {
            if (curAction == 2) //WallpaperAndFlooring
                startID = 240 + curBuildPage * 40;
            else if (curAction == 3) //Essentials
                startID = 320 + curBuildPage * 40;
            else if (curAction == 4) //Decor
                startID = 480 + curBuildPage * 40;
        }
        return startID + a;
    }

    private bool CanBuildAnything(int a)
    {
        // GetBuildItemID reads curBuildPage, so the page is swapped in for the scan and restored
        // before returning.
        int oldPage = curBuildPage;
        curBuildPage = a;
        bool canBuild = false;
        for (int i = 0; i < 40; i++)
        {
            if (discoverLevel[GetBuildItemID(i)] == 1)
            {
                canBuild = true;
                break;
            }
        }
        curBuildPage = oldPage;
        return canBuild;
    }

    //SelectTopBuildButton locks the page and edit mode buttons while its options are chosen
    private void EnableBuildButtons()
    {
        // This needs at least five buildTopObj entries and ten editModeButton entries.
        for (int i = 0; i < 10; i++)
        {
            if (i < 5)
                buildTopObj[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
            editModeButton[i].interactable = true;
        }
    }

    private void DisableStandColliders()
    {
        for (int i = 0; i < itemStandObj.Length; i++)
            itemStandObj[i].GetComponent<BoxCollider2D>().enabled = false;
    }

    //---------------------------------------------------------------------------------------------
    // Open Spaces
    //---------------------------------------------------------------------------------------------
    private List<Vector3> GetOpenSpaces()
    {
        // Only positions within 1.55 units of the origin on both axes are kept.
        return GetOpenSpacesXL().FindAll(p => Mathf.Abs(p.x) < 1.55f && Mathf.Abs(p.y) < 1.55f);
    }

    //Every free grass tile of the whole map
    private List<Vector3> GetOpenSpacesXL()
    {
        List<Vector3> spaces = new List<Vector3>();
        for (int j = 0; j < 50; j++)
        {
            for (int i = 0; i < 50; i++)
            {
                // Column i gives x from -2.4 to 2.5 and row j gives y from -2.5 to 2.4. Each tile
                // is probed 0.05 below, and a hit on any listed layer rules it out. The stored
                // point adds the 0.05 back and sets z = y × 0.001.
                Vector2 check = new Vector2(-2.4f + i * 0.1f, -2.5f + j * 0.1f - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, (1 << 9) | (1 << 10) | (1 << 11) | (1 << 14) | (1 << 15) | (1 << 16) | (1 << 17) | (1 << 22) | (1 << 23) | (1 << 25));
                if (!hit)
                    spaces.Add(new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f));
            }
        }
        return spaces;
    }

    private Vector3 GetOpenSpaceAroundTownSquare()
    {
        // Slot 30 of townsfolkHouseObj must hold an object.
        return FindEmptySpaceAroundPosition(townsfolkHouseObj[30].transform.position);
    }

    //0 = Deluca, 1 = Forest Entrance, 2 = Cavern Entrance
    private List<Vector3> GetCowEventSpaces(int a)
    {
        GameObject zone = delucaObj;
        if (a == 1)
            zone = forestEntrance;
        else if (a == 2)
            zone = CavernEntrance;

        // Raycasts see only active colliders, so the town is hidden and the zone shown for the
        // scan. Both are then restored to their earlier states.
        bool townActive = mainTownObj.activeSelf;
        bool zoneActive = zone.activeSelf;
        mainTownObj.SetActive(false);
        zone.SetActive(true);
        List<Vector3> spaces = GetOpenSpacesXL();
        zone.SetActive(zoneActive);
        mainTownObj.SetActive(townActive);
        return spaces;
    }

    //Index of a town tile in the 50x50 map data
    private int GetTrueTileIndex(Vector3 pos)
    {
        // This inverts the GetOpenSpacesXL grid. For example, (0.1, 0.2) gives i = 25 and j = 27,
        // so the index is 25 + 27 × 50 = 1375. Rounding absorbs float error.
        int i = Mathf.RoundToInt((pos.x + 2.4f) * 10);
        int j = Mathf.RoundToInt((pos.y + 2.5f) * 10);
        return i + j * 50;
    }

    //Objects of the given build id within two tiles of a townsfolk's house
    private int GetTotalObjectsAdjacentOutdoor(int townsfolk, int objectId)
    {
        GameObject house = townsfolkHouseObj[townsfolk];
        if (house == null)
            return 0;

        BoxCollider2D c = house.GetComponent<BoxCollider2D>();
        // The footprint grows by two tiles on every side, four per axis. Mask 1024 is layer 10
        // alone. The found list counts an object spanning several tiles once.
        int cols = Mathf.RoundToInt(c.size.x * 10) + 4;
        int rows = Mathf.RoundToInt(c.size.y * 10) + 4;
        float startX = house.transform.position.x + c.offset.x - cols * 0.05f + 0.05f;
        float startY = house.transform.position.y + c.offset.y - rows * 0.05f + 0.05f;
        string objectName = GetBuildItemName(objectId);
        List<GameObject> found = new List<GameObject>();
        for (int y = 0; y < rows; y++)
        {
            for (int x = 0; x < cols; x++)
            {
                RaycastHit2D hit = Physics2D.Raycast(new Vector2(startX + x * 0.1f, startY + y * 0.1f), Vector2.zero, 0f, 1024);
                if (hit && hit.transform.gameObject.name == objectName && !found.Contains(hit.transform.gameObject))
                    found.Add(hit.transform.gameObject);
            }
        }
        return found.Count;
    }

    //Distance in tiles
    private int GetDistanceBetweenTwoStructures(int a, int b)
    {
        // For example, positions 0.52 units apart give 5.2, which rounds to 5 tiles.
        return Mathf.RoundToInt(Vector2.Distance(townsfolkHouseObj[a].transform.position, townsfolkHouseObj[b].transform.position) * 10);
    }

    //---------------------------------------------------------------------------------------------
    // Clean Up + Particles
    //---------------------------------------------------------------------------------------------
    //Clears what lay on top of a tile that has just been lowered
    private void CleanUpDirt(Vector3Int gridPos)
    {
        // The cell's soil, flooring and stairs are cleared with no refund.
        tilemapTilledSoil.SetTile(gridPos, null);
        tilemapFlooring.SetTile(gridPos, null);
        tilemapStairs.SetTile(gridPos, null);
    }

    //Fish swimming in a water tile that has just been filled
    private void CleanUpFish()
    {
        // The hovered tile's centre is probed. Each slot of spawnedFishObj holding the fish is
        // cleared before it is destroyed, so no slot keeps the destroyed object.
        Vector2 ray = new Vector2(tileHoverObj.transform.position.x, tileHoverObj.transform.position.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(ray, Vector2.zero, 0f, 1 << 13);
        if (hit)
        {
            for (int i = 0; i < spawnedFishObj.Length; i++)
            {
                if (spawnedFishObj[i] == hit.transform.gameObject)
                    spawnedFishObj[i] = null;
            }
            Destroy(hit.transform.gameObject);
        }
    }

    private void ParticleWood(Vector3 pos)
    {
        particleChopWoodObj.position = pos;
        particleChopWood.Play();
    }

    private void ParticleWater(Vector3 pos)
    {
        particleWaterObj.position = pos;
        particleWater.Play();
    }

    //---------------------------------------------------------------------------------------------
    // Town Beauty
    //---------------------------------------------------------------------------------------------
    private static readonly int[] beautyThresholds = new int[] { 250, 500, 1000, 1500, 2000, 3000 };

    /// <summary>
    /// Flower i is lit once level reaches beautyThresholds[i], so each flower index must have a
    /// threshold.
    /// </summary>
    private void SetBeautyFlowers(int level)
    {
        for (int i = 0; i < beautyFlowerImage.Length; i++)
        {
            if (level >= beautyThresholds[i])
                beautyFlowerImage[i].sprite = spriteBeautyFlower[1];
            else
                beautyFlowerImage[i].sprite = spriteBeautyFlower[0];
        }
    }

    //Each house, structure and piece of town decor adds beauty by its worth
    private int CalculateTownBeauty()
    {
        int beauty = 0;
        // There are 40 house slots and 60 decor slots, and inactive houses are skipped. Integer
        // division drops remainders, so a value of 1240 adds 248 and a value of 4 adds 0.
        for (int i = 0; i < 40; i++)
        {
            if (townsfolkHouseObj[i] != null && townsfolkHouseObj[i].activeSelf)
                beauty += GetBuildItemValue(GetBuildItemID(townsfolkHouseObj[i].name)) / 5;
        }
        for (int i = 0; i < 60; i++)
        {
            if (spawnedTownDecorObj[i] != null)
                beauty += GetBuildItemValue(GetBuildItemID(spawnedTownDecorObj[i].name)) / 5;
        }
        return beauty;
    }

    private string GetTownBeautyTag(int level)
    {
        string[] tags = new string[] { "荒凉的小镇", "朴素的小镇", "整洁的小镇", "宜人的小镇", "美丽的小镇", "迷人的小镇", "梦幻般的小镇" };
        // tier is the number of thresholds reached. A level of 1200 passes 250, 500 and 1000,
        // giving tier 3 and the fourth label; seven labels cover tiers 0 to 6.
        int tier = 0;
        for (int i = 0; i < beautyThresholds.Length; i++)
        {
            if (level >= beautyThresholds[i])
                tier++;
        }
        return tags[tier];
    }
}
