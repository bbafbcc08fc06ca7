// Test helper: a fresh run of the game on the stand-in engine, through the example's scenes and
// commands. Tests share the engine's static state, so they run one at a time.
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Game
    {
        /// <summary>Starts scene or script with empty prefs (or the given ones), signed out of the services, and no output.</summary>
        public static void Start(string sceneOrScript, params (string key, int value)[] prefs)
        {
            Debug.Output = null;
            Host.Configure(null, null, null, null, false);
            PlayerPrefs.DeleteAll();
            foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
            Time.timeScale = 1f;
            Input.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
            Facebook.Unity.FB.Reset();
            Host.Start(sceneOrScript);
        }

        public static void Run(float seconds) { Engine.Run(seconds); }
        public static string Do(string command) { return Host.Execute(command); }
        public static GameObject Find(string name) { return GameObject.Find(name); }
    }
}
