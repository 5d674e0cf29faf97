using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The player program, started afresh in a data folder of its own, driven by typed commands.</summary>
public abstract class PlayerSession : IDisposable
{
    /// <summary>
    /// Unique per test instance, so saves from one test never reach another. Dispose deletes it.
    /// </summary>
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter output = new StringWriter();
    protected Player player;

    // Each test is a fresh start of the program: the game's static fields as they were before any game code ran.
    static readonly (System.Reflection.FieldInfo field, object value)[] pristine = typeof(GameScript).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t =>
        {
            // The class constructor runs first, so the captured values are the ones the static
            // initializers produce.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                .Where(f => !f.IsLiteral && !f.IsInitOnly);
        })
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();

    protected PlayerSession()
    {
        foreach (var (field, value) in pristine) field.SetValue(null, value is Array a ? a.Clone() : value);
        Directory.CreateDirectory(dataPath);
        // The saves the program writes land in dataPath, where SavePath and Saved read them.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        // A fixed seed makes shop stock, reels and saw results repeat from run to run.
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
        // A separate Player writing to its own writer, so the capture does not mix with the
        // session's output.
        new Player(screen).Show();
        return screen.ToString();
    }

    protected string SavePath(int slot) => Path.Combine(dataPath, "games" + slot + ".json");

    protected void WriteSave(int slot, GameData data) => File.WriteAllText(SavePath(slot), JsonUtility.ToJson(data));

    protected GameData Saved(int slot) => JsonUtility.FromJson<GameData>(File.ReadAllText(SavePath(slot)));

    /// <summary>A save past the first day, as the menu's Create and a first day would leave it.</summary>
    protected static GameData PlayedSave()
    {
        var save = new GameData
        {
            playerName = "Jo", townName = "Oak", daysPlayed = 24, dew = 120, day = 3, week = 2, season = 1, year = 2,
            playerPos = new Vector2(0.3f, 0.6f), townsfolkLevel = new int[50], toolLevel = new int[5],
            cutsceneLevel = new int[20], inventory = new int[400], museumDonatedItem = new bool[400],
            discoverLevel = new int[1000], chestRewardID = new int[2500], chestRewardQ = new int[2500], bloomLevel = new int[2500],
            mapString = new string('0', 22500), mapObjectString = string.Concat(Enumerable.Repeat("0/", 2500)),
            indoorMapObjectString = string.Concat(Enumerable.Repeat("0/", 1440)),
        };
        save.cutsceneLevel[0] = 1;
        save.townsfolkLevel[1] = 4;
        save.inventory[1] = 7;
        return save;
    }

    /// <summary>Starts the player and continues the save from slot 1 of the menu, into Scene1.</summary>
    protected void Continue(GameData save = null)
    {
        WriteSave(1, save ?? PlayedSave());
        Start();
        Do("wait 0.2", "click MenuScript.Play", "click MenuScript.SelectSaveFile 1", "wait 2.2");
        Assert.Equal("Scene1", Engine.ActiveScene);
    }

    /// <summary>Presses Submit until the condition holds (a talk carried on to its end, a menu shown).</summary>
    protected void SubmitUntil(Func<bool> done)
    {
        // At most 80 presses, about 24 seconds of play. A talk that never ends fails the assert
        // instead of looping.
        for (int i = 0; i < 80 && !done(); i++) Do("press Submit", "wait 0.3");
        Assert.True(done());
    }

    protected void SubmitUntil(string shown) => SubmitUntil(() => Screen().Contains(shown));

    /// <summary>Map or prefab content that a test lays out: a solid object on a layer, its collider where the game casts.</summary>
    protected static GameObject Solid(GameObject g, string tag, int layer)
    {
        g.tag = tag;
        g.layer = layer;
        g.AddComponent<BoxCollider2D>().offset = new Vector2(0f, -0.05f);
        return g;
    }

    protected static void NoExceptions() => Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception"));

    public void Dispose()
    {
        // The engine is reset before the folder goes, so nothing left running writes into a
        // deleted path.
        Engine.Reset();
        Directory.Delete(dataPath, true);
    }
}
