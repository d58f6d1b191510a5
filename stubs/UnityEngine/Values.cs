// Stand-in for Unity's value types and static services (vectors, Quaternion, Color, Rect, Mathf,
// Random, Time, Debug, Screen, Input, Application, PlayerPrefs, Resources), written from the
// game's calls. PlayerPrefs are kept in a JSON file; Resources reads the game's Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 d = target - current;
            float dist = d.magnitude;
            if (dist <= maxDistanceDelta || dist == 0) return target;
            return current + d * (maxDistanceDelta / dist);
        }

        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Unlike Unity's Color-to-Color32 conversion, which clamps each channel to 0..1 and
        /// rounds, this one truncates without clamping. For example, 0.5 gives 127 here and 128 in
        /// Unity.
        /// </summary>
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        /// <summary>
        /// Unlike Unity's Vector3.Lerp, t is not clamped to 0..1 here, so t = 2 gives a point
        /// beyond b.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
    }

    /// <summary>Keeps only Euler angles: nothing in the game turns a vector by a rotation.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static implicit operator Color32(Color c) { return new Color32((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255)); }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// Unity's float Range can return max. This one never does, because NextDouble stays below
        /// 1.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static float RandomRange(float min, float max) { return Range(min, max); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; internal set; }
        /// <summary>
        /// This is a fixed value with no setter. Unity keeps it settable, with 0.02 as its default.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
    }

    public static class Screen
    {
        public static int width { get { return Engine.ScreenWidth; } }
        public static int height { get { return Engine.ScreenHeight; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mousePosition; } }
        /// <summary>
        /// Only button 0 ever reads as pressed. Buttons 1 and 2, which Unity reports, always give
        /// false in this stub.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability
        {
            get { return Engine.Reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>
        /// This only writes the URL to the output. Unity would open it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Out.WriteLine("[url] " + url); }
        /// <summary>
        /// This only sets a flag and quits nothing by itself, unlike Unity's player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    /// <summary>Values live in a JSON file, read at start and written on each change.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) { int v; return store.ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { float v; return store.floats.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key) { string v; return store.strings.TryGetValue(key, out v) ? v : string.Empty; }
        public static void SetInt(string key, int value) { DeleteKey(key); store.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { DeleteKey(key); store.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { DeleteKey(key); store.strings[key] = value; Save(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>A TextAsset from the Resources folder beside the program (.json or .txt), else a registered prefab.</summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(dir, path + ext);
                if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            GameObject prefab;
            return Engine.Resources.TryGetValue(path, out prefab) ? prefab : null;
        }
    }
}
