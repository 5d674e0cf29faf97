/*
 * Moves the player in steps of a tenth of a unit. Arrow keys, or the public Move calls, set the
 * static target pos, and Update slides the transform toward it at moveSpeed units per second. No
 * new key is read until the player arrives, nor while a cutscene, knock-out, talk, menu,
 * interaction, edit mode or fishing is on. The skin, hair and outfit animators on GameScript are
 * always played together, by state names built from dirName.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    //The tile the player stands on, or is walking to
    public static Vector2 pos;
    public static bool moving;
    public static bool knockingOut;
    public bool inCutscene;
    public float moveSpeed = 1f;

    private GameScript gameScript;
    private GameObject hangOutObj;
    /// <summary>
    /// Both arrays are indexed like GameScript.facingDir: 0 down, 1 left, 2 up, 3 right. Each step
    /// is one tile of 0.1.
    /// </summary>
    private string[] dirName = { "Down", "Left", "Up", "Right" };
    private Vector2[] dirStep = { new Vector2(0f, -0.1f), new Vector2(-0.1f, 0f), new Vector2(0f, 0.1f), new Vector2(0.1f, 0f) };

    void Awake()
    {
        gameScript = GameObject.Find("GameScript").GetComponent<GameScript>();
        pos = transform.position;
    }

    void Update()
    {
        //Walk towards pos, wherever it was set from
        if ((Vector2)transform.position != pos)
        {
            Vector2 p = Vector2.MoveTowards(transform.position, pos, moveSpeed * Time.deltaTime);
            // z follows y, so a player at y 2.5 sits at z 0.0025.
            transform.position = new Vector3(p.x, p.y, p.y * 0.001f);
            // MoveTowards lands exactly on pos once the distance left is under one frame's step,
            // so moving turns false on that frame.
            moving = p != pos;
            if (!moving)
                Play("Idle" + dirName[GameScript.facingDir]);
            return; //the game checks the new tile before the next step
        }
        moving = false;

        if (inCutscene || knockingOut || GameScript.talking || GameScript.menuOpen || GameScript.interacting || GameScript.inEditMode || GameScript.fishing)
            return;

        // Only one key counts per frame, checked in the order down, left, up, right.
        if (Input.GetKey(KeyCode.DownArrow))
            Walk(0);
        else if (Input.GetKey(KeyCode.LeftArrow))
            Walk(1);
        else if (Input.GetKey(KeyCode.UpArrow))
            Walk(2);
        else if (Input.GetKey(KeyCode.RightArrow))
            Walk(3);
    }

    //hasAdjacent is filled by the game's AdjacentElevationCheck / AdjacentObjectCheck on every new tile
    void Walk(int dir)
    {
        if (GameScript.hasAdjacent[dir])
            Face(dir);
        else
            Step(dir);
    }

    void Step(int dir)
    {
        // The companion is told the spot being left before pos moves on.
        if (hangOutObj != null && hangOutObj.activeSelf)
            hangOutObj.SendMessage("LastPosition", transform.position);

        //The sides of the tile being left no longer apply: the game fills them again on arrival
        for (int i = 0; i < 4; i++)
            GameScript.hasAdjacent[i] = false;

        GameScript.facingDir = dir;
        Vector2 next = pos + dirStep[dir];
        // Rounding to tenths stops float error from adding up. A sum like 0.3 + 0.1 that comes out
        // a hair off 0.4 is stored as 0.4, so the equality check in Update can still be met.
        pos = new Vector2(Mathf.Round(next.x * 10f) / 10f, Mathf.Round(next.y * 10f) / 10f);
        gameScript.debugSquare.position = pos;
        moving = true;
        Play("Walk" + dirName[dir]);
    }

    void Face(int dir)
    {
        GameScript.facingDir = dir;
        Play("Idle" + dirName[dir]);
    }

    void Play(string state)
    {
        gameScript.skinSpriteObj.GetComponent<Animator>().Play(state);
        gameScript.hairSpriteObj.GetComponent<Animator>().Play(state);
        gameScript.outfitSpriteObj.GetComponent<Animator>().Play(state);
    }

    void SetSpritesEnabled(bool visible)
    {
        gameScript.skinSpriteObj.enabled = visible;
        gameScript.hairSpriteObj.enabled = visible;
        gameScript.outfitSpriteObj.enabled = visible;
    }

    /// <summary>
    /// These public moves call Step directly, so they skip both the hasAdjacent check and the gates
    /// in Update.
    /// </summary>
    public void MoveDown()
    {
        Step(0);
    }

    public void MoveLeft()
    {
        Step(1);
    }

    public void MoveUp()
    {
        Step(2);
    }

    public void MoveRight()
    {
        Step(3);
    }

    public void FaceDown()
    {
        Face(0);
    }

    public void FaceLeft()
    {
        Face(1);
    }

    public void FaceUp()
    {
        Face(2);
    }

    public void FaceRight()
    {
        Face(3);
    }

    public void Pause()
    {
        Play("Idle" + dirName[GameScript.facingDir]);
    }

    void BeginHangout(GameObject g)
    {
        hangOutObj = g;
    }

    public void StopHangout()
    {
        hangOutObj = null;
    }

    void Exhaust()
    {
        // While knockingOut is set, key input stays blocked until DoneKnockingOut clears it.
        knockingOut = true;
        Play("KnockedOut");
    }

    void DoneKnockingOut()
    {
        knockingOut = false;
        Pause();
    }

    //The game moves pos onto the seat first
    void SitOnChair(int id)
    {
        Play("Sit" + id);
    }

    void StopSitting()
    {
        Pause();
    }

    //In edit mode the player is the build cursor
    void HideForEditMode()
    {
        SetSpritesEnabled(false);
    }

    void StopEditMode()
    {
        SetSpritesEnabled(true);
    }
}
