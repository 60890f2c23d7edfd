// Stand-in for Unity's core API (Debug, Application, PlayerPrefs, Resources, Input, Physics, maths
// and colour types): headless, with no device, sound or renderer. Not the Unity engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        /// <summary>
        /// Log and LogError only raise logMessageReceived and print nothing, unlike Unity, which
        /// also writes them to the log; only LogException writes to the console.
        /// </summary>
        public static void Log(object message) => Application.Raise(message?.ToString(), Environment.StackTrace, LogType.Log);

        public static void LogError(object message) => Application.Raise(message?.ToString(), Environment.StackTrace, LogType.Error);

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
            Application.Raise($"{exception.GetType().Name}: {exception.Message}", exception.StackTrace, LogType.Exception);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// This is a fixed version, unlike Unity, which gives the one set in the player settings.
        /// </summary>
        public static string version => "1.0";

        public static string dataPath => AppContext.BaseDirectory;

        /// <summary>
        /// The folder named by UNITY_PERSISTENT_DATA_PATH, else one under the user's home.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-stand-in");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() => EngineHost.quit = true;

        internal static void Raise(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(x => x.Split('\t')).ToDictionary(x => x[0], x => x[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : "";

        /// <summary>
        /// Written through to the file, as Unity writes its prefs when the player quits.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(x => $"{x.Key}\t{x.Value}"));
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Stable for the machine and user.
        /// </summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName))).ToLowerInvariant();
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);

        public static int FloorToInt(float f) => (int)Math.Floor(f);

        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static float value => random.Next(0, (1 << 24) + 1) / (float)(1 << 24);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color clear => new Color(0, 0, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);

        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;

        public static bool operator !=(Color x, Color y) => !(x == y);

        public override bool Equals(object other) => other is Color c && c == this;

        public override int GetHashCode() => (r, g, b, a).GetHashCode();
    }

    public static class ColorUtility
    {
        /// <summary>
        /// Reads #RRGGBB and #RRGGBBAA.
        /// </summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0, 0, 0, 1);
            // Unity also reads #RGB, #RGBA and colour names such as red; here each of those gives
            // false.
            if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)
                || !uint.TryParse(htmlString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
                return false;
            float Part(int i) => Convert.ToInt32(htmlString.Substring(1 + i * 2, 2), 16) / 255f;
            color = new Color(Part(0), Part(1), Part(2), htmlString.Length == 9 ? Part(3) : 1);
            return true;
        }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// Blank sprites given by LoadAll: enough for every ImageIndex in the data.
        /// </summary>
        private const int SheetSize = 256;

        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// A GameObject is a blank prefab named after the path, in no scene and never updated, the
        /// same one for each call; a Sprite is blank art.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                if (!prefabs.TryGetValue(path, out var prefab) || prefab == null)
                    prefabs[path] = prefab = new GameObject(path, null);
                return (T)(Object)prefab;
            }
            return typeof(T) == typeof(Sprite) ? (T)(Object)new Sprite { name = path } : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Every path gives 256 blank sprites, unlike Unity, which returns the assets found
            // there and an empty array for a path with none.
            return Enumerable.Range(0, SheetSize).Select(i => (T)(Object)new Sprite { name = $"{path}_{i}" }).ToArray();
        }
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>
    /// No sound device: Play records that the source played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This stays true once Play is called, unlike Unity, where it turns false when the clip
        /// ends or is stopped.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => EngineHost.keys.Contains(name);

        public static int touchCount => EngineHost.touches.Count;

        public static Touch GetTouch(int index) => EngineHost.touches[index];
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The scene's camera; one is made where the scene has none.
        /// </summary>
        public static Camera main
        {
            get
            {
                var camera = EngineHost.SceneObjects().SelectMany(x => x.components.OfType<Camera>()).FirstOrDefault();
                // Unity gives null when no enabled camera is tagged MainCamera; this stub ignores
                // tags, takes the first camera in scene order, and makes one when there is none.
                return camera ?? new GameObject("Main Camera").AddComponent<Camera>();
            }
        }

        /// <summary>
        /// Screen and world share their x and y; the ray looks along z.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(position, new Vector3(0, 0, 1));
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the active object whose BoxCollider, at its position and of its size, holds the
        /// ray's x and y.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            // The first hit in scene order wins, not the nearest along the ray as in Unity, and z,
            // rotation and scale are ignored.
            foreach (var go in EngineHost.SceneObjects().Where(x => x.activeInHierarchy))
            {
                var box = go.components.OfType<BoxCollider>().FirstOrDefault(x => x.Alive);
                if (box != null && Math.Abs(ray.origin.x - go.transform.position.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - go.transform.position.y) <= box.size.y / 2)
                {
                    hitInfo.transform = go.transform;
                    return true;
                }
            }
            return false;
        }
    }
}
