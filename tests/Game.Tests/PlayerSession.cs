using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The player program, started afresh in a data folder of its own, driven by typed commands.</summary>
public abstract class PlayerSession : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter output = new StringWriter();
    protected Player player;

    protected PlayerSession()
    {
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        UnityEngine.Random.InitState(1);
    }

    /// <summary>Starts (or restarts) the player on Scene0.</summary>
    protected void Start()
    {
        player = new Player(output);
        player.Start();
    }

    protected void Do(params string[] commands)
    {
        foreach (string c in commands) player.Do(c);
    }

    protected static T Script<T>() where T : MonoBehaviour => Engine.Scripts.OfType<T>().First();

    protected string Screen()
    {
        var screen = new StringWriter();
        new Player(screen).Show();
        return screen.ToString();
    }

    protected string SavePath(int slot) => Path.Combine(dataPath, "games" + slot + ".json");

    protected void WriteSave(int slot, GameData data) => File.WriteAllText(SavePath(slot), JsonUtility.ToJson(data));

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(dataPath, true);
    }
}
