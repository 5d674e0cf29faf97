/*
 * Moves the camera in LateUpdate. While the static followingPlayer flag is set, it eases toward
 * the player's transform, fetched from GameScript in Awake, shifted by offsetX and held at z −5.
 * Otherwise panningDir 1 or 3 drifts it left or right at panSpeed. Shake jitters it for eight
 * 0.03-second steps and then puts it back.
 */
using System.Collections;
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public static bool followingPlayer = true;
    //Slow pan while not following: 1 left, 3 right, 0 still
    public static int panningDir;
    public float followSpeed = 5f;
    public float panSpeed = 0.2f;

    private Transform target;
    private float offsetX;

    void Awake()
    {
        target = GameObject.Find("GameScript").GetComponent<GameScript>().playerTransform;
    }

    void LateUpdate()
    {
        // Lerping by deltaTime times followSpeed closes a share of the gap each frame: at 60 fps
        // that is 5/60 ≈ 0.083, about 8% per frame.
        if (followingPlayer)
            transform.position = Vector3.Lerp(transform.position, new Vector3(target.position.x + offsetX, target.position.y, -5f), Time.deltaTime * followSpeed);
        else if (panningDir == 1)
            transform.position += Vector3.left * panSpeed * Time.deltaTime;
        else if (panningDir == 3)
            transform.position += Vector3.right * panSpeed * Time.deltaTime;
    }

    void SetTarget(Transform t)
    {
        target = t;
    }

    void SetOffsetX(float f)
    {
        offsetX = f;
    }

    void ScreenShake()
    {
        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        Vector3 startPos = transform.position;
        for (int i = 0; i < 8; i++)
        {
            transform.position = startPos + new Vector3(Random.Range(-0.02f, 0.02f), Random.Range(-0.02f, 0.02f), 0f);
            yield return new WaitForSeconds(0.03f);
        }
        transform.position = startPos;
    }
}
