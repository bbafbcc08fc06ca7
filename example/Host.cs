// The host's part: settings, scene registration, and the typed commands (run, click, key, touch,
// untouch, mouse, unmouse, slide, toggle, show) as input to the stand-in engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Static entry point for the host program: every member is static, so the songs folder and the
    /// engine settings it writes are shared by all scenes loaded later in the run.
    /// </summary>
    public static class Host
    {
        /// <summary>The folder of WAV songs for the fixed levels (LevelN.wav), or null.</summary>
        public static string SongsFolder;

        /// <summary>
        /// Program calls this before Start, so these values are already set when the first scene's
        /// scripts run. Null song, picked-file or leaderboard arguments are stored as null.
        /// </summary>
        public static void Configure(string prefsFile, string songsFolder, string pickedSong, string leaderboardFile, bool offline)
        {
            PlayerPrefs.FilePath = prefsFile;
            SongsFolder = songsFolder;
            AndroidJavaObject.PickedFile = pickedSong;
            GooglePlayGames.PlayGamesPlatform.LeaderboardFile = leaderboardFile;
            GooglePlayGames.PlayGamesPlatform.Offline = offline;
            // Scripts that check Application.platform see Android, whatever machine the host runs
            // on.
            Application.platform = RuntimePlatform.Android;
            Physics.Init();
        }

        /// <summary>Loads a scene by build index, or puts a script that no scene holds on an object.</summary>
        public static void Start(string sceneOrScript)
        {
            // Program's read loop stops as soon as QuitRequested is set, so it is cleared here
            // before the first scene loads.
            Engine.QuitRequested = false;
            Engine.Launching = true;
            // Scenes are registered before loading, so a numeric argument can find its builder.
            Scenes.RegisterAll();
            // "0" parses as an integer and loads scene 0. Any text that is not an integer, such as
            // a class name, goes to Scripts.Load.
            if (int.TryParse(sceneOrScript, out int index)) Engine.LoadScene(index);
            else Scripts.Load(sceneOrScript);
        }

        public static string Execute(string line)
        {
            // Empty entries are dropped, so extra spaces between words do no harm. An object whose
            // name contains a space, such as "Main Camera", cannot be named in a command.
            string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // A blank line returns an empty reply, which Program does not print.
            if (p.Length == 0) return "";
            switch (p[0])
            {
                case "run": Engine.Run(F(p[1])); return "";
                case "click": return Click(p[1]);
                // Enum.Parse without ignoreCase needs the exact member name, as in "key Escape",
                // and throws on an unknown name. The single Engine.Frame afterwards lets scripts
                // see the press in a frame.
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), p[1])); Engine.Frame(); return "";
                case "touch": Input.SetTouch(new Vector2(F(p[1]), F(p[2]))); return "";
                case "untouch": Input.ClearTouches(); return "";
                case "mouse": Input.SetMouse(new Vector3(F(p[1]), F(p[2]), 0), true); return "";
                // Keeps the pointer where it is and only releases the button.
                case "unmouse": Input.SetMouse(Input.mousePosition, false); return "";
                case "slide": return Slide(p[1], F(p[2]));
                case "toggle": return Toggle(p[1]);
                case "show": return Show();
                default: return "unknown command: " + p[0];
            }
        }

        /// <summary>
        /// The invariant culture makes "1.5" read as one and a half on any system locale.
        /// </summary>
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>The first component of that type (and usable, if asked) on an active object of that name.</summary>
        static T Find<T>(string name, Func<T, bool> usable = null) where T : Component
        {
            // Objects are tried in Engine.Objects order. The first active object with the name, a
            // component of type T and a passing usable test wins, so a disabled duplicate is
            // skipped in favour of a later usable one.
            return Engine.Objects.Where(g => g.activeInHierarchy && g.name == name)
                .Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null && (usable == null || usable(c)));
        }

        /// <summary>Presses the active, enabled, interactable button of that name.</summary>
        public static string Click(string name)
        {
            Button b = Find<Button>(name, c => c.enabled && c.interactable);
            if (b == null) return "no clickable button " + name;
            // Invoke runs the listeners at once, without advancing a frame.
            b.onClick.Invoke();
            return "";
        }

        static string Slide(string name, float value)
        {
            Slider s = Find<Slider>(name);
            if (s == null) return "no slider " + name;
            // The value is passed on as given, with no clamping here.
            s.value = value;
            return "";
        }

        static string Toggle(string name)
        {
            Toggle t = Find<Toggle>(name);
            if (t == null) return "no toggle " + name;
            t.isOn = !t.isOn;
            return "";
        }

        /// <summary>The active objects with their texts and positions.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            // Header such as "scene 0, time 1.25": two decimals, invariant culture.
            sb.Append("scene " + Application.loadedLevel + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + "\n");
            // Only root objects start a tree; Describe walks their children.
            foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.transform.parent == null)) Describe(g, 0, sb);
            // Removes the newline after the last object.
            return sb.ToString().TrimEnd('\n');
        }

        static void Describe(GameObject g, int depth, StringBuilder sb)
        {
            // Two spaces of indent per level of depth.
            sb.Append(new string(' ', depth * 2)).Append(g.name);
            Vector3 p = g.transform.position;
            // Only x and y are shown, with one decimal; z is left out.
            sb.AppendFormat(CultureInfo.InvariantCulture, " at ({0:F1}, {1:F1})", p.x, p.y);
            Button b = g.GetComponent<Button>();
            if (b != null) sb.Append(b.interactable && b.enabled ? " [button]" : " [button, not clickable]");
            Image img = g.GetComponent<Image>();
            // Alpha is printed only when the image is see-through, that is below 1.
            if (img != null && img.color.a < 1f) sb.AppendFormat(CultureInfo.InvariantCulture, " alpha {0:F2}", img.color.a);
            if (img != null && img.overrideSprite != null) sb.Append(" sprite " + img.overrideSprite.name);
            SkeletonAnimation sk = g.GetComponent<SkeletonAnimation>();
            if (sk != null) sb.AppendFormat(CultureInfo.InvariantCulture, " [spine {0}, alpha {1:F2}]", sk.AnimationName, sk.skeleton.a);
            Text t = g.GetComponent<Text>();
            // Newlines are escaped, so each object stays on one output line.
            if (t != null && t.enabled && t.text.Length > 0) sb.Append(" \"" + t.text.Replace("\n", "\\n") + "\"");
            Slider s = g.GetComponent<Slider>();
            if (s != null) sb.Append(" [slider " + s.value + "]");
            Toggle tg = g.GetComponent<Toggle>();
            if (tg != null) sb.Append(tg.isOn ? " [on]" : " [off]");
            Animator a = g.GetComponent<Animator>();
            if (a != null && a.CurrentState.Length > 0) sb.Append(" {" + a.CurrentState + "}");
            sb.Append('\n');
            // A parent is only described when it is active, so activeSelf on a child here is the
            // same as being active in the hierarchy.
            foreach (Transform c in g.transform) if (c.gameObject.activeSelf) Describe(c.gameObject, depth + 1, sb);
        }
    }
}
