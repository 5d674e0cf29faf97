using UnityEngine;

//carries the chosen save from the menu into the play scene
public class SaveDataObj : MonoBehaviour
{
    public GameData gameData;

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
