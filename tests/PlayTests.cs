// Playing a level (scenes 1-28): the hero, pause and mute, leaving a level, the scenery and
// obstacles, and the level's Facebook button, through the example's level scenes and commands.
using Facebook.Unity;
using Prime31;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Levels are started by scene number, either as-is or with a silent song through ShortLevel.
    /// Obstacles and pickups are spawned by copying prefabs held on the scene's ChooseSongManager2:
    /// cube2 acts as a coin and L1_ICE as a rock, as the hero fact shows. Input comes from key,
    /// click, touch and mouse commands.
    /// </summary>
    public class PlayTests
    {
        /// <summary>Starts a fixed level whose song is a second of silence, so it is won soon after GO.</summary>
        static void ShortLevel(int scene, params (string, int)[] prefs)
        {
            // A level started this way is won within 7 s. The pause and next-level facts run seven
            // seconds and then find the win screen.
            Game.StartLevel(scene, new float[Game.Rate], prefs);
        }

        /// <summary>
        /// Hero and Manager search again on each use, so they follow a restart or a new scene
        /// instead of holding a stale object.
        /// </summary>
        static Transform Hero { get { return Game.Find("Hero").transform; } }
        static ChooseSongManager2 Manager { get { return Game.Find("SongManager").GetComponent<ChooseSongManager2>(); } }

        /// <summary>A copy of one of the scene's prefabs at (x, y).</summary>
        static GameObject Place(GameObject prefab, float x, float y)
        {
            return Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
        }

        /// <summary>A copy of one of the scene's prefabs in the hero's lane, dx ahead of it.</summary>
        static GameObject Ahead(GameObject prefab, float dx) { return Place(prefab, Hero.position.x + dx, Hero.position.y); }

        static void Do(string command, float seconds = 0.1f)
        {
            // The command must be accepted, shown by an empty reply. The short default run then
            // lets its effect show before the next assertion.
            Assert.Equal("", Game.Do(command));
            Game.Run(seconds);
        }

        /// <summary>Plays up to three frames until the hero's twoButtonsPressed is set.</summary>
        static bool Raised(Animator animator)
        {
            // The flag stays raised only briefly; it is already false 0.05 s later. Checking it on
            // each of three 1/60 s frames catches it.
            for (int frame = 0; frame < 3; frame++)
            {
                Game.Run(1 / 60f);
                if (animator.GetBool("twoButtonsPressed")) return true;
            }
            return false;
        }

        [Fact]
        public void HeroFliesChangesLanesCollectsACoinAndARockEndsTheGame()
        {
            Game.Start("2");
            Game.Run(6);
            float x = Hero.position.x;
            Game.Run(1);
            // After 6 s the hero is moving, covering 29.5 to 30.5 units in the next second.
            Assert.InRange(Hero.position.x - x, 29.5f, 30.5f);
            // Lanes are 5 units apart. RightAlt, ButtonUp and a touch high on the screen (y 600)
            // move up; LeftAlt, ButtonDown and a low touch (y 100) move down. Trace: 0 → 5 → 0 →
            // -5 → 0 → -5 → -10 → -5.
            Do("key RightAlt");
            Assert.Equal(5, Hero.position.y);
            Do("click ButtonDown");
            Do("click ButtonDown");
            Assert.Equal(-5, Hero.position.y);
            Do("touch 640 600");
            Do("untouch");
            Assert.Equal(0, Hero.position.y);
            Do("touch 640 100");
            Do("untouch");
            Do("key LeftAlt");
            Do("click ButtonUp");
            Assert.Equal(-5, Hero.position.y);

            Animator animator = Game.Find("Hero").GetComponent<Animator>();
            // Both the LeftControl key and the on-screen button raise twoButtonsPressed and leave
            // the Animator in TwoButtons.
            foreach (string input in new[] { "key LeftControl", "click MoveToScreenButton" })
            {
                Game.Do(input);
                Assert.True(Raised(animator), input);
                Game.Run(0.05f);
                Assert.False(animator.GetBool("twoButtonsPressed"));
            }
            Assert.Equal("TwoButtons", animator.CurrentState);

            GameObject coin = Ahead(Manager.cube2, 6);
            Game.Run(0.3f);
            Assert.Equal("Collected Coins: 1", Game.Text("CoinsText"));
            Assert.False(coin.activeSelf);
            Ahead(Manager.L1_ICE, 6);
            Game.Run(0.3f);
            // The score is the one coin collected just before hitting the rock. Game over also
            // stops time and both songs.
            Assert.Equal("GAME OVER\nSCORE:1", Game.Text("GameOverText"));
            Assert.Equal(0, Time.timeScale);
            Assert.False(Game.Source("Song").isPlaying || Game.Source("AnalysedSong").isPlaying);
        }

        [Fact]
        public void LanesStayWithinTheBoundsAndAHeldTouchMovesOnce()
        {
            Game.Start("2");
            Game.Run(0.1f);
            // Five presses up from 0 would reach 25, but the hero stops at the top lane, 15.
            for (int i = 0; i < 4; i++) Do("key RightAlt");
            Do("click ButtonUp");
            Assert.Equal(15, Hero.position.y);
            // Eight presses down from 15 would reach -25, but the hero stops at -15.
            for (int i = 0; i < 7; i++) Do("key LeftAlt");
            Do("click ButtonDown");
            Assert.Equal(-15, Hero.position.y);
            // A touch held for a whole second moves one lane only; another lane needs a release
            // and a new touch.
            Do("touch 640 600", 1);
            Assert.Equal(-10, Hero.position.y);
            Do("untouch");
            Do("touch 640 600", 1);
            Assert.Equal(-5, Hero.position.y);

            // From 20 to 40 seconds into the level the keys jump and dive in the air instead.
            Game.Run(30);
            Do("key RightAlt", 1);
            Assert.InRange(Hero.position.y, -4.9f, -4.7f);
            Game.Run(20);
            // Around 54.5 s in, past the window, the same key changes lane again, from -5 to 0.
            Do("key RightAlt");
            Assert.Equal(0, Hero.position.y);
        }

        [Fact]
        public void PauseStopsTimeMusicAndBackgroundsResumeAndMuteRestoreThem()
        {
            Game.Start("2");
            Game.Run(6.5f);
            Transform far = Game.Find("FarLayer").transform;
            Material sky = Game.Find("Sky").GetComponent<MeshRenderer>().material;
            float layer = far.localPosition.x, offset = sky.mainTextureOffset.x;
            Game.Run(0.5f);
            // While playing, the far layer scrolls left and the sky texture offset grows.
            Assert.True(far.localPosition.x < layer && sky.mainTextureOffset.x > offset);

            Do("click PauseButton");
            Assert.Equal(0, Time.timeScale);
            Assert.False(Game.Source("Song").isPlaying || Game.Source("AnalysedSong").isPlaying);
            Assert.True(Game.Find("ResumeButton").GetComponent<Button>().interactable);
            // While paused, the in-game UI object is gone, not merely hidden.
            Assert.Null(Game.Find("GameUI"));
            float x = Hero.position.x;
            layer = far.localPosition.x;
            offset = sky.mainTextureOffset.x;
            Game.Run(1);
            // A second of paused time must leave the hero, the far layer and the sky offset
            // exactly where they were.
            Assert.Equal((x, layer, offset), (Hero.position.x, far.localPosition.x, sky.mainTextureOffset.x));
            Do("click MuteButton");
            Assert.True(Game.Source("Song").mute);
            Do("click MuteButton");
            Assert.False(Game.Source("Song").mute);

            Do("click ResumeButton", 0.5f);
            Assert.Equal(1, Time.timeScale);
            Assert.True(Game.Source("Song").isPlaying && Game.Source("AnalysedSong").isPlaying);
            Assert.True(Hero.position.x > x && far.localPosition.x < layer && sky.mainTextureOffset.x > offset);
            Assert.NotNull(Game.Find("PauseButton"));

            // After a game over or a win resume can't be pressed; resuming a lost game stays silent.
            Ahead(Manager.L1_ICE, 6);
            Game.Run(0.3f);
            Do("click PauseButton");
            Assert.False(Game.Find("ResumeButton").GetComponent<Button>().interactable);
            // ResumeMenuButtonPressed is called directly, bypassing the disabled button. After a
            // game over the song must stay stopped.
            Manager.ResumeMenuButtonPressed();
            Assert.False(Game.Source("Song").isPlaying);
            ShortLevel(3);
            Game.Run(7);
            Do("click PauseButton");
            Assert.False(Game.Find("ResumeButton").GetComponent<Button>().interactable);
        }

        [Fact]
        public void GameOverThenRestartThenAWinThenMenuAndNextLevels()
        {
            // Playing_First_Time and a TOTAL_SCORE of 4 are set, so the saved total after one coin
            // is 4 + 1 = 5.
            ShortLevel(1, ("Playing_First_Time", 1), ("TOTAL_SCORE", 4));
            Game.Run(6);
            Ahead(Manager.L1_ICE, 6);
            Game.Run(0.3f);
            Assert.NotNull(Game.Find("GameOverText"));
            Do("click PauseButton");
            Do("click RestartButton");
            // Restart counts a second try and clears the gameover and pause flags held in statics.
            Assert.Equal("Try: 2", Game.Text("TriesText"));
            Assert.Equal(1, Time.timeScale);
            Assert.False(ChooseSongManager2.gameover || HeroController2Buttons.gameover || HeroController2Buttons.pause);
            Game.Run(5.5f);
            Ahead(Manager.cube2, 3);
            Game.Run(1.5f);
            Assert.True(ChooseSongManager2.success);
            Assert.Equal(1, PlayerPrefs.GetInt("MAX_LEVEL"));
            // The level's coins, the total and the passed mark are saved.
            Assert.Equal((1, 5, 1), (PlayerPrefs.GetInt("1_SCORE"), PlayerPrefs.GetInt("TOTAL_SCORE"), PlayerPrefs.GetInt("LEVEL1_PASSED")));

            Do("click PauseButton");
            // The menu loads behind the ice loading screen: scene 1 is still loaded at 2.8 s and
            // scene 0 by 3.0 s.
            Do("click MenuButton");
            Assert.True(Game.Find("LoadingIce") != null && Game.Find("LoadingScreenText") != null);
            Assert.False(ChooseSongManager2.startedLevel);
            Assert.Equal(1, Time.timeScale);
            Game.Run(2.8f);
            Assert.Equal(1, Application.loadedLevel);
            Game.Run(0.2f);
            Assert.Equal(0, Application.loadedLevel);

            ShortLevel(12);
            Game.Run(7);
            // NextLevelButton loads the following scene number: 12 leads to 13.
            Do("click NextLevelButton");
            Assert.True(Game.Find("LoadingForest") != null && Game.Find("LoadingScreenText") != null);
            Game.Run(3);
            Assert.Equal(13, Application.loadedLevel);
            ShortLevel(24);
            Game.Run(7);
            Do("click NextLevelButton");
            // After level 24, NextLevelButton loads scene 29 instead of 25, which is the final
            // scene in the script facts.
            Assert.Equal(29, Application.loadedLevel);
        }

        [Fact]
        public void LevelFacebookButtonSharesTheTotalOrTheSongsScore()
        {
            ShortLevel(2, ("TOTAL_SCORE", 40));
            Game.Run(7);
            // The first press shares nothing; only the second press adds a share.
            Do("click FacebookButton");
            Assert.Empty(FB.Shares);
            Do("click FacebookButton");
            Assert.Equal(("Fly Me To The South", "My Total Score is: 40"), FB.Shares[0]);

            Game.Start("27", ("TOTAL_SCORE", 40));
            Game.Run(0.1f);
            // The media picker will return a one-second silent wav named My Song. Its name then
            // appears in the caption, along with the coins scored.
            AndroidJavaObject.PickedFile = Game.Wav("My Song", new float[Game.Rate]);
            Do("click OpenMediaPickerButton", 5.5f);
            Ahead(Manager.cube2, 3);
            Game.Run(1.5f);
            Do("click FacebookButton");
            Do("click FacebookButton");
            Assert.Equal("I flied with My Song and scored 1 coins", FB.Shares[0].caption);

            // Without a chosen song a your-music level shares the total score.
            Game.Start("26", ("TOTAL_SCORE", 40));
            // The share handler is called twice by message, with no frames run in between, to
            // mirror the two presses.
            Game.Find("Facebook").SendMessage("FacebookButtonSharePressed");
            Game.Find("Facebook").SendMessage("FacebookButtonSharePressed");
            Assert.Equal("My Total Score is: 40", FB.Shares[0].caption);
        }

        [Fact]
        public void CameraFollowsTheHerosXOverTilesCopiedAheadAndClearedBehind()
        {
            Game.Start("2");
            // Thirty half-second steps are 15 s of play. The lane change at step 15 is why the
            // hero ends at y 5.
            for (int step = 0; step < 30; step++)
            {
                Game.Run(0.5f);
                if (step == 15) Do("key RightAlt");
                Vector3 camera = Camera.main.transform.position;
                Assert.Equal((Hero.position.x, 0f, -10f), (camera.x, camera.y, camera.z));
                float[] tiles = Engine.Objects.Where(g => g.name == "IceBackground").Select(g => g.transform.position.x).ToArray();
                // Ice tiles sit at multiples of 71.
                Assert.All(tiles, x => Assert.Equal(0, x % 71));
                // The furthest tile's right edge, at centre + 35.5, must be at least 35.55 ahead
                // of the camera.
                Assert.True(tiles.Max() + 35.5f >= camera.x + 35.55f);
                // With 71-wide tiles, a tile whose centre is 108 or more behind the camera must
                // already be cleared.
                Assert.True(camera.x - tiles.Min() < 108);
            }
            Assert.Equal(5, Hero.position.y);
            Assert.True(Hero.position.x > 280);
        }

        [Fact]
        public void WindmillsFishAndCoinsClearThemselves()
        {
            Game.Start("2");
            Game.Run(6.5f);
            float x = Hero.position.x;
            Place(Manager.windmill_prefab, x + 30, -19);
            // The windmill stands at x + 30, y -19. After 0.1 s the rocks at x + 25.5 on its row
            // and at x + 30 on row -8 are gone, while the one at x + 22 stays.
            GameObject onRay = Place(Manager.L2_ICE, x + 25.5f, -19), pastRay = Place(Manager.L2_ICE, x + 22, -19), entering = Place(Manager.L2_ICE, x + 30, -8);
            Game.Run(0.1f);
            Assert.Equal((false, true, false), (onRay.activeSelf, pastRay.activeSelf, entering.activeSelf));

            GameObject fish = Place(Manager.Fish_Enemy, 0, 40), timed = Place(Manager.cube2, 0, 40);
            Game.Run(0.1f);
            Assert.True(fish.GetComponent<CapsuleCollider>().enabled);
            // Playing Turn disables the fish's collider.
            fish.GetComponent<Animator>().Play("Turn");
            Game.Run(0.1f);
            Assert.False(fish.GetComponent<CapsuleCollider>().enabled);
            // Placed 4.9 s earlier the fish is still active, and by 5.1 s it is gone.
            Game.Run(4.7f);
            Assert.True(fish.activeSelf);
            Game.Run(0.2f);
            Assert.False(fish.activeSelf);
            // The coin placed with the fish is still active at 7.9 s and gone by 8.1 s.
            Game.Run(2.8f);
            Assert.True(timed.activeSelf);
            Game.Run(0.2f);
            Assert.False(timed.activeSelf);
        }

        [Fact]
        public void SnakeAttacksInTurnAndTheWolfTurnsRoundOnceSeenAndLeft()
        {
            Game.Start("19");
            SkeletonAnimation snake = Place(Manager.Snake_Enemy, 0, 40).GetComponent<SkeletonAnimation>();
            // Elapsed times 1.9, 2.1, 2.3, 4.2, 4.4 and 4.6 s: no animation yet, then an attack
            // about every 2.3 s, each lasting about 0.2 s before IDLE.
            foreach (var (seconds, shown) in new[] { (1.9f, null), (0.2f, "ATTACK"), (0.2f, "IDLE"), (1.9f, "IDLE"), (0.2f, "ATTACK"), (0.2f, "IDLE") })
            {
                Game.Run(seconds);
                Assert.Equal(shown, snake.AnimationName);
            }

            Game.Start("7");
            Game.Run(6);
            // The second wolf sits 100 behind the hero, out of view.
            Transform wolf = Place(Manager.Wolf_Enemy, Hero.position.x + 20, 15).transform, unseen = Place(Manager.Wolf_Enemy, Hero.position.x - 100, 15).transform;
            float x = wolf.position.x;
            Game.Run(0.5f);
            // The seen wolf walks forward at about 1 unit per second.
            Assert.InRange(wolf.position.x - x, 0.45f, 0.55f);
            Game.Run(2.5f);
            // By 3 s it has flipped (localScale.x -1) and walks back at the same speed. The unseen
            // wolf keeps its scale of 1.
            Assert.Equal((-1f, 1f), (wolf.localScale.x, unseen.localScale.x));
            x = wolf.position.x;
            Game.Run(1);
            Assert.InRange(wolf.position.x - x, -1.05f, -0.95f);
        }
    }
}
