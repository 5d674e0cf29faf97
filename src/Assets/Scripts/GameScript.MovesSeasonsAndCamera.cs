/*
 * Runs scripted cutscene steps, changes the town's look between seasons, moves the main camera
 * during scenes, and holds small farm, ingredient-menu and top-bar helpers for the shared
 * GameScript class. Move reads a list of text commands and walks the player or an NPC one step at
 * a time, yielding between steps so that the coroutine sets the timing. The three season
 * coroutines follow one pattern: toggle the particle and grass objects, message houses and trees,
 * then scan a fixed 50 by 50 grid and replace tiles on several tilemaps. The camera coroutines
 * clear CameraScript.followingPlayer, and of these only the two PanCameraAroundObj variants set it
 * again. All of this reads and writes fields declared elsewhere in the class, such as season,
 * interacting, the tile references and the portrait sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScript : MonoBehaviour
{
    /// <summary>
    /// Shakes the talk panel and swaps in a fixed reaction portrait. The mouth sprite is left
    /// alone, and ResetPortrait is what puts both sprites back for the current speaker.
    /// </summary>
    void TerricScared()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = terricScared;
    }

    /// <summary>
    /// Same shake-and-swap as TerricScared, with a different reaction sprite.
    /// </summary>
    void HamiltonPunched()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = hamiltonPunched;
    }

    /// <summary>
    /// Looks up the speaker's normal portrait and mouth by curTalkingNPC, so that index must be
    /// valid in both portraitSprite and mouthSprite.
    /// </summary>
    void ResetPortrait()
    {
        portrait.sprite = portraitSprite[curTalkingNPC];
        mouth.sprite = mouthSprite[curTalkingNPC];
    }

    void ResetPortrait2(int a)
    {
    }

    /// <summary>
    /// Unlike the other reactions, this one also replaces the mouth sprite and plays a sound at the
    /// menu's effect volume.
    /// </summary>
    void DaltonEatApple()
    {
        panelTalkAnimator.Play("barTalkShake");
        audio.PlayOneShot(appleSound, MenuScript.soundEffectsVolume);
        portrait.sprite = daltonApple;
        mouth.sprite = daltonAppleMouth;
    }

    /// <summary>
    /// Ends the apple reaction: after the shake and the sound, ResetPortrait restores both sprites
    /// for whoever is talking.
    /// </summary>
    void DaltonGulp()
    {
        panelTalkAnimator.Play("barTalkShake");
        audio.PlayOneShot(gulpSound, MenuScript.soundEffectsVolume);
        ResetPortrait();
    }

    void DaltonStung()
    {
        panelTalkAnimator.Play("barTalkShake");
        portrait.sprite = daltonStung;
    }

    /// <summary>
    /// Plays a list of step commands, one per loop pass. Each command waits a fixed time before the
    /// next: moves 0.2 s, plain Face commands 0.4 s, Fast ones 0.1 s, Pause 0.2 s. Unknown strings
    /// are skipped with no wait. The player branch runs only when g is the player's own object, and
    /// any other object must carry an NPCScript.
    /// </summary>
    IEnumerator Move(GameObject g, string[] s)
    {
        // == Player ==
        if (g == playerTransform.gameObject)
        {
            PlayerController pc = g.GetComponent<PlayerController>();
            // inCutscene is raised for the whole list and lowered only after the last command, so
            // it stays set if the coroutine is stopped partway.
            pc.inCutscene = true;

            int counter = 0;

            // Trace for {"Left","Left","Up"}: MoveLeft, wait, no facing because the next step
            // repeats; MoveLeft, wait, FaceLeft because Up follows; MoveUp, wait, FaceUp because
            // it is the last step. A run of equal moves is faced only once, at its end.
            while (counter < s.Length)
            {
                // move
                if (s[counter] == "Down")
                {
                    pc.MoveDown();
                    yield return new WaitForSeconds(0.2f);

                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            pc.FaceDown();
                        }
                    }
                    else
                    {
                        pc.FaceDown();
                    }

                }
                else if (s[counter] == "Left")
                {
                    pc.MoveLeft();
                    yield return new WaitForSeconds(0.2f);

                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            pc.FaceLeft();
                        }
                    }
                    else
                    {
                        pc.FaceLeft();
                    }

                }
                else if (s[counter] == "Up")
                {
                    pc.MoveUp();
                    yield return new WaitForSeconds(0.2f);

                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            pc.FaceUp();
                        }
                    }
                    else
                    {
                        pc.FaceUp();
                    }

                }
                else if (s[counter] == "Right")
                {
                    pc.MoveRight();
                    yield return new WaitForSeconds(0.2f);


                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            pc.FaceRight();
                        }
                    }
                    else
                    {
                        pc.FaceRight();
                    }
                }


                // set direction
                if (s[counter] == "FaceDown")
                {
                    // The direction checks form a separate if chain, so a move command also runs
                    // these tests after its own wait, matches none of them and adds no time.
                    pc.FaceDown();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceLeft")
                {
                    pc.FaceLeft();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceUp")
                {
                    pc.FaceUp();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceRight")
                {
                    pc.FaceRight();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceDownFast")
                {
                    pc.FaceDown();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceLeftFast")
                {
                    pc.FaceLeft();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceUpFast")
                {
                    pc.FaceUp();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceRightFast")
                {
                    pc.FaceRight();
                    yield return new WaitForSeconds(0.1f);
                }

                else if (s[counter] == "Pause")
                {
                    pc.Pause();
                    yield return new WaitForSeconds(0.2f);
                }

                // counter advances once per pass whether or not the command matched anything.
                counter++;
            }

            pc.inCutscene = false;
        }

        // == NPCs ==
        else
        {
            // NPC branch. cutsceneMoving is cleared at the end, but Random_Look is not set back
            // here, so it stays false after the list finishes.
            NPCScript npc = g.GetComponent<NPCScript>();
            npc.cutsceneMoving = true;
            npc.Random_Look = false;

            int counter = 0;

            // Same commands and timing as the player branch, plus ZanaPunch and Kiss, which only
            // this branch handles.
            while (counter < s.Length)
            {
                // move
                if (s[counter] == "Down")
                {
                    npc.MoveDown();
                    yield return new WaitForSeconds(0.2f);

                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            npc.FaceDown();
                        }
                    }
                    else
                    {
                        npc.FaceDown();
                    }

                }
                else if (s[counter] == "Left")
                {
                    npc.MoveLeft();
                    yield return new WaitForSeconds(0.2f);

                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            npc.FaceLeft();
                        }
                    }
                    else
                    {
                        npc.FaceLeft();
                    }

                }
                else if (s[counter] == "Up")
                {
                    npc.MoveUp();
                    yield return new WaitForSeconds(0.2f);

                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            npc.FaceUp();
                        }
                    }
                    else
                    {
                        npc.FaceUp();
                    }

                }
                else if (s[counter] == "Right")
                {
                    npc.MoveRight();
                    yield return new WaitForSeconds(0.2f);


                    if (counter + 1 < s.Length)
                    {
                        if (s[counter + 1] != s[counter])
                        {
                            npc.FaceRight();
                        }
                    }
                    else
                    {
                        npc.FaceRight();
                    }

                }



                // set direction
                if (s[counter] == "FaceDown")
                {
                    npc.FaceDown();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceLeft")
                {
                    npc.FaceLeft();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceUp")
                {
                    npc.FaceUp();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceRight")
                {
                    npc.FaceRight();
                    yield return new WaitForSeconds(0.4f);
                }
                else if (s[counter] == "FaceDownFast")
                {
                    npc.FaceDown();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceLeftFast")
                {
                    npc.FaceLeft();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceUpFast")
                {
                    npc.FaceUp();
                    yield return new WaitForSeconds(0.1f);
                }
                else if (s[counter] == "FaceRightFast")
                {
                    npc.FaceRight();
                    yield return new WaitForSeconds(0.1f);
                }

                else if (s[counter] == "Pause")
                {
                    npc.Pause();
                    yield return new WaitForSeconds(0.2f);
                }
                else if (s[counter] == "ZanaPunch")
                {
                    // The NPC that gets punched is always read from townsfolk slot 28, whichever
                    // NPC is moving, so that slot must hold a spawned object with an NPCScript.
                    NPCScript hamilton = spawnedTownsfolkObj[28].GetComponent<NPCScript>();

                    npc.ZanaPunch();
                    // The 0.3 s wait lets the punch play before the hit effects fire together: the
                    // camera shake by message, the punch sound, then the target's shake.
                    yield return new WaitForSeconds(0.3f);
                    Camera.main.SendMessage("ScreenShake");
                    audio.PlayOneShot(punchSound, MenuScript.soundEffectsVolume);
                    hamilton.Shake();
                }
                else if (s[counter] == "Kiss")
                {
                    // Kiss always turns the NPC to face right first, then waits 0.1 s before and
                    // after Kiss, 0.2 s in all.
                    npc.FaceRight();
                    yield return new WaitForSeconds(0.1f);
                    npc.Kiss();
                    yield return new WaitForSeconds(0.1f);
                }

                counter++;
            }

            npc.cutsceneMoving = false;
        }
    }

    void SetWinter()
    {
        // All of SetWinter2's work runs before its only yield, so the winter change is complete
        // when StartCoroutine returns.
        StartCoroutine(SetWinter2());
    }

    /// <summary>
    /// Applies winter to the whole town in one pass: particles, border trees, houses, trees, grass
    /// and tiles.
    /// </summary>
    IEnumerator SetWinter2()
    {
        print("SetWinter");
        borderTrees.SetWinter();

        // season must already hold the new index, because only seasonParticleObj[season] is turned
        // on and the other three of the four are turned off.
        for (int i = 0; i < 4; i++)
        {
            if (i == season)
            {
                seasonParticleObj[i].SetActive(true);
            }
            else
            {
                seasonParticleObj[i].SetActive(false);
            }
        }

        // Houses use 40 slots and trees use 30. Null slots are skipped, and every object that is
        // present must have a SetWinter receiver, or Unity logs an error for the message.
        for (int i = 0; i < 40; i++)
        {
            if (townsfolkHouseObj[i] != null)
            {
                townsfolkHouseObj[i].SendMessage("SetWinter");
            }
        }

        for (int i = 0; i < 30; i++)
        {
            if (spawnedTreeObj[i] != null)
            {
                spawnedTreeObj[i].SendMessage("SetWinter");
            }
        }

        // The scan samples a 50 by 50 grid of points 0.1 apart starting at (-2.4, -2.5). x runs to
        // -2.4 + 49 × 0.1 = 2.5 and y runs to 2.4, and each point is lowered 0.05 before it is
        // converted to a cell.
        float worldX = -2.4f;
        float worldY = -2.5f;
        int westness = 0;
        int northness = 0;

        // Exactly one of the three grass tilemap objects is left active.
        tilemapGrassObj.SetActive(false);
        tilemapGrassWinterObj.SetActive(true);
        tilemapGrassAutumnObj.SetActive(false);

        for (northness = 0; northness < 50; northness++)
        {
            for (westness = 0; westness < 50; westness++)
            {
                Vector3Int tilePos;
                // The cell is computed once from tilemapElevationEdges1 and reused for every
                // tilemap below, which holds only while they all share one cell layout.
                tilePos = tilemapElevationEdges1.WorldToCell(new Vector3(worldX + westness * 0.1f, worldY + northness * 0.1f, 0f) -
                    new Vector3(0f, 0.05f, 0f));


                // flooring
                if (tilemapFlooring.HasTile(tilePos))
                {
                    // Flooring tiles 0 and 4 become tile 3. Any other flooring tile is left
                    // unchanged.
                    if (tilemapFlooring.GetTile(tilePos) == flooringTile[0] || tilemapFlooring.GetTile(tilePos) == flooringTile[4])
                        tilemapFlooring.SetTile(tilePos, flooringTile[3]);
                }

                // elevations
                if (tilemapElevationEdges1.HasTile(tilePos))
                {
                    // Every occupied cell on the elevation, stair, water and fence maps is
                    // overwritten with its winter tile, whatever tile was there before.
                    tilemapElevationEdges1.SetTile(tilePos, elevatedEdge1Winter);
                }
                if (tilemapElevationEdges2.HasTile(tilePos))
                {
                    tilemapElevationEdges2.SetTile(tilePos, elevatedEdge2Winter);
                }
                if (tilemapElevationHeight1.HasTile(tilePos))
                {
                    tilemapElevationHeight1.SetTile(tilePos, elevatedHeight1Winter);
                }
                if (tilemapElevationHeight2.HasTile(tilePos))
                {
                    tilemapElevationHeight2.SetTile(tilePos, elevatedHeight2Winter);
                }
                if (tilemapStairs.HasTile(tilePos))
                {
                    tilemapStairs.SetTile(tilePos, stairDirtTileWinter);
                }

                // water
                if (tilemapWater.HasTile(tilePos))
                {
                    tilemapWater.SetTile(tilePos, waterTileWinter);
                }

                // fence
                if (tilemapFence.HasTile(tilePos))
                {
                    tilemapFence.SetTile(tilePos, tileFenceWinter);
                }
            }
        }

        // The single yield null ends the coroutine. Nothing in it waits before this point.
        yield return null;
    }

    void SetSpring()
    {
        StartCoroutine(SetSpring2());
    }

    IEnumerator SetSpring2()
    {
        print("SetSpring");
        // Spring uses the base variants: borderTrees.SetNormal, a SetNormal message to houses and
        // trees, and the plain grass tilemap.
        borderTrees.SetNormal();

        for (int i = 0; i < 4; i++)
        {
            if (i == season)
            {
                seasonParticleObj[i].SetActive(true);
            }
            else
            {
                seasonParticleObj[i].SetActive(false);
            }
        }

        for (int i = 0; i < 40; i++)
        {
            if (townsfolkHouseObj[i] != null)
            {
                townsfolkHouseObj[i].SendMessage("SetNormal");
            }
        }

        for (int i = 0; i < 30; i++)
        {
            if (spawnedTreeObj[i] != null)
            {
                spawnedTreeObj[i].SendMessage("SetNormal");
            }
        }

        float worldX = -2.4f;
        float worldY = -2.5f;
        int westness = 0;
        int northness = 0;

        tilemapGrassObj.SetActive(true);
        tilemapGrassWinterObj.SetActive(false);
        tilemapGrassAutumnObj.SetActive(false);

        for (northness = 0; northness < 50; northness++)
        {
            for (westness = 0; westness < 50; westness++)
            {
                Vector3Int tilePos;
                tilePos = tilemapElevationEdges1.WorldToCell(new Vector3(worldX + westness * 0.1f, worldY + northness * 0.1f, 0f) -
                    new Vector3(0f, 0.05f, 0f));


                // flooring
                if (tilemapFlooring.HasTile(tilePos))
                {
                    // Only flooring tile 3 turns back into tile 0. Tile 4 is not matched here and
                    // stays in place.
                    if (tilemapFlooring.GetTile(tilePos) == flooringTile[3])
                        tilemapFlooring.SetTile(tilePos, flooringTile[0]);
                }

                // elevations
                if (tilemapElevationEdges1.HasTile(tilePos))
                {
                    // Elevations, stairs, water and fences all take their base tiles again.
                    tilemapElevationEdges1.SetTile(tilePos, elevatedEdge1);
                }
                if (tilemapElevationEdges2.HasTile(tilePos))
                {
                    tilemapElevationEdges2.SetTile(tilePos, elevatedEdge2);
                }
                if (tilemapElevationHeight1.HasTile(tilePos))
                {
                    tilemapElevationHeight1.SetTile(tilePos, elevatedTile1);
                }
                if (tilemapElevationHeight2.HasTile(tilePos))
                {
                    tilemapElevationHeight2.SetTile(tilePos, elevatedTile2);
                }
                if (tilemapStairs.HasTile(tilePos))
                {
                    tilemapStairs.SetTile(tilePos, stairDirtTile);
                }

                // water
                if (tilemapWater.HasTile(tilePos))
                {
                    tilemapWater.SetTile(tilePos, waterTile);
                }

                // fence
                if (tilemapFence.HasTile(tilePos))
                {
                    tilemapFence.SetTile(tilePos, tileFence);
                }
            }
        }

        yield return null;
    }

    void SetAutumn()
    {
        StartCoroutine(SetAutumn2());
    }

    IEnumerator SetAutumn2()
    {
        print("SetAutumn");
        // Autumn has the same structure, with SetAutumn sent to the border trees, houses and
        // trees.
        borderTrees.SetAutumn();

        for (int i = 0; i < 4; i++)
        {
            if (i == season)
            {
                seasonParticleObj[i].SetActive(true);
            }
            else
            {
                seasonParticleObj[i].SetActive(false);
            }
        }

        for (int i = 0; i < 40; i++)
        {
            if (townsfolkHouseObj[i] != null)
            {
                townsfolkHouseObj[i].SendMessage("SetAutumn");
            }
        }

        for (int i = 0; i < 30; i++)
        {
            if (spawnedTreeObj[i] != null)
            {
                spawnedTreeObj[i].SendMessage("SetAutumn");
            }
        }

        float worldX = -2.4f;
        float worldY = -2.5f;
        int westness = 0;
        int northness = 0;

        tilemapGrassObj.SetActive(false);
        tilemapGrassWinterObj.SetActive(false);
        tilemapGrassAutumnObj.SetActive(true);

        for (northness = 0; northness < 50; northness++)
        {
            for (westness = 0; westness < 50; westness++)
            {
                Vector3Int tilePos;
                tilePos = tilemapElevationEdges1.WorldToCell(new Vector3(worldX + westness * 0.1f, worldY + northness * 0.1f, 0f) -
                    new Vector3(0f, 0.05f, 0f));


                // flooring
                if (tilemapFlooring.HasTile(tilePos))
                {
                    // Flooring tiles 0 and 3 both become tile 4, so floors from either spring or
                    // winter turn into autumn floors.
                    if (tilemapFlooring.GetTile(tilePos) == flooringTile[0] || tilemapFlooring.GetTile(tilePos) == flooringTile[3])
                        tilemapFlooring.SetTile(tilePos, flooringTile[4]);
                }

                // elevations
                if (tilemapElevationEdges1.HasTile(tilePos))
                {
                    tilemapElevationEdges1.SetTile(tilePos, elevatedEdge1Autumn);
                }
                if (tilemapElevationEdges2.HasTile(tilePos))
                {
                    tilemapElevationEdges2.SetTile(tilePos, elevatedEdge2Autumn);
                }
                if (tilemapElevationHeight1.HasTile(tilePos))
                {
                    tilemapElevationHeight1.SetTile(tilePos, elevatedHeight1Autumn);
                }
                if (tilemapElevationHeight2.HasTile(tilePos))
                {
                    tilemapElevationHeight2.SetTile(tilePos, elevatedHeight2Autumn);
                }
                if (tilemapStairs.HasTile(tilePos))
                {
                    tilemapStairs.SetTile(tilePos, stairDirtTileAutumn);
                }

                // water
                if (tilemapWater.HasTile(tilePos))
                {
                    tilemapWater.SetTile(tilePos, waterTileAutumn);
                }

                // fence
                if (tilemapFence.HasTile(tilePos))
                {
                    // In autumn, fences get the base tileFence, the same tile that spring sets.
                    tilemapFence.SetTile(tilePos, tileFence);
                }
            }
        }

        yield return null;
    }

    /// <summary>
    /// Passes a facing message to g and ignores a null object. The same holds for the three
    /// wrappers below.
    /// </summary>
    void FaceDown(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceDown");
        }
    }

    void FaceLeft(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceLeft");
        }
    }

    void FaceUp(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceUp");
        }
    }

    void FaceRight(GameObject g)
    {
        if (g != null)
        {
            g.SendMessage("FaceRight");
        }
    }

    /// <summary>
    /// Pasture i owns four slots in pastureAnimal, i*4 to i*4+3, with 0 meaning empty. Each filled
    /// slot has a 1 in 10 chance of being cleared, because Random.Range with int bounds returns 0
    /// to 9. Example: i = 2 checks slots 8 to 11.
    /// </summary>
    void AnimalsMightRunAway(int i)
    {
        for (int j = 0; j < 4; j++)
        {
            if (pastureAnimal[i * 4 + j] != 0)
            {
                if (Random.Range(0, 10) == 0)
                {
                    pastureAnimal[i * 4 + j] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Checks for fence colliders on layer 22 around the pasture whose corner is at
    /// spawnedAnimalObj[i]'s position. It walks an 8 by 6 grid of points 0.1 apart (columns -1 to
    /// 6, rows -1 to 4) but tests only the border, 8 + 8 + 4 + 4 = 24 points.
    /// </summary>
    bool PastureSurroundedByFence(int i)
    {
        float startX = spawnedAnimalObj[i].transform.position.x;
        float startY = spawnedAnimalObj[i].transform.position.y;

        int fences = 0;

        for (int j = -1; j < 5; j++)
        {
            for (int k = -1; k < 7; k++)
            {
                if (k == -1 || k == 6 || j == -1 || j == 4)
                {
                    // Each point uses the same 0.05 downward offset as the season tile scan.
                    Vector2 wherepoint = new Vector2(startX + k * 0.1f, startY + j * 0.1f - 0.05f);
                    // A zero-length ray with a zero direction reports only a collider that
                    // overlaps the point itself, and the mask limits hits to layer 22.
                    RaycastHit2D hitpoint = Physics2D.Raycast(wherepoint, Vector2.zero, 0, 1 << 22);
                    if (hitpoint)
                    {
                        fences++;
                    }
                }
            }
        }

        // Up to two of the 24 border points may lack a fence and the pasture still counts as
        // enclosed.
        if (fences >= 22)
            return true;
        else
            return false;
    }


    /// <summary>
    /// Maps an index in farmAnimalLevel to a display name. Indices 0-2 are chickens, 3-5 cows, 6-8
    /// pigs, and every index from 9 up is a sheep. Level 10 or more adds 50, level 30 or more adds
    /// 101 instead, which gives the same ids that GetAnimalName takes.
    /// </summary>
    string GetFarmAnimalName(int index)
    {
        int animalId = 0;

        if (index < 3)
        {
            animalId = 0;
        }
        else if (index < 6)
        {
            animalId = 1;
        }
        else if (index < 9)
        {
            animalId = 2;
        }
        else
        {
            animalId = 3;
        }

        // Example: index 7 at level 12 gives 2 + 50 = 52, Shiny Pig; index 10 at level 35 gives 3
        // + 101 = 104, Regal Sheep.
        if (farmAnimalLevel[index] >= 30)
        {
            animalId += 101;
        }
        else if (farmAnimalLevel[index] >= 10)
        {
            animalId += 50;
        }

        string s = string.Empty;

        switch (animalId)
        {
            case 0:
                s = "Chicken";
                break;
            case 1:
                s = "Cow";
                break;
            case 2:
                s = "Pig";
                break;
            case 3:
                s = "Sheep";
                break;
            case 50:
                s = "Shiny Chicken";
                break;
            case 51:
                s = "Shiny Cow";
                break;
            case 52:
                s = "Shiny Pig";
                break;
            case 53:
                s = "Shiny Sheep";
                break;
            case 101:
                s = "King Chicken";
                break;
            case 102:
                s = "Queen Cow";
                break;
            case 103:
                s = "Abyssal Pig";
                break;
            case 104:
                s = "Regal Sheep";
                break;
        }

        return s;
    }

    /// <summary>
    /// Same name table as GetFarmAnimalName, keyed directly by id. An id outside 0-3, 50-53 and
    /// 101-104 returns an empty string.
    /// </summary>
    string GetAnimalName(int a)
    {
        string s = string.Empty;
        switch (a)
        {
            case 0:
                s = "Chicken";
                break;
            case 1:
                s = "Cow";
                break;
            case 2:
                s = "Pig";
                break;
            case 3:
                s = "Sheep";
                break;
            case 50:
                s = "Shiny Chicken";
                break;
            case 51:
                s = "Shiny Cow";
                break;
            case 52:
                s = "Shiny Pig";
                break;
            case 53:
                s = "Shiny Sheep";
                break;
            case 101:
                s = "King Chicken";
                break;
            case 102:
                s = "Queen Cow";
                break;
            case 103:
                s = "Abyssal Pig";
                break;
            case 104:
                s = "Regal Sheep";
                break;
        }

        return s;
    }

    IEnumerator FocusCameraOnPos(Vector3 pos)
    {
        // Following stops for the shot and is not turned back on here, so the caller decides when
        // the camera follows the player again.
        CameraScript.followingPlayer = false;
        // The camera starts 0.2 above pos at z = -5, holds for 0.2 s, then drops 0.005 per step,
        // about 40 steps in all.
        Camera.main.transform.position = new Vector3(pos.x, pos.y + 0.2f, -5f);
        yield return new WaitForSeconds(0.2f);

        // The loop stops once y is no longer above pos.y, so float steps can leave the camera
        // slightly below the target.
        while (Camera.main.transform.position.y > pos.y)
        {
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 0.005f, -5f);
            yield return new WaitForSeconds(0.0075f);
        }

        yield break;
    }

    /// <summary>
    /// Snaps to startPos, then moves 0.002 units per step toward endPos. MoveTowards returns the
    /// target exactly once it is within one step, which ends the loop. A 1 unit pan takes 500
    /// steps.
    /// </summary>
    IEnumerator PanCamera(Vector3 startPos, Vector3 endPos)
    {
        CameraScript.followingPlayer = false;
        Camera.main.transform.position = startPos;

        while (Camera.main.transform.position != endPos)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, endPos, 0.002f);
            yield return new WaitForSeconds(0.01f);
        }

        yield break;
    }

    /// <summary>
    /// Shows an object to the player, then hands the camera back. interacting is set and left set.
    /// The light, the follow flag and the camera position are restored before the coroutine ends.
    /// </summary>
    IEnumerator PanCameraAroundObj(GameObject g)
    {
        interacting = true;
        print("PanCameraAroundObj   interacting: " + interacting);

        // Records whether the day light was already on, so that only a light this coroutine turned
        // on gets turned off again. Indoors, a light that is off stays off.
        bool lightwasEnabled = false;

        if (dayLightObj.activeSelf)
        {
            lightwasEnabled = true;
        }
        else
        {
            if (!isIndoor)
            {
                dayLightObj.SetActive(true);
            }

            lightwasEnabled = false;
        }

        // camera movement
        BoxCollider2D bc = g.GetComponent<BoxCollider2D>();
        // Aims at the object's position plus half its BoxCollider2D size, so g must carry that
        // component.
        Vector3 targetPos = new Vector3(g.transform.position.x + bc.size.x / 2, g.transform.position.y + bc.size.y / 2, -5f);

        // camera movement
        CameraScript.followingPlayer = false;

        // The camera starts 0.3 below the target and rises 0.002 per step, 150 steps, while the
        // fade-in plays.
        Vector3 startPos = new Vector3(targetPos.x, targetPos.y - 0.3f, -5f);
        Vector3 endPos = new Vector3(targetPos.x, targetPos.y, -5f);
        Camera.main.transform.position = startPos;
        yield return new WaitForSeconds(0.1f);
        FadeInFast();

        while (Camera.main.transform.position.y < endPos.y)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, endPos, 0.002f);
            yield return new WaitForSeconds(0.01f);
        }



        // After a 1 s hold the screen fades out, and the jump back to 0.4 above the player happens
        // while it is dark.
        yield return new WaitForSeconds(1f);
        FadeOutFast();
        yield return new WaitForSeconds(0.3f);

        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.4f, -5f);
        CameraScript.followingPlayer = true;

        if (!lightwasEnabled)
        {
            dayLightObj.SetActive(false);
        }

        yield return new WaitForSeconds(0.35f);
        FadeInFast();
        yield return new WaitForSeconds(0.15f);

        // The location panel is skipped when no town name is set.
        if (MenuScript.townName != string.Empty)
        {
            ShowLocationPanel(MenuScript.townName);
        }

        CloseDoorBehindPlayer();

        // A hang-out companion, if one exists, is moved onto the player and told that position
        // through LastPosition.
        if (hangingOut)
        {
            if (hangOutObj)
            {
                hangOutObj.transform.position = playerTransform.position;
                hangOutObj.SendMessage("LastPosition", playerTransform.position);
            }

        }

        print("PanCameraAroundObj2   interacting: " + interacting);

        yield break;
    }

    /// <summary>
    /// Quicker variant of PanCameraAroundObj. The light is switched on even indoors, the rise moves
    /// 5 units per second scaled by Time.deltaTime, the hold is 0.5 s, and the dark gap before the
    /// fade-in is 0.15 s.
    /// </summary>
    IEnumerator PanCameraAroundObjFast(GameObject g)
    {
        interacting = true;
        print("PanCameraAroundObj   interacting: " + interacting);

        bool lightwasEnabled = false;

        if (dayLightObj.activeSelf)
        {
            lightwasEnabled = true;
        }
        else
        {
            dayLightObj.SetActive(true);
            lightwasEnabled = false;
        }

        // camera movement
        BoxCollider2D bc = g.GetComponent<BoxCollider2D>();
        Vector3 targetPos = new Vector3(g.transform.position.x + bc.size.x / 2, g.transform.position.y + bc.size.y / 2, -5f);

        // camera movement
        CameraScript.followingPlayer = false;

        Vector3 startPos = new Vector3(targetPos.x, targetPos.y - 0.3f, -5f);
        Vector3 endPos = new Vector3(targetPos.x, targetPos.y, -5f);
        Camera.main.transform.position = startPos;
        yield return new WaitForSeconds(0.1f);
        FadeInFast();

        while (Camera.main.transform.position.y < endPos.y)
        {
            Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, endPos, 5f * Time.deltaTime);
            yield return new WaitForSeconds(0.01f);
        }



        yield return new WaitForSeconds(0.5f);
        FadeOutFast();
        yield return new WaitForSeconds(0.3f);

        Camera.main.transform.position = new Vector3(playerTransform.position.x, playerTransform.position.y + 0.4f, -5f);
        CameraScript.followingPlayer = true;

        if (!lightwasEnabled)
        {
            dayLightObj.SetActive(false);
        }

        yield return new WaitForSeconds(0.15f);
        FadeInFast();
        yield return new WaitForSeconds(0.15f);

        if (MenuScript.townName != string.Empty)
        {
            ShowLocationPanel(MenuScript.townName);
        }

        CloseDoorBehindPlayer();

        if (hangingOut)
        {
            if (hangOutObj)
            {
                hangOutObj.transform.position = playerTransform.position;
                hangOutObj.SendMessage("LastPosition", playerTransform.position);
            }

        }

        print("PanCameraAroundObj2   interacting: " + interacting);

        yield break;
    }

    /// <summary>
    /// A slot value of 0 marks an empty slot among the nine. The id goes into the first empty slot.
    /// When all nine are full, the id is not stored, but the sound still plays and the display
    /// still refreshes.
    /// </summary>
    void AddIngredient(int id)
    {
        audio.PlayOneShot(addIngredientSound, MenuScript.soundEffectsVolume);

        for (int i = 0; i < 9; i++)
        {
            if (activeIngredients[i] == 0)
            {
                activeIngredients[i] = id;
                break;
            }
        }

        RefreshActiveIngredients();
    }

    /// <summary>
    /// Clears only the first slot that holds id, so a second copy of the same ingredient stays.
    /// Later slots are not shifted down, so AddIngredient fills this gap first.
    /// </summary>
    void RemoveSpecificIngredient(int id)
    {
        for (int i = 0; i < 9; i++)
        {
            if (activeIngredients[i] == id)
            {
                activeIngredients[i] = 0;
                break;
            }
        }
    }

    /// <summary>
    /// state 0 gives buttons 3, 4 and 6 automatic horizontal navigation. Any other value links them
    /// explicitly from 3 to 4 to 6, with no wrap at either end. The other seven buttons are
    /// untouched.
    /// </summary>
    void SetNavigationForTopInventoryButtons(int state)
    {
        if (state == 0)
        {
            for (int i = 0; i < 10; i++)
            {
                Button button = inventoryTopButton[i].GetComponent<Button>();

                if (i == 3)
                {
                    // Navigation is a struct, so it is copied, changed and assigned back. Setting
                    // fields on button.navigation directly would not compile.
                    Navigation nav = button.navigation;
                    nav.mode = Navigation.Mode.Horizontal;
                    button.navigation = nav;
                }
                else if (i == 4)
                {
                    Navigation nav = button.navigation;
                    nav.mode = Navigation.Mode.Horizontal;
                    button.navigation = nav;
                }
                else if (i == 6)
                {
                    Navigation nav = button.navigation;
                    nav.mode = Navigation.Mode.Horizontal;
                    button.navigation = nav;
                }
            }
        }
        else
        {
            for (int i = 0; i < 10; i++)
            {
                Button button = inventoryTopButton[i].GetComponent<Button>();

                if (i == 3)
                {
                    Navigation nav = button.navigation;
                    nav.mode = Navigation.Mode.Explicit;
                    nav.selectOnLeft = null;
                    nav.selectOnRight = inventoryTopButton[4].GetComponent<Button>();
                    button.navigation = nav;
                }
                else if (i == 4)
                {
                    Navigation nav = button.navigation;
                    nav.mode = Navigation.Mode.Explicit;
                    nav.selectOnLeft = inventoryTopButton[3].GetComponent<Button>();
                    nav.selectOnRight = inventoryTopButton[6].GetComponent<Button>();
                    button.navigation = nav;
                }
                else if (i == 6)
                {
                    Navigation nav = button.navigation;
                    nav.mode = Navigation.Mode.Explicit;
                    nav.selectOnLeft = inventoryTopButton[4].GetComponent<Button>();
                    nav.selectOnRight = null;
                    button.navigation = nav;
                }
            }
        }
    }

    /// <summary>
    /// Opens the inventory as an ingredient picker beside g. Only top buttons 3, 4 and 6 stay
    /// visible, main buttons 0 to 4 are disabled, navigation is chained explicitly and button 3 is
    /// selected. addingIngredient is raised and the camera is told to target g.
    /// </summary>
    void AddIngredientMenu(GameObject g)
    {
        audio.PlayOneShot(clickSound, MenuScript.soundEffectsVolume);
        menuInventory.SetActive(true);
        // The arrow sits 0.01 right of and 0.1 above g, and its z comes from its y as (y + 0.1) ×
        // 0.001. For g at y = 1.0 that gives z = 0.0011.
        verticalArrow.transform.position = new Vector3(g.transform.position.x + 0.01f, g.transform.position.y + 0.1f, (g.transform.position.y + 0.1f) * 0.001f);
        verticalArrow.SetActive(true);

        for (int i = 0; i < 10; i++)
        {
            if (i == 3 || i == 4 || i == 6)
            {

            }
            else
            {
                inventoryTopButton[i].SetActive(false);
            }

            if (i < 5)
            {
                mainButton[i].interactable = false;
            }
        }

        SetNavigationForTopInventoryButtons(1);
        SetButton(inventoryTopButton[3].gameObject);

        addingIngredient = true;
        Camera.main.SendMessage("SetTarget", g.transform);
    }

    void RefreshTopMenu()
    {
        AddDayEXP(0);
        // The day number counts seven days per week plus the day index, so week 2, day 3 shows
        // "Day 17".
        txtDaysPlayed.text = "Day " + (week * 7 + day) + " of " + GetSeasonName(season);

        txtDayOfWeek.text = GetDayName(day);
    }

    void RemoveDewdrops(int a)
    {
        // The same amount a is taken off actualDew and counted toward the Spend_Dewdrops goal
        // before the dew display is redrawn.
        actualDew -= a;
        AddToPersonalGoals("Spend_Dewdrops", a);
        RefreshDew();
    }
}
