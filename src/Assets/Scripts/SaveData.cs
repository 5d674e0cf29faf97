/*
 * Writes a GameData to a file as JSON and reads one back into the static gameContainer, carrying
 * playerName to and from MenuScript.playerName on each call.
 */
using System.IO;
using UnityEngine;

public static class SaveData
{
    public static GameData gameContainer = new GameData();

    public static void Save(string path, GameData container)
    {
        container.playerName = MenuScript.playerName;
        File.WriteAllText(path, JsonUtility.ToJson(container));
    }

    public static void Load(string path)
    {
        gameContainer = JsonUtility.FromJson<GameData>(File.ReadAllText(path));
        MenuScript.playerName = gameContainer.playerName;
    }
}
