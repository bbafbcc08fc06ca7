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
    public class MenuTests
    {
        static readonly string[] MenuButtons = { "OptionButton", "InviteButton", "LeaderboardButton", "PlayWithYourMusic", "PlayButton" };

        /// <summary>Starts the menu, waits for the intro, then presses the button (if any) and waits for its panel.</summary>
        static void Menu(string button, params (string, int)[] prefs)
        {
            Game.Start("0", prefs);
            Game.Run(10);
            if (button != null) Click(button, 3);
        }

        static void Click(string name, float seconds)
        {
            Assert.Equal("", Game.Do("click " + name));
            Game.Run(seconds);
        }

        static T Get<T>(string name) { return Game.Find(name).GetComponent<T>(); }
        static bool Shown(string name) { return Game.Find(name) != null; }
        static float Alpha(string character) { return Get<SkeletonAnimation>(character).skeleton.a; }

        [Fact]
        public void IntroShowsTheMenuButtonsOneAfterAnother()
        {
            Game.Start("0", ("Volume", 40));
            Game.Run(1);
            Assert.Equal("INTRO", Get<SkeletonAnimation>("Background").AnimationName);
            Game.Run(6);
            Assert.Equal("MENU_1", Get<SkeletonAnimation>("Background").AnimationName);
            Assert.True(Shown("PlayButton") && !Shown("OptionButton"));
            Assert.False(Get<Button>("PlayButton").interactable);
            Game.Run(3);
            Assert.All(MenuButtons, b => Assert.True(Get<Button>(b).interactable));
            Assert.Equal(0.8f, Get<Button>("PlayWithYourMusic").image.color.a);
            Assert.Equal(0.4f, Get<AudioSource>("aSource1").volume);
            Assert.Equal(0.4f, Get<AudioSource>("aSource2").volume);

            Menu(null, ("MUSIC_PLUGIN_UNLOCKED", 1));
            Assert.Equal(1f, Get<Button>("PlayWithYourMusic").image.color.a);
        }

        [Fact]
        public void PlayAndYourMusicFadeTheButtonsOutAndOpenCharacterSelection()
        {
            foreach (string button in new[] { "PlayButton", "PlayWithYourMusic" })
            {
                Menu(null);
                Click(button, 0);
                var faded = new List<string>();
                for (int frame = 0; frame < 180; frame++)
                {
                    Game.Run(1 / 60f);
                    faded.AddRange(MenuButtons.Where(b => !faded.Contains(b) && (!Shown(b) || Get<Animator>(b).CurrentState == "Reverse")));
                }
                Assert.Equal(MenuButtons, faded);
                Assert.True(MenuButtons.Take(4).All(b => !Shown(b)));
                Assert.True(Shown("CharSelectMenu") && Shown("ContinueButton") && Shown("MenuButton") && Shown("charLabel"));
            }
        }

        [Fact]
        public void CharacterCarouselSnapsAndDimsLockedAndNeighbouringCharacters()
        {
            Menu("PlayButton");
            Assert.Equal(new[] { 1f, 0.5f, 0f }, new[] { Alpha("pelecan_skeleton"), Alpha("stork_skeleton"), Alpha("swallow_skeleton") });
            Click("NextCharacter", 1);
            Assert.Equal(0f, Game.Find("stork_skeleton").transform.position.x, 1);
            Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 0f }, new[] { Alpha("pelecan_skeleton"), Alpha("stork_skeleton"), Alpha("swallow_skeleton"), Alpha("crane_skeleton") });
            Assert.Equal(1f, Get<SkeletonAnimation>("stork_skeleton").timeScale);
            Click("ContinueButton", 1);
            Assert.True(Shown("FeaturePopUp"));
            Assert.Equal(0f, Get<SkeletonAnimation>("stork_skeleton").timeScale);
            Click("CloseButton", 1);
            Click("PreviousCharacter", 1);
            Assert.Equal(0f, Game.Find("pelecan_skeleton").transform.position.x, 1);

            Menu("PlayButton", ("CHARACTERS_UNLOCKED", 1));
            Click("NextCharacter", 1);
            Assert.Equal(1f, Alpha("stork_skeleton"));
        }

        [Fact]
        public void ContinueOnACharacterOpensWorldsOrTheUnlockPopUp()
        {
            Menu("PlayButton");
            Click("NextCharacter", 1);
            Click("ContinueButton", 1);
            Assert.True(Shown("FeaturePopUp") && !Shown("Panel"));
            Click("BuyButton", 0);
            Click("CloseButton", 1);
            Assert.False(Shown("FeaturePopUp"));
            Assert.Equal(0, PlayerPrefs.GetInt("CHARACTERS_UNLOCKED"));
            Click("PreviousCharacter", 1);
            Click("ContinueButton", 2);
            Assert.True(Shown("Panel") && Shown("WorldNumLbl") && !Shown("CharSelectMenu"));
            Assert.Equal(0, PlayerPrefs.GetInt("USER_CHOICE", -1));

            Menu("PlayButton", ("CHARACTERS_UNLOCKED", 1));
            Click("NextCharacter", 1);
            Click("NextCharacter", 1);
            Click("ContinueButton", 2);
            Assert.True(Shown("Panel"));
            Assert.Equal(2, PlayerPrefs.GetInt("USER_CHOICE"));
        }

        [Fact]
        public void WorldCarouselSnapsAndIsNotClickableInYourMusicMode()
        {
            Menu("PlayButton");
            Click("ContinueButton", 2);
            Click("NextWorld", 1);
            Assert.Equal(0f, Game.Find("ForestWld").transform.position.x, 1);
            Assert.True(Get<Button>("ForestWld").interactable && !Get<Button>("FrozenWld").interactable);
            Assert.Equal(new[] { 0.4f, 1f, 0.4f }, new[] { "FrozenWld", "ForestWld", "DesertWld" }.Select(w => Get<Button>(w).image.color.a));
            Assert.False(Shown("JungleWld") || Shown("ActiveWorld2"));
            Assert.True(Shown("ActiveWorld1") && Shown("ActiveWorld3") && Shown("ActiveWorld4"));
            Click("PreviousWorld", 1);
            Assert.True(Get<Button>("FrozenWld").interactable && !Shown("DesertWld"));

            Menu("PlayWithYourMusic");
            Click("ContinueButton", 2);
            Assert.Equal("no clickable button FrozenWld", Game.Do("click FrozenWld"));
        }

        [Fact]
        public void ContinueOnAWorldOpensItsLevelsOrLoadsYourMusicLevel()
        {
            Menu("PlayButton", ("MAX_LEVEL", 8), ("LEVEL7_PASSED", 1), ("LEVEL8_PASSED", 3));
            Click("ContinueButton", 2);
            Click("NextWorld", 1);
            Click("ContinueButton", 2);
            Assert.Equal(1, PlayerPrefs.GetInt("WORLD_CHOICE"));
            Assert.True(Shown("LvlSelectPanel") && !Shown("Panel"));
            Button[] levels = Enumerable.Range(1, 6).Select(i => Get<Button>("Level" + i)).ToArray();
            Assert.Equal(new[] { "7", "8", "9", "10", "11", "12" }, levels.Select(b => b.transform.FindChild("Text").GetComponent<Text>().text));
            Assert.Equal(new[] { true, true, true, false, false, false }, levels.Select(b => b.enabled));
            Assert.Equal(0.5f, levels[3].image.color.a);
            Assert.Equal(new[] { "fr_1", "fr_3", "fr_0" }, levels.Take(3).Select(b => b.image.overrideSprite.name));

            Menu("PlayWithYourMusic");
            Click("ContinueButton", 2);
            Click("NextWorld", 1);
            Click("NextWorld", 1);
            Click("ContinueButton", 1);
            Assert.Equal(2, PlayerPrefs.GetInt("WORLD_CHOICE"));
            Assert.True(Shown("LoadingDesert") && Shown("LoadingText"));
            Game.Run(2);
            Assert.Equal(0, Application.loadedLevel);
            Game.Run(1.1f);
            Assert.Equal(27, Application.loadedLevel);
        }

        [Fact]
        public void ContinueOrALevelButtonLoadsThatLevel()
        {
            Menu("PlayButton");
            Click("ContinueButton", 2);
            Click("ContinueButton", 2);
            Click("ContinueButton", 3.1f);
            Assert.Equal(1, Application.loadedLevel);

            Menu("PlayButton", ("MAX_LEVEL", 7));
            Click("ContinueButton", 2);
            Click("NextWorld", 1);
            Click("ContinueButton", 2);
            Click("Level2", 2);
            Assert.True(Shown("LoadingForest"));
            Game.Run(1.1f);
            Assert.Equal(8, Application.loadedLevel);
        }

        [Fact]
        public void BackMainMenuAndEscapeReturnToThePreviousScreen()
        {
            Menu("PlayButton");
            Click("ContinueButton", 2);
            Click("ContinueButton", 2);
            Click("BackButton", 2);
            Assert.True(Shown("Panel") && !Shown("LvlSelectPanel"));
            Click("BackButton", 2);
            Assert.True(Shown("CharSelectMenu") && !Shown("Panel"));
            Click("MenuButton", 4);
            Assert.All(MenuButtons, b => Assert.True(Get<Button>(b).interactable));

            Click("OptionButton", 3);
            Click("CloseWebViewButton", 1);
            Click("AboutButton", 1.2f);
            Assert.True(Shown("AboutPanel") && !Shown("OptionMenu"));
            Click("BackButton", 1.2f);
            Assert.True(Shown("OptionMenu") && !Shown("AboutPanel"));
            Click("BackButton", 3.5f);
            Assert.True(Shown("OptionButton") && !Shown("OptionMenu"));
            Click("LeaderboardButton", 3);
            Click("BackButton", 3.5f);
            Assert.True(Shown("OptionButton") && !Shown("LdrPanel"));

            Click("PlayButton", 3);
            Click("ContinueButton", 2);
            Game.Do("key Escape");
            Game.Run(2);
            Assert.True(Shown("CharSelectMenu") && !Shown("Panel"));
            Game.Do("key Escape");
            Game.Run(4);
            Assert.True(Shown("OptionButton") && !Shown("CharSelectMenu"));
        }

        [Fact]
        public void OptionsSaveVolumeAndOnScreenButtons()
        {
            Menu("OptionButton");
            Click("CloseWebViewButton", 1);
            Assert.Equal("", Game.Do("slide VolumeVal 75"));
            Assert.Equal("", Game.Do("toggle OnScreenBtns"));
            Game.Run(0.1f);
            Assert.Equal(75, PlayerPrefs.GetInt("Volume"));
            Assert.Equal(0.75f, Get<AudioSource>("aSource1").volume);
            Assert.Equal(0.75f, Get<AudioSource>("aSource2").volume);
            Assert.Equal(0, PlayerPrefs.GetInt("OnScreenButtons", -1));
        }

        [Fact]
        public void PurchasesUnlockTheMusicPluginAndTheCharacters()
        {
            IAPEvents.unlockYourMusicPlugin = false;
            Menu(null);
            StoreInventory.PayForTest(IAPEvents.MUSIC_PLUGIN_ITEM);
            Game.Run(0.1f);
            Assert.True(IAPEvents.unlockYourMusicPlugin);
            Assert.Equal(1f, Get<Button>("PlayWithYourMusic").image.color.a);
            Assert.Equal(0, PlayerPrefs.GetInt("CHARACTERS_UNLOCKED"));
            StoreInventory.PayForTest(IAPEvents.CHARACTERS_ITEM);
            Assert.Equal(1, PlayerPrefs.GetInt("CHARACTERS_UNLOCKED"));
        }

        [Fact]
        public void AnalyticsAndTheInterstitialArePrinted()
        {
            Game.Start("0");
            var output = new StringWriter();
            Debug.Output = output;
            Game.Run(10);
            Click("PlayWithYourMusic", 3);
            Click("ContinueButton", 2);
            Click("ContinueButton", 1);
            Menu(null);
            Debug.Output = output;
            Click("LeaderboardButton", 0);
            string log = output.ToString();
            Assert.Contains("Analytics: session started", log);
            Assert.Contains("Analytics: screen Main Menu", log);
            Assert.Contains("Ads: interstitial " + HeroController2Buttons.AndroidAdUnitId + " requested", log);
            Assert.Contains("Analytics: event Button/Hit/Play With Your Music Presseds/0", log);
            Assert.Contains("Analytics: event Button/Hit/Hero Chosen/0", log);
            Assert.Contains("Analytics: event Button/Hit/World Chosen/1", log);
            Assert.Contains("Ads: interstitial " + HeroController2Buttons.AndroidAdUnitId + " shown", log);
        }
    }
}
