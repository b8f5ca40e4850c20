// Stand-in for the Unity player loop: it keeps the world's objects, sends the script messages
// (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable and the physics messages),
// runs Invoke and coroutines, destroys objects at the end of the frame, and loads scenes.
// `Engine` holds the calls that a host makes; everything else is what the scripts call.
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
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, Action call)> updates = new(), fixedUpdates = new(), lateUpdates = new();
        static readonly List<GameObject> buildQueue = new List<GameObject>();
        static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly PriorityQueue<(MonoBehaviour owner, MethodInfo method), (double, long)> invokes = new();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new();
        static int nextId;
        static long invokeSeq;
        static bool building, cloning;
        static double fixedAccumulator;

        /// <summary>Scaled and unscaled seconds since the start.</summary>
        internal static double time, unscaledTime;
        /// <summary>How many script messages threw; Unity logs them and goes on, and so does this.</summary>
        public static int errors;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }

        internal static int Register(GameObject go)
        {
            objects.Add(go);
            if (building || cloning) buildQueue.Add(go);
            return nextId++;
        }

        internal static void ComponentAdded(Component c)
        {
            Physics2D.Add(c);
            if (c is MonoBehaviour mb && !building && !cloning && mb.gameObject.activeInHierarchy && !mb.gameObject.IsPrefab)
                Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            var t = mb.GetType();
            AddTick(updates, mb, Find(t, "Update"));
            AddTick(fixedUpdates, mb, Find(t, "FixedUpdate"));
            AddTick(lateUpdates, mb, Find(t, "LateUpdate"));
            startQueue.Add(mb);
            Send(mb, "Awake");
            if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        static void AddTick(List<(MonoBehaviour, Action)> list, MonoBehaviour mb, MethodInfo m)
        {
            if (m != null) list.Add((mb, (Action)Delegate.CreateDelegate(typeof(Action), mb, m)));
        }

        /// <summary>Awake and OnEnable for an object that has become active, and for its children.</summary>
        internal static void Activate(GameObject go)
        {
            if (go.IsPrefab || !go.activeInHierarchy || go.destroyed) return;
            foreach (var c in go.comps.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (!mb.awoken) Wake(mb);
                else if (mb.enabled) Send(mb, "OnEnable");
            }
            foreach (var child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Send(mb, "OnDisable");
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static MethodInfo Find(Type type, string name, Type arg = null)
        {
            if (methods.TryGetValue((type, name, arg), out var found)) return found;
            var args = arg == null ? Type.EmptyTypes : new[] { arg };
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                if (found != null) break;
            }
            return methods[(type, name, arg)] = found;
        }

        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            var m = Find(mb.GetType(), message, arg?.GetType());
            if (m != null) Call(() => m.Invoke(mb, arg == null ? null : new[] { arg }));
        }

        /// <summary>Sends a message to every script on the object, as SendMessage does.</summary>
        internal static void SendToObject(GameObject go, string message, object arg = null)
        {
            if (go == null) return;
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, message, arg);
        }

        static void Call(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                errors++;
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogException(e);
            }
        }

        // ---- Instantiate and Destroy ----

        internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            bool wasCloning = cloning;
            cloning = true;
            int queued = buildQueue.Count;
            var root = CloneTree(source, null, map, pairs);
            foreach (var (from, to) in pairs) { CopyFields(from, to, map); Physics2D.Add(to); }
            root.transform.localPosition = position;
            root.transform.localRotation = rotation;
            cloning = wasCloning;
            if (!building && !cloning)
            {
                buildQueue.RemoveRange(queued, buildQueue.Count - queued);
                Activate(root);
            }
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag };
            copy.activeSelfValue = src.activeSelfValue;
            if (src.transform is RectTransform) copy.AddComponent<RectTransform>();
            copy.transform.localPosition = src.transform.localPosition;
            copy.transform.localScale = src.transform.localScale;
            copy.transform.localRotation = src.transform.localRotation;
            copy.transform.SetParentRaw(parent);
            map[src] = copy;
            map[src.transform] = copy.transform;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType());
                nc.gameObject = copy;
                copy.comps.Add(nc);
                if (nc is Behaviour nb) nb.enabled = ((Behaviour)c).enabled;
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (var child in src.transform.children.ToArray())
                CloneTree(child.gameObject, copy.transform, map, pairs);
            return copy;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            var type = from.GetType();
            if (!fieldCache.TryGetValue(type, out var fields))
            {
                var list = new List<FieldInfo>();
                for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                fieldCache[type] = fields = list.ToArray();
            }
            // Every instance field is copied, private ones included, whereas Unity's Instantiate
            // copies only serialized fields and leaves the others at the values a new instance
            // starts with.
            foreach (var f in fields) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Array a:
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is Object e) copy.SetValue(Remap(e, map), i);
                    return copy;
                // A generic collection is copied with the same elements, without remapping the
                // objects in it, whereas Unity's Instantiate points references held in a
                // serialized list at their copies inside the cloned tree.
                case ICollection c when value.GetType().IsGenericType:
                    return Activator.CreateInstance(value.GetType(), c);
                default: return value;
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.pendingDestroy || go.destroyed) return;
                go.pendingDestroy = true;
                destroyQueue.Add(go);
                Physics2D.Touch();
            }
            else if (obj is Component c && !(c is Transform))
            {
                // The component is removed from its object at once, whereas Unity's Destroy on a
                // component takes effect only at the end of the frame, so until then GetComponent
                // still finds it in Unity but not here.
                c.destroyed = true;
                c.gameObject.comps.Remove(c);
                Physics2D.Touch();
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy && !go.IsPrefab) Deactivate(go);
            foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            // No OnDestroy message is sent to the scripts here, unlike Unity, which calls
            // OnDestroy on the scripts of an object that has been active when that object is
            // destroyed.
            go.destroyed = true;
            foreach (var c in go.comps) c.destroyed = true;
            go.transform.SetParentRaw(null);
        }

        static void FlushDestroys()
        {
            if (destroyQueue.Count == 0) return;
            var list = destroyQueue.ToArray();
            destroyQueue.Clear();
            foreach (var go in list) DestroyNow(go);
            Compact();
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            startQueue.RemoveAll(b => b.destroyed);
            updates.RemoveAll(u => u.owner.destroyed);
            fixedUpdates.RemoveAll(u => u.owner.destroyed);
            lateUpdates.RemoveAll(u => u.owner.destroyed);
            Physics2D.Compact();
        }

        // ---- Invoke and coroutines ----

        internal static void ScheduleInvoke(MonoBehaviour owner, string name, float delay)
        {
            var m = Find(owner.GetType(), name);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called."); return; }
            invokes.Enqueue((owner, m), (time + delay, invokeSeq++));
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            var m = Find(owner.GetType(), name);
            while (invokes.Remove((owner, m), out _, out _)) { }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        /// <summary>Runs the routine to its next yield; false when it has ended.</summary>
        static bool Step(Routine r)
        {
            bool more = false;
            Call(() => more = r.body.MoveNext());
            if (!more) return false;
            r.frame = frameCount;
            // Only WaitForSeconds is waited out; any other yielded value, a nested coroutine
            // included, resumes the routine on the next frame, whereas Unity waits for a yielded
            // coroutine or IEnumerator to finish first.
            r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : -1;
            return true;
        }

        // ---- The frame ----

        public static int frameCount;

        /// <summary>Host call: runs one frame of dt seconds, as the Unity player loop does.</summary>
        public static void Frame(float dt)
        {
            Input.BeginFrame();
            Time.unscaledDeltaTime = dt;
            float scaled = dt * Time.timeScale;
            unscaledTime += dt;
            RunStarts();
            fixedAccumulator += scaled;
            // No cap is put on a frame's time, so a long dt runs as many fixed steps as fit in it,
            // whereas Unity clamps the frame's time to Time.maximumDeltaTime first.
            while (Time.timeScale > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Tick(fixedUpdates);
                Physics2D.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = scaled;
            time += scaled;
            Tick(updates);
            RunInvokes();
            RunRoutines();
            Tick(lateUpdates);
            Animator.RunEvents();
            FlushDestroys();
            SceneManager.Advance();
            frameCount++;
        }

        /// <summary>Host call: runs frames of 1/60 s for the given seconds.</summary>
        public static void Wait(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds * 60); i < n && !Application.quitRequested; i++) Frame(1f / 60f);
        }

        static void RunStarts()
        {
            for (int i = 0; i < startQueue.Count; i++)
            {
                var mb = startQueue[i];
                if (mb.destroyed || mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Send(mb, "Start");
            }
            startQueue.RemoveAll(b => b.started || b.destroyed);
        }

        static void Tick(List<(MonoBehaviour owner, Action call)> list)
        {
            foreach (var (owner, call) in list.ToArray())
                if (owner.started && !owner.destroyed && owner.isActiveAndEnabled) Call(call);
        }

        static void RunInvokes()
        {
            while (invokes.TryPeek(out var item, out var due) && due.Item1 <= time + 1e-9)
            {
                invokes.Dequeue();
                if (!item.owner.destroyed && item.owner.gameObject.activeInHierarchy)
                    Call(() => item.method.Invoke(item.owner, null));
            }
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                bool alive = !r.owner.destroyed && r.owner.gameObject.activeInHierarchy;
                if (alive && (r.until >= 0 ? time + 1e-9 < r.until : r.frame == frameCount)) continue;
                if (!alive || !Step(r)) routines.Remove(r);
            }
        }

        // ---- Scenes ----

        internal static void BuildScene(Action build)
        {
            foreach (var go in objects.ToArray())
            {
                var root = go;
                while (root.transform.parent != null) root = root.transform.parent.gameObject;
                if (!root.dontDestroy) DestroyNow(go);
            }
            destroyQueue.Clear();
            routines.RemoveAll(r => r.owner.destroyed);
            Compact();
            building = true;
            try { build(); }
            finally { building = false; }
            var queue = buildQueue.ToArray();
            buildQueue.Clear();
            foreach (var go in queue)
            {
                if (go.IsPrefab || go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.comps.ToArray())
                    if (c is MonoBehaviour mb && !mb.awoken) Wake(mb);
            }
            // What Awake destroyed is gone before the first frame, as in Unity.
            FlushDestroys();
        }

        /// <summary>Host and test call: clears the world, the prefs, time and input, as a fresh start.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) go.destroyed = true;
            foreach (var go in objects) foreach (var c in go.comps) c.destroyed = true;
            objects.Clear(); startQueue.Clear(); updates.Clear(); fixedUpdates.Clear(); lateUpdates.Clear();
            buildQueue.Clear(); destroyQueue.Clear(); invokes.Clear(); routines.Clear();
            Physics2D.Reset();
            Animator.events.Clear();
            SceneManager.Reset();
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Time.timeScale = 1;
            time = unscaledTime = fixedAccumulator = 0;
            frameCount = errors = 0;
            Application.quitRequested = false;
            QualitySettings.SetQualityLevel(0);
            UnityEngine.Monetization.Monetization.Reset();
        }

        /// <summary>Host call: the screen as text: scene, texts, sliders, buttons, animators and what plays.</summary>
        public static string Show()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("scene: " + SceneManager.GetActiveScene().name);
            foreach (var go in objects.ToArray())
            {
                if (!go.IsLive || !go.activeInHierarchy) continue;
                foreach (var c in go.comps)
                {
                    switch (c)
                    {
                        case TMPro.TextMeshProUGUI t: sb.AppendLine($"text {go.name}: {t.text}"); break;
                        case UI.Slider s: sb.AppendLine($"slider {go.name}: {s.value:0.##} of {s.maxValue:0.##}"); break;
                        case UI.Button b: sb.AppendLine($"button {go.name}{(b.interactable ? "" : " (off)")}"); break;
                        case Animator a when a.Describe() != "": sb.AppendLine($"animator {go.name}: {a.Describe()}"); break;
                        case AudioSource s when s.isPlaying: sb.AppendLine($"plays {s.clip?.name}{(s.mute ? " (muted)" : "")}"); break;
                    }
                }
            }
            return sb.ToString();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { None, Space }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new(), down = new(), up = new(), pressed = new(), released = new();
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>Host call: press a key; GetKeyDown sees it in the next frame.</summary>
        public static void Press(KeyCode key) { if (held.Add(key)) pressed.Add(key); }
        /// <summary>Host call: release a key; GetKeyUp sees it in the next frame.</summary>
        public static void Release(KeyCode key) { if (held.Remove(key)) released.Add(key); }

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            down.UnionWith(pressed); up.UnionWith(released);
            pressed.Clear(); released.Clear();
        }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pressed.Clear(); released.Clear(); mousePosition = Vector3.zero; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, (int index, Action build)> scenes = new();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static AsyncOperation pending;
        static string pendingName;

        /// <summary>Host call: a scene's name, build index and the code that builds it.</summary>
        public static void Register(string name, int buildIndex, Action build) => scenes[name] = (buildIndex, build);

        public static Scene GetActiveScene() => active;

        /// <summary>Loads at once, as the player does with scene 0 at start.</summary>
        public static void LoadScene(string name)
        {
            // The scene is built at once, inside this call, whereas Unity's LoadScene completes
            // the load in the next frame; a name that was never registered throws
            // KeyNotFoundException here, where Unity logs an error.
            var (index, build) = scenes[name];
            active = new Scene { name = name, buildIndex = index };
            Engine.BuildScene(build);
        }

        public static void LoadScene(int buildIndex) => LoadScene(scenes.First(s => s.Value.index == buildIndex).Key);

        public static AsyncOperation LoadSceneAsync(string name)
        {
            if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return null; }
            pending = new AsyncOperation();
            pendingName = name;
            return pending;
        }

        /// <summary>End of frame: the loading progress rises to 0.9 over a few frames, then the scene switches.</summary>
        internal static void Advance()
        {
            if (pending == null) return;
            if (pending.progress < 0.9f) { pending.progress = Math.Min(0.9f, pending.progress + 0.1f); return; }
            var op = pending;
            pending = null;
            LoadScene(pendingName);
            op.progress = 1f;
            op.isDone = true;
        }

        internal static void Reset() { pending = null; active = new Scene { name = "", buildIndex = -1 }; }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
