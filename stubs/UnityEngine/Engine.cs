// Stand-in for the Unity engine: its player loop (scenes, messages, coroutines, destruction, simulated time).
// The host (the player program, or a test) loads a scene, presses keys and runs frames through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The fixed step of one frame, in seconds of unscaled time.</summary>
        public const float FrameStep = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object target, double time)> destroyQueue = new List<(Object, double)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> messageCache = new Dictionary<(Type, string, bool), MethodInfo>();
        static List<MonoBehaviour> deferredAwake;
        static string pendingScene;
        static bool quit;

        /// <summary>Builds the objects of a scene by its name: the host's scene table.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Everything the game and the engine wrote to the log, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Called with each line as it is written to the log.</summary>
        public static Action<string> LogWritten;
        /// <summary>Set when the game asked to quit (Application.Quit).</summary>
        public static bool QuitRequested { get; internal set; }
        public static string ActiveScene { get; private set; } = string.Empty;

        internal static void Write(string line)
        {
            Log.Add(line);
            LogWritten?.Invoke(line);
        }

        /// <summary>Destroys every object and forgets all state: a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
            pendingScene = null; ActiveScene = string.Empty; QuitRequested = quit = false;
            Log.Clear();
            Time.Reset();
            Input.Clear();
            Resources.Clear();
            Camera.mainCamera = null;
            EventSystems.EventSystem.current = null;
        }

        /// <summary>Loads a scene at once, as the player does for the first scene.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && g.transform.parent == null && !g.keptOnLoad) DestroyNow(g);
            deferredAwake = new List<MonoBehaviour>();
            ActiveScene = name;
            Write("Loading scene " + name);
            SceneBuilder?.Invoke(name);
            for (int i = 0; i < deferredAwake.Count; i++) FillPlaceholders(deferredAwake[i]);
            List<MonoBehaviour> toWake = deferredAwake;
            deferredAwake = null;
            foreach (MonoBehaviour m in toWake) if (m.gameObject.activeInHierarchy) Awake(m);
        }

        /// <summary>A prefab of the scene table's: an asset, kept out of the scene until it is instantiated.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            var g = new GameObject(name) { isAsset = true };
            objects.Remove(g);
            foreach (Type t in components) g.AddComponent(t);
            return g;
        }

        internal static void RequestScene(string name) => pendingScene = name;

        /// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, then end-of-frame work.</summary>
        public static void Frame()
        {
            if (pendingScene != null) LoadScene(pendingScene);
            Time.Advance();
            // This loop sends only Awake, Start, Update, LateUpdate and OnApplicationQuit;
            // FixedUpdate, OnEnable, OnDisable and Unity's other messages are never called.
            foreach (MonoBehaviour m in Live())
                if (!m.started) { m.started = true; CallMessage(m, "Start"); }
            foreach (MonoBehaviour m in Live()) if (m.started) CallMessage(m, "Update");
            RunCoroutines(false);
            foreach (MonoBehaviour m in Live()) if (m.started) CallMessage(m, "LateUpdate");
            RunCoroutines(true);
            foreach (var entry in destroyQueue.ToList())
                if (entry.time <= Time.timeAsDouble) { destroyQueue.Remove(entry); DestroyNow(entry.target); }
            Input.EndFrame();
        }

        /// <summary>Runs frames for that much game time.</summary>
        public static void Wait(float seconds)
        {
            double end = Time.timeAsDouble + seconds - 1e-6;
            int guard = (int)(seconds / FrameStep) + 2;
            do Frame(); while (Time.timeAsDouble < end && (Time.timeScale > 0 || guard-- > 0) && !QuitRequested);
        }

        /// <summary>As the window's close button: OnApplicationQuit to every script.</summary>
        public static void Quit()
        {
            if (quit) return;
            quit = true;
            foreach (MonoBehaviour m in behaviours.ToList())
                if (!m.destroyed && m.awoken) CallMessage(m, "OnApplicationQuit");
            QuitRequested = true;
        }

        /// <summary>Every live script of the loaded scenes.</summary>
        public static IEnumerable<MonoBehaviour> Scripts => behaviours.Where(m => !m.destroyed).ToList();
        /// <summary>Every live object of the loaded scenes.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();

        static List<MonoBehaviour> Live() =>
            behaviours.Where(m => !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy).ToList();

        internal static void Added(MonoBehaviour m)
        {
            behaviours.Add(m);
            if (m.gameObject.isAsset) return;
            if (deferredAwake != null) deferredAwake.Add(m);
            else if (m.gameObject.activeInHierarchy) Awake(m);
        }

        static void Awake(MonoBehaviour m)
        {
            if (m.awoken || m.destroyed) return;
            m.awoken = true;
            CallMessage(m, "Awake");
        }

        internal static void AwakeUnder(GameObject g)
        {
            if (deferredAwake != null) return;
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) Awake(m);
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.active) AwakeUnder(child.gameObject);
        }

        internal static MethodInfo FindMessage(Type type, string name, bool withValue)
        {
            var key = (type, name, withValue);
            if (messageCache.TryGetValue(key, out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo method = null;
            for (Type t = type; t != null && method == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] candidates = t.GetMethods(flags | BindingFlags.DeclaredOnly).Where(x => x.Name == name).ToArray();
                method = candidates.FirstOrDefault(x => x.GetParameters().Length == (withValue ? 1 : 0))
                         ?? (withValue ? null : candidates.FirstOrDefault(x => x.GetParameters().Length == 1 && x.GetParameters()[0].IsOptional))
                         ?? (withValue ? candidates.FirstOrDefault(x => x.GetParameters().Length == 0) : null);
            }
            messageCache[key] = method;
            return method;
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                ParameterInfo[] ps = method.GetParameters();
                if (args != null && ps.Length == 1 && args[0] != null && !ps[0].ParameterType.IsInstanceOfType(args[0]))
                    args = new[] { Convert.ChangeType(args[0], ps[0].ParameterType) };
                if (args == null && ps.Length == 1) args = new[] { ps[0].DefaultValue };
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static void CallMessage(MonoBehaviour m, string name)
        {
            MethodInfo method = FindMessage(m.GetType(), name, false);
            if (method == null) return;
            object result = Invoke(m, method, null);
            // Any message here that returns an IEnumerator is started as a coroutine, Awake and
            // Update included, whereas Unity allows this for Start but rejects a coroutine Awake
            // or Update.
            if (result is IEnumerator routine) m.StartCoroutine(routine);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine(routine, owner);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            if (co.done) return;
            co.waitingFor = null; co.endOfFrame = false;
            co.resumeTime = co.resumeRealtime = double.MinValue;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { co.done = true; return; }
            switch (co.routine.Current)
            {
                case WaitForSeconds w: co.resumeTime = Time.timeAsDouble + w.seconds; break;
                case WaitForSecondsRealtime w: co.resumeRealtime = Time.unscaledTimeAsDouble + w.seconds; break;
                case WaitForEndOfFrame _: co.endOfFrame = true; break;
                case Coroutine c: co.waitingFor = c; break;
                case IEnumerator nested: co.waitingFor = StartCoroutine(co.owner, nested); break;
                default: co.resumeFrame = Time.frameCount + 1; break;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; continue; }
                if (co.endOfFrame != endOfFrame) continue;
                if (co.waitingFor != null && !co.waitingFor.done) continue;
                if (Time.frameCount < co.resumeFrame) continue;
                if (Time.timeAsDouble < co.resumeTime - 1e-6 || Time.unscaledTimeAsDouble < co.resumeRealtime - 1e-6) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Stop(Coroutine co)
        {
            co.done = true;
            if (co.waitingFor != null && coroutines.Contains(co.waitingFor) && co.waitingFor.owner == co.owner) Stop(co.waitingFor);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner && c.routine == routine).ToList()) Stop(co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner)) co.done = true;
        }

        internal static void StopCoroutinesUnder(GameObject g)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>()) StopAll(m);
            foreach (Transform child in g.transform.children) StopCoroutinesUnder(child.gameObject);
        }

        // ---- destruction ----

        internal static void QueueDestroy(Object target, float delay = 0f)
        {
            if (target is null) return;
            destroyQueue.Add((target, Time.timeAsDouble + delay));
        }

        static void DestroyNow(Object target)
        {
            // Destruction here never sends OnDestroy, which Unity sends to a destroyed script
            // whose object had been active.
            if (target is null || target.destroyed) return;
            if (target is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour m) { StopAll(m); behaviours.Remove(m); }
                }
                g.transform.parent?.children.Remove(g.transform);
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (target is Component c)
            {
                c.destroyed = true;
                c.gameObject?.components.Remove(c);
                if (c is MonoBehaviour m) { StopAll(m); behaviours.Remove(m); }
            }
            else target.destroyed = true;
        }

        // ---- copies of objects ----

        internal static T Clone<T>(T original, Transform parent, Vector3? position, bool worldPositionStays) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // Copying an engine object that is neither a GameObject nor a component makes a
                // fresh instance that keeps only the name, with (Clone) added, whereas Unity's
                // Instantiate copies its serialized data.
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
            if (position.HasValue) clone.transform.position = position.Value;
            foreach (MonoBehaviour m in map.Values.OfType<MonoBehaviour>()) Added(m);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { active = source.active, tag = source.tag, layer = source.layer, placeholder = source.placeholder };
            map[source] = g;
            var from = (RectTransform)source.transform;
            var to = (RectTransform)g.transform;
            to.localPosition = from.localPosition; to.localScale = from.localScale;
            to.rotation = from.rotation; to.sizeDelta = from.sizeDelta;
            map[from] = to;
            foreach (Component c in source.components.Skip(1))
            {
                if (c.destroyed) continue;
                Component copy = c.CloneFor(g);
                if (copy is MonoBehaviour m) { m.awoken = false; m.started = false; }
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(to, false);
            return g;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            if (c is Transform) return;
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Array a && a.Rank == 1 && !f.IsInitOnly)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        // ---- blank placeholders instead of the missing scenes and art ----

        static IEnumerable<FieldInfo> SerializedFields(Component script)
        {
            for (Type t = script.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) yield return f;
        }

        static bool IsObjectArray(Type t) => t.IsArray && t.GetArrayRank() == 1 && typeof(Object).IsAssignableFrom(t.GetElementType());

        /// <summary>Gives each empty serialized engine-object field of a script a blank object named after it.</summary>
        public static void FillPlaceholders(Component script)
        {
            // Unity leaves an unassigned serialized field empty and throws when it is used. Here
            // each such field, and each empty slot of such an array, gets a blank named after it
            // instead, such as wallpaperSprite[3].
            foreach (FieldInfo f in SerializedFields(script))
            {
                Type ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft))
                {
                    if ((Object)f.GetValue(script) == null) f.SetValue(script, Blank(ft, f.Name));
                }
                else if (IsObjectArray(ft))
                {
                    var array = (Array)f.GetValue(script) ?? Array.CreateInstance(ft.GetElementType(), 0);
                    for (int i = 0; i < array.Length; i++)
                        if ((Object)array.GetValue(i) == null) array.SetValue(Blank(ft.GetElementType(), f.Name + "[" + i + "]"), i);
                    f.SetValue(script, array);
                }
            }
        }

        /// <summary>The engine objects that a script's serialized fields hold (arrays included).</summary>
        public static IEnumerable<Object> SerializedObjects(Component script)
        {
            foreach (FieldInfo f in SerializedFields(script))
            {
                object value = f.GetValue(script);
                if (value is Object o) yield return o;
                else if (value is Array a && IsObjectArray(f.FieldType))
                    foreach (Object e in a) if (e != null) yield return e;
            }
        }

        /// <summary>The texts on screen: every non-empty text, by its object's name.</summary>
        public static IEnumerable<(string name, string text)> Texts()
        {
            foreach (GameObject g in Objects)
                foreach (Component c in g.components)
                {
                    string text = c is TMPro.TMP_Text t ? t.text : c is UI.Text u ? u.text : null;
                    if (!string.IsNullOrEmpty(text)) yield return (g.name, text);
                }
        }

        static Object Blank(Type type, string name)
        {
            if (type == typeof(GameObject)) return new GameObject(name) { active = false, placeholder = true };
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract) return null;
                var g = new GameObject(name) { active = false, placeholder = true };
                return typeof(Transform).IsAssignableFrom(type) ? g.transform : g.AddComponent(type);
            }
            if (type.IsAbstract) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
