// Stand-in for the Unity player: loads the first scene, runs frames and plays a player's typed commands
// (see README.md): wait, press, hold, release, click, show, quit.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player
{
    readonly TextWriter output;
    public bool Finished { get; private set; }

    public Player(TextWriter output) => this.output = output;

    public static int Main(string[] args)
    {
        var player = new Player(Console.Out);
        using TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        player.Start();
        string line;
        while (!player.Finished && (line = input.ReadLine()) != null) player.Do(line);
        return 0;
    }

    /// <summary>Starts the player afresh: loads Scene0 and runs its first frame.</summary>
    public void Start()
    {
        Engine.Reset();
        Engine.SceneBuilder = Scenes.Build;
        Engine.LogWritten = line => output.WriteLine("[log] " + line);
        Engine.LoadScene("Scene0");
        Engine.Frame();
    }

    /// <summary>Runs one typed command.</summary>
    public void Do(string line)
    {
        int hash = line.IndexOf('#');
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || Finished) return;
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "wait": Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "press":
                KeyCode key = Input.KeyByName(arg);
                Input.PressKey(key);
                Engine.Frame();
                Input.ReleaseKey(key);
                break;
            case "hold": Input.PressKey(Input.KeyByName(arg)); break;
            case "release": Input.ReleaseKey(Input.KeyByName(arg)); break;
            case "click":
                Click(arg, words.Length > 2 ? words[2] : null);
                Engine.Frame();
                break;
            case "show": Show(); break;
            case "quit": Engine.Quit(); break;
            default: output.WriteLine("unknown command: " + words[0]); break;
        }
        if (Engine.QuitRequested)
        {
            Engine.Quit();
            Finished = true;
            output.WriteLine("[player] quit");
        }
    }

    /// <summary>What a UI button wired to SCRIPT.METHOD does when it is clicked.</summary>
    void Click(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        string scriptName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        MonoBehaviour script = Engine.Scripts.FirstOrDefault(m => m.GetType().Name == scriptName);
        MethodInfo method = script?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (method == null)
        {
            output.WriteLine("no button for " + target + (arg == null ? "" : " " + arg));
            return;
        }
        object[] args = arg == null ? null : new[] { Argument(script, method.GetParameters()[0].ParameterType, arg) };
        if (args?[0] is UnityEngine.UI.Toggle toggle) toggle.isOn = !toggle.isOn;   // a toggle flips before its handler runs
        try
        {
            // A returned IEnumerator is started as a coroutine here, while a Unity button's
            // inspector listener only offers void methods.
            if (method.Invoke(script, args) is IEnumerator routine) script.StartCoroutine(routine);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }

    /// <summary>A number, a word, or the script's field holding the object that the button passes.</summary>
    static object Argument(MonoBehaviour script, Type type, string arg)
    {
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        object value = script.GetType().GetField(arg, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(script);
        if (value == null || type.IsInstanceOfType(value)) return value;
        GameObject g = value as GameObject ?? ((Component)value).gameObject;
        return type == typeof(GameObject) ? g : g.GetComponent(type);
    }

    /// <summary>Prints the screen: every non-empty text by object name, then the active panels.</summary>
    public void Show()
    {
        foreach ((string name, string text) in Engine.Texts())
            output.WriteLine(name + ": " + text.Replace("\n", " | "));
        var panels = Engine.Scripts.SelectMany(Engine.SerializedObjects).OfType<GameObject>()
            .Where(g => g.activeInHierarchy).Select(g => g.name).Distinct();
        output.WriteLine("panels: " + string.Join(", ", panels));
    }
}
