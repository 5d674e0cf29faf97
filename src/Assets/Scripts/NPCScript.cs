/*
 * Moves and animates one character through Animator states named Walk or Idle plus a direction,
 * where index 0 is down, 1 left, 2 up and 3 right in both dirName and dirStep. Walk stores a
 * target, Update steps toward it at moveSpeed, and on arrival Pause replays the idle of the last
 * facing. While the character stands, Random_Look turns it a random way every two to five seconds
 * unless cutsceneMoving or hangingOut is set.
 */
using UnityEngine;

public class NPCScript : MonoBehaviour
{
    public bool cutsceneMoving;
    public bool Random_Look = true;
    public float moveSpeed = 1f;

    private int facing;
    private bool walking;
    private bool hangingOut;
    private Vector2 target;
    /// <summary>
    /// Starts at zero, so the first standing frame with random looking on picks a direction at
    /// once.
    /// </summary>
    private float lookTimer;
    private string[] dirName = { "Down", "Left", "Up", "Right" };
    private Vector2[] dirStep = { new Vector2(0f, -0.1f), new Vector2(-0.1f, 0f), new Vector2(0f, 0.1f), new Vector2(0.1f, 0f) };

    void Update()
    {
        if (walking)
        {
            Vector2 p = Vector2.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
            // z follows y, so a character lower on screen sits nearer the camera at z −5; for
            // example, y 1.0 gives z 0.001 and y 2.0 gives z 0.002.
            transform.position = new Vector3(p.x, p.y, p.y * 0.001f);
            // MoveTowards returns the target itself once it is within one step, so this exact
            // comparison does end the walk.
            if (p == target)
            {
                walking = false;
                Pause();
            }
        }
        else if (Random_Look && !cutsceneMoving && !hangingOut)
        {
            lookTimer -= Time.deltaTime;
            if (lookTimer <= 0f)
            {
                Face(Random.Range(0, 4));
                lookTimer = Random.Range(2f, 5f);
            }
        }
    }

    void Walk(int dir, Vector2 to)
    {
        facing = dir;
        target = to;
        walking = true;
        GetComponent<Animator>().Play("Walk" + dirName[dir]);
    }

    void Face(int dir)
    {
        facing = dir;
        GetComponent<Animator>().Play("Idle" + dirName[dir]);
    }

    int DirectionTo(Vector2 p)
    {
        Vector2 d = p - (Vector2)transform.position;
        // Ties go to the vertical axis: a gap of (0.1, 0.1) is not strictly larger in x, so it
        // gives 2, up.
        if (Mathf.Abs(d.x) > Mathf.Abs(d.y))
            return d.x < 0f ? 1 : 3;
        return d.y < 0f ? 0 : 2;
    }

    public void MoveDown()
    {
        Walk(0, (Vector2)transform.position + dirStep[0]);
    }

    public void MoveLeft()
    {
        Walk(1, (Vector2)transform.position + dirStep[1]);
    }

    public void MoveUp()
    {
        Walk(2, (Vector2)transform.position + dirStep[2]);
    }

    public void MoveRight()
    {
        Walk(3, (Vector2)transform.position + dirStep[3]);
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
        Face(facing);
    }

    public void Kiss()
    {
        GetComponent<Animator>().Play("Kiss");
    }

    public void Shake()
    {
        GetComponent<Animator>().Play("Shake");
    }

    public void ZanaPunch()
    {
        GetComponent<Animator>().Play("ZanaPunch");
    }

    void Surprised()
    {
        GetComponent<Animator>().Play("Surprised");
    }

    void AshShake()
    {
        GetComponent<Animator>().Play("AshShake");
    }

    void SetPos(Vector3 p)
    {
        walking = false;
        transform.position = p;
    }

    void ResumeRandomLooking()
    {
        Random_Look = true;
    }

    void BeginHangout()
    {
        hangingOut = true;
    }

    void StopHangout()
    {
        hangingOut = false;
    }

    //While hanging out: follow into the tile the player just left
    void LastPosition(Vector3 p)
    {
        // Compares only x and y, since this object's z is derived from its y and need not match
        // p's.
        if ((Vector2)p != (Vector2)transform.position)
            Walk(DirectionTo(p), p);
    }

    void FacePlayer(Vector3 p)
    {
        Face(DirectionTo(p));
    }
}
