// Stand-in for the Unity engine (UnityEngine): physics bodies and box colliders, rendering parts
// that only hold their state, audio, time, input, PlayerPrefs, logging and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;

        // A continuous force over one physics step.
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        internal virtual (Vector3 min, Vector3 max) Bounds() => (transform.position, transform.position);
        internal bool Overlaps(Collider other)
        {
            var (a0, a1) = Bounds();
            var (b0, b1) = other.Bounds();
            // Tests the axis-aligned boxes around the two colliders, so a rotated box can touch in
            // its corner space, where Unity tests the box's real shape.
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);

        internal override (Vector3, Vector3) Bounds()
        {
            Quaternion r = transform.rotation;
            Vector3 c = transform.TransformPoint(center), ex = r * new Vector3(size.x / 2, 0, 0), ey = r * new Vector3(0, size.y / 2, 0), ez = r * new Vector3(0, 0, size.z / 2);
            var half = new Vector3(Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x), Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y), Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
            return (c - half, c + half);
        }
    }

    public class Camera : Behaviour { }
    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }
    public class Terrain : Behaviour { }
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Ignores its texture, rect and pivot and keeps only a name, unlike Unity, whose sprite
        /// holds the texture region.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = "texture" };
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;
        float startedAt, level = 1;
        public float volume { get => level; set => level = Mathf.Clamp01(value); }

        // Plays until Stop or the clip's length.
        public bool isPlaying => playing && (clip == null || Time.unscaledTime - startedAt < clip.length);

        public void Play()
        {
            playing = true;
            startedAt = Time.unscaledTime;
        }

        public void Stop() => playing = false;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public static class Time
    {
        public static float deltaTime, time, unscaledTime, timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { A, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
        /// <summary>
        /// Same as GetKey here: a key held for several frames reads as pressed down on each of
        /// them, where Unity gives true only on the first.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    /// <summary>Kept in the file named by PLAYER_PREFS (default PlayerPrefs.txt), one "key type value" a line.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path;

        internal static void Open(string file)
        {
            path = file ?? Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "PlayerPrefs.txt";
            values.Clear();
            if (File.Exists(path))
                foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                    values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
        }

        static void Set(string key, object value)
        {
            if (path == null) Open(null);
            values[key] = value;
            // Every set rewrites the whole file at once, while Unity writes PlayerPrefs to disk on
            // Save or on quit.
            File.WriteAllLines(path, values.Select(v => $"{v.Key}\t{(v.Value is int ? "int" : v.Value is float ? "float" : "string")}\t{Convert.ToString(v.Value, CultureInfo.InvariantCulture)}"));
        }

        static T Get<T>(string key, T defaultValue)
        {
            if (path == null) Open(null);
            return values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        }

        public static bool HasKey(string key) => Get<object>(key, null) != null;
        public static int GetInt(string key) => Get(key, 0);
        public static float GetFloat(string key) => Get(key, 0f);
        public static string GetString(string key) => Get(key, "");
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    /// <summary>Writes to the log file named by PLAYER_LOG (default Player.log), not the console.</summary>
    public static class Debug
    {
        static StreamWriter log;

        public static void Log(object message)
        {
            if (log == null)
            {
                log = new StreamWriter(Environment.GetEnvironmentVariable("PLAYER_LOG") ?? "Player.log");
                AppDomain.CurrentDomain.ProcessExit += (s, e) => log.Flush();
            }
            log.WriteLine(message);
        }

        /// <summary>
        /// Ignores the context and logs a plain line, where Unity marks it as a warning.
        /// </summary>
        public static void LogWarning(object message, Object context) => Log(message);
    }

    public static class Application
    {
        /// <summary>
        /// No effect here: every Host frame is a fixed 0.02 s.
        /// </summary>
        public static int targetFrameRate;
        // No browser here: the address goes to the console.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static void Quit() => Host.quit = true;
    }

    public static class QualitySettings { public static int vSyncCount; }

    // A device: one log line.
    public static class Handheld { public static void Vibrate() => Debug.Log("Vibrate"); }

    // Editor drawing: nothing here.
    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    // No network: downloads nothing, and error says so.
    public class WWW
    {
        public string error = "no network";
        public WWW(string url) { }
        public void LoadImageIntoTexture(Texture2D texture) { }
    }

    public enum Space { World, Self }

    [AttributeUsage(AttributeTargets.All)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.All)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.All)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.All)] public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    // A load takes effect at the end of the frame.
    public static class SceneManager
    {
        /// <summary>
        /// An unregistered name gives index -1, which requests no load and logs nothing, where
        /// Unity logs an error.
        /// </summary>
        public static void LoadScene(string name) => Host.RequestLoad(Host.SceneIndex(name));
        public static void LoadScene(int index) => Host.RequestLoad(index);
        public static Scene GetActiveScene() => Host.activeScene;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Slider : Behaviour
    {
        public class SliderEvent
        {
            event Action<float> changed;
            public void AddListener(Action<float> call) => changed += call;
            public void Invoke(float value) => changed?.Invoke(value);
        }

        public readonly SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// A plain field: changing it does not re-clamp value, unlike Unity's minValue setter.
        /// </summary>
        public float minValue;
        float max = 1, current;

        public float maxValue { get => max; set { max = value; this.value = current; } }

        // Kept in range; a change calls the listeners.
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, max);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
