using UnityEngine;

public class IndoorScript : MonoBehaviour
{
    public SpriteRenderer wallpaperRenderer;
    public SpriteRenderer flooringRenderer;
    //One for each option of the Wallpaper / Flooring build pages
    public Sprite[] wallpaperSprite = new Sprite[40];
    public Sprite[] flooringSprite = new Sprite[40];

    public void ChangeWallpaper(int a)
    {
        wallpaperRenderer.sprite = wallpaperSprite[a];
    }

    public void ChangeFlooring(int a)
    {
        flooringRenderer.sprite = flooringSprite[a];
    }
}
