// Stand-in for the rest of the engine that the scripts call: PlayerPrefs kept in a file that the
// host names, Camera, Animator parameters with animation events, AudioSource state, assets
// (clips, sprites, textures, materials), particles, QualitySettings, Application, Debug and Gizmos.
// Nothing is drawn or heard; the state is kept so that the host can print it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new();
        /// <summary>Host call: the file that Load reads and Save writes; none in tests.</summary>
        public static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Value switch
            {
                int i => "int\t" + kv.Key + "\t" + i.ToString(CultureInfo.InvariantCulture),
                float f => "float\t" + kv.Key + "\t" + f.ToString("R", CultureInfo.InvariantCulture),
                _ => "string\t" + kv.Key + "\t" + kv.Value
            }));
        }

        /// <summary>Host call: reads the file named by <see cref="file"/>, if it is there.</summary>
        public static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split('\t', 3);
                if (parts.Length < 3) continue;
                values[parts[1]] = parts[0] switch
                {
                    "int" => int.Parse(parts[2], CultureInfo.InvariantCulture),
                    "float" => float.Parse(parts[2], CultureInfo.InvariantCulture),
                    _ => (object)parts[2]
                };
            }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>Screen pixels per world unit, and the screen's size, for the linear map.</summary>
        const float PixelsPerUnit = 50f, Width = 1920f, Height = 1080f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Width / 2, (p.y - c.y) * PixelsPerUnit + Height / 2, p.z - c.z);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> triggers = new();
        readonly Dictionary<string, bool> bools = new();
        readonly Dictionary<string, (string method, float seconds)> clipEvents = new();
        internal static readonly List<(Animator animator, string method, double due)> events = new();

        public void SetTrigger(string name)
        {
            triggers[name] = triggers.TryGetValue(name, out var n) ? n + 1 : 1;
            if (clipEvents.TryGetValue(name, out var e)) events.Add((this, e.method, Engine.time + e.seconds));
        }
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        /// <summary>How many times the trigger was set.</summary>
        public int TriggerCount(string name) => triggers.TryGetValue(name, out var n) ? n : 0;

        /// <summary>Host call: the clip that a trigger starts sends this method to the animator's object when it ends.</summary>
        public void AddEvent(string trigger, string method, float seconds) => clipEvents[trigger] = (method, seconds);

        internal static void RunEvents()
        {
            foreach (var e in events.Where(e => e.due <= Engine.time + 1e-9).ToList())
            {
                events.Remove(e);
                if (e.animator) Engine.SendToObject(e.animator.gameObject, e.method);
            }
        }

        internal string Describe()
            => string.Join(", ", triggers.Select(t => $"{t.Key} x{t.Value}").Concat(bools.Select(b => $"{b.Key}={b.Value}")));
    }

    public class AudioClip : Object
    {
        public float length = 1f;
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        double startedAt;
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute;
        /// <summary>A looping clip plays until stopped; another one for its length.</summary>
        public bool isPlaying => playing && (loop || clip == null || Engine.unscaledTime - startedAt < clip.length);
        public void Play() { playing = true; startedAt = Engine.unscaledTime; }
        public void Stop() => playing = false;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture { }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture?.name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new();
        readonly Dictionary<string, float> floats = new();
        public Color color = Color.white;
        public Material(string name) { this.name = name; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0f;
    }

    public class ParticleSystem : Component
    {
        public bool loop;
    }

    /// <summary>There is no renderer: a blit draws nothing.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    /// <summary>There is no editor: gizmos draw nothing.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host ends when it sees it.</summary>
        public static bool quitRequested;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }
}
