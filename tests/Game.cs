// Test helper: a fresh run of the game on the stand-in engine, through the example's scenes and
// commands. Tests share the engine's static state, so they run one at a time.
using System.IO;
using Example;
using NAudio.Wave;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Game
    {
        /// <summary>The sample rate of the songs the tests write.</summary>
        public const int Rate = 22050;
        static readonly string Songs = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-tests")).FullName;

        /// <summary>Starts scene or script with empty prefs (or the given ones), signed out of the services, and no output.</summary>
        public static void Start(string sceneOrScript, params (string key, int value)[] prefs)
        {
            Launch(sceneOrScript, null, prefs);
        }

        /// <summary>Starts a fixed level whose song, LevelN.wav in the tests' songs folder, is the given samples.</summary>
        public static void StartLevel(int scene, float[] song, params (string key, int value)[] prefs)
        {
            Wav("Level" + scene, song);
            Launch(scene.ToString(), Songs, prefs);
        }

        static void Launch(string sceneOrScript, string songsFolder, (string key, int value)[] prefs)
        {
            Debug.Output = null;
            Host.Configure(null, songsFolder, null, null, false);
            PlayerPrefs.DeleteAll();
            foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
            Time.timeScale = 1f;
            Input.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
            Facebook.Unity.FB.Reset();
            Host.Start(sceneOrScript);
        }

        /// <summary>Writes the mono samples (at Rate) as name.wav in the tests' songs folder.</summary>
        public static string Wav(string name, float[] samples)
        {
            string path = Path.Combine(Songs, name + ".wav");
            using (var writer = new WaveFileWriter(path, WaveFormat.CreateIeeeFloatWaveFormat(Rate, 1))) writer.WriteSamples(samples, 0, samples.Length);
            return path;
        }

        public static void Run(float seconds) { Engine.Run(seconds); }
        public static string Do(string command) { return Host.Execute(command); }
        public static GameObject Find(string name) { return GameObject.Find(name); }
        public static bool Shown(string name) { return Find(name) != null; }
        public static string Text(string name) { return Find(name).GetComponent<UnityEngine.UI.Text>().text; }
        public static AudioSource Source(string name) { return Find(name).GetComponent<AudioSource>(); }

        /// <summary>Presses the button (it must be there to press), then plays on.</summary>
        public static void Click(string name, float seconds)
        {
            Assert.Equal("", Do("click " + name));
            Run(seconds);
        }
    }
}
