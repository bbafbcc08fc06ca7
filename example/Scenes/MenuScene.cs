// The host's part: scene 0, the main menu, built as Unity would load it: the Controller object with
// the carousels, unlock pop-up, purchases, leaderboard service, web view and analytics; the five
// menu buttons and the panels with the animation clips whose events their *AnimFinished scripts
// receive; labels, leaderboard rows, level buttons, loading screen and the background animation.
using System;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds scene 0 in code: objects, listeners and animation clips, with each script wired to
    /// the objects it drives.
    /// </summary>
    public static class MenuScene
    {
        /// <summary>
        /// ButtonClip is the length in seconds of each menu button clip, and PanelClip of each show
        /// or hide clip made by Clips.
        /// </summary>
        const float ButtonClip = 0.4f, PanelClip = 0.5f;

        public static void Build()
        {
            Kit.Camera();
            Transform canvas = Kit.UI("Canvas").transform;

            // The controller, the three carousel controllers, UnlockItem, IAPEvents, the
            // leaderboard service, the web view and analytics all sit on this one object.
            GameObject root = Kit.Obj("Controller");
            Controller c = root.AddComponent<Controller>();
            ScrollViewController worldScroll = root.AddComponent<ScrollViewController>();
            ScrollViewControllerCharMenu charScroll = root.AddComponent<ScrollViewControllerCharMenu>();
            LvlScrollViewController levelScroll = root.AddComponent<LvlScrollViewController>();
            UnlockItem unlock = root.AddComponent<UnlockItem>();
            root.AddComponent<IAPEvents>();
            root.AddComponent<LeaderboardService>();
            WebViewShowAd webView = root.AddComponent<WebViewShowAd>();
            c.googlePrefab = root.AddComponent<GoogleAnalyticsV4>();

            // Background Spine animation and the two audio sources.
            GameObject background = Kit.Obj("Background");
            // INTRO lasts 4 seconds and MENU_1 1.5 seconds. The same skeleton is handed to
            // MenuSpineScript and to Controller.
            SkeletonAnimation skeleton = background.AddComponent<SkeletonAnimation>().WithAnimation("INTRO", 4f).WithAnimation("MENU_1", 1.5f);
            background.AddComponent<MenuSpineScript>().skeletonAnimation = skeleton;
            c.skeletonAnimation = skeleton;
            c.aSource1 = Kit.Obj("aSource1").AddComponent<AudioSource>();
            c.aSource2 = Kit.Obj("aSource2").AddComponent<AudioSource>();

            // The five menu buttons: each appears with its clip, then fades out in the reverse chain.
            c.PlayButton = MenuButton("PlayButton", canvas, c.PlayButtonPressed, 150, "PlayButtonAnim", "PlayButton", "ButtonAnimFinished", "Reverse", "ButtonReverseAnimFnished");
            // Each button's finish script is given its own button object and sits on it, so the
            // animator's events reach it.
            c.PlayButton.gameObject.AddComponent<PlayButtonAnimFinished>().playButton = c.PlayButton.gameObject;
            c.YourMusicButton = MenuButton("PlayWithYourMusic", canvas, c.PlayWithYourMusicButtonPressed, 75, "YourMusicButtonAnim", "Button", "AnimHasFinished", "ReverseYourMusic", "ReverseAnimHasFinished");
            c.YourMusicButton.gameObject.AddComponent<YourMusicAnimFinished>().yourMusicButton = c.YourMusicButton.gameObject;
            c.LeaderboardButton = MenuButton("LeaderboardButton", canvas, c.LeaderboardButtonPressed, 0, "LeaderboardButtonAnim", "Button", "AnimHasFinished", "Reverse", "ReverseAnimHasFinished");
            c.LeaderboardButton.gameObject.AddComponent<LeaderboardAnimFinished>().button = c.LeaderboardButton.gameObject;
            c.InviteButton = MenuButton("InviteButton", canvas, c.InviteButtonPressed, -75, "InviteButtonAnim", "Button", "AnimHasFinished", "ReverseButton", "ReverseAnimHasFinished");
            c.InviteButton.gameObject.AddComponent<InviteAnimFinished>().button = c.InviteButton.gameObject;
            // Invite is not among the buttons Controller makes interactable after the intro.
            c.InviteButton.interactable = true;
            c.OptionButton = MenuButton("OptionButton", canvas, c.OptionButtonPressed, -150, "OptionButtonAnim", "Button", "AnimHasFinished", "ReverseOption", "ReverseAnimHasFinished");
            c.OptionButton.gameObject.AddComponent<OptionAnimFinished>().optionButton = c.OptionButton.gameObject;

            // Test buttons over the menu buttons, which Controller disables and hides.
            c.PlayTest = Kit.Button("PlayTest", canvas, null, 0, 150);
            c.YourMusicTest = Kit.Button("YourMusicTest", canvas, null, 0, 75);
            c.LeadrboardTest = Kit.Button("LeadrboardTest", canvas, null, 0, 0);
            c.InviteTest = Kit.Button("InviteTest", canvas, null, 0, -75);
            c.OptionTest = Kit.Button("OptionTest", canvas, null, 0, -150);

            Button facebook = Kit.Button("FacebookButton", canvas, null, 300, -150);
            // The listener is added after creation because the FacebookClassButtons component must
            // exist before its method can be passed.
            facebook.onClick.AddListener(facebook.gameObject.AddComponent<FacebookClassButtons>().FacebookButtonMainMenuPressed);

            // Back, Continue and main-menu buttons of the sub-panels, hidden until a panel shows them.
            c.BackButton = Kit.Button("BackButton", canvas, c.BackButtonPressed, -300, -250);
            // Back's clips have no end events, so it has no finish script.
            Clips(c.BackButton.gameObject, "ShowBackButton", "HideBackButton", false);
            c.ContinueButton = Kit.Button("ContinueButton", canvas, c.ContinueBtnPressed, 300, -250);
            // Clips returns its object, so the finish script can be added in the same statement.
            Clips(c.ContinueButton.gameObject, "Show", "Hide", true).AddComponent<ContinueBtnAnimFinished>();
            c.MenuButton = Kit.Button("MenuButton", canvas, c.MainBtnPressed, -300, -250);
            Clips(c.MenuButton.gameObject, "Show", "Hide", true).AddComponent<MainMenuAnimFinished>();

            // Labels.
            c.charLabel = Kit.Text("charLabel", canvas, "CHOOSE YOUR CHARACTER", 0, 250).gameObject;
            Clips(c.charLabel, "Show", "Hide", false);
            c.WorldNumLbl = Kit.Text("WorldNumLbl", canvas, "CHOOSE YOUR WORLD", 0, 250).gameObject;
            Clips(c.WorldNumLbl, "Show", "Hide", true).AddComponent<WorldLblAnimFinished>().WorldLbl = c.WorldNumLbl;
            c.baseGround = Kit.UI("baseGround", canvas, 0, -200);
            c.baseGround.AddComponent<Image>();
            Clips(c.baseGround, "Show", "Hide", true).AddComponent<baseAnimFinished>().baseLbl = c.baseGround;

            // Character selection: six characters 180 apart, pelecan_skeleton the free one.
            c.CharSelectMenu = Clips(Kit.UI("CharSelectMenu", canvas), "ShowPanel", "HidePanel", true);
            c.CharSelectMenu.AddComponent<CharSelPanelAnimFinished>();
            charScroll.CenterOfCharScrollView = Kit.UI("CharCenter", c.CharSelectMenu.transform).transform;
            charScroll.ScrollView = (RectTransform)Kit.UI("CharScrollView", c.CharSelectMenu.transform).transform;
            // Index 0 is the first character. At 180 apart, the six sit at x = 0, 180, and so on
            // up to 900.
            string[] names = { "pelecan_skeleton", "stork_skeleton", "swallow_skeleton", "crane_skeleton", "goose_skeleton", "swan_skeleton" };
            charScroll.characters = new GameObject[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                charScroll.characters[i] = Kit.Obj(names[i], charScroll.ScrollView, i * 180);
                charScroll.characters[i].AddComponent<SkeletonAnimation>();
            }
            Kit.Button("PreviousCharacter", c.CharSelectMenu.transform, charScroll.PreviousCharacter, -400);
            Kit.Button("NextCharacter", c.CharSelectMenu.transform, charScroll.NextCharacter, 400);
            // Dragging anywhere on the panel slides the character row sideways and calls DragInput
            // and NoDragInput.
            Kit.Drag(c.CharSelectMenu, charScroll.ScrollView, charScroll.DragInput, charScroll.NoDragInput);

            // Unlock pop-up: its buttons sit on the event panel the show clip turns on.
            GameObject popUp = Clips(Kit.UI("FeaturePopUp", canvas), "showFeaturePopUp", "hideFeaturePopUp", true);
            Kit.Text("UnlockText", popUp.transform, "UNLOCK ALL CHARACTERS", 0, 50);
            GameObject popUpButtons = Kit.UI("PopUpButtons", popUp.transform);
            UnlockFeaturesAnimFinished popUpScript = popUp.AddComponent<UnlockFeaturesAnimFinished>();
            popUpScript.featurePopUp = popUp;
            popUpScript.panelEvent = popUpButtons;
            popUpScript.button1 = Kit.Button("BuyButton", popUpButtons.transform, unlock.BuyCharacters, -100, -50).gameObject;
            popUpScript.button2 = Kit.Button("CloseButton", popUpButtons.transform, unlock.ClosePopUp, 100, -50).gameObject;
            // The inner button panel and the pop-up both start inactive.
            popUpButtons.SetActive(false);
            popUp.SetActive(false);
            // One pop-up object is shared by UnlockItem and the character carousel.
            unlock.featurePopUp = popUp;
            charScroll.FeaturePopUp = popUp;

            // World selection: four world buttons 300 apart and the marks of the other worlds.
            c.Panel = Clips(Kit.UI("Panel", canvas), "ShowPanel", "HidePanel", true);
            c.Panel.AddComponent<WorldPanelFinished>().WorldPanelSelection = c.Panel;
            worldScroll.CenterOfScrollView = (RectTransform)Kit.UI("WorldCenter", c.Panel.transform).transform;
            worldScroll.ScrollView = (RectTransform)Kit.UI("WorldScrollView", c.Panel.transform).transform;
            // openWorld, worldNames and the worlds array share one order: 0 frozen, 1 forest, 2
            // desert, 3 jungle.
            Action[] openWorld = { c.OpenFrozenWorld, c.OpenForestWorld, c.OpenDesertWorld, c.OpenJungleWorld };
            string[] worldNames = { "FrozenWld", "ForestWld", "DesertWld", "JungleWld" };
            worldScroll.worlds = new Button[4];
            worldScroll.ActiveWorlds = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                worldScroll.worlds[i] = Kit.Button(worldNames[i], worldScroll.ScrollView, openWorld[i], i * 300);
                // The marks are named ActiveWorld1 to ActiveWorld4 and sit at x = -60, -20, 20 and
                // 60.
                worldScroll.ActiveWorlds[i] = Kit.UI("ActiveWorld" + (i + 1), c.Panel.transform, -60 + i * 40, -150);
                worldScroll.ActiveWorlds[i].AddComponent<Image>();
            }
            Kit.Button("PreviousWorld", c.Panel.transform, worldScroll.MoveToPreviousWorld, -400);
            Kit.Button("NextWorld", c.Panel.transform, worldScroll.MoveToNextWorld, 400);
            Kit.Drag(c.Panel, worldScroll.ScrollView, worldScroll.DragInput, worldScroll.NoDragInput);

            // Level selection: six level buttons with their numbers, and the level sprites.
            c.LvlSelectPanel = Clips(Kit.UI("LvlSelectPanel", canvas), "ShowPanel", "HidePanel", true);
            c.LvlSelectPanel.AddComponent<LevelSelectAnimFinished>();
            levelScroll.CenterOfScrollView = (RectTransform)Kit.UI("LevelCenter", c.LvlSelectPanel.transform).transform;
            levelScroll.ScrollView = (RectTransform)Kit.UI("LevelScrollView", c.LvlSelectPanel.transform).transform;
            c.Levels = new Button[6];
            c.levelsTexts = new Text[6];
            for (int i = 0; i < 6; i++)
            {
                // A fresh local on each pass gives every lambda its own number. Capturing i would
                // give every button the final value 6, since C# shares the for variable.
                int number = i + 1;
                c.Levels[i] = Kit.LabelledButton("Level" + number, levelScroll.ScrollView, number.ToString(), () => c.levelClicked(number), i * 200);
                // FindChild("Text") depends on LabelledButton naming its label child "Text".
                c.levelsTexts[i] = c.Levels[i].transform.FindChild("Text").GetComponent<Text>();
            }
            // The level carousel and Controller hold the same array.
            levelScroll.levels = c.Levels;
            // Sixteen sprites, four for each of four prefixes.
            c.sn_0 = new Sprite("sn_0"); c.sn_1 = new Sprite("sn_1"); c.sn_2 = new Sprite("sn_2"); c.sn_3 = new Sprite("sn_3");
            c.fr_0 = new Sprite("fr_0"); c.fr_1 = new Sprite("fr_1"); c.fr_2 = new Sprite("fr_2"); c.fr_3 = new Sprite("fr_3");
            c.dr_0 = new Sprite("dr_0"); c.dr_1 = new Sprite("dr_1"); c.dr_2 = new Sprite("dr_2"); c.dr_3 = new Sprite("dr_3");
            c.jl_0 = new Sprite("jl_0"); c.jl_1 = new Sprite("jl_1"); c.jl_2 = new Sprite("jl_2"); c.jl_3 = new Sprite("jl_3");

            // Options: volume slider, on-screen-buttons toggle, About and website buttons.
            c.OptionMenu = Clips(Kit.UI("OptionMenu", canvas), "ShowOptionMenu", "HideOptionMenu", true);
            c.OptionMenu.AddComponent<OptionMenuAnimFinished>();
            UserOptions options = c.OptionMenu.AddComponent<UserOptions>();
            options.aSource = c.aSource1;
            options.aSource2 = c.aSource2;
            options.VolumeVal = Kit.UI("VolumeVal", c.OptionMenu.transform, 0, 100).AddComponent<Slider>();
            options.VolumeVal.maxValue = 100;
            // The value is set before the listener is added, so setting it calls no listener.
            options.VolumeVal.value = 100;
            // The new slider value is discarded; the listener only calls SliderMoving.
            options.VolumeVal.onValueChanged.AddListener(v => options.SliderMoving());
            options.OnScreenBtns = Kit.UI("OnScreenBtns", c.OptionMenu.transform, 0, 0).AddComponent<Toggle>();
            // As with the slider, setting isOn before AddListener does not count as a click.
            options.OnScreenBtns.isOn = true;
            options.OnScreenBtns.onValueChanged.AddListener(on => options.ToggleClickedAtLeastOnce());
            Kit.Button("AboutButton", c.OptionMenu.transform, c.AboutBtnPressed, 0, -100);
            Kit.Button("WebsiteButton", c.OptionMenu.transform, c.OpenWebsite, 0, -200);

            // About: two pages 700 apart.
            c.AboutPanel = Clips(Kit.UI("AboutPanel", canvas), "ShowPanel", "HidePanel", true);
            c.AboutPanel.AddComponent<AboutPanelAnimFinished>();
            ScrollViewControllerAbout about = c.AboutPanel.AddComponent<ScrollViewControllerAbout>();
            about.CenterOfScrollView = Kit.UI("AboutCenter", c.AboutPanel.transform).transform;
            about.scrollview = (RectTransform)Kit.UI("AboutScrollView", c.AboutPanel.transform).transform;
            // The second page sits 700 to the right of the first, at x = 700.
            about.panels = new[] { Kit.Text("AboutPage1", about.scrollview, "FLY ME TO THE SOUTH").gameObject, Kit.Text("AboutPage2", about.scrollview, "CREDITS", 700).gameObject };
            Kit.Button("PreviousPage", c.AboutPanel.transform, about.PreviousPanel, -400);
            Kit.Button("NextPage", c.AboutPanel.transform, about.NextPanel, 400);
            Kit.Drag(c.AboutPanel, about.scrollview, about.DragInput, about.NoDragInput);

            // Leaderboard: eleven rows of rank, score and name, and the no-internet notice.
            c.LdrPanel = Clips(Kit.UI("LdrPanel", canvas), "Show", "Hide", true);
            c.LdrPanel.AddComponent<LeaderboardPnlAnimFinished>();
            c.NO_INTERNET = Kit.Text("NO_INTERNET", c.LdrPanel.transform, "NO INTERNET CONNECTION", 0, 250);
            c.RankButton = new Button[11];
            c.ScoreButton = new Button[11];
            c.NameButton = new Button[11];
            // Eleven rows run from y = 200 down to -200 in steps of 40; the rank, score and name
            // columns sit at x = -200, 0 and 200.
            for (int i = 0; i < 11; i++)
            {
                // The row buttons have empty labels and no listener.
                c.RankButton[i] = Kit.LabelledButton("RankButton" + (i + 1), c.LdrPanel.transform, "", null, -200, 200 - i * 40);
                c.ScoreButton[i] = Kit.LabelledButton("ScoreButton" + (i + 1), c.LdrPanel.transform, "", null, 0, 200 - i * 40);
                c.NameButton[i] = Kit.LabelledButton("NameButton" + (i + 1), c.LdrPanel.transform, "", null, 200, 200 - i * 40);
            }

            // Loading screen of each world, the expired notice and the web view's close button.
            c.loadingObject = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // "FrozenWld" becomes "LoadingFrozen"; each screen is given an Image and hidden.
                c.loadingObject[i] = Kit.UI("Loading" + worldNames[i].Replace("Wld", ""), canvas);
                c.loadingObject[i].AddComponent<Image>();
                c.loadingObject[i].SetActive(false);
            }
            c.LoadingText = Kit.Text("LoadingText", canvas, "LOADING...", 0, -100);
            c.expiredText = Kit.Text("expiredText", canvas, "EXPIRED").gameObject;
            // The lambda reads c.CloseWebViewButton only when clicked, by which time the
            // assignment has finished.
            c.CloseWebViewButton = Kit.Button("CloseWebViewButton", canvas, () =>
            {
                webView.CloseAd();
                c.CloseWebViewButton.gameObject.SetActive(false);
                c.ShowOptionMenu();
            }, 400, 300);

            // Hidden at start: shown by Controller when their flow reaches them.
            foreach (GameObject g in new[] { c.BackButton.gameObject, c.ContinueButton.gameObject, c.MenuButton.gameObject, c.charLabel,
                c.WorldNumLbl, c.baseGround, c.LvlSelectPanel, c.AboutPanel, c.LoadingText.gameObject, c.CloseWebViewButton.gameObject })
                g.SetActive(false);
        }

        /// <summary>A menu button that waits for the intro, with its appear and fade-out clips.</summary>
        static Button MenuButton(string name, Transform canvas, Action onClick, float y, string appear, string state, string appeared, string reverse, string reversed)
        {
            Button b = Kit.Button(name, canvas, onClick, 0, y);
            b.interactable = false;
            // The appear clip plays in the given state and ends with its event; the reverse clip
            // always plays in state "Reverse".
            Kit.Animator(b.gameObject).AddClip(appear, state, ButtonClip, appeared).AddClip(reverse, "Reverse", ButtonClip, reversed);
            return b;
        }

        /// <summary>Show and hide clips; with events, they end in AnimHasFinished / ReverseAnimHasFinished.</summary>
        static GameObject Clips(GameObject g, string show, string hide, bool events)
        {
            // The state names are always Show and Hide, whatever the clips are called. Each clip
            // lasts PanelClip, 0.5 s.
            Kit.Animator(g).AddClip(show, "Show", PanelClip, events ? "AnimHasFinished" : null).AddClip(hide, "Hide", PanelClip, events ? "ReverseAnimHasFinished" : null);
            return g;
        }
    }
}
