// The host's part: the level scenes 1-28, one builder. Scenes 1-24 are the fixed levels, six per
// world (ice, forest, desert, jungle), each playing LevelN.wav from Host.SongsFolder (or a silent
// placeholder); scenes 25-28 are the "your music" levels of worlds 0-3, whose song comes from the
// media picker. The level manager (ChooseSongManager2, named "SongManager", the object the file
// browser answers to) gets its world's prefabs, the hero, the camera, backgrounds, audio and UI.
using System.IO;
using Facebook.Unity.Example;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds every level scene from its scene number alone: world, step and song mode are all
    /// derived from it.
    /// </summary>
    public static class LevelScene
    {
        // Each world's pooled prefabs (the manager's field names) with the height of their hit box:
        // tall enough to close the lanes around a placement, short of the lane that keeps its coin.
        static readonly (string field, float height)[][] WorldPrefabs =
        {
            new[] { ("L1_ICE", 28f), ("L2_ICE", 14f), ("L3_ICE", 18f), ("Fish_Enemy", 16f) },
            new[] { ("L1_Forest", 30f), ("L2_Forest", 18f), ("L3_Forest", 16f), ("L4_Forest", 16f), ("L5_Forest", 28f), ("L6_Forest", 26f), ("Wolf_Enemy", 12f), ("Bat_Enemy", 2f) },
            new[] { ("L1_Desert", 26f), ("L2_Desert", 18f), ("L3_Desert", 14f), ("L4_Desert", 16f), ("L5_Desert", 28f), ("L6_Desert", 26f), ("Scorpio_Prefab", 9f) },
            new[] { ("L1_Jungle", 26f), ("L2_Jungle", 16f), ("L3_Jungle", 16f), ("L4_Jungle", 16f), ("L5_Jungle", 20f), ("L6_Jungle", 28f), ("Snake_Enemy", 28f), ("Spider_Enemy", 20f), ("Plant_Enemy", 24f) },
        };

        /// <summary>
        /// Indexed by world number, 0 to 3. It names the ground background here and the loading
        /// screens at the end of Build.
        /// </summary>
        static readonly string[] WorldNames = { "Ice", "Forest", "Desert", "Jungle" };

        /// <summary>
        /// Scene 1 gives world 0, step 0. Scene 13 gives (12)/6 = world 2 (Desert), step 0. Scene
        /// 24 gives world 3, step 5. Scene 27 gives world 2 with yourMusic set; its step value is
        /// then never used.
        /// </summary>
        public static void Build(int scene)
        {
            bool yourMusic = scene >= 25;
            // For fixed levels the integer division groups scenes in sixes: scenes 1-6 are world
            // 0, and 7-12 are world 1.
            int world = yourMusic ? scene - 25 : (scene - 1) / 6;
            // Step 0-5 is the level's place inside its world; scene 10 gives step 3.
            int step = (scene - 1) % 6;

            // The hero flies through four lanes; the camera follows it sideways.
            GameObject heroObject = Kit.Obj("Hero");
            Rigidbody2D body = heroObject.AddComponent<Rigidbody2D>();
            // Without gravity the body moves only when the second gameplay's air jump or dive pushes it.
            body.gravityScale = 0;
            // A half-second clip named twoButtonsPressed, in state TwoButtons, with no end event.
            Kit.Animator(heroObject).AddClip("twoButtonsPressed", "TwoButtons", 0.5f, null);
            // The hit box matches the 3 by 4 sprite size set on the next line.
            heroObject.AddComponent<BoxCollider2D>().size = new Vector2(3, 4);
            heroObject.AddComponent<SpriteRenderer>().size = new Vector3(3, 4, 1);
            HeroController2Buttons hero = heroObject.AddComponent<HeroController2Buttons>();
            heroObject.AddComponent<SplitScreen>();
            heroObject.AddComponent<MoveCaptain>();

            // Orthographic size 20, four times the menu camera's default of 5, so a larger area is
            // in view.
            Camera camera = Kit.Camera(0, 0, 20);
            // CameraFollow is given the hero as its target.
            camera.gameObject.AddComponent<CameraFollow>().targetObject = heroObject;

            // Backgrounds: a tiled ground, two parallax layers and a scrolling sky before the camera.
            GameObject ground = Kit.Obj(WorldNames[world] + "Background", null, 0, 0);
            // The ground sprite is 71 by 40, the same size as the sky mesh below.
            ground.AddComponent<SpriteRenderer>().size = new Vector3(71, 40, 1);
            ground.AddComponent<Tiling>();
            // The far and near layers are children of the camera, so they travel with it. Parralax
            // receives them in far, near order.
            Transform far = Kit.Obj("FarLayer", camera.transform).transform;
            far.localPosition = new Vector3(0, 5, 8);
            Transform near = Kit.Obj("NearLayer", camera.transform).transform;
            near.localPosition = new Vector3(0, -12, 9);
            Parralax parralax = Kit.Obj("Parralax").AddComponent<Parralax>();
            parralax.backgrounds = new[] { far, near };
            parralax.smoothing = 1;
            GameObject sky = Kit.Obj("Sky", camera.transform);
            sky.transform.localPosition = new Vector3(0, 0, 10);
            sky.AddComponent<MeshRenderer>().size = new Vector3(71, 40, 1);
            ScrollScript scroll = sky.AddComponent<ScrollScript>();
            // Points the script's own gameObject field at the sky it sits on.
            scroll.gameObject = sky;
            scroll.speed = 0.05f;

            // The analysed song and the heard one, both with the level's song.
            AudioSource analysed = Kit.Obj("AnalysedSong").AddComponent<AudioSource>();
            AudioSource heard = Kit.Obj("Song").AddComponent<AudioSource>();
            // Both sources share one clip for fixed levels. For your-music levels both are left
            // without a clip here.
            if (!yourMusic) analysed.clip = heard.clip = Song(scene);
            hero.audioSource1 = analysed;
            hero.audioSource2 = heard;

            ChooseSongManager2 manager = Kit.Obj("SongManager").AddComponent<ChooseSongManager2>();
            manager.audioSource1 = analysed;
            manager.audioSource2 = heard;
            manager.world_type = world;
            manager.number_of_level = scene;
            manager.withYourMusic = yourMusic;
            // Windmills appear on steps 3 and 5, the fourth and sixth level of each world; scene
            // 10 (world 1, step 3) has them. Enrichment is on steps 2, 4 and 5. Your-music levels
            // get neither.
            manager.windmills = !yourMusic && (step == 3 || step == 5);
            manager.enrichment = !yourMusic && (step == 2 || step >= 4);
            // The manager fields are set by name through reflection. A name with no public field
            // on ChooseSongManager2 makes GetField return null, and the SetValue call then throws.
            foreach (var (field, height) in WorldPrefabs[world])
                typeof(ChooseSongManager2).GetField(field).SetValue(manager, Obstacle(field, height));
            // Bat_Enemy is set by the loop above only in world 1, and Snake_Enemy and Spider_Enemy
            // only in world 3. In other worlds these copy whatever the fields already held.
            manager.bat_prefab = manager.Bat_Enemy;
            manager.snake_prefab = manager.Snake_Enemy;
            manager.spider_prefab = manager.Spider_Enemy;
            // Cube and Coin carry CoinsManager; RedNote does not.
            manager.cube = Coin("Cube", true);
            manager.cube2 = Coin("Coin", true);
            manager.rednote = Coin("RedNote", false);
            // One rock prefab is shared by all three rock fields.
            manager.rock = manager.rock1 = manager.rock2 = Rock();
            // The same builder makes both windmills; only the sign of the rise differs, placing
            // the hit box above or below the base.
            manager.windmill_prefab = Windmill("Windmill", 8);
            manager.reverse_windmill_prefab = Windmill("ReverseWindmill", -8);
            manager.target = heroObject;
            manager.googlePrefab = Kit.Obj("GAv4").AddComponent<GoogleAnalyticsV4>();
            // Each typewriter sound is 0.1 seconds of silence and the bell is 0.5 seconds, from
            // Placeholder.
            manager.typewriterClip = Placeholder("typewriter1", 0.1f);
            manager.typewriterClip2 = Placeholder("typewriter2", 0.1f);
            manager.typewriterClip3 = Placeholder("typewriter3", 0.1f);
            manager.bell = Placeholder("bell", 0.5f);
            FacebookClassButtons facebook = Kit.Obj("Facebook").AddComponent<FacebookClassButtons>();

            // The screen.
            Transform canvas = Kit.UI("Canvas").transform;
            // The picker button exists in every level but is active only in your-music levels.
            manager.OpenMediaPickerButton = Kit.LabelledButton("OpenMediaPickerButton", canvas, "CHOOSE SONG", manager.onOpenMediaPickerButtonPressed, 0, 100);
            manager.OpenMediaPickerButton.gameObject.SetActive(yourMusic);
            manager.countDownText = Kit.Text("CountDownText", canvas, "", 0, 50);
            manager.number_of_tries_Text = Kit.Text("TriesText", canvas, "", 0, 300);
            manager.LoadingText = Kit.Text("LoadingText", canvas, "LOADING SONG...", 0, 0);
            // Only the Text component is disabled; its object stays active.
            manager.LoadingText.enabled = false;
            manager.FirstLevelText = Kit.Text("FirstLevelText", canvas, "", 0, 150);
            manager.Skip = Kit.LabelledButton("SkipButton", canvas, "SKIP", manager.SkipButtonPressed, 500, -300);
            manager.Skip.gameObject.SetActive(false);

            GameObject gameUI = Kit.UI("GameUI", canvas);
            manager.gameUI = gameUI;
            Kit.LabelledButton("PauseButton", gameUI.transform, "II", manager.PauseMenuPressed, 580, 320);
            // The Up, Down and Both buttons call the hero directly, with no path through the
            // manager.
            manager.buttonUp = Kit.LabelledButton("ButtonUp", gameUI.transform, "UP", hero.MoveUp, 560, -150).gameObject;
            manager.buttonDown = Kit.LabelledButton("ButtonDown", gameUI.transform, "DOWN", hero.MoveDown, 560, -300).gameObject;
            Kit.LabelledButton("MoveToScreenButton", gameUI.transform, "BOTH", hero.MoveToScreen, -560, -300);
            hero.textCoins = Kit.Text("CoinsText", gameUI.transform, "Collected Coins: 0", -500, 320);
            hero.textHits = Kit.Text("HitsText", gameUI.transform, "", -500, 280);
            hero.gameOver = Kit.UI("GameOver", canvas);
            hero.gameOverText = Kit.Text("GameOverText", hero.gameOver.transform, "GAME OVER");

            GameObject pauseMenu = Kit.UI("PauseMenu", canvas);
            manager.inGamePauseMenu = pauseMenu;
            manager.inResumeBtn = Kit.LabelledButton("ResumeButton", pauseMenu.transform, "RESUME", manager.ResumeMenuButtonPressed, 0, 100).gameObject;
            Kit.LabelledButton("RestartButton", pauseMenu.transform, "RESTART", manager.onStopPlayerButtonPressed, 0, 0);
            Kit.LabelledButton("MuteButton", pauseMenu.transform, "MUSIC", manager.MusicChange, 0, -100);
            Kit.LabelledButton("MenuButton", pauseMenu.transform, "MENU", manager.BackToMenu, 0, -200);
            // The pause menu is built complete, then hidden.
            pauseMenu.SetActive(false);

            manager.WinMenu = Kit.UI("WinMenu", canvas);
            Kit.Text("WinText", manager.WinMenu.transform, "LEVEL COMPLETED", 0, 150);
            manager.WinMenu.SetActive(false);
            manager.LooseMenu = Kit.UI("LooseMenu", canvas);
            Kit.Text("LooseText", manager.LooseMenu.transform, "TRY AGAIN", 0, 150);
            manager.LooseMenu.SetActive(false);
            manager.RestartLevelButton = Kit.LabelledButton("RestartLevelButton", canvas, "RESTART", manager.onStopPlayerButtonPressed, -200, -100);
            manager.NextLevelButton = Kit.LabelledButton("NextLevelButton", canvas, "NEXT", manager.nextLevelPlayerButtonPressed, 200, -100);
            manager.FacebookButton = Kit.LabelledButton("FacebookButton", canvas, "SHARE", facebook.FacebookButtonSharePressed, 0, -200);
            // Restart, Next and Share start hidden.
            manager.RestartLevelButton.gameObject.SetActive(false);
            manager.NextLevelButton.gameObject.SetActive(false);
            manager.FacebookButton.gameObject.SetActive(false);

            // This button gets its label Text separately, stored so the manager can write to it.
            // Both skip buttons call UnlockSkipLevel.
            manager.SkipLevelButton = Kit.Button("SkipLevelButton", canvas, manager.UnlockSkipLevel, -500, -320);
            manager.SkipLevelButtonText = Kit.Text("Text", manager.SkipLevelButton.transform, "");
            manager.SkipLevelRealButton = Kit.LabelledButton("SkipLevelRealButton", canvas, "SKIP", manager.UnlockSkipLevel, -300, -320);
            // Skipping is offered only on fixed levels.
            manager.SkipLevelButton.gameObject.SetActive(!yourMusic);
            manager.SkipLevelRealButton.gameObject.SetActive(!yourMusic);

            // There are four loading screens, one per world, named from WorldNames and all hidden
            // here.
            manager.loadingObject = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                manager.loadingObject[i] = Kit.UI("Loading" + WorldNames[i], canvas);
                manager.loadingObject[i].SetActive(false);
            }
            manager.loadingScreenText = Kit.Text("LoadingScreenText", canvas, "LOADING...", 0, -250);
            manager.loadingScreenText.gameObject.SetActive(false);
        }

        /// <summary>LevelN.wav from the songs folder, or a silent minute.</summary>
        static AudioClip Song(int scene)
        {
            // With no folder set, the path stays null. Scene 7 looks for "Level7.wav" inside the
            // folder.
            string path = Host.SongsFolder == null ? null : Path.Combine(Host.SongsFolder, "Level" + scene + ".wav");
            // A missing file falls back to Placeholder("Level7", 60), a 60-second silent clip.
            return path != null && File.Exists(path) ? AudioClip.FromWav(path) : Placeholder("Level" + scene, 60);
        }

        /// <summary>
        /// seconds * 44100 zeroed samples at a rate of 44100: 0.1 s gives 4410 samples, and 60 s
        /// gives 2,646,000.
        /// </summary>
        static AudioClip Placeholder(string name, float seconds) { return AudioClip.Create(name, new float[(int)(seconds * 44100)], 44100); }

        /// <summary>An obstacle or enemy ("Rock"): a hit box for the hero, a 3D box for windmills, and
        /// the script it carries; pooled ones switch themselves off after a while.</summary>
        static GameObject Obstacle(string name, float height)
        {
            // Every obstacle and enemy carries the "Rock" tag.
            GameObject g = Kit.Obj(name, null, 0, 0, "Rock");
            g.AddComponent<SpriteRenderer>().size = new Vector3(4, height, 1);
            g.AddComponent<BoxCollider2D>().size = new Vector2(4, height);
            // The 2D hit box and the 3D box share the 4 by height footprint; the 3D box is 4 deep.
            g.AddComponent<BoxCollider>().size = new Vector3(4, height, 4);
            // The fish returns early: it gets a capsule collider, an animation and FishController,
            // but no CoinsManager.
            if (name == "Fish_Enemy")
            {
                g.AddComponent<CapsuleCollider>().size = new Vector3(4, height, 4);
                Kit.Animator(g).AddClip(null, "FishAnim", 1f, null);
                g.AddComponent<FishController>();
                return Engine.Prefab(g);
            }
            // The snake's skeleton has ATTACK (0.5 s) and IDLE (1 s), and its controller is
            // pointed at that skeleton.
            if (name == "Snake_Enemy")
                g.AddComponent<SnakeSpineController>().skeletonAnimation = g.AddComponent<SkeletonAnimation>().WithAnimation("ATTACK", 0.5f).WithAnimation("IDLE", 1f);
            if (name == "Wolf_Enemy") g.AddComponent<FolkBeahviour>();
            // Every obstacle except the fish reaches this line and gets CoinsManager.
            g.AddComponent<CoinsManager>();
            return Engine.Prefab(g);
        }

        static GameObject Coin(string name, bool pooled)
        {
            // Coins are tagged "Bonus", unlike the "Rock" obstacles.
            GameObject g = Kit.Obj(name, null, 0, 0, "Bonus");
            g.AddComponent<SpriteRenderer>().size = new Vector3(2, 3, 1);
            g.AddComponent<BoxCollider2D>().size = new Vector2(2, 3);
            // Only Cube and Coin pass true here; RedNote does not get CoinsManager.
            if (pooled) g.AddComponent<CoinsManager>();
            return Engine.Prefab(g);
        }

        static GameObject Rock()
        {
            // One rock, 4 by 8, with both a 2D and a 3D box and a RockController.
            GameObject g = Kit.Obj("Rock", null, 0, 0, "Rock");
            g.AddComponent<SpriteRenderer>().size = new Vector3(4, 8, 1);
            g.AddComponent<BoxCollider2D>().size = new Vector2(4, 8);
            g.AddComponent<BoxCollider>().size = new Vector3(4, 8, 4);
            g.AddComponent<RockController>();
            return Engine.Prefab(g);
        }

        /// <summary>A windmill standing from its base (upward, or downward when reversed).</summary>
        static GameObject Windmill(string name, float rise)
        {
            // A windmill has no tag and no 2D collider; its only collider is the 3D box.
            GameObject g = Kit.Obj(name);
            g.AddComponent<SpriteRenderer>().size = new Vector3(4, 30, 1);
            BoxCollider box = g.AddComponent<BoxCollider>();
            // With a centre of 8 and a height of 14, the box spans 1 to 15 above the base; with -8
            // it spans -15 to -1 below it.
            box.center = new Vector3(0, rise, 0);
            box.size = new Vector3(4, 14, 4);
            g.AddComponent<WindMillController>();
            return Engine.Prefab(g);
        }
    }
}
