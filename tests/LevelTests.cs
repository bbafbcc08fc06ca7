// Levels (scenes 1-28): the start, beat placement, "your music", and the level's end, on songs the
// tests write themselves.
using System;
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives scenes through Game with songs built from a 440 Hz tone pattern and written as WAV
    /// files, then checks UI text, prefs, static manager fields and the clones that appear. Watch
    /// samples every active clone's name and position once per 1/60 s frame. Placements takes the
    /// coins and red notes from that sample, sorted along x, so the beat tests can compare
    /// neighbouring placements. Random seeds are fixed where a check depends on random choices.
    /// </summary>
    public class LevelTests
    {
        /// <summary>
        /// These are the y values every coin or red note must sit at; the beat test also requires
        /// neighbouring placements to be one index apart in this array.
        /// </summary>
        static readonly float[] Lanes = { -13, -3, 6, 13 };
        /// <summary>A song of 15 beats (0.1 s tones, 0.2 s apart, from 0.5 s), then silence to 6 s; or 2 s of silence.</summary>
        static float[] Song(bool beats = true)
        {
            const int rate = Game.Rate;
            // With beats the buffer is six seconds, 132300 samples at 22050 Hz.
            float[] data = new float[(beats ? 6 : 2) * rate];
            // Beat b starts at 0.5 + 0.2b seconds and lasts rate/10 = 2205 samples (0.1 s), so
            // beat 14 starts at 3.3 s and ends by 3.4 s; with beats false this loop never runs,
            // leaving 44100 zeros.
            for (int beat = 0; beats && beat < 15; beat++)
                for (int i = 0; i < rate / 10; i++) data[(int)((0.5f + 0.2f * beat) * rate) + i] = 0.8f * (float)Math.Sin(2 * Math.PI * 440 * i / rate);
            return data;
        }

        /// <summary>Starts a fixed level with its song LevelN.wav in the songs folder.</summary>
        static void Level(int scene, bool beats, params (string, int)[] prefs)
        {
            Game.StartLevel(scene, Song(beats), prefs);
        }

        /// <summary>Plays frame by frame; every clone active at some frame, by name and position.</summary>
        static HashSet<(string name, float x, float y)> Watch(float seconds)
        {
            var seen = new HashSet<(string, float, float)>();
            // Runs seconds*60 frames of 1/60 s each, so Watch(1 / 60f) plays exactly one frame.
            for (int frame = 0; frame < seconds * 60; frame++)
            {
                Game.Run(1 / 60f);
                // The set keeps each distinct name and position once, so a clone is one entry only
                // while it stays in place; a clone that moves adds an entry for each new position.
                foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.name.EndsWith("(Clone)")))
                    seen.Add((g.name.Replace("(Clone)", ""), g.transform.position.x, g.transform.position.y));
            }
            return seen;
        }

        static List<(string name, float x, float y)> Placements(HashSet<(string name, float x, float y)> seen)
        {
            return seen.Where(s => s.name == "Coin" || s.name == "RedNote").OrderBy(s => s.x).ToList();
        }

        [Fact]
        public void LevelStartShowsTriesAndCountsDownWithTheWorldsPools()
        {
            // A stored try count of 2 becomes 3 when the level starts, and OnScreenButtons 0
            // leaves out the up and down buttons.
            Game.Start("8", ("LEVEL_8", 2), ("OnScreenButtons", 0));
            Game.Run(0.5f);
            Assert.Equal("Try: 3", Game.Text("TriesText"));
            Assert.Null(Game.Find("ButtonUp"));
            Assert.Null(Game.Find("ButtonDown"));
            Assert.Contains(Engine.Objects, g => g.name == "Wolf_Enemy(Clone)");
            Assert.DoesNotContain(Engine.Objects, g => g.name.EndsWith("(Clone)") && (g.name.Contains("ICE") || g.name.Contains("Desert") || g.name.Contains("Jungle")));
            foreach (string shown in new[] { "PLEASE WAIT...", "3", "2", "1", "GO" })
            {
                Assert.Equal(shown, Game.Text("CountDownText"));
                // The wait message lasts 2 s and each count lasts 1 s; the first check comes 0.5 s
                // after the start.
                Game.Run(shown == "PLEASE WAIT..." ? 2 : 1);
            }
            Assert.False(Game.Find("CountDownText").GetComponent<Text>().enabled);
            Assert.Equal(3, PlayerPrefs.GetInt("LEVEL_8"));

            // The very first run of scene 1 types the intro (with all three key sounds); Skip ends it.
            Game.Start("1");
            // Seeding after Start fixes which key sounds the typing draws, so the typewriter2
            // check repeats.
            UnityEngine.Random.InitState(3);
            Game.Run(2);
            Assert.StartsWith("Winter has come.", Game.Text("FirstLevelText"));
            Assert.Contains(Game.Source("Song").OneShots, s => s.clip.name == "typewriter2");
            Game.Do("click SkipButton");
            Game.Run(0.2f);
            Assert.EndsWith("Your journey begins!", Game.Text("FirstLevelText"));
            Assert.Null(Game.Find("SkipButton"));
            Game.Run(1);
            Assert.Equal("PLEASE WAIT...", Game.Text("CountDownText"));
        }

        [Fact]
        public void YourMusicDifficultyPresets()
        {
            // Each row is a difficulty level and the manager values it must give; scene 8 with
            // level 4 still gets 80, 10, no enrichment and 50 lives, not scene 26's level-4
            // preset.
            foreach (var (scene, level, threshold, distance, enrichment, lives) in new[] {
                ("26", 1, 60f, 10f, false, 50), ("26", 2, 20f, 8f, false, 50), ("26", 3, 80f, 5f, true, 30), ("26", 4, 20f, 5f, true, 15), ("8", 4, 80f, 10f, false, 50) })
            {
                Game.Start(scene, ("LevelOfDifficulty", level));
                Game.Run(0.1f);
                ChooseSongManager2 manager = Game.Find("SongManager").GetComponent<ChooseSongManager2>();
                Assert.Equal((threshold, distance, enrichment, lives), (manager.threshold, manager.obstacleDistance, manager.enrichment, manager.lives));
            }
        }

        [Fact]
        public void BeatsPlaceCoinsAndTheWorldsObstaclesOnTheLanes()
        {
            Game.Start("25", ("LevelOfDifficulty", 4));
            // totalCoins is static and keeps its value from earlier runs, so it is zeroed before
            // this count.
            ChooseSongManager2.totalCoins = 0;
            Game.Run(0.5f);
            AndroidJavaObject.PickedFile = Game.Wav("beats", Song());
            Game.Do("click OpenMediaPickerButton");
            // Frames are watched one at a time until the first coin appears, so every placement up
            // to it is kept before that coin is moved.
            var seen = new HashSet<(string name, float x, float y)>();
            while (!Game.Shown("Coin(Clone)")) seen.UnionWith(Watch(1 / 60f));
            // The hero collects the first coin; it goes back to its pool, and later beats still place coins.
            Game.Find("Coin(Clone)").transform.position = Game.Find("Hero").transform.position;
            seen.UnionWith(Watch(9));
            Assert.Equal("Collected Coins: 1", Game.Text("CoinsText"));
            var placed = Placements(seen);

            // One placement a beat and none in the silence; every 15th (lives) is a red note.
            Assert.Equal(15, placed.Count);
            // Index 14, the last of the 15 placements by x, is the only red note.
            Assert.Equal(new[] { 14 }, placed.Select((p, i) => p.name == "RedNote" ? i : -1).Where(i => i >= 0));
            for (int i = 0; i < placed.Count; i++)
            {
                Assert.Contains(placed[i].y, Lanes);
                // Each placement shares its x with an ice obstacle or fish enemy clone seen at
                // some frame.
                Assert.Contains(seen, s => s.x == placed[i].x && new[] { "L1_ICE", "L2_ICE", "L3_ICE", "Fish_Enemy" }.Contains(s.name));
                // The gap of at least 5 matches the obstacle distance 5 that level 4 gets in the
                // preset test.
                if (i > 0) Assert.True(placed[i].x - placed[i - 1].x >= 5);
                // Neighbours are exactly one lane apart: from 6 (index 2) the next must be -3 or
                // 13.
                if (i > 0) Assert.Equal(1, Math.Abs(Array.IndexOf(Lanes, placed[i].y) - Array.IndexOf(Lanes, placed[i - 1].y)));
            }
        }

        [Fact]
        public void WindmillLevelsOfEveryWorldPlaceObstaclesAtEachCoin()
        {
            // One seed before the loop makes the whole run of eight levels repeatable.
            UnityEngine.Random.InitState(1);
            bool windmill = false;
            foreach (int scene in new[] { 4, 6, 10, 12, 16, 18, 22, 24 })
            {
                Level(scene, true);
                var seen = Watch(9);
                var placed = Placements(seen);
                // A windmill need only appear in one of the scenes, since the final assert checks
                // them together.
                windmill |= seen.Any(s => s.name.EndsWith("Windmill"));
                Assert.True(placed.Count >= 7, "scene " + scene);
                for (int i = 0; i < placed.Count; i++)
                {
                    Assert.Contains(placed[i].y, Lanes);
                    Assert.Contains(seen, s => s.x == placed[i].x && s.name != "Coin" && !s.name.EndsWith("Windmill"));
                    if (i > 0) Assert.True(placed[i].x - placed[i - 1].x >= 10);
                }
            }
            Assert.True(windmill);
        }

        [Fact]
        public void YourMusicPlaysThePickedSong()
        {
            Game.Start("27");
            Game.Run(0.5f);
            Assert.Equal("CHOOSE YOUR SONG", Game.Text("CountDownText"));
            AndroidJavaObject.PickedFile = Game.Wav("My Song", Song());
            Game.Do("click OpenMediaPickerButton");
            Game.Run(0.1f);
            Assert.Equal("PLEASE WAIT...", Game.Text("CountDownText"));
            // The chosen song is stored by its file name, without the folder or the .wav
            // extension.
            Assert.Equal("My Song", PlayerPrefs.GetString("CHOSEN_SONG"));
            Game.Run(2);
            Assert.Equal("3", Game.Text("CountDownText"));
            Assert.True(Game.Source("AnalysedSong").isPlaying);
            Game.Run(3);
            Assert.Equal("GO", Game.Text("CountDownText"));
            Assert.True(Game.Source("Song").isPlaying);

            // A picked file that does not load plays nothing and wins nothing.
            Game.Start("25");
            Game.Run(0.5f);
            AndroidJavaObject.PickedFile = "missing.wav";
            Game.Do("click OpenMediaPickerButton");
            Game.Run(8);
            // success is static, and after 8 s it is still false and no win menu is shown.
            Assert.False(ChooseSongManager2.success || Game.Shown("WinMenu"));
        }

        [Fact]
        public void SongEndWinsTheLevelButNotWhilePaused()
        {
            // Scene 7 runs on the 2 s silent song with MAX_LEVEL at 3, and winning raises
            // MAX_LEVEL to 7.
            Level(7, false, ("MAX_LEVEL", 3));
            Game.Run(6);
            Game.Do("click PauseButton");
            Game.Run(3);
            // The 3 s spent paused bring no win, while 1.5 s of play after resuming is enough.
            Assert.Null(Game.Find("WinMenu"));
            Game.Do("click ResumeButton");
            Game.Run(1.5f);
            Assert.True(ChooseSongManager2.success);
            foreach (string shown in new[] { "WinMenu", "NextLevelButton", "RestartLevelButton", "FacebookButton" }) Assert.NotNull(Game.Find(shown));
            Assert.Equal(7, PlayerPrefs.GetInt("MAX_LEVEL"));
        }
    }
}
