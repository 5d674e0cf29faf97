/*
 * Builds a random cavern on a grid and handles several town, menu and player-state routines.
 * GenerateCavern clears the old cavern and then grows a connected set of cells outward from (0,0).
 * It spawns one chunk prefab per cell, probes the chunk corners with point raycasts on layer 19 to
 * place edge decorations, tells each chunk which neighbours are open, and scatters weighted random
 * objects. CavernMap, CavernNodeList, spawnedCavernChunkObj and CavernNodeIdList share one cell
 * indexing, so these steps must run in that order. The remaining methods toggle edit mode and
 * menus, run knockout and exhaust sequences, spawn meteorites and weeds, and search outward in
 * growing squares for a free point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
 
public partial class GameScript : MonoBehaviour {

    /// <summary>
    /// Starts at a random direction (0 is y-1, 1 is x-1, 2 is y+1, 3 is x+1) and tries all four,
    /// wrapping from 3 back to 0. It returns the first in-grid neighbour whose forestMap value is
    /// 0, or (-1,-1) when all four are blocked or off the grid. Example: a start roll of 2 at (0,0)
    /// with an empty (0,1) gives (0,1) on the first try.
    /// </summary>
    private Vector2 GetOpenNodeAroundForestNode(Vector2 n) {
        int nextNodeNum = UnityEngine.Random.Range(0, 4);
        Vector2 newNode = new Vector2(-1f, -1f);
        for (int i = 0; i < 4; i++) {
            if (nextNodeNum == 0) {
                if (n.y != 0f) {
                    if (forestMap[(int)n.x, (int)n.y - 1] == 0) {
                        newNode = new Vector2(n.x, n.y - 1);
                        break;
                    }
                }
            } else
            if (nextNodeNum == 1) {
                if (n.x != 0f) {
                    if (forestMap[(int)n.x - 1, (int)n.y] == 0) {
                        newNode = new Vector2(n.x - 1, n.y);
                        break;
                    }
                }
            } else
            if (nextNodeNum == 2) {
                if (n.y != (forestHeight - 1)) {
                    if (forestMap[(int)n.x, (int)n.y + 1] == 0) {
                        newNode = new Vector2(n.x, n.y + 1);
                        break;
                    }
                }
            } else
            if (n.x != (forestWidth - 1)) {
                if (forestMap[(int)n.x + 1, (int)n.y] == 0) {
                    newNode = new Vector2(n.x + 1, n.y);
                    break;
                }
            }
            nextNodeNum++;
            if (nextNodeNum == 4) {
                nextNodeNum = 0;
            }
        }
        return newNode;
    }

    /// <summary>
    /// Order matters: edge nodes raycast against the chunks spawned just before them, and walls
    /// index spawnedCavernChunkObj by CavernNodeList position.
    /// </summary>
    void GenerateCavern() {
        DeleteCavern();
        // A fresh array is all zeros, so every cell starts open to the neighbour search.
        CavernMap = new int[CavernWidth, CavernHeight];
        SpawnCavernChunks();
        SpawnCavernEdgeNodes();
        SpawnCavernWalls();
        SpawnCavernExtras();
    }

    /// <summary>
    /// Grows the cell list and spawns the chunk objects. It also picks at most one event chunk and
    /// records the prefab id of each cell.
    /// </summary>
    void SpawnCavernChunks() {
        noWompers = false;
        if (CavernNodeIdList != null) {
            CavernNodeIdList.Clear();
        } else {
            CavernNodeIdList = new List<int>();
        }
        Vector2 startNode = new Vector2(0f, 0f);
        // Cell (0,0) is always the first cell and is marked 1 so neighbour searches treat it as
        // taken.
        CavernMap[(int)startNode.x, (int)startNode.y] = 1;
        // The start cell plus maxCavernChunks-1 growth attempts can add at most maxCavernChunks
        // cells, so the list never outgrows this array.
        spawnedCavernChunkObj = new GameObject[maxCavernChunks];
        CavernNodeList = new List<Vector2>();
        CavernNodeList.Add(startNode);
        CavernEventChunk = -1;
        // Each pass is one growth attempt. A pass whose chosen cell has no free neighbour adds
        // nothing, so the final count can fall below maxCavernChunks.
        for (int i = 1; i < maxCavernChunks; i++) {
            int node_int = 0;
            // One roll in three branches from a random existing cell; otherwise the newest cell is
            // extended, which mostly gives long winding runs with side branches.
            if (UnityEngine.Random.Range(0, 3) == 0) {
                node_int = UnityEngine.Random.Range(0, CavernNodeList.Count);
            } else {
                node_int = CavernNodeList.Count - 1;
            }

            Vector2 nextNode = GetOpenNodeAroundCavernNode(CavernNodeList[node_int]);
            // An x of -1 is the no-open-neighbour result from GetOpenNodeAroundCavernNode.
            if (nextNode.x != -1) {
                CavernNodeList.Add(nextNode);
                CavernMap[(int)nextNode.x, (int)nextNode.y] = 1;
            }
        }

        for (int i = 0; i < CavernNodeList.Count; i++) {

            // Cells are 0.9 world units apart, and z is y*0.0009 so higher cells sit slightly
            // further back. Example: cell (2,3) spawns at (1.8, 2.7, 0.0027).
            spawnedCavernChunkObj[i] = Instantiate(Resources.Load<GameObject>("Cavern Chunk Base"), new Vector3(CavernNodeList[i].x * 0.9f, CavernNodeList[i].y * 0.9f, CavernNodeList[i].y * 0.9f * 0.001f), Quaternion.identity);
            spawnedCavernChunkObj[i].transform.SetParent(CavernParentObj.transform);
            spawnedCavernChunkObj[i].name = "Chunk " + i;

            int chunk_id = 0;

            // npc is the event chance out of 20: 1/20 normally, or 3/20 once the upgrade level
            // from structureUpgradeEXP[51] reaches 6.
            int npc = 1;
            int[] info = GetUpgradeLevelAndRemainder(structureUpgradeEXP[51]);
            if (info[0] >= 6) {
                npc = 3;
            }
            // Requiring CavernEventChunk == -1 lets only the first successful roll become the
            // event chunk.
            if (UnityEngine.Random.Range(0, 20) < npc && CavernEventChunk == -1) {
                CavernEventChunk = i;
                // The integer Random.Range excludes its max, so this always yields 100. The
                // cutscene check below then switches it to 101 when cutsceneLevel[10] is 1.
                chunk_id = UnityEngine.Random.Range(100, 101);
                if (cutsceneLevel[10] == 1 && chunk_id == 100) {
                    chunk_id = 101;
                }
            } else {
                // Ordinary cells use chunk prefabs 0 to 4.
                chunk_id = UnityEngine.Random.Range(0, 5);
            }
            if (chunk_id == 100) {
                // GetCavernExtraObjName reads this flag and replaces wompers with dust spires.
                noWompers = true;
            }
            // Entry i here belongs to CavernNodeList[i] and spawnedCavernChunkObj[i].
            CavernNodeIdList.Add(chunk_id);
            GameObject spawnedChunk = Instantiate(Resources.Load<GameObject>("Cavern Chunks/Cavern Chunk " + chunk_id), spawnedCavernChunkObj[i].transform.position, Quaternion.identity);
            spawnedChunk.transform.SetParent(spawnedCavernChunkObj[i].transform);
        }
    }

    /// <summary>
    /// Expects at least five objects: element 0 goes to sceneAshObj and elements 1 to 4 fill
    /// sceneWomperObj in order.
    /// </summary>
    void SetAshCutsceneObj(GameObject[] g) {
        sceneAshObj = g[0];
        sceneWomperObj[0] = g[1];
        sceneWomperObj[1] = g[2];
        sceneWomperObj[2] = g[3];
        sceneWomperObj[3] = g[4];
    }

    /// <summary>
    /// Walks every grid point, including one extra row and column past the cavern. At each point it
    /// samples four corners at ±0.4 in the order bottom-left, top-left, top-right, bottom-right.
    /// Each sample is a zero-length raycast, which reports a layer-19 collider covering that point,
    /// and the results build a four-character pattern such as "1100".
    /// </summary>
    void SpawnCavernEdgeNodes() {
        for (int i = 0; i < CavernHeight + 2; i++) {
            for (int j = 0; j < CavernWidth + 2; j++) {
                string info = string.Empty;
                Vector2 corner = new Vector2(j * 0.9f - 0.4f, i * 0.9f - 0.4f);
                RaycastHit2D hit = Physics2D.Raycast(corner, Vector2.zero, 0f, (1 << 19));
                if (hit) {
                    info += "1";
                } else {
                    info += "0";
                }
                corner = new Vector2(j * 0.9f - 0.4f, i * 0.9f + 0.4f);
                hit = Physics2D.Raycast(corner, Vector2.zero, 0f, (1 << 19));
                if (hit) {
                    info += "1";
                } else {
                    info += "0";
                }
                corner = new Vector2(j * 0.9f + 0.4f, i * 0.9f + 0.4f);
                hit = Physics2D.Raycast(corner, Vector2.zero, 0f, (1 << 19));
                if (hit) {
                    info += "1";
                } else {
                    info += "0";
                }
                corner = new Vector2(j * 0.9f + 0.4f, i * 0.9f - 0.4f);
                hit = Physics2D.Raycast(corner, Vector2.zero, 0f, (1 << 19));
                if (hit) {
                    info += "1";
                } else {
                    info += "0";
                }
                // "0000" means no chunk touches this point, so nothing is placed.
                if (info != "0000") {
                    // A fully surrounded point gets a node only half the time; every other
                    // non-empty pattern always gets one.
                    if (info == "1111") {
                        if (UnityEngine.Random.Range(0, 2) == 0) {
                            GameObject g = Instantiate(Resources.Load<GameObject>("CavernEdgeNode"), new Vector3(j * 0.9f, i * 0.9f, (i * 0.9f) * 0.001f), Quaternion.identity);
                            // All fifteen non-empty patterns have a mapping in
                            // GetCavernSpriteIndex, so -99 cannot reach the array index from this
                            // method.
                            int inf = GetCavernSpriteIndex(info);
                            g.SendMessage("SetSprite", CavernEdgeNodeSprites[inf]);
                            g.transform.SetParent(CavernParentObj.transform);
                        }
                    } else {
                        GameObject g = Instantiate(Resources.Load<GameObject>("CavernEdgeNode"), new Vector3(j * 0.9f, i * 0.9f, (i * 0.9f) * 0.001f), Quaternion.identity);
                        int inf = GetCavernSpriteIndex(info);
                        g.SendMessage("SetSprite", CavernEdgeNodeSprites[inf]);
                        g.transform.SetParent(CavernParentObj.transform);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Patterns with three or four corners filled, and the two diagonal pairs, share sprite 0. The
    /// four side-by-side pairs map to 1 to 4 and the four single corners map to 5 to 8. Any other
    /// string, including "0000", returns -99.
    /// </summary>
    private int GetCavernSpriteIndex(string info) {
        
        if(info == "1111" || info == "1110" || info == "1101" || info == "1011" || info == "0111" || info == "0101" || info == "1010") {
            return 0;
        } else
        if(info == "1001") {
            return 1;
        } else
        if(info == "0110") {
            return 2;
        } else
        if(info == "1100") {
            return 3;
        } else
        if(info == "0011") {
            return 4;
        } else
        if(info == "1000") {
            return 5;
        } else
        if(info == "0100") {
            return 6;
        } else
        if(info == "0010") {
            return 7;
        } else
        if(info == "0001") {
            return 8;
        }
        return -99;
    }

    /// <summary>
    /// Builds a flag array per cell: [0] y-1, [1] x-1, [2] y+1, [3] x+1, each set to 1 when that
    /// neighbour is also a cavern cell. Sides at the grid edge stay 0. Example: cell (1,0) with
    /// (0,0) and (1,1) filled sends [0,1,1,0].
    /// </summary>
    void SpawnCavernWalls() {
        for (int i = 0; i < CavernNodeList.Count; i++) {
            int[] insert = new int[4];
            int xPos = (int)CavernNodeList[i].x;
            int yPos = (int)CavernNodeList[i].y;
            //top check
            if (yPos == 0) {
               
            } else {
                if (CavernMap[xPos, yPos - 1] == 1) {
                    insert[0] = 1;
                }
            }
            //left check
            if (xPos == 0) {
                
            } else {
                if (CavernMap[xPos - 1, yPos] == 1) {
                    insert[1] = 1;
                }
            }
            //bottom check
            if (yPos == CavernHeight - 1) {
                
            } else {
                if (CavernMap[xPos, yPos + 1] == 1) {
                    insert[2] = 1;
                }
            }
            //right check
            if (xPos == CavernWidth - 1) {
                
            } else {
                if (CavernMap[xPos + 1, yPos] == 1) {
                    insert[3] = 1;
                }
            }
            // Relies on spawnedCavernChunkObj[i] being the chunk for CavernNodeList[i].
            spawnedCavernChunkObj[i].SendMessage("SetWalls", insert);
        }
    }

    /// <summary>
    /// womperCount is reset here because GetCavernExtraObjName counts and caps wompers against it.
    /// </summary>
    void SpawnCavernExtras() {
        womperCount = 0;
        for (int i = 0; i < CavernNodeList.Count; i++) {
            bool pass = false;
            // The event chunk gets no extras; when no event chunk exists, every cell does.
            if (CavernEventChunk == -1) {
                pass = true;
            } else if (i != CavernEventChunk) {
                pass = true;
            }
            if (pass) {
                // The count per cell runs from 0 to maxNumOfCavernExtras-1, since the integer max
                // is excluded.
                int result = UnityEngine.Random.Range(0, maxNumOfCavernExtras);
                for (int u = 0; u < result; u++) {
                    string s = GetCavernExtraObjName();
                    Vector3 newPos = GetEmptyCavernSpace(CavernNodeList[i]);
                    // An x of -999 means the cell had no free spot, so that extra is dropped.
                    if (newPos.x != -999) {
                        GameObject g = Instantiate(Resources.Load<GameObject>("Object/" + s), newPos, Quaternion.identity);
                        g.name = s;
                        g.transform.SetParent(CavernParentObj.transform);
                    }
                }
            }
        }
        // The sound loop starts only when at least one womper was placed.
        if (womperCount > 0) {
            StartCoroutine(WomperSounds());
        }
    }

    /// <summary>
    /// Scans an 8x8 lattice at 0.1 spacing from the cell origin (offsets 0.1 to 0.8), probing 0.05
    /// below each candidate. A point is kept when no collider on layers 9, 10, 11 or 14 covers it
    /// and a layer-19 collider does. One kept point is chosen at random. Example: cell (1,0) gives
    /// x from 1.0 to 1.7 and the first probe at y 0.05, returned as y 0.1.
    /// </summary>
    Vector3 GetEmptyCavernSpace(Vector2 chunk) {
        Vector3 chunkPos = new Vector3(chunk.x * 0.9f, chunk.y * 0.9f, chunk.y * 0.9f * 0.001f);
        List<Vector3> possibleSpace = new List<Vector3>();
        for (int j = 1; j < 9; j++) {
            for (int k = 1; k < 9; k++) {
                Vector2 check = new Vector2(chunkPos.x + k * 0.1f, chunkPos.y + j * 0.1f - 0.05f);
                RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, (1 << 9) | (1 << 10) | (1 << 11) | (1 << 14));
                if (hit) {
                    continue;
                }
                check = new Vector2(chunkPos.x + k * 0.1f, chunkPos.y + j * 0.1f - 0.05f);
                hit = Physics2D.Raycast(check, Vector2.zero, 0f, (1 << 19));
                if (hit) {
                    possibleSpace.Add(new Vector3(chunkPos.x + k * 0.1f, chunkPos.y + j * 0.1f, (chunkPos.y + j * 0.1f) * 0.001f));
                }
            }
        }            
        if (possibleSpace.Count > 0) {
            int result = UnityEngine.Random.Range(0, possibleSpace.Count);
            return possibleSpace[result];
        }
        // The -999 sentinel tells SpawnCavernExtras to skip this object.
        return new Vector3(-999f, -999f, -999f);
    }

    /// <summary>
    /// Rolls 0 to 99 into bands: chest 10, dust spire 10, stone 5, magicite 10, dust spire 10, bug
    /// 10, womper 15, bug 15, orichalcum 5, dust spire 10. At upgrade level 6 magicite gains 5
    /// points taken from the second dust band, and at level 10 orichalcum gains 5 taken from the
    /// last band. Example: at level 6 a roll of 37 gives "Magicite Deposit". The returned name is
    /// loaded from "Object/".
    /// </summary>
    private string GetCavernExtraObjName() {
        string s = string.Empty;
        int percent = UnityEngine.Random.Range(0, 100);
        int[] info = GetUpgradeLevelAndRemainder(structureUpgradeEXP[51]);
        int magiciteBonus = 0;
        int orichalcumBonus = 0;
        if (info[0] >= 6) {
            magiciteBonus = 5;
        }
        if (info[0] >= 10) {
            orichalcumBonus = 5;
        }
        if (percent < 10) {
            s = "Cavern Chest";
        } else if (percent < 20) {
            s = "Dust Spire " + UnityEngine.Random.Range(0, 4);
        } else if (percent < 25) {
            s = "Stone Deposit";
        } else if (percent < 35 + magiciteBonus) {
            s = "Magicite Deposit";
        } else if (percent < 45) {
            s = "Dust Spire " + UnityEngine.Random.Range(0, 4);
        } else if (percent < 55) {
            s = "Bug";
        } else if (percent < 70) {
            // Wompers are capped at five per cavern and are replaced by "Dust Spire 2" when capped
            // or when the womper-free event chunk is present.
            if (!noWompers) {
                if (womperCount < 5) {
                    s = "Womper";
                    womperCount += 1;
                } else {
                    s = "Dust Spire 2";
                }
            } else {
                s = "Dust Spire 2";
            }
        } else if (percent < 85) {
            s = "Bug";
        } else if (percent < 90 + orichalcumBonus) {
            s = "Orichalcum Deposit";
        } else {
            s = "Dust Spire " + UnityEngine.Random.Range(0, 4);
        }
        return s;
    }

    /// <summary>
    /// Range(5,10)*0.2 gives waits of 1.0 to 1.8 seconds. The activity check after the first wait
    /// keeps a sound from playing once the cavern parent is hidden.
    /// </summary>
    IEnumerator WomperSounds() {
        while (CavernParentObj.activeSelf) {
            yield return new WaitForSeconds(UnityEngine.Random.Range(5, 10) * 0.2f);          
            if (!CavernParentObj.activeSelf) {
                break;
            }
            if (UnityEngine.Random.Range(0, 2) == 0) {
                audio.PlayOneShot(wompSound, MenuScript.soundEffectsVolume);
            } else {
                audio.PlayOneShot(wompSound2, MenuScript.soundEffectsVolume);
            }         
            yield return new WaitForSeconds(UnityEngine.Random.Range(5, 10) * 0.2f);           
        }
        yield return null;
    }

    /// <summary>
    /// Destroys the chunk objects by list index, then every remaining child of the parent, which
    /// includes edge nodes and extras. Unity's Destroy takes effect at the end of the frame.
    /// </summary>
    void DeleteCavern() {
        if (CavernNodeList != null) {
            for (int i = 0; i < CavernNodeList.Count; i++) {
                Destroy(spawnedCavernChunkObj[i]);
            }
        }
        CavernMap = null;
        foreach (Transform child in CavernParentObj.transform) {
            Destroy(child.gameObject);
        }
        if(CavernNodeList != null) {
            CavernNodeList.Clear();
        }
    }

    /// <summary>
    /// Same random-start, four-direction search as the forest version, run against CavernMap and
    /// the cavern dimensions. It also returns (-1,-1) when no neighbour is free.
    /// </summary>
    private Vector2 GetOpenNodeAroundCavernNode(Vector2 n) {
        int nextNodeNum = UnityEngine.Random.Range(0, 4);
        Vector2 newNode = new Vector2(-1f, -1f);
        for (int i = 0; i < 4; i++) {
            if (nextNodeNum == 0) {
                if (n.y != 0f) {
                    if (CavernMap[(int)n.x, (int)n.y - 1] == 0) {
                        newNode = new Vector2(n.x, n.y - 1);
                        break;
                    }
                }
            }else
            if (nextNodeNum == 1) {
                if (n.x != 0f) {
                    if (CavernMap[(int)n.x - 1, (int)n.y] == 0) {
                        newNode = new Vector2(n.x - 1, n.y);
                        break;
                    }
                }
            } else
            if (nextNodeNum == 2) {
                if(n.y != (CavernHeight-1)) {
                    if (CavernMap[(int)n.x, (int)n.y + 1] == 0) {
                        newNode = new Vector2(n.x, n.y + 1);
                        break;
                    }
                }
            } else
            if(n.x != (CavernWidth-1)) {
                if (CavernMap[(int)n.x + 1, (int)n.y] == 0) {
                    newNode = new Vector2(n.x + 1, n.y);
                    break;
                }
            }
            nextNodeNum++;
            if(nextNodeNum == 4) {
                nextNodeNum = 0;
            }
        }
        return newNode;
    }

    /// <summary>
    /// Toggles edit mode. Entry is allowed only outdoors in "Town" or indoors when curHouse is
    /// below 20; in any other place the call does nothing. Leaving runs StopEditMode, which clears
    /// inEditMode.
    /// </summary>
    public void EditMode() {
        if (!inEditMode) {
            curAudioCounter = 0;

            bool trueState = true;

            if (!isIndoor) {
                if (curLocation != "Town") {
                    trueState = false;
                }
            } else {
                if (curHouse >= 20) {
                    trueState = false;
                }
            }

            if (trueState) {
                menuMain.SetActive(false);
                menuInventory.SetActive(false);
                menuJournal.SetActive(false);
                StartCoroutine(InitEditMode());
            }        
        } else {
            curAudioCounter = 0;

            menuMain.SetActive(false);
            StartCoroutine(StopEditMode());
        }
    }

    /// <summary>
    /// Closes all four menus, immobilizes the player and tells the player object to play "Exhaust".
    /// PlayerExhaust2 then waits one second before starting GoToSleep.
    /// </summary>
    private void PlayerExhaust() {

        knockedOutToday = true;
        currentlyImmobilized = true;
        menuMain.SetActive(false);
        menuInventory.SetActive(false);
        menuJournal.SetActive(false);
        menuOptions.SetActive(false);
        menuOpen = false;
        playerTransform.gameObject.SendMessage("Exhaust");
        StartCoroutine(PlayerExhaust2());
    }

    /// <summary>
    /// The immobilized flag is cleared before sleep starts, after the one-second knockout sound
    /// delay.
    /// </summary>
    IEnumerator PlayerExhaust2() {
        audio.PlayOneShot(knockoutSound, MenuScript.soundEffectsVolume);
        yield return new WaitForSeconds(1f);
        currentlyImmobilized = false;
        StartCoroutine(GoToSleep());
    }

    /// <summary>
    /// Runs the same menu shutdown as PlayerExhaust but sends no message to the player object; the
    /// follow-up is PlayerKnockout2.
    /// </summary>
    private void PlayerKnockout() {

        knockedOutToday = true;
        currentlyImmobilized = true;
        menuMain.SetActive(false);
        menuInventory.SetActive(false);
        menuJournal.SetActive(false);
        menuOptions.SetActive(false);
        menuOpen = false;
        StartCoroutine(PlayerKnockout2());


    }

    IEnumerator PlayerKnockout2() {
        audio.PlayOneShot(knockoutSound, MenuScript.soundEffectsVolume);
        // Raises day EXP to 35 below the maximum. Example: max 100 and current 40 add 25. If the
        // player is already within 35 of the max, nothing is added.
        int experience = maxDayEXP - dayEXP - 35;
        if (experience > 0) {
            AddDayEXP(experience);
        }
        yield return new WaitForSeconds(1f);
        // Only the forest and cavern send the player to their entrance; in any other location the
        // player stays put. interacting is set before travelling.
        if (curLocation == "Endless Forest") {
            interacting = true;
            TravelToLocation("Forest Entrance");
        } else if (curLocation == "Dust Cavern") {
            interacting = true;
            TravelToLocation("Cavern Entrance");
        }
        currentlyImmobilized = false;
    }

    /// <summary>
    /// Clears immobilization after 1.5 seconds.
    /// </summary>
    IEnumerator Immobilized() {
        yield return new WaitForSeconds(1.5f);
        currentlyImmobilized = false;
    }

    /// <summary>
    /// Returns the player's own spot when the point 0.05 below the feet is clear of the blocking
    /// layers. It also does so when the blocking hit is a layer-11 edge whose tile on the current
    /// elevation's tilemap is one of the four walkable sprites. Otherwise it falls through to a
    /// square search.
    /// </summary>
    Vector3 FindEmptySpaceAroundPlayer() {
        float range = 0.1f;
        float stepUpSize = 0.1f;
            Vector2 check = new Vector2(playerTransform.position.x, playerTransform.position.y - 0.05f);
            RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, (1 << 11) | (1 << 9) | (1 << 10) | (1 << 14) | (1 << 16) | (1 << 17) | (1 << 22));
            if (hit) {
                if(hit.collider.gameObject.layer == 11) {
                    if(elevation == 1) {
                        Vector3Int coordinate = tilemapElevationEdges1.WorldToCell(new Vector3(check.x, check.y, 0f));
                        Sprite curSprite = tilemapElevationEdges1.GetSprite(coordinate);
                        if(curSprite == walkableElevation1[0] || curSprite == walkableElevation1[1] || curSprite == walkableElevation1[2] || curSprite == walkableElevation1[3]) {
                            return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
                        }
                    } else if(elevation == 2) {
                        Vector3Int coordinate = tilemapElevationEdges2.WorldToCell(new Vector3(check.x, check.y, 0f));
                        Sprite curSprite = tilemapElevationEdges2.GetSprite(coordinate);
                        if (curSprite == walkableElevation2[0] || curSprite == walkableElevation2[1] || curSprite == walkableElevation2[2] || curSprite == walkableElevation2[3]) {
                            return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
                        }
                    }
                }
            } else {
                return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
            }
            // Scans a square of half-width range in 0.1 steps against spawnMask, x outer and y
            // inner, and widens by 0.1 after each full pass. There is no exit until a free point
            // is found.
            while (true) {
                for (float i = -range; i <= range; i += 0.1f) {
                    for (float j = -range; j <= range; j += 0.1f) {
                        check = new Vector2(playerTransform.position.x + i, playerTransform.position.y + j - 0.05f);
                        hit = Physics2D.Raycast(check, Vector2.zero, 0f, (int)spawnMask);
                        if (!hit) {
                            return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
                        }
                    }
                }
                range += stepUpSize;
            }
    }
    /// <summary>
    /// Makes 1 + townWishLevel[54] attempts, each succeeding 1 time in 20. Element 0 from
    /// GetTotalMeteorites is read as the count, capped at 20, and element 1 as the array slot to
    /// fill.
    /// </summary>
    private void SpawnMeteorite() {
        int numberOfSpawns = 1 + townWishLevel[54];
        for(int i = 0; i < numberOfSpawns; i++) {
            if(UnityEngine.Random.Range(0, 20) == 0) {
                int[] info = GetTotalMeteorites();
                if (info[0] < 20) {
                    // The start point lies on a 0.1 grid between -1.5 and 1.5 on each axis, and
                    // the grass search moves it to the nearest free point.
                    Vector3 newPos = FindGrassSpaceAroundPosition(new Vector3(UnityEngine.Random.Range(-15, 16) * 0.1f, UnityEngine.Random.Range(-15, 16) * 0.1f, 0));
                    spawnedMeteoriteObj[info[1]] = Instantiate(Resources.Load<GameObject>("Object/Meteorite"), newPos, Quaternion.identity);
                    spawnedMeteoriteObj[info[1]].transform.SetParent(mainTownObj.transform);
                    spawnedMeteoriteObj[info[1]].name = "Meteorite";
                }
            }
        }
    }

    void SpawnWeeds() {
        int range = 3;
        // The integer max 3 is excluded, so rand is 2.
        int rand = UnityEngine.Random.Range(2, range);
        // One day in three spawns no weeds.
        if(UnityEngine.Random.Range(0,3) == 0) {
            return;
        }
        for(int i = 0; i < rand; i++) {
            // Recounting each pass gives the second weed a new free slot after the first fills
            // one; the total is capped at 30.
            int[] info = GetTotalWeeds();
            int leng = info[0];
            int firstNullIndex = info[1];

            if (leng < 30) {
                Vector3 newPos = FindGrassSpaceAroundPosition(new Vector3(UnityEngine.Random.Range(-14, 15) * 0.1f, UnityEngine.Random.Range(-14, 15) * 0.1f, 0));
                // When discoverLevel[220] is 2, each weed has a 1 in 15 chance of being a Heart
                // Clover instead.
                if (discoverLevel[220] == 2 && UnityEngine.Random.Range(0, 15) == 0) {
                    spawnedWeedObj[firstNullIndex] = Instantiate(Resources.Load<GameObject>("Object/Heart Clover"), newPos, Quaternion.identity);
                    spawnedWeedObj[firstNullIndex].transform.SetParent(mainTownObj.transform);
                    spawnedWeedObj[firstNullIndex].name = "Heart Clover";
                } else {
                    spawnedWeedObj[firstNullIndex] = Instantiate(Resources.Load<GameObject>("Object/Weeds"), newPos, Quaternion.identity);
                    spawnedWeedObj[firstNullIndex].transform.SetParent(mainTownObj.transform);
                    spawnedWeedObj[firstNullIndex].name = "Weeds";
                }
            }
        }
    }

    /// <summary>
    /// Searches outward in squares like FindEmptySpaceAroundPlayer but has no separate start check,
    /// and it uses a wider fixed layer mask. The first pass, at range 0.1, covers the start point
    /// and its eight neighbours from the lower-left. It loops until some point is free.
    /// </summary>
    Vector3 FindGrassSpaceAroundPosition(Vector3 startPos) {
        float range = 0.1f;
        float stepUpSize = 0.1f;
        while (true) {
            for (float i = -range; i <= range; i += 0.1f) {
                for (float j = -range; j <= range; j += 0.1f) {
                    Vector2 check = new Vector2(startPos.x + i, startPos.y + j - 0.05f);
                    RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, (1 << 9) | (1 << 10) | (1 << 11) | (1 << 14) | (1 << 15) | (1 << 16) | (1 << 17) | (1 << 22) | (1 << 23) | (1 << 25));
                    if (!hit) {
                        return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
                    }
                }
            }
            range += stepUpSize;
        }
    }

    /// <summary>
    /// Same logic as FindEmptySpaceAroundPlayer, centred on startPos instead of the player.
    /// </summary>
    Vector3 FindEmptySpaceAroundPosition(Vector3 startPos) {
        float range = 0.1f;
        float stepUpSize = 0.1f;
        Vector2 check = new Vector2(startPos.x, startPos.y - 0.05f);
        RaycastHit2D hit = Physics2D.Raycast(check, Vector2.zero, 0f, (1 << 11) | (1 << 9) | (1 << 10) | (1 << 14) | (1 << 16) | (1 << 17) | (1 << 22));
        if (hit) {
            if (hit.collider.gameObject.layer == 11) {
                if (elevation == 1) {
                    Vector3Int coordinate = tilemapElevationEdges1.WorldToCell(new Vector3(check.x, check.y, 0f));
                    Sprite curSprite = tilemapElevationEdges1.GetSprite(coordinate);
                    if (curSprite == walkableElevation1[0] || curSprite == walkableElevation1[1] || curSprite == walkableElevation1[2] || curSprite == walkableElevation1[3]) {
                        return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
                    }
                } else if (elevation == 2) {
                    Vector3Int coordinate = tilemapElevationEdges2.WorldToCell(new Vector3(check.x, check.y, 0f));
                    Sprite curSprite = tilemapElevationEdges2.GetSprite(coordinate);
                    if (curSprite == walkableElevation2[0] || curSprite == walkableElevation2[1] || curSprite == walkableElevation2[2] || curSprite == walkableElevation2[3]) {
                        return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
                    }
                }
            }
        } else {
            return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
        }
        while (true) {
            for (float i = -range; i <= range; i += 0.1f) {
                for (float j = -range; j <= range; j += 0.1f) {
                    check = new Vector2(startPos.x + i, startPos.y + j - 0.05f);
                    hit = Physics2D.Raycast(check, Vector2.zero, 0f, (int)spawnMask);
                    if (!hit) {
                        return new Vector3(check.x, check.y + 0.05f, (check.y + 0.05f) * 0.001f);
                    }
                }
            }
            range += stepUpSize;
        }
    }

    
    /// <summary>
    /// Clears inEditMode first so the next EditMode call enters edit mode again. The stairs
    /// collider stays off while the player is being moved.
    /// </summary>
    IEnumerator StopEditMode() {
        inEditMode = false;
        FadeOutFast();
        stairsCollider.enabled = false;
        yield return new WaitForSeconds(0.21f);

        EnableTownsfolk();
        tileHoverObj.gameObject.SetActive(false);

        whiteSquareObj.SetActive(false);
        Vector3 newPos = FindEmptySpaceAroundPlayer();

        // x and y snap to one decimal, for example 1.234 to 1.2. z is taken from the unrounded y.
        newPos = new Vector3((float)Math.Round(newPos.x, 1), (float)Math.Round(newPos.y, 1), newPos.y * 0.001f);

        // PlayerController.pos, the debug square and the player transform are set to the same
        // point.
        PlayerController.pos = newPos;
        debugSquare.position = PlayerController.pos;
        playerTransform.position = PlayerController.pos;

        // A companion that is hanging out is moved with the player and sent its new last position.
        if(hangingOut && hangOutObj) {
            hangOutObj.transform.position = playerTransform.position;
            hangOutObj.SendMessage("LastPosition", playerTransform.position);
        }

        playerTransform.gameObject.SendMessage("StopEditMode");
        stairsCollider.enabled = true;
        FadeInFast();
        menuEditMode.SetActive(false);
        yield return new WaitForSeconds(0.15f);
        // The movement layer mask is restored only after the second wait, just before the menu
        // lock is released.
        mask = (1 << 9) | (1 << 10) | (1 << 11) | (1 << 14) | (1 << 17) | (1 << 21) | (1 << 22) | (1 << 26);
        menuOpen = false;
        AdjacentElevationCheck();
    }

    /// <summary>
    /// When TopButtonSelected is true, the inventory closes. Any pending item-stand placement,
    /// animal feeding or ingredient adding is cancelled and the camera returns to the player;
    /// otherwise the main menu reopens. When it is false, the main and top inventory buttons are
    /// re-enabled and focus goes back to the last selected top inventory button.
    /// </summary>
    private void CloseInventory() {

        audio.PlayOneShot(clickCancel, MenuScript.soundEffectsVolume);
        curAudioCounter = 0;
        if (TopButtonSelected()) {
            audio.PlayOneShot(inventorySound, MenuScript.soundEffectsVolume);
            menuInventory.SetActive(false);
            if (placingItemStand) {
                placingItemStand = false;
                interacting = false;
                verticalArrow.SetActive(false);
                Camera.main.SendMessage("SetTarget", playerTransform);
            } else if (givingAnimalFood) {
                givingAnimalFood = false;
                interacting = false;
                verticalArrow.SetActive(false);
                Camera.main.SendMessage("SetTarget", playerTransform);
                errorMessageObj.SetActive(false);
            } else if (addingIngredient) {
                addingIngredient = false;
                interacting = false;
                verticalArrow.SetActive(false);
                Camera.main.SendMessage("SetTarget", playerTransform);
            } else {
                menuMain.SetActive(true);
                // Re-enabling happens only when a main or edit-mode button was disabled. The loop
                // reads ten entries from the top inventory and edit-mode arrays and five from
                // mainButton and buildTopObj.
                if (!mainButton[0].interactable || !editModeButton[0].interactable) {
                    for (int i = 0; i < 10; i++) {
                        inventoryTopButton[i].GetComponent<Button>().interactable = true;
                        if(i < 5) {
                            mainButton[i].interactable = true;
                            buildTopObj[i].GetComponent<Button>().interactable = true;
                        }
                        editModeButton[i].interactable = true;
                    }
                }
                SetButton(bInventory);
            }
        } else {
            for (int i = 0; i < 10; i++) {
                inventoryTopButton[i].GetComponent<Button>().interactable = true;
                if (i < 5) {
                    mainButton[i].interactable = true;
                }
            }
            SetButton(inventoryTopButton[lastTopInventoryButtonSelected]);
        }
    }

    /// <summary>
    /// Does nothing while the talk menu is open; otherwise it toggles the inventory. Opening it
    /// disables the five main buttons, resets to page 0 and refreshes the contents before showing
    /// them.
    /// </summary>
    public void Inventory() {
        if (!menuTalk.activeSelf) {
            if (menuInventory.activeSelf) {
                CloseInventory();
            } else {
                for(int i = 0; i < 10; i++) {
                    inventoryTopButton[i].SetActive(true);
                    if(i < 5) {
                        mainButton[i].interactable = false;
                    }
                }
                SetNavigationForTopInventoryButtons(0);
                curAudioCounter = 0;
                curInventoryPage = 0;
                audio.PlayOneShot(clickSelect, MenuScript.soundEffectsVolume);
                RefreshInventory();
                menuInventory.SetActive(true);
                menuJournal.SetActive(false);
                SetButton(inventoryTopButton[0]);
            }

        }
    }

    /// <summary>
    /// Returns the first of the 70 inventory slots that is active, or null when none are.
    /// </summary>
    private GameObject GetFirstActiveInventoryButton() {
        GameObject ga = null;
        for(int i = 0; i < 70; i++) {
            if (inventorySlotObj[i].activeSelf) {
                ga = inventorySlotObj[i];
                break;
            }
        }
        return ga;
    }

    /// <summary>
    /// Only hides the inventory panel.
    /// </summary>
    public void Party() {
        menuInventory.SetActive(false);
    }

    /// <summary>
    /// Only hides the inventory panel.
    /// </summary>
    public void Friends() {
        menuInventory.SetActive(false);
    }

    /// <summary>
    /// Opening the journal hides the inventory and main menus and fills the townsfolk page before
    /// focusing its first tab; a second call only hides it.
    /// </summary>
    public void Journal() {
        if (!menuJournal.activeSelf) {
            menuInventory.SetActive(false);
            menuMain.SetActive(false);
            menuJournal.SetActive(true);
            JournalTownsfolk();
            SetButton(bJournalTop[0]);
        } else {
            menuJournal.SetActive(false);
        }
    }
}
