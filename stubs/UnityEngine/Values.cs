// Stand-in for the Unity engine's value types and static services, not Unity itself. The device, the
// renderer and the store are not rebuilt: their calls hold the values they are given or log a line.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float length = d.magnitude;
            return length <= maxDistanceDelta || length == 0 ? target : current + d * (maxDistanceDelta / length);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>A rotation held as its Euler angles: enough for the scripts, which only copy and set rotations.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        internal static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public static class Physics
    {
        /// <summary>The only surface is the ground plane y = 0.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            if (ray.direction.y >= 0 || ray.origin.y < 0) return false;
            hitInfo.point = ray.origin + ray.direction * (ray.origin.y / -ray.direction.y);
            hitInfo.normal = Vector3.up;
            return true;
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 unless the player program changes it, unlike Unity,
        /// which reports the current window or display size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The value is 1024 unless set, whatever the machine has, unlike Unity, which reports the
        /// graphics card's memory in megabytes.
        /// </summary>
        public static int graphicsMemorySize = 1024;
    }

    /// <summary>Kept in memory for one run of the player.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        internal static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// This is a settable field that stays at local network unless the player program changes
        /// it, unlike Unity, where the read-only property reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevelName { get { return Engine.sceneName; } }
        public static void LoadLevel(string name) { Engine.LoadLater(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAsync(name); }
        public static void OpenURL(string url) { Debug.Log("[device] open URL " + url); }
    }

    public enum FullScreenMovieControlMode { CancelOnInput }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("[device] vibrate"); }

        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("[device] play full screen movie " + path);
        }
    }

    public enum KeyCode { Escape, UpArrow }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>(), downNext = new HashSet<string>();
        static bool mouseDown, mouseDownNext;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString().Replace("Arrow", "").ToLowerInvariant()); }
        /// <summary>
        /// Only button 0 can read as down, since Click sets the single flag, unlike Unity, which
        /// also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        internal static void Press(string key) { held.Add(key); downNext.Add(key); }
        internal static void Release(string key) { held.Remove(key); }
        internal static void Click(Vector3 position) { mousePosition = position; mouseDownNext = true; }

        internal static void NextFrame()
        {
            down = downNext;
            downNext = new HashSet<string>();
            mouseDown = mouseDownNext;
            mouseDownNext = false;
        }

        internal static void Clear()
        {
            held.Clear(); down.Clear(); downNext.Clear();
            mouseDown = mouseDownNext = false;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientSkyColor, ambientEquatorColor, ambientGroundColor;
    }

    public static class QualitySettings
    {
        public static int qualityLevel { get; private set; }
        /// <summary>
        /// The index is stored as given and applyExpensiveChanges is ignored; nothing else changes,
        /// unlike Unity, which switches the active quality settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { qualityLevel = index; }
    }

    /// <summary>Nothing is drawn: the last OnGUI pass's calls are kept, a line each, with their rects.</summary>
    public static class GUI
    {
        internal static List<string> drawn = new List<string>();

        public static void DrawTexture(Rect position, Texture image) { Draw("texture " + (image == null ? "null" : image.name), position); }
        public static void BeginGroup(Rect position) { Draw("group", position); }
        public static void EndGroup() { drawn.Add("end group"); }
        public static void Box(Rect position, string text) { Draw("box \"" + text + "\"", position); }
        public static void Label(Rect position, string text) { Draw("label \"" + text + "\"", position); }

        static void Draw(string what, Rect r)
        {
            drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:F1}, {2:F1}, {3:F1}, {4:F1})", what, r.x, r.y, r.width, r.height));
        }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadLater(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadLater(Engine.scenesInBuild[sceneBuildIndex]); }
    }
}
