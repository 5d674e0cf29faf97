// Interim: the GameScript statics that the menu reads, until all of GameScript compiles.
using UnityEngine;

public partial class GameScript : MonoBehaviour
{
    public static Vector2 playerPos;
    public static int day, week, season, year, dayEXP, fullscreen, resolutionX, resolutionY;
}
