// Stand-in for Unity's runtime services: Debug (prints), Time, Input (set by the host), Screen,
// Application, PlayerPrefs (kept in a file), Resources, SceneManager and the orthographic Camera.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Replaces Unity's runtime services with state the host drives: time moves only through
    /// BeginFrame, input only through the host calls, Screen starts at 1280 by 720, and the camera
    /// is always orthographic.
    /// </summary>
    public static class Debug
    {
        /// <summary>Where Debug output goes; null silences it.</summary>
        public static TextWriter Output = Console.Out;
        static void Write(string prefix, object message) { Output?.WriteLine(prefix + (message == null ? "Null" : message.ToString())); }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception e) { Write("Exception: ", e); }
        /// <summary>
        /// Draws nothing, unlike Unity, which shows the line in the scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Time
    {
        static float scale = 1f, frameTime;
        internal static bool inFixedStep;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameTime * scale; } }
        public static float timeScale { get { return scale; } set { scale = value; } }

        internal static void BeginFrame(float realDelta)
        {
            frameCount++;
            frameTime = realDelta;
            time += realDelta * scale;
            unscaledTime += realDelta;
        }
    }

    public enum KeyCode { Escape, LeftAlt, RightAlt, LeftControl }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool mouseHeld, mouseDown;
        static readonly List<Touch> touchList = new List<Touch>();

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int i) { return touchList[i]; }
        /// <summary>A key is held only for the frame it is pressed in.</summary>
        public static bool GetKey(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        /// <summary>
        /// Only button 0 is read, and any other button is always false, while Unity reports the
        /// right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int b) { return b == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
        /// <summary>"Fire1" is the left mouse button.</summary>
        public static bool GetButton(string name) { return name == "Fire1" && mouseHeld; }
        /// <summary>
        /// Any name other than "Fire1" gives false here, where Unity throws an ArgumentException
        /// for a button that is not set up.
        /// </summary>
        public static bool GetButtonDown(string name) { return name == "Fire1" && mouseDown; }

        // ---- the host's part ----
        /// <summary>The key is down for the next frame only.</summary>
        public static void PressKey(KeyCode k) { down.Add(k); }
        public static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            if (pressed && !mouseHeld) mouseDown = true;
            mouseHeld = pressed;
        }
        public static void SetTouch(Vector2 position)
        {
            touchList.Clear();
            touchList.Add(new Touch { position = position });
        }
        public static void ClearTouches() { touchList.Clear(); }
        public static void Reset() { down.Clear(); touchList.Clear(); mouseHeld = mouseDown = false; mousePosition = Vector3.zero; }

        internal static void EndFrame()
        {
            down.Clear();
            mouseDown = false;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }
        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.RequestLoad(index, op);
            return op;
        }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
        /// <summary>
        /// Only logs the address and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>The file the prefs are kept in (null: memory only). Setting it loads the file.</summary>
        public static string FilePath
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (file != null && File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
                    }
            }
        }

        static void Put(string key, string value)
        {
            if (values.TryGetValue(key, out string old) && old == value) return;
            values[key] = value;
            // Each changed value is written to the file at once, while Unity keeps changes in
            // memory until Save is called or the application quits.
            Save();
        }
        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value.Replace("\n", "\\n")));
        }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Put(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Put(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public static class Resources
    {
        /// <summary>
        /// Unloads nothing and returns an operation that is already done.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.Objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy) { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                               c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
                               ((p.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int buildIndex) { Application.LoadLevel(buildIndex); }
    }
}

