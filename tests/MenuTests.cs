// The main menu's jobs (scene 0), played through the example's scene and commands.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each fact opens scene 0 through Menu or Game.Start with the player prefs it needs. It then
    /// runs the game clock for set seconds, presses buttons or sends input commands, and checks
    /// visibility, component state, PlayerPrefs or the loaded scene. Several facts restart the menu
    /// partway through to try a second case with other prefs.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// The order matters: the fade-out fact requires the buttons to fade in exactly this order.
        /// Take(4) relies on PlayButton being last, since it is the one button not required to end
        /// up hidden.
        /// </summary>
        static readonly string[] MenuButtons = { "OptionButton", "InviteButton", "LeaderboardButton", "PlayWithYourMusic", "PlayButton" };

        /// <summary>Starts the menu, waits for the intro, then presses the button (if any) and waits for its panel.</summary>
        static void Menu(string button, params (string, int)[] prefs)
        {
            Game.Start("0", prefs);
            // Ten seconds covers the whole intro: the intro fact sees INTRO at 1 s and MENU_1 at 7
            // s, and every button is interactable by 1 + 6 + 3 = 10 s.
            Game.Run(10);
            // A null button leaves the menu idle, for facts that press the first button with their
            // own wait and frame timing.
            if (button != null) Game.Click(button, 3);
        }

        static T Get<T>(string name) { return Game.Find(name).GetComponent<T>(); }
        /// <summary>
        /// The skeleton's a is the carousel's dimming level. The centred character is 1 if it is
        /// unlocked; a locked centred character or a direct neighbour is 0.5; one further away is
        /// 0.
        /// </summary>
        static float Alpha(string character) { return Get<SkeletonAnimation>(character).skeleton.a; }

        [Fact]
        public void IntroShowsTheMenuButtonsOneAfterAnother()
        {
            // Volume is stored from 0 to 100, so 40 should give both audio sources a volume of
            // 0.4.
            Game.Start("0", ("Volume", 40));
            Game.Run(1);
            Assert.Equal("INTRO", Get<SkeletonAnimation>("Background").AnimationName);
            Game.Run(6);
            Assert.Equal("MENU_1", Get<SkeletonAnimation>("Background").AnimationName);
            // PlayButton appears first and OptionButton is still hidden; the buttons then become
            // clickable later in the intro.
            Assert.True(Game.Shown("PlayButton") && !Game.Shown("OptionButton"));
            Assert.False(Get<Button>("PlayButton").interactable);
            Game.Run(3);
            Assert.All(MenuButtons, b => Assert.True(Get<Button>(b).interactable));
            // While the music plugin is locked, its button is drawn at 0.8 alpha. The restart
            // below with MUSIC_PLUGIN_UNLOCKED = 1 must raise it to full alpha.
            Assert.Equal(0.8f, Get<Button>("PlayWithYourMusic").image.color.a);
            Assert.Equal(0.4f, Get<AudioSource>("aSource1").volume);
            Assert.Equal(0.4f, Get<AudioSource>("aSource2").volume);

            Menu(null, ("MUSIC_PLUGIN_UNLOCKED", 1));
            Assert.Equal(1f, Get<Button>("PlayWithYourMusic").image.color.a);
        }

        [Fact]
        public void PlayAndYourMusicFadeTheButtonsOutAndOpenCharacterSelection()
        {
            // Both entry points must run the same fade-out and open the same character screen.
            foreach (string button in new[] { "PlayButton", "PlayWithYourMusic" })
            {
                Menu(null);
                // A zero wait means sampling starts on the very next frame, so even the first
                // button to fade is seen.
                Game.Click(button, 0);
                var faded = new List<string>();
                // 180 frames of 1/60 s each give three seconds of sampling.
                for (int frame = 0; frame < 180; frame++)
                {
                    Game.Run(1 / 60f);
                    // A button counts as faded from the first frame it is hidden or its Animator
                    // is in Reverse. The Contains guard records each name only once. Where keeps
                    // array order, so buttons that fade in the same frame are recorded in
                    // MenuButtons order.
                    faded.AddRange(MenuButtons.Where(b => !faded.Contains(b) && (!Game.Shown(b) || Get<Animator>(b).CurrentState == "Reverse")));
                }
                Assert.Equal(MenuButtons, faded);
                Assert.True(MenuButtons.Take(4).All(b => !Game.Shown(b)));
                Assert.True(Game.Shown("CharSelectMenu") && Game.Shown("ContinueButton") && Game.Shown("MenuButton") && Game.Shown("charLabel"));
            }
        }

        [Fact]
        public void CharacterCarouselSnapsAndDimsLockedAndNeighbouringCharacters()
        {
            Menu("PlayButton");
            // At the start the first character is centred and unlocked (alpha 1), its neighbour is
            // dimmed (0.5) and the third is off-carousel (0).
            Assert.Equal(new[] { 1f, 0.5f, 0f }, new[] { Alpha("pelecan_skeleton"), Alpha("stork_skeleton"), Alpha("swallow_skeleton") });
            Game.Click("NextCharacter", 1);
            // The precision of 1 allows the snap to settle within about 0.05 of the centre at x =
            // 0.
            Assert.Equal(0f, Game.Find("stork_skeleton").transform.position.x, 1);
            Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0f }, new[] { Alpha("pelecan_skeleton"), Alpha("stork_skeleton"), Alpha("swallow_skeleton"), Alpha("crane_skeleton") });
            // The centred character animates at timeScale 1 while browsing. Opening the locked
            // character's pop-up freezes it at 0.
            Assert.Equal(1f, Get<SkeletonAnimation>("stork_skeleton").timeScale);
            Game.Click("ContinueButton", 1);
            Assert.True(Game.Shown("FeaturePopUp"));
            Assert.Equal(0f, Get<SkeletonAnimation>("stork_skeleton").timeScale);
            Game.Click("CloseButton", 1);
            Game.Click("PreviousCharacter", 1);
            Assert.Equal(0f, Game.Find("pelecan_skeleton").transform.position.x, 1);
            // A drag 140 to the left, let go nearer the next character: it snaps there.
            Game.Do("mouse 640 360");
            Game.Run(0.5f);
            Game.Do("mouse 500 360");
            Game.Run(0.5f);
            Game.Do("unmouse");
            Game.Run(1);
            Assert.Equal(0f, Game.Find("stork_skeleton").transform.position.x, 1);

            // With CHARACTERS_UNLOCKED = 1, the second character is no longer dimmed when centred.
            Menu("PlayButton", ("CHARACTERS_UNLOCKED", 1));
            Game.Click("NextCharacter", 1);
            Assert.Equal(1f, Alpha("stork_skeleton"));
        }

        [Fact]
        public void ContinueOnACharacterOpensWorldsOrTheUnlockPopUp()
        {
            Menu("PlayButton");
            Game.Click("NextCharacter", 1);
            Game.Click("ContinueButton", 1);
            // A locked character opens FeaturePopUp instead of the world Panel.
            Assert.True(Game.Shown("FeaturePopUp") && !Game.Shown("Panel"));
            // Pressing BuyButton alone does not set CHARACTERS_UNLOCKED here; the purchase fact
            // unlocks it through the store instead.
            Game.Click("BuyButton", 0);
            Game.Click("CloseButton", 1);
            Assert.False(Game.Shown("FeaturePopUp"));
            Assert.Equal(0, PlayerPrefs.GetInt("CHARACTERS_UNLOCKED"));
            Game.Click("PreviousCharacter", 1);
            // Next at once before Continue: the free character still centred is the one saved.
            Game.Click("NextCharacter", 0);
            Game.Click("ContinueButton", 2);
            Assert.True(Game.Shown("Panel") && Game.Shown("WorldNumLbl") && !Game.Shown("CharSelectMenu"));
            // The -1 default would show that USER_CHOICE was never written; 0 is the first
            // character's index.
            Assert.Equal(0, PlayerPrefs.GetInt("USER_CHOICE", -1));

            Menu("PlayButton", ("CHARACTERS_UNLOCKED", 1));
            Game.Click("NextCharacter", 1);
            Game.Click("NextCharacter", 1);
            Game.Click("ContinueButton", 2);
            Assert.True(Game.Shown("Panel"));
            // Two Next presses from the first character save index 2.
            Assert.Equal(2, PlayerPrefs.GetInt("USER_CHOICE"));
        }

        [Fact]
        public void WorldCarouselSnapsAndIsNotClickableInYourMusicMode()
        {
            Menu("PlayButton");
            Game.Click("ContinueButton", 2);
            Game.Click("NextWorld", 1);
            Assert.Equal(0f, Game.Find("ForestWld").transform.position.x, 1);
            // Only the centred world is clickable. Its neighbours are dimmed to 0.4 alpha, and
            // worlds further along are hidden.
            Assert.True(Get<Button>("ForestWld").interactable && !Get<Button>("FrozenWld").interactable);
            Assert.Equal(new[] { 0.4f, 1f, 0.4f }, new[] { "FrozenWld", "ForestWld", "DesertWld" }.Select(w => Get<Button>(w).image.color.a));
            // With ForestWld centred, ActiveWorld2 is the marker that is hidden, while markers 1,
            // 3 and 4 stay shown.
            Assert.False(Game.Shown("JungleWld") || Game.Shown("ActiveWorld2"));
            Assert.True(Game.Shown("ActiveWorld1") && Game.Shown("ActiveWorld3") && Game.Shown("ActiveWorld4"));
            Game.Click("PreviousWorld", 1);
            Assert.True(Get<Button>("FrozenWld").interactable && !Game.Shown("DesertWld"));

            Menu("PlayWithYourMusic");
            Game.Click("ContinueButton", 2);
            // In your-music mode the command reports that FrozenWld has no clickable button.
            Assert.Equal("no clickable button FrozenWld", Game.Do("click FrozenWld"));
        }

        [Fact]
        public void ContinueOnAWorldOpensItsLevelsOrLoadsYourMusicLevel()
        {
            // Level 8 is the furthest reached; level 7 was passed with value 1 and level 8 with
            // value 3.
            Menu("PlayButton", ("MAX_LEVEL", 8), ("LEVEL7_PASSED", 1), ("LEVEL8_PASSED", 3));
            Game.Click("ContinueButton", 2);
            Game.Click("NextWorld", 1);
            Game.Click("ContinueButton", 2);
            Assert.Equal(1, PlayerPrefs.GetInt("WORLD_CHOICE"));
            Assert.True(Game.Shown("LvlSelectPanel") && !Game.Shown("Panel"));
            Button[] levels = Enumerable.Range(1, 6).Select(i => Get<Button>("Level" + i)).ToArray();
            // The second world (WORLD_CHOICE 1) labels its six buttons with levels 1 × 6 + 1
            // through 1 × 6 + 6, that is 7 to 12.
            Assert.Equal(new[] { "7", "8", "9", "10", "11", "12" }, levels.Select(b => b.transform.FindChild("Text").GetComponent<Text>().text));
            // Levels up to MAX_LEVEL + 1 are enabled: 7 and 8 are passed, 9 is next, and 10 to 12
            // stay disabled at 0.5 alpha.
            Assert.Equal(new[] { true, true, true, false, false, false }, levels.Select(b => b.enabled));
            Assert.Equal(0.5f, levels[3].image.color.a);
            // Each enabled level's sprite carries its LEVELn_PASSED value, with 0 for the unplayed
            // level 9: fr_1, fr_3, fr_0.
            Assert.Equal(new[] { "fr_1", "fr_3", "fr_0" }, levels.Take(3).Select(b => b.image.overrideSprite.name));

            Menu("PlayWithYourMusic");
            Game.Click("ContinueButton", 2);
            Game.Click("NextWorld", 1);
            Game.Click("NextWorld", 1);
            // Two NextWorld presses from the first world reach world index 2. Continue then skips
            // level selection and shows that world's loading screen.
            Game.Click("ContinueButton", 1);
            Assert.Equal(2, PlayerPrefs.GetInt("WORLD_CHOICE"));
            Assert.True(Game.Shown("LoadingDesert") && Game.Shown("LoadingText"));
            Game.Run(2);
            // The scene is still 0 after 2 s of loading and scene 27 after 3.1 s, so the load
            // happens in between.
            Assert.Equal(0, Application.loadedLevel);
            Game.Run(1.1f);
            Assert.Equal(27, Application.loadedLevel);
        }

        [Fact]
        public void ContinueOrALevelButtonLoadsThatLevel()
        {
            Menu("PlayButton");
            Game.Click("ContinueButton", 2);
            Game.Click("ContinueButton", 2);
            // Scrolled to the locked Level2, Continue loads nothing; back on Level1 it loads it.
            RectTransform levels = (RectTransform)Game.Find("LevelScrollView").transform;
            // Shifting the scroll view 200 px left centres Level2. The 0.1 s run lets the level
            // panel notice which button is centred before Continue is pressed.
            levels.anchoredPosition = new Vector2(-200, 0);
            Game.Run(0.1f);
            Game.Click("ContinueButton", 3.1f);
            // With default prefs only Level1 is open, so Continue on Level2 leaves scene 0 loaded
            // even after 3.1 s.
            Assert.Equal(0, Application.loadedLevel);
            levels.anchoredPosition = Vector2.zero;
            Game.Run(0.1f);
            Game.Click("ContinueButton", 3.1f);
            Assert.Equal(1, Application.loadedLevel);

            Menu("PlayButton", ("MAX_LEVEL", 7));
            Game.Click("ContinueButton", 2);
            Game.Click("NextWorld", 1);
            Game.Click("ContinueButton", 2);
            Game.Click("Level2", 2);
            Assert.True(Game.Shown("LoadingForest"));
            Game.Run(1.1f);
            // The second level of the second world is level 6 + 2 = 8, and its scene number equals
            // the level number, as Level1 loads scene 1.
            Assert.Equal(8, Application.loadedLevel);
        }

        [Fact]
        public void BackMainMenuAndEscapeReturnToThePreviousScreen()
        {
            Menu("PlayButton");
            Game.Click("ContinueButton", 2);
            Game.Click("ContinueButton", 2);
            // Back steps one screen at a time: levels to worlds, then worlds to characters.
            Game.Click("BackButton", 2);
            Assert.True(Game.Shown("Panel") && !Game.Shown("LvlSelectPanel"));
            Game.Click("BackButton", 2);
            Assert.True(Game.Shown("CharSelectMenu") && !Game.Shown("Panel"));
            // MenuButton returns from character selection to the main menu, whose buttons must all
            // be clickable again after four seconds.
            Game.Click("MenuButton", 4);
            Assert.All(MenuButtons, b => Assert.True(Get<Button>(b).interactable));

            Game.Click("OptionButton", 3);
            // Each options visit presses CloseWebViewButton before the other controls, as the
            // options fact does too.
            Game.Click("CloseWebViewButton", 1);
            Game.Click("AboutButton", 1.2f);
            Assert.True(Game.Shown("AboutPanel") && !Game.Shown("OptionMenu"));
            Game.Click("BackButton", 1.2f);
            Assert.True(Game.Shown("OptionMenu") && !Game.Shown("AboutPanel"));
            Game.Click("BackButton", 3.5f);
            Assert.True(Game.Shown("OptionButton") && !Game.Shown("OptionMenu"));
            Game.Click("LeaderboardButton", 3);
            Game.Click("BackButton", 3.5f);
            Assert.True(Game.Shown("OptionButton") && !Game.Shown("LdrPanel"));

            Game.Click("PlayButton", 3);
            Game.Click("ContinueButton", 2);
            // Escape walks back the same screens as BackButton and MenuButton, from worlds to
            // characters and then to the menu.
            Game.Do("key Escape");
            Game.Run(2);
            Assert.True(Game.Shown("CharSelectMenu") && !Game.Shown("Panel"));
            Game.Do("key Escape");
            Game.Run(4);
            Assert.True(Game.Shown("OptionButton") && !Game.Shown("CharSelectMenu"));
        }

        [Fact]
        public void OptionsSaveVolumeAndOnScreenButtons()
        {
            Menu("OptionButton");
            Game.Click("CloseWebViewButton", 1);
            // An empty string means the command found and changed the control.
            Assert.Equal("", Game.Do("slide VolumeVal 75"));
            Assert.Equal("", Game.Do("toggle OnScreenBtns"));
            Game.Run(0.1f);
            // The slider value is saved as is and divided by 100 for both sources: 75 becomes
            // 0.75.
            Assert.Equal(75, PlayerPrefs.GetInt("Volume"));
            Assert.Equal(0.75f, Get<AudioSource>("aSource1").volume);
            Assert.Equal(0.75f, Get<AudioSource>("aSource2").volume);
            // Toggling from the default turns on-screen buttons off (0); the -1 default shows that
            // the key was written.
            Assert.Equal(0, PlayerPrefs.GetInt("OnScreenButtons", -1));

            // Opened again, the options show the saved choices and keep them.
            Menu("OptionButton", ("Volume", 40), ("OnScreenButtons", 0));
            Game.Click("CloseWebViewButton", 1);
            Assert.Equal(40, Get<Slider>("VolumeVal").value);
            Assert.False(Get<Toggle>("OnScreenBtns").isOn);
            Assert.Equal(40, PlayerPrefs.GetInt("Volume"));
            Assert.Equal(0, PlayerPrefs.GetInt("OnScreenButtons", -1));
        }

        [Fact]
        public void PurchasesUnlockTheMusicPluginAndTheCharacters()
        {
            // unlockYourMusicPlugin is static and persists across scene restarts, so it is cleared
            // first; the assertion below can then only pass if the purchase set it.
            IAPEvents.unlockYourMusicPlugin = false;
            Menu(null);
            StoreInventory.PayForTest(IAPEvents.MUSIC_PLUGIN_ITEM);
            Game.Run(0.1f);
            Assert.True(IAPEvents.unlockYourMusicPlugin);
            Assert.Equal(1f, Get<Button>("PlayWithYourMusic").image.color.a);
            Assert.Equal(0, PlayerPrefs.GetInt("CHARACTERS_UNLOCKED"));
            // The characters purchase writes its pref at once, with no game frame run before the
            // check.
            StoreInventory.PayForTest(IAPEvents.CHARACTERS_ITEM);
            Assert.Equal(1, PlayerPrefs.GetInt("CHARACTERS_UNLOCKED"));
        }

        [Fact]
        public void AnalyticsAndTheInterstitialArePrinted()
        {
            Game.Start("0");
            var output = new StringWriter();
            // Output is attached after Game.Start and again after the restart below, so the log of
            // both runs collects in one writer.
            Debug.Output = output;
            Game.Run(10);
            Game.Click("PlayWithYourMusic", 3);
            Game.Click("ContinueButton", 2);
            // Continue on the character screen, then Continue on the first world, takes the
            // your-music path to its loading screen.
            Game.Click("ContinueButton", 1);
            Menu(null);
            Debug.Output = output;
            Game.Click("LeaderboardButton", 0);
            string log = output.ToString();
            Assert.Contains("Analytics: session started", log);
            Assert.Contains("Analytics: screen Main Menu", log);
            // The interstitial must be both requested and shown somewhere in the combined log of
            // the two runs.
            Assert.Contains("Ads: interstitial " + HeroController2Buttons.AndroidAdUnitId + " requested", log);
            Assert.Contains("Analytics: event Button/Hit/Play With Your Music Presseds/0", log);
            Assert.Contains("Analytics: event Button/Hit/Hero Chosen/0", log);
            Assert.Contains("Analytics: event Button/Hit/World Chosen/1", log);
            Assert.Contains("Ads: interstitial " + HeroController2Buttons.AndroidAdUnitId + " shown", log);
        }
    }
}
