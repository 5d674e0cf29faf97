// Stand-in for the Unity engine: Time, Input, Debug, Application, PlayerPrefs, JsonUtility, Screen, Resources, SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeAsDouble, unscaledTimeAsDouble;
        public static float timeScale = 1f;
        public static float time => (float)timeAsDouble;
        public static float unscaledTime => (float)unscaledTimeAsDouble;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Moves only when Time.Advance runs, as unscaledTime does, unlike Unity, where it is the
        /// real time elapsed since startup.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Engine.FrameStep;
            deltaTime = Engine.FrameStep * timeScale;
            unscaledTimeAsDouble += Engine.FrameStep;
            timeAsDouble += (double)Engine.FrameStep * timeScale;
        }

        internal static void Reset()
        {
            timeAsDouble = unscaledTimeAsDouble = 0;
            deltaTime = unscaledDeltaTime = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        LeftShift, RightShift, LeftControl, RightControl
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode>
        {
            ["Submit"] = KeyCode.Return, ["Cancel"] = KeyCode.Escape, ["Jump"] = KeyCode.Space,
        };

        /// <summary>
        /// Always (0, 0, 0) in this stub, unlike Unity, which gives the pointer's screen position.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetButton(string name) => GetKey(Button(name));
        public static bool GetButtonDown(string name) => GetKeyDown(Button(name));
        public static bool GetButtonUp(string name) => GetKeyUp(Button(name));
        public static float GetAxisRaw(string name) => name == "Horizontal"
            ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0)
            : name == "Vertical" ? (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0)
            : throw new ArgumentException("Input Axis " + name + " is not setup.");
        /// <summary>
        /// Returns the raw value with no smoothing, unlike Unity, whose GetAxis eases toward the
        /// pressed direction over several frames.
        /// </summary>
        public static float GetAxis(string name) => GetAxisRaw(name);

        static KeyCode Button(string name) =>
            buttons.TryGetValue(name, out KeyCode k) ? k : throw new ArgumentException("Input Button " + name + " is not setup.");

        /// <summary>The host's part: KeyCode names, or the buttons Submit / Cancel / Jump.</summary>
        public static KeyCode KeyByName(string name) =>
            buttons.TryGetValue(name, out KeyCode k) ? k : (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        public static void PressKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Clear() { held.Clear(); down.Clear(); up.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Engine.Write("Warning: " + message);
        public static void LogError(object message) => Engine.Write("Error: " + message);
        public static void LogException(Exception e) => Engine.Write("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>
        /// Only logs the URL in this stub; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Write("Application.OpenURL " + url);
        public static void Quit()
        {
            Engine.Write("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Read()
        {
            try { return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)); }
            catch (Exception) { return new Dictionary<string, string>(); }
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }

        static string Get(string key) => Read().TryGetValue(key, out string v) ? v : null;
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key), out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
        public static void SetInt(string key, int value) => Write(key, value.ToString());
        public static void SetFloat(string key, float value) => Write(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Write(key, value);
        public static bool HasKey(string key) => Get(key) != null;
        public static void DeleteAll() => File.Delete(FilePath);
        /// <summary>
        /// Empty here, since each Set writes the file at once; Unity keeps changes in memory until
        /// Save or a normal quit writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class JsonUtility
    {
        // As JsonUtility: the public fields of the object (no properties, no 2-D arrays).
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { PublicFieldsOnly } },
        };

        static void PublicFieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            foreach (JsonPropertyInfo p in info.Properties.ToList())
                if (!(p.AttributeProvider is FieldInfo f) || f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1)
                    info.Properties.Remove(p);
        }

        public static string ToJson(object obj) => obj == null ? string.Empty : JsonSerializer.Serialize(obj, obj.GetType(), options);
        /// <summary>
        /// prettyPrint is ignored, so the output is always compact, unlike Unity, which indents it
        /// when prettyPrint is true.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint) => ToJson(obj);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
        public static object FromJson(string json, Type type) => JsonSerializer.Deserialize(json, type, options);
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => width + " x " + height;
    }

    public enum FullScreenMode { ExclusiveFullScreen, FullScreenWindow, MaximizedWindow, Windowed }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen = true;
        /// <summary>
        /// A fixed value in this stub, unchanged by SetResolution; Unity reports the display's
        /// current mode.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { (1280, 720), (1600, 900), (1920, 1080) }
            .Select(r => new Resolution { width = r.Item1, height = r.Item2, refreshRate = 60 }).ToArray();
        public static void SetResolution(int w, int h, bool full)
        {
            width = w; height = h; fullScreen = full;
            Engine.Write("Screen.SetResolution " + w + "x" + h + (full ? " fullscreen" : " windowed"));
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static bool visible = true;
        /// <summary>
        /// Empty body: the cursor image never changes here, unlike Unity, which sets it.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { }
    }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
        static readonly Dictionary<string, Sprite[]> sheets = new Dictionary<string, Sprite[]>();
        /// <summary>How many blank sprites a sheet holds: more than any index the game uses.</summary>
        public const int SheetLength = 1024;

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(GameObject));
        /// <summary>
        /// Any path yields an object here, made blank and cached on first request, unlike Unity,
        /// which returns null for a path with no asset.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out Object o)) return o;
            if (type == typeof(GameObject))
            {
                // a blank prefab: kept out of the scene, as an asset is
                var g = new GameObject(path) { isAsset = true };
                Engine.objects.Remove(g);
                o = g;
            }
            else
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = path;
            }
            return loaded[(path, type)] = o;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite)) return new T[0];
            if (!sheets.TryGetValue(path, out Sprite[] sheet))
                sheets[path] = sheet = Enumerable.Range(0, SheetLength).Select(i => new Sprite { name = path + "_" + i }).ToArray();
            return (T[])(object)sheet;
        }

        internal static void Clear() { loaded.Clear(); sheets.Clear(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Write("SceneManager.LoadScene " + sceneName);
            Engine.RequestScene(sceneName);
        }
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };
    }
}
