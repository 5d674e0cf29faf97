/*
 * Builds the town map from saved strings and takes it apart again. LoadMap reads a flat tile
 * string and a slash-separated object string, paints nine tilemaps, spawns or re-places an object
 * per grid cell, and sorts the objects into per-kind arrays and house slots; it then loads the
 * indoor grid, townsfolk, gobbies and extra fish. ScanMapForObjects and ScanIndoorMapForObjects go
 * the other way, using point raycasts to write that same slash format. WipeMap and
 * DestroyMapObjects clear the tiles and objects, and the GetTotal helpers report how full each
 * per-kind array is. All outdoor work shares one 50x50 grid with 0.1-unit cells whose first cell
 * sits at (-2.4, -2.5).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.SocialPlatforms;
using Random = System.Random;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the outdoor map from mapData and mapDataObjectString, and the indoor rooms from
    /// indoorMapDataObjectString. It fills mapDataObj, indoorMapDataObj, townsfolkHouseObj,
    /// IndoorParentObj and the spawned* arrays that the rest of the class reads. bloomLevel,
    /// questNeedToActivate, mailList, townsfolkPositions, townsfolkLevel, gobbyPositions, gobbyIds
    /// and spawnedDelucaFishPos must already hold loaded data before this runs.
    /// </summary>
    private void LoadMap()
    {
        #region Load DataObjectkMap
        int i = 0, j = 0;
        // Cell (i, j) has its centre at x = -2.4 + 0.1*i and y = -2.5 + 0.1*j. ScanMapForObjects
        // and WipeMap use the same origin, so saved indices line up with the same world cells.
        float objStartX = -2.4f, objStartY = -2.5f; //some start of x and y
        Vector3Int cell;
        // Each entry is either "0" for an empty cell or an object name that is also a resource
        // path under "Object/". ScanMapForObjects ends every entry with '/', so Split gives one
        // trailing empty element after the 2500 real ones.
        string[] cols = mapDataObjectString.Split('/');
        string[] cols2 = indoorMapDataObjectString.Split('/');
        // Each counter is the next free slot of its spawned* array and indexes that array
        // directly, so a map may hold no more objects of a kind than that array's length.
        int weedCount = 0, fishCount = 0, oreCount = 0, cropCount = 0;
        int fruitTreeCount = 0, woodCount = 0, bugCount = 0, meteoriteCount = 0, townDecorCount = 0;

        j = 0;
        for (; j < 50; j++) // 7n mapW ver
        {
            i = 0;
            for (; i < 50; i++)
            {
                // The tile cell is looked up 0.05 below the cell centre, the same offset the scan
                // raycasts use. The one cell from tilemapElevationEdges1 is written on all nine
                // tilemaps, which relies on them sharing that grid layout. Example: i=10, j=20
                // looks up world point (-1.4, -0.55).
                cell = tilemapElevationEdges1.WorldToCell(new Vector3(objStartX + i * .1f, objStartY + j * .1f, 0f) - new Vector3(0, .05f, 0));
                // mapData holds nine layers of 2500 characters each, in the order fence, water,
                // flooring, tilled soil, two edge layers, two height layers and stairs. The layers
                // are offset by multiples of 2500, and a cell is i + j*50 inside each layer.
                // Example: i=3, j=2 is index 103 for fence and 2603 for water.
                char fence = mapData[i + (j * 50)];
                // Only '1' places a tile; any other character clears the cell, so a reload also
                // wipes tiles that the data no longer has.
                if (fence == '1')
                {
                    tilemapFence.SetTile(cell, tileFence);
                }
                else
                {
                    tilemapFence.SetTile(cell, null);
                }

                char water = mapData[i + (j * 50) + 2500];
                if (water == '1')
                {
                    tilemapWater.SetTile(cell, waterTile);
                }
                else
                {
                    tilemapWater.SetTile(cell, null);
                }

                // Flooring is the only layer with two tile kinds: '1' picks flooringTile[0] and
                // '2' picks flooringTile[1].
                char flooring = mapData[i + (j * 50) + 5000];
                if (flooring == '1')
                {
                    tilemapFlooring.SetTile(cell, flooringTile[0]);
                }
                else if (flooring == '2')
                {
                    tilemapFlooring.SetTile(cell, flooringTile[1]);
                }
                else
                {
                    tilemapFlooring.SetTile(cell, null);
                }

                char tillSoil = mapData[i + (j * 50) + 7500];
                if (tillSoil == '1')
                {
                    tilemapTilledSoil.SetTile(cell, tilledSoilTile);
                }
                else
                {
                    tilemapTilledSoil.SetTile(cell, null);
                }

                char elevationEdge1 = mapData[i + (j * 50) + 10000];
                if (elevationEdge1 == '1')
                {
                    tilemapElevationEdges1.SetTile(cell, elevatedEdge1);
                }
                else
                {
                    tilemapElevationEdges1.SetTile(cell, null);
                }

                char elevationEdge2 = mapData[i + (j * 50) + 12500];
                if (elevationEdge2 == '1')
                {
                    tilemapElevationEdges2.SetTile(cell, elevatedEdge2);
                }
                else
                {
                    tilemapElevationEdges2.SetTile(cell, null);
                }

                char elevationHeight1 = mapData[i + (j * 50) + 15000];
                if (elevationHeight1 == '1')
                {
                    tilemapElevationHeight1.SetTile(cell, elevatedTile1);
                }
                else
                {
                    tilemapElevationHeight1.SetTile(cell, null);
                }

                char elevationHeight2 = mapData[i + (j * 50) + 17500];
                if (elevationHeight2 == '1')
                {
                    tilemapElevationHeight2.SetTile(cell, elevatedTile2);
                }
                else
                {
                    tilemapElevationHeight2.SetTile(cell, null);
                }

                char stairs = mapData[i + (j * 50) + 20000];
                if (stairs == '1')
                {
                    tilemapStairs.SetTile(cell, stairDirtTile);
                }
                else
                {
                    tilemapStairs.SetTile(cell, null);
                }

                // k is the same cell index used for the first tile layer. It keys mapDataObj,
                // cols, bloomLevel and the chest reward arrays.
                int k = i + j * 50;

                if (cols[k] == "0")
                {
                    mapDataObj[k] = null;
                }
                else
                {
                    bool skip = false;
                    // The z value scales with y, so objects higher on screen get a slightly larger
                    // z; this ties depth to row. Example: j=20 gives y=-0.5 and z=-0.0005.
                    Vector3 position = new Vector3(-2.4f + (0.1f * i), -2.5f + (0.1f * j), (-2.5f + (0.1f * j)) * .001f);
                    // These three objects already exist in the scene and are moved and switched on
                    // rather than instantiated. Each fills a fixed house slot (24, 30 and 28), and
                    // skip keeps them out of the decor list.
                    if (cols[k] == "Marketplace")
                    {
                        skip = true;
                        mapDataObj[k] = MarketplaceObj;
                        mapDataObj[k].transform.position = position;
                        mapDataObj[k].SetActive(true);
                        RefreshItemStands();
                        townsfolkHouseObj[24] = mapDataObj[k];
                    }
                    else if (cols[k] == "Town Square")
                    {
                        skip = true;
                        mapDataObj[k] = townSquareObj;
                        mapDataObj[k].transform.position = position;
                        mapDataObj[k].SetActive(true);
                        townsfolkHouseObj[30] = mapDataObj[k];
                    }
                    else if (cols[k] == "Air Balloon Platform")
                    {
                        skip = true;
                        mapDataObj[k] = airBalloonPlatformObj;
                        mapDataObj[k].transform.position = position;
                        mapDataObj[k].SetActive(true);
                        townsfolkHouseObj[28] = mapDataObj[k];
                    }
                    else
                    {
                        try
                        {
                            // After Instantiate the name is reset to the plain saved name. Without
                            // this, Unity's "(Clone)" suffix would be written back by
                            // ScanMapForObjects and the next Resources.Load would fail.
                            mapDataObj[k] = Instantiate(Resources.Load<GameObject>("Object/" + cols[k]), position, Quaternion.identity);
                            mapDataObj[k].name = cols[k];
                        }
                        catch (Exception ex)
                        {
                            // A name with no matching resource is logged and the load goes on, so
                            // one bad entry does not stop the rest of the map.
                            Debug.Log("Cannot spawn object: " + cols[k]);
                        }
                    }


                    if (mapDataObj[k] != null)
                    {
                        // The tag decides which per-kind array holds the object. Setting skip
                        // marks the object as already filed, so it is not added to the town decor
                        // list as well.
                        switch (mapDataObj[k].tag)
                        {
                            case "weed":
                                skip = true;
                                spawnedWeedObj[weedCount] = mapDataObj[k]; //Important
                                weedCount++;
                                break;
                            case "crop":
                                skip = true;
                                spawnedCropObj[cropCount] = mapDataObj[k];
                                cropCount++;
                                break;
                            case "tree":
                                {
                                    skip = true;
                                    // A bloomLevel of 99 for this cell makes the fruit tree bloom
                                    // at once. The cell index is passed so the tree can refer back
                                    // to its own bloomLevel entry.
                                    if (bloomLevel[k] == 99)
                                    {
                                        mapDataObj[k].SendMessage("Bloom", k);
                                    }
                                    spawnedFruitTreeObj[fruitTreeCount] = mapDataObj[k];
                                    fruitTreeCount++;
                                }
                                break;
                            case "house":
                            {
                                skip = true;
                                // The house number comes from the object name. It picks the
                                // townsfolkHouseObj slot and the indoor prefab, and it is sent to
                                // the object through SetHouseNum.
                                int houseNum = GetHouseNum(mapDataObj[k].name); //Set the number
                                townsfolkHouseObj[houseNum] = mapDataObj[k].gameObject;
                                mapDataObj[k].SendMessage("SetHouseNum", houseNum);
                                // Each indoor prefab is parked off the map at x = 10 + 5*houseNum,
                                // so house 3 sits at x = 25. It is then switched off until it is
                                // entered.
                                IndoorParentObj[houseNum] =
                                    Instantiate(Resources.Load<GameObject>("Indoor/" + GetIndoorName(houseNum)),
                                        new Vector3(10 + houseNum * 5, 0, 0), //Virtual Location
                                        Quaternion.identity); //First load only/ Only load once

                                IndoorParentObj[houseNum].SetActive(false);
                            }
                                break;
                            case "structure":
                            {
                                skip = true;
                                int houseNum = GetHouseNum(mapDataObj[k].name); //Set the number
                                townsfolkHouseObj[houseNum] = mapDataObj[k].gameObject;
                                mapDataObj[k].SendMessage("SetHouseNum", houseNum);
                                string name = GetIndoorName(houseNum);
                                // Structure 21 reuses the scene's museumIndoorObj instead of
                                // loading a prefab. Structure 26 gets no indoor object at all,
                                // which is why the SetActive call below also leaves 26 out.
                                if (houseNum == 21)
                                    IndoorParentObj[houseNum] = museumIndoorObj;
                                else if (houseNum != 26) //Gobby Statue
                                    IndoorParentObj[houseNum] =
                                        Instantiate(Resources.Load<GameObject>("Indoor/" + name),
                                            new Vector3(10 + houseNum * 5, 0, 0), Quaternion.identity);

                                // The lumber mill and smelter interiors are also kept in their own
                                // fields so other code can reach them without knowing their house
                                // numbers.
                                if (name == "Lumber Mill Indoor")
                                    lumberMillIndoorObj = IndoorParentObj[houseNum];
                                else if (name == "Smelter Indoor")
                                    smelterIndoorObj = IndoorParentObj[houseNum];

                                if (houseNum != 26)
                                    IndoorParentObj[houseNum].SetActive(false);
                            }
                                break;
                            case "wood":
                                skip = true;
                                // Wood objects get their cell index so they can read their own
                                // bloomLevel entry.
                                mapDataObj[k].SendMessage("SetBloomNumber", k);
                                spawnedTreeObj[woodCount] = mapDataObj[k];
                                woodCount++;
                                break;
                            case "ore":
                                skip = true;
                                spawnedOreObj[oreCount] = mapDataObj[k]; //Important
                                oreCount++;
                                break;
                        }

                        // A second check by exact name catches objects that the tag switch does
                        // not cover. The pasture, Mailbox and Quest Board cases do not set skip,
                        // so unless their tag already did, they also go into the decor list.
                        switch (mapDataObj[k].name) //For random names or specific objects that does not share the same tag or attributes
                        {
                            // Animal pastures take fixed house slots 32 to 35, which fall in the
                            // structure range counted by GetTotalStructures.
                            case "Chicken Pasture":
                                townsfolkHouseObj[32] = mapDataObj[k];
                                break;
                            case "Cow Pasture":
                                townsfolkHouseObj[33] = mapDataObj[k];
                                break;
                            case "Pig Pasture":
                                townsfolkHouseObj[34] = mapDataObj[k];
                                break;
                            case "Sheep Pasture":
                                townsfolkHouseObj[35] = mapDataObj[k];
                                break;
                            case "Quarry":
                                skip = true;
                                quarryObj = mapDataObj[k].gameObject;
                                break;
                            case "Fish":
                                skip = true;
                                spawnedFishObj[fishCount] = mapDataObj[k].gameObject; //Important
                                fishCount++;
                                break;
                            case "Bug":
                                skip = true;
                                spawnedBugObj[bugCount] = mapDataObj[k].gameObject; //Important
                                bugCount++;
                                break;
                            case "Mailbox":
                                mailboxObj = mapDataObj[k].gameObject;
                                break;
                            case "Quest Board":
                                questBoardObj = mapDataObj[k].gameObject;
                                // EnableQuestExcla runs once for each of the three quest slots
                                // flagged 1, so it can run up to three times on one load.
                                for (int l = 0; l < 3; l++)
                                {
                                    if (questNeedToActivate[l] == 1) //If want to enable Quest Board Excla
                                    {
                                        EnableQuestExcla();
                                    }
                                }

                                break;
                            case "Laura's Notebook":
                                skip = true;
                                lauraNotebookObj = mapDataObj[k].gameObject; //Important
                                break;
                            case "Meteorite":
                                skip = true;
                                spawnedMeteoriteObj[meteoriteCount] = mapDataObj[k]; //Important
                                meteoriteCount++;
                                break;
                        }

                        // Any spawned object that no case above claimed is treated as town decor.
                        if (!skip)
                        {
                            spawnedTownDecorObj[townDecorCount] = mapDataObj[k]; //Important
                            townDecorCount++;
                        }

                        // Every outdoor object is parented under mainTownObj, including the three
                        // reused scene objects.
                        mapDataObj[k].transform.SetParent(mainTownObj.transform);
                    }
                }
            }
        }

        // Crops are initialised in a second pass, after every cell has been placed. Each crop gets
        // a CropPackage with its cell's bloomLevel and its cell index.
        for (int k = 0; k < 2500; k++)
        {
            if (mapDataObj[k] != null && mapDataObj[k].tag == "crop")
            {
                mapDataObj[k].SendMessage("InitCrop", new CropPackage(bloomLevel[k], k));
            }
        }
        #endregion
        #region Indoor Map
        i = 0;
        j = 0;
        // 45600/4750 is exactly 9.6 and 500/5000 is 0.1. These are the x and y of the first indoor
        // cell of room 0.
        objStartX = 45600f / 4750f; // dont know why around 9.6f
        objStartY = 500f / 5000f;
        // The indoor data is 20 rooms, each 8 rows by 9 columns, so each room takes 72 entries.
        // ScanIndoorMapForObjects walks the same order to write the string back.
        for (int k = 0; k < 20; k++)//Vertical
        {
            j = 0;
            for (; j < 8; j++)//Horizontal
            {
                i = 0;
                for (; i < 9; i++)
                {
                    // Example: room k=2, row j=1, column i=4 gives u = 4 + 144 + 9 = 157. Its
                    // world position is (19.6 + 0.4, 0.2) = (20.0, 0.2).
                    int u = i + k * 72 + (j * 9);
                    Vector3 position = new Vector3(objStartX + (0.1f * i), objStartY + (0.1f * j), (objStartY + (0.1f * j)) * 0.001f);
                    if (cols2[u] == "0")
                    {
                        indoorMapDataObj[u] = null;
                    }
                    else
                    {
                        try
                        {
                            indoorMapDataObj[u] = Instantiate(Resources.Load<GameObject>("Object/" + cols2[u]), position, Quaternion.identity);
                            indoorMapDataObj[u].name = cols2[u];
                        }
                        catch (Exception ex)
                        {
                            Debug.Log("Cannot spawn object: " + cols2[u]);
                        }
                    }
                }
            }
            // Rooms sit 5 units apart on x, the same spacing used for the IndoorParentObj
            // placement above.
            objStartX += 5f;
        }
        #endregion
        #region Map Objects
        //And some other important stuff
        if (mailboxObj != null)
        {
            // The mailbox marker follows whether any mail is waiting. It is only touched if a
            // Mailbox was found on the map.
            if (mailList.Count > 0)
            {
                mailboxObj.SendMessage("EnableExcla");
            }
            else
            {
                mailboxObj.SendMessage("DisableExcla");
            }
        }

        // An x of -999 marks a townsfolk slot with no saved position. Slots that already hold a
        // spawned object are left alone, so a second load does not duplicate them.
        i = 1; //Avoid Generic
        for (; i < 20; i++)
        {
            if (townsfolkPositions[i].x != -999 && spawnedTownsfolkObj[i] == null)
            {
                // GetTownsfolkName supplies both the resource path and the object name, so the
                // name matches the prefab for later lookups.
                spawnedTownsfolkObj[i] = Instantiate(Resources.Load<GameObject>("Object/" + GetTownsfolkName(i)), new Vector3(townsfolkPositions[i].x, townsfolkPositions[i].y, (townsfolkPositions[i].y) * .001f), Quaternion.identity);
                spawnedTownsfolkObj[i].name = GetTownsfolkName(i);
                spawnedTownsfolkObj[i].transform.SetParent(mainTownObj.transform);
                // Townsfolk 10 is parented under delucaObj unless its level is exactly 4 or at
                // least 8. Example: level 5 gives 5 != 4 and 5 < 8, so it goes under delucaObj.
                if (i == 10 && townsfolkLevel[10] != 4 && townsfolkLevel[10] < 8)
                {
                    spawnedTownsfolkObj[i].transform.SetParent(delucaObj.transform); //Hide Mel
                }
                // Townsfolk 11 stays under delucaObj until its level reaches 17.
                if (i == 11 && townsfolkLevel[11] < 17)
                {
                    spawnedTownsfolkObj[i].transform.SetParent(delucaObj.transform); //Hide Max
                }
               
            }
        }

        EnableFarmAnimals(); //Need to restock

        // Each gobby slot with a saved position spawns one of three prefabs, picked by gobbyIds
        // values 0, 1 or 2.
        for (i = 0; i < 20; i++)
        {
            if (gobbyPositions[i].x != -999)
            {
                if (gobbyIds[i] == 0)
                {
                    spawnedGobbyObj[i] = Instantiate(Resources.Load<GameObject>("Object/Gobby"), new Vector3(gobbyPositions[i].x, gobbyPositions[i].y, (gobbyPositions[i].y) * .001f), Quaternion.identity); //Gobby is already a chore, so have to spawned particularly
                }
                else if (gobbyIds[i] == 1)
                {
                    spawnedGobbyObj[i] = Instantiate(Resources.Load<GameObject>("Object/Gobby Traveler"), new Vector3(gobbyPositions[i].x, gobbyPositions[i].y, (gobbyPositions[i].y) * .001f), Quaternion.identity);
                }
                else if (gobbyIds[i] == 2)
                {
                    spawnedGobbyObj[i] = Instantiate(Resources.Load<GameObject>("Object/Gobby Merchant"), new Vector3(gobbyPositions[i].x, gobbyPositions[i].y, (gobbyPositions[i].y) * .001f), Quaternion.identity);
                }

                // The object name is the slot index as a string. Example: slot 7 is named "7", so
                // code holding only the object can find its slot.
                spawnedGobbyObj[i].name = "" + i;
                spawnedGobbyObj[i].transform.SetParent(mainTownObj.transform);
            }
        }

        // Fish positions with x of 0 are treated as empty and skipped. fishCount is reset and
        // reused to pack the spawned fish into the front of spawnedDelucaFishObj, under delucaObj.
        if (spawnedDelucaFishPos != null)
        {
            fishCount = 0;
            for (i = 0; i < 9; i++)
            {
                if (spawnedDelucaFishPos[i].x != 0)
                {
                    spawnedDelucaFishObj[fishCount] = Instantiate(fishObj, spawnedDelucaFishPos[i], Quaternion.identity);
                    spawnedDelucaFishObj[fishCount].name = "Fish";
                    spawnedDelucaFishObj[fishCount].transform.SetParent(delucaObj.transform);
                    fishCount++;
                }
            }
        }

        #endregion
        
    }

    /// <summary>
    /// Counts filled house slots 0 to 19 in townsfolkHouseObj. GetTotalStructures counts slots 20
    /// to 39 the same way.
    /// </summary>
    private int GetTotalHouses() //Get total number of houses and structures
    {
        int hold = 0;
        for (int i = 0; i < 20; i++) //0 - 19
        {
            if (townsfolkHouseObj[i] != null)
            {
                hold++;
            }
        }

        return hold;
    }

    private int GetTotalStructures()
    {
        int hold = 0;
        for (int i = 20; i < 40; i++) //20 - 39
        {
            if (townsfolkHouseObj[i] != null)
            {
                hold++;
            }
        }

        return hold; //For Animal Structure
    }

    /// <summary>
    /// Returns [filled count, index of the first empty slot] over 30 ore slots; the index is -1
    /// when all slots are full. Example: slots 0 and 1 filled and slot 2 empty gives [n, 2]. The
    /// other GetTotal array helpers work the same way with their own slot counts.
    /// </summary>
    private int[] GetTotalOres()
    {
        int hold = 0;
        int firstNull = -1;
        for (int i = 0; i < 30; i++) //0 - 29
        {
            if (spawnedOreObj[i] != null)
            {
                hold++;
            }
            else
            {
                if (firstNull == -1)
                {
                    firstNull = i;
                }
            }
        }

        return new[] {hold, firstNull};
    }

    /// <summary>
    /// Scans 30 wood-tree slots and returns the same [count, first empty or -1] pair.
    /// </summary>
    private int[] GetTotalTrees()
    {
        int hold = 0;
        int firstNull = -1;
        for (int i = 0; i < 30; i++) //0 - 29
        {
            if (spawnedTreeObj[i] != null)
            {
                hold++;
            }
            else
            {
                if (firstNull == -1)
                {
                    firstNull = i;
                }
            }
        }

        return new[] {hold, firstNull};
    }

    /// <summary>
    /// Scans 30 weed slots and returns the same [count, first empty or -1] pair.
    /// </summary>
    private int[] GetTotalWeeds()
    {
        int hold = 0;
        int firstNull = -1;
        for (int i = 0; i < 30; i++) //0 - 29
        {
            if (spawnedWeedObj[i] != null)
            {
                hold++;
            }
            else
            {
                if (firstNull == -1)
                {
                    firstNull = i;
                }
            }
        }

        return new[] {hold, firstNull};
    }

    /// <summary>
    /// Scans 20 meteorite slots and returns the same [count, first empty or -1] pair.
    /// </summary>
    private int[] GetTotalMeteorites()
    {
        int hold = 0;
        int firstNull = -1;
        for (int i = 0; i < 20; i++) //0 - 19
        {
            if (spawnedMeteoriteObj[i] != null)
            {
                hold++;
            }
            else
            {
                if (firstNull == -1)
                {
                    firstNull = i;
                }
            }
        }

        return new[] {hold, firstNull};
    }

    /// <summary>
    /// Scans 24 fruit-tree slots and returns the same [count, first empty or -1] pair.
    /// </summary>
    private int[] GetTotalFruitTrees()
    {
        int hold = 0;
        int firstNull = -1;
        for (int i = 0; i < 24; i++) //0 - 23
        {
            if (spawnedFruitTreeObj[i] != null)
            {
                hold++;
            }
            else
            {
                if (firstNull == -1)
                {
                    firstNull = i;
                }
            }
        }

        return new[] {hold, firstNull};
    }

    /// <summary>
    /// Scans 24 crop slots and returns the same [count, first empty or -1] pair.
    /// </summary>
    private int[] GetTotalCrops()
    {
        int hold = 0;
        int firstNull = -1;
        for (int i = 0; i < 24; i++) //0 - 23
        {
            if (spawnedCropObj[i] != null)
            {
                hold++;
            }
            else
            {
                if (firstNull == -1)
                {
                    firstNull = i;
                }
            }
        }

        return new[] {hold, firstNull};
    }

    /// <summary>
    /// Scans 60 town decor slots and returns the same [count, first empty or -1] pair.
    /// </summary>
    private int[] GetTotalTownDecor()
    {
        int hold = 0;
        int firstNull = -1;
        for (int i = 0; i < 60; i++) //0 - 59
        {
            if (spawnedTownDecorObj[i] != null)
            {
                hold++;
            }
            else
            {
                if (firstNull == -1)
                {
                    firstNull = i;
                }
            }
        }

        return new[] {hold, firstNull};
    }

    /// <summary>
    /// Clears all nine tilemaps over the 50x50 outdoor grid, using the same cell lookup as LoadMap.
    /// Objects are not touched.
    /// </summary>
    private void WipeMap()
    {
        int i = 0, j = 0;
        float objStartX = -2.4f, objStartY = -2.5f; //some start of x and y
        j = 0;
        for (; j < 50; j++) // 1n mapW ver
        {
            i = 0;
            for (; i < 50; i++)
            {
                Vector3Int cell =
                    tilemapElevationEdges1.WorldToCell(new Vector3(objStartX + i * .1f, objStartY + j * .1f, 0f) -
                                                       new Vector3(0, .05f, 0));
                tilemapFence.SetTile(cell, null);
                tilemapWater.SetTile(cell, null);
                tilemapFlooring.SetTile(cell, null);
                tilemapTilledSoil.SetTile(cell, null);
                tilemapElevationEdges1.SetTile(cell, null);
                tilemapElevationEdges2.SetTile(cell, null);
                tilemapElevationHeight1.SetTile(cell, null);
                tilemapElevationHeight2.SetTile(cell, null);
                tilemapStairs.SetTile(cell, null);
            }
        }
    }

    /// <summary>
    /// Writes the indoor object string that LoadMap reads, in the same room, row, column order. It
    /// also refreshes indoorMapDataObj with the objects it finds.
    /// </summary>
    private string ScanIndoorMapForObjects()
    {
        int i = 0, j = 0;
        float objStartX = 45600f / 4750f; // dont know why around 9.6f
        float objStartY = 500f / 5000f;
        string cols = string.Empty;

        for (int k = 0; k < 20; k++)//Vertical
        {
            j = 0;
            for (; j < 8; j++)//Horizontal
            {
                i = 0;
                for (; i < 9; i++)
                {
                    Vector2 rayOrigin = new Vector2(objStartX + (0.1f * i), objStartY + (0.1f * j) - 0.05f);
                    // A zero direction and zero distance make this a point test at the cell,
                    // limited to layer 10. Only an active collider covering that point counts as a
                    // hit.
                    RaycastHit2D checkForObject = Physics2D.Raycast(rayOrigin, Vector2.zero, 0f, (1 << 10)); //Layer 10
                    int w = i + (k * 72) + (j * 9);
                    if (checkForObject)
                    {
                        // Every entry, including "0", is followed by '/', so the string ends with
                        // a slash. The stored name is the one LoadMap set, which is also the
                        // resource path.
                        cols += checkForObject.transform.gameObject.name + "/";//Read name
                        indoorMapDataObj[w] = checkForObject.transform.gameObject;
                        // Switching the hit object off takes it out of later raycasts. An object
                        // covering several cells is therefore recorded only at the first cell
                        // reached in scan order, and the rest read "0".
                        indoorMapDataObj[w].SetActive(false);
                    }
                    else
                    {
                        cols += "0" + "/";
                        indoorMapDataObj[w] = null;
                    }
                }
            }
            objStartX += 5f;
        }


        // A second pass switches the recorded objects back on once the whole scan is done.
        for (int k = 0; k < 20; k++)//Vertical
        {
            j = 0;
            for (; j < 8; j++)//Horizontal
            {
                i = 0;
                for (; i < 9; i++)
                {
                    int v = i + (k * 72) + (j * 9);
                    if (indoorMapDataObj[v] != null)
                    {
                        indoorMapDataObj[v].SetActive(true);
                    }
                }
            }
        }
        return cols;
    }

    /// <summary>
    /// Writes the outdoor object string that LoadMap reads back, raycasting layers 10, 13 and 25 at
    /// each cell. It also rebuilds mapDataObj and adjusts bloomLevel and the chest rewards as it
    /// goes.
    /// </summary>
    private string ScanMapForObjects()
    {
        int i = 0, j = 0;
        float objStartX = -2.4f, objStartY = -2.5f; //some start of x and y
        string cols = string.Empty;

        j = 0;
        for (; j < 50; j++) // 1n mapW ver
        {
            i = 0;
            for (; i < 50; i++)
            {
                Vector2 rayOrigin = new Vector2(objStartX + (0.1f * i), objStartY + (0.1f * j) - 0.05f);
                RaycastHit2D checkForObject = Physics2D.Raycast(rayOrigin, Vector2.zero, 0f, ((1 << 10) | (1 << 13) | (1 << 25)));
                int k = i + (j * 50);
                if (checkForObject)
                {
                    cols += checkForObject.transform.gameObject.name + "/";//Read name
                    mapDataObj[k] = checkForObject.transform.gameObject;
                    // As in the indoor scan, the object is switched off so a large object is saved
                    // once, at its first cell in scan order, and not at every cell it covers.
                    mapDataObj[k].SetActive(false);
                    if (mapDataObj[k].tag == "tree" || mapDataObj[k].tag == "wood")
                    {
                        // A tree or wood cell with bloomLevel 0 is saved as 3.
                        if (bloomLevel[k] == 0)
                        {
                            bloomLevel[k] = 3; //By default, if the tree only got born, the second bloom must take place to surpass level 2. For now, let's fastforward that.
                        }
                    }
                    else if (mapDataObj[k].name == "Chest" && cutsceneLevel[0] == 0 ) //Cutscene 1
                    {
                        // Only while cutsceneLevel[0] is 0 does each Chest get a starting reward
                        // chosen by startingChestCounter, stored by cell index.
                        // startingChestCounter is not changed here.
                        ChestReward cr = GetStartingChest(startingChestCounter);
                        chestRewardID[k] = cr.id;
                        chestRewardQ[k] = cr.q;
                    }
                    
                }
                else
                {
                    cols += "0" + "/";
                    mapDataObj[k] = null;
                }
            }
        }

        // All recorded objects are switched back on after the full scan.
        j = 0;
        for (; j < 50; j++) // 1n mapW ver
        {
            i = 0;
            for (; i < 50; i++)
            {
                int k = i + (j * 50);
                if (mapDataObj[k] != null)
                {
                    mapDataObj[k].SetActive(true);
                }
            }
        }
        return cols;
    }

    /// <summary>
    /// Tears down the outdoor objects and every interior. Objects on layer 25 are switched off or
    /// released rather than destroyed, and the museum interior is kept.
    /// </summary>
    private void DestroyMapObjects()
    {
        int i = 0, j = 0;
        float objStartX = -2.4f, objStartY = -2.5f; //some start of x and y
        j = 0;
        for (; j < 50; j++) // 7n mapW ver ry
        {
            i = 0;
            for (; i < 50; i++)
            {
                Vector2 rayOrigin = new Vector2(objStartX + (0.1f * i), objStartY + (0.1f * j) - 0.05f);

                // First sweep: a point raycast per outdoor cell on layers 10 and 25.
                RaycastHit2D checkForObject = Physics2D.Raycast(rayOrigin, Vector2.zero, 0f, (1 << 10) | (1 << 25)); //Check for Object Level Map
                if (checkForObject)
                {
                    // Objects tagged "stand" are left in place by this sweep.
                    if (checkForObject.transform.gameObject.tag == "stand") //Animation can destroy
                    {
                    }
                    else if (checkForObject.transform.gameObject.layer == 25)
                    {
                        // Layer 25 objects are only switched off so they can be placed again on
                        // the next load.
                        checkForObject.transform.gameObject.SetActive(false);
                    }
                    else
                    {
                        Destroy(checkForObject.transform.gameObject);
                    }
                }
            }
        }

        // Second pass over mapDataObj. The three reused scene objects are switched off through
        // their own fields, and the rest of layer 25 is only dropped from the array.
        for (i = 0; i < 2500; i++)
        {
            if (mapDataObj[i])
            {
                if (mapDataObj[i].layer == 25) 
                {
                    if (mapDataObj[i].name == "Marketplace")
                    {
                        MarketplaceObj.SetActive(false);
                    }
                    else if (mapDataObj[i].name == "Town Square")
                    {
                        townSquareObj.SetActive(false);
                    }
                    else if (mapDataObj[i].name == "Air Balloon Platform")
                    {
                        airBalloonPlatformObj.SetActive(false);
                    }

                    mapDataObj[i] = null; //Avoiding being stuck
                }
                else
                {
                    // Non-layer-25 entries are destroyed here as well.
                    Destroy(mapDataObj[i]);
                }
            }
        }

        i = 0;
        j = 0;
        // The interior sweep uses its own grid: x starts at 9.2 and y at -0.3. It covers 40 blocks
        // of 15x15 cells, 10 units apart.
        objStartX = 46000f / 5000f;
        objStartY = -1500f / 5000f;

        // Interiors are switched on first because raycasts do not hit inactive objects, and the
        // sweep below needs to find their contents.
        for (int k = 0; k < 40; k++)
        {
            if (IndoorParentObj[k] != null)
            {
                IndoorParentObj[k].SetActive(true);
            }
        }

        for (int k = 0; k < 40; k++)//Vertical
        {
            j = 0;
            for (; j < 15; j++)//Horizontal
            {
                i = 0;
                for (; i < 15; i++)
                {
                    Vector2 rayOrigin = new Vector2(objStartX + (0.1f * i), objStartY + (0.1f * j) - 0.05f);
                    // Anything on layers 9, 10, 13 or 25 inside an interior block is destroyed,
                    // with no special case for layer 25 here.
                    RaycastHit2D checkForObject = Physics2D.Raycast(rayOrigin, Vector2.zero, 0f, ((1 << 9) | (1 << 10) | (1 << 13) | (1 << 25)));
                    if (checkForObject)
                    {
                        Destroy(checkForObject.transform.gameObject);
                    }
                }
            }
            objStartX += 10f;
        }

        // Any indoor object still referenced in the first 13500 slots is destroyed as well.
        for (int v = 0; v < 13500; v++)
        {
            if (indoorMapDataObj[v])
            {
                Destroy(indoorMapDataObj[v]);
            }
        }
        
        // Every interior parent is destroyed except slot 21, the museum. That one is a scene
        // object, so it is only switched off and can be reused by LoadMap.
        for (int k = 0; k < 40; k++)
        {
            if (k == 21 && IndoorParentObj[k] != null) //Museum Indoor
            {
                IndoorParentObj[k].SetActive(false);
            }
            else
            {
                Destroy(IndoorParentObj[k]);
            }
        }
    }

    /// <summary>
    /// Starts the chest-closing sequence for object g. c is the chest's cell index, and -1 means
    /// there is no reward slot to clear.
    /// </summary>
    private void DestroyChest(GameObject g, int c)
    {
        // destroyingChest blocks a second call until DestroyChest2 resets it 0.2 seconds later, so
        // repeated calls in that window do nothing.
        if (!destroyingChest)
        {
            destroyingChest = true;
            g.SendMessage("DestroyChest");
            if (c != -1)
            {
                // Setting the reward id to 0 for that cell keeps the chest from granting its
                // reward again.
                chestRewardID[c] = 0;
            }

            StartCoroutine(DestroyChest2());
        }
    }

    /// <summary>
    /// After a 0.2 second wait, clears the chest and interaction flags and switches the player's
    /// three sprite animators back on. AdjacentElevationCheck then runs with the player free to
    /// move again.
    /// </summary>
    private IEnumerator DestroyChest2()
    {
        yield return new WaitForSeconds(.2f);
        openingChest = false;
        destroyingChest = false;
        skinSpriteObj.GetComponent<Animator>().enabled = true;
        hairSpriteObj.GetComponent<Animator>().enabled = true;
        outfitSpriteObj.GetComponent<Animator>().enabled = true;
        interacting = false;
        AdjacentElevationCheck();
    }

    /// <summary>
    /// Maps a townsfolk id to the name used as both resource path and object name. Ids 14 and 15
    /// and any id without a case return an empty string.
    /// </summary>
    private string GetTownsfolkName(int id)
    {
        string hold = string.Empty;
        switch (id)
        {
            case 1:
                hold = "Willow";
                break;
            case 2:
                hold = "Dalton";
                break;
            case 3:
                hold = "Dudley";
                break;
            case 4:
                hold = "Laura";
                break;
            case 5:
                hold = "Bubsy";
                break;
            case 6:
                hold = "Ash";
                break;
            case 7:
                hold = "Lilith";
                break;
            case 8:
                hold = "Zana";
                break;
            case 9:
                hold = "Terric";
                break;
            case 10:
                hold = "Mel";
                break;
            case 11:
                hold = "Maximilian";
                break;
            case 12:
                hold = "Iris";
                break;
            case 13:
                hold = "Stranger";
                break;
            case 14:
                hold = string.Empty; //OG Gobby
                break;
            case 15:
                hold = string.Empty; //OG Gobby Traveler
                break;
            case 24:
                hold = "Gobby";
                break;
            case 25:
                hold = "Gobby Traveler";
                break;
            case 26:
                hold = "Gobby Merchant";
                break;
            case 27:
                hold = "Mayor Wadsworth";
                break;
            case 28:
                hold = "Hamilton";
                break;
            case 29:
                hold = "Archmage Fiona";
                break;
            case 30:
                hold = "Toad";
                break;
            case 31:
                hold = "Olivia";
                break;
            case 32:
                hold = "Freddy";
                break;
            case 33:
                hold = "Harold Pockets";
                break;
            case 34:
                hold = "Beeford";
                break;
            case 35:
                hold = "Corvus";
                break;
        }

        return hold;
    }

    /// <summary>
    /// Returns the Chinese description text for ids 1 to 13. Ids 24 to 34 return their display name
    /// instead, and any other id returns an empty string.
    /// </summary>
    private string GetTownsfolkDesc(int id)
    {
        string hold = string.Empty;
        switch (id)
        {
            case 1:
                hold = "薇洛是个有着雄心壮志的女孩，她喜欢建造东西和设计新的蓝图。她相信幸福来自于帮助别人。";
                break;
            case 2:
                hold = "道顿有冒险精神，喜欢讲笑话，即使他记不得那些笑点。他认为有好朋友是幸福的关键。";
                break;
            case 3:
                hold = "杜德利是个好人，他想帮助重建索伦。他是一位精明的渔夫和伟大的农民。他相信人们可以从生活中的小事中找到幸福。";
                break;
            case 4:
                hold = "劳拉是个勤奋好学的女孩，她把知识看得比什么都重要。她相信快乐来自学习新的和令人振奋的东西。";
                break;
            case 5:
                hold = "巴布西是一位有抱负的厨师，喜欢时尚。他能快速地对别人进行评价，他认为自己什么都知道。对他来说，幸福就是认识到自己的美丽并为之自豪。";
                break;
            case 6:
                hold = "艾许是一位辛勤工作的魔尘矿工，他也十分喜爱动物。他想要去探索索伦所有的地方，他相信幸福来自于发现未知。";
                break;
            case 7:
                hold = "莉莉丝是一位野心勃勃的法师，她无法控制自己的魔法。尽管她很努力，结果总是弊大于利。她认为只有追随梦想才会幸福。";
                break;
            case 8:
                hold = "查娜是半兽人。在被赶出部落后，她想找一个可以称之为家的地方。她认为幸福就是找到能够接受真实的你的人。";
                break;
            case 9:
                hold = "泰里克曾经是一位骄傲的骑士，由于怪物稀少他失去了他的工作。他正在努力寻找一个新的目标，并相信忠于自己的职责是找到幸福的关键。";
                break;
            case 10:
                hold = "梅尔是一个有创意的女孩，她想开一家索伦最大的装饰店。尽管经历了失败，她仍在不断努力。她在与别人分享自己的创作中寻找快乐。";
                break;
            case 11:
                hold = "马克西米兰是一位魔兽塔罗牌玩家，他也喜欢写诗。他喜欢竞争，并相信快乐来自于把自己喜欢的事情做到最好。";
                break;
            case 12:
                hold = "伊利斯是一位女王，她放弃了皇室生活，去寻找一种更简单的生活。她喜欢自己满手泥土的样子，喜欢学习新东西。幸福对她来说是过着简单的生活，没有沉重的负担。";
                break;
            case 13:
                hold = "黑暗想要揭开他过去的秘密，但更重要的是，帮助那些他伤害过的人。对他来说，幸福就是弥补过去的错误，与他人建立信任。";
                break;
            case 14:
                hold = string.Empty; //OG Gobby
                break;
            case 15:
                hold = string.Empty; //OG Gobby Traveler
                break;
            case 24:
                hold = "Gobby";
                break;
            case 25:
                hold = "Gobby Traveler";
                break;
            case 26:
                hold = "Gobby Merchant";
                break;
            case 27:
                hold = "Mayor Wadsworth";
                break;
            case 28:
                hold = "Hamilton";
                break;
            case 29:
                hold = "Archmage Fiona";
                break;
            case 30:
                hold = "Toad";
                break;
            case 31:
                hold = "Olivia";
                break;
            case 32:
                hold = "Freddy";
                break;
            case 33:
                hold = "Harold Pockets";
                break;
            case 34:
                hold = "Beeford";
                break;
        }

        return hold;
    }
}
