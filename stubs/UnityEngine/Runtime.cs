// Stand-in for the game engine (UnityEngine), not the engine: time, input, screen, application,
// logging, PlayerPrefs, Resources, attributes and the Android bridge. Values the host sets are
// plain settable members here; nothing talks to a device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1;
        internal static float fixedTime;
        internal static bool inFixed;
        static float frameDelta;
        /// <summary>
        /// This is read-only and tied to the host frame time, unlike Unity, where fixedDeltaTime is
        /// a settable interval independent of the frame rate.
        /// </summary>
        internal static float fixedDeltaTime { get { return Host.FrameTime; } }
        public static float deltaTime { get { return inFixed ? Host.FrameTime : frameDelta; } }
        /// <summary>
        /// This gives the raw deltaTime, unlike Unity, which smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        internal static void Advance(float step)
        {
            frameDelta = step * timeScale;
            time += frameDelta;
            unscaledTime += step;
        }
        internal static void Reset() { time = unscaledTime = fixedTime = frameDelta = 0; timeScale = 1; inFixed = false; }
    }

    /// <summary>
    /// Only five keys exist, and their numeric values are 0 to 4, unlike Unity's KeyCode, where for
    /// example Escape is 27 and Space is 32.
    /// </summary>
    public enum KeyCode { None, Escape, Space, UpArrow, W }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>Host: whether the pointer (mouse button 0) is held.</summary>
        public static bool MouseHeld;
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only button 0 can ever read as held; every other button gives false.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        /// <summary>Host: the key reads as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        internal static void EndFrame() { down.Clear(); }
        internal static void Reset() { down.Clear(); axes.Clear(); MouseHeld = false; mousePosition = new Vector3(0, 0, 0); }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static ScreenOrientation orientation { get; set; }
        internal static void Reset() { width = 1920; height = 1080; orientation = ScreenOrientation.LandscapeLeft; }
        static Screen() { Reset(); }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }
    public enum SystemLanguage
    {
        Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish,
        ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static readonly List<string> OpenedURLs = new List<string>();
        /// <summary>
        /// This is always true in this stub, unlike Unity, which reports false in the editor
        /// outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get; set; }
        public static SystemLanguage systemLanguage { get; set; }
        public static string version { get; set; }
        public static void OpenURL(string url) { OpenedURLs.Add(url); }
        internal static void Reset()
        {
            platform = RuntimePlatform.Android; systemLanguage = SystemLanguage.English; version = "1.0";
            OpenedURLs.Clear();
        }
    }

    public static class SystemInfo
    {
        public static int maxTextureSize { get; set; } = 4096;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process, unlike Unity, which
        /// persists PlayerPrefs to storage.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            if (Host.prefabs.TryGetValue(path, out Object found)) return found;
            // A missing path under "Sounds/" gives a named placeholder clip instead of the null
            // Unity would return.
            return path.StartsWith("Sounds/") ? Placeholder(typeof(AudioClip), path) : null;
        }
        public static T Load<T>(string path) where T : Object
        {
            if (Host.prefabs.TryGetValue(path, out Object found)) return found as T;
            // A missing path gives a placeholder for clips, fonts, sprites and textures, unlike
            // Unity, which returns null; any other type still gives null.
            return (T)Placeholder(typeof(T), path);
        }
        static Object Placeholder(Type type, string path)
        {
            Object o = null;
            if (type == typeof(AudioClip)) o = new AudioClip();
            else if (type == typeof(Font)) o = new Font();
            else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Texture2D)) o = new Texture2D(100, 100);
            if (o != null) o.name = path;
            return o;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Host: every static call made through the bridge, as "class.method" with its arguments.</summary>
        public static readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();
        internal string className;
        public void CallStatic(string methodName, params object[] args)
        {
            Calls.Add(new KeyValuePair<string, object[]>(className + "." + methodName, args));
        }
        /// <summary>The stand-in holds no native reference, so there is nothing to release.</summary>
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { this.className = className; }
    }
}
