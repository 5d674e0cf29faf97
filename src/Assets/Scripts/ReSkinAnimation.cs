using UnityEngine;

//The Animator plays the frames of one hair sheet: show the same frame of the player's own hair and colour
public class ReSkinAnimation : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void LateUpdate()
    {
        Sprite frame = spriteRenderer.sprite;
        if (frame == null)
            return;

        GameData g = MenuScript.gameData[MenuScript.curSave];
        Sprite[] sheet = Resources.LoadAll<Sprite>("player/hair" + g.hair + "c" + g.color);
        spriteRenderer.sprite = sheet[int.Parse(frame.name.Substring(frame.name.LastIndexOf('_') + 1))];
    }
}
