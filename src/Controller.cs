/*
 * Runs the main menu as a state machine that Update polls every frame. Per-panel animation scripts
 * raise public completion flags. Update acts on each flag, clears it, and starts the next show or
 * hide animation by setting Animator booleans. After a Spine intro the main buttons appear one
 * after another. Pressing one of them plays that chain in reverse before its target panel opens.
 * Choices pass from the character panel to the world panel to the level panel, are stored in
 * PlayerPrefs, and end in an async scene load. Google Play Games sign-in, leaderboard display,
 * score submission, analytics and an AdMob interstitial are handled here too.
 */
using GoogleMobileAds.Api;
using GooglePlayGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


public class Controller : MonoBehaviour {

	/// <summary>
	/// Analytics component. Every call on it in this class sits inside a try/catch, so a missing or
	/// failing analytics object does not stop menu navigation.
	/// </summary>
	public GoogleAnalyticsV4 googlePrefab;


	private GameObject BackgroundImage;
	//GameObjects 
	public Button PlayButton;
	/// <summary>
	/// Main menu buttons. Each one carries its own animation-finished script and Animator, cached
	/// in Awake. They appear in the order Play, Your Music, Leaderboard, Invite, Option during the
	/// reveal chain and disappear in the opposite order.
	/// </summary>
	public Button YourMusicButton;
	public Button LeaderboardButton;
	public Button InviteButton;
	public Button OptionButton;

	/// <summary>
	/// Navigation buttons shown over sub-panels. Their Animators are driven by opposite pairs of
	/// booleans (Show/Hide or ShowBackButton/HideBackButton), and each pair is set together.
	/// </summary>
	public Button MenuButton;
	public Button BackButton;
	public Button ContinueButton;
	/// <summary>
	/// World selection panel. Whether it is active is what BackButtonPressed, ContinueBtnPressed
	/// and the Escape handling test to decide which screen the user is on.
	/// </summary>
	public GameObject Panel;
	public GameObject OptionMenu;
	public GameObject CharSelectMenu;
	public GameObject LvlSelectPanel;
	public GameObject AboutPanel;
	public GameObject LdrPanel;
	public GameObject baseGround;
	public GameObject charLabel;
	public GameObject WorldNumLbl;

	//PLAY BUTTON The button changes from transparent to blue
	private PlayButtonAnimFinished PlayScript;
	/// <summary>
	/// Each of these scripts exposes public bool flags that it sets when its clip ends. Update
	/// reads a flag, acts once, and resets it to false, so every transition fires a single time per
	/// animation.
	/// </summary>
	private YourMusicAnimFinished YourMusicScript;
	private LeaderboardAnimFinished LeaderboardScript;
	private InviteAnimFinished InviteScript;
	private OptionAnimFinished OptionScript;

	private MainMenuAnimFinished MainMenuScript;
	private OptionMenuAnimFinished OptionMenuScript;
	private CharSelPanelAnimFinished CharSelectMenuScript;
	private WorldPanelFinished WorldSelectMenuScript;
	private LevelSelectAnimFinished LvlSelPanelScript;
	private ContinueBtnAnimFinished ContinueBtnScript;
	private AboutPanelAnimFinished AboutPanelScript;
	private LeaderboardPnlAnimFinished LdrPnlScript;
	/// <summary>
	/// ContinueBtnPressed reads closestDistance from each of these three scroll controllers as the
	/// index of the chosen character, world or level.
	/// </summary>
	private ScrollViewControllerCharMenu CharSelectionScript;
	private ScrollViewController WorldSelectionScript;
	private LvlScrollViewController LevelSelectionScript;
	/// <summary>
	/// UnlockCharacter is called on it when Continue is pressed on a character that is still
	/// locked.
	/// </summary>
	private UnlockItem UnlockItemInstance;
	private IAPEvents IAPEventsInstance;

	//ANIMATOR GAMEOBJECT
	private Animator PlayButtonAnimator;
	/// <summary>
	/// All of these are driven through SetBool. The parameter names used in this class must exist
	/// in each Animator controller, or the calls have no effect on the state machine.
	/// </summary>
	private Animator YourMusicAnimator;
	private Animator LeaderboardAnimator;
	private Animator WeeklyAnimator;
	private Animator InviteAnimator;
	private Animator OptionAnimator;
	private Animator AboutPanelAnimator;
	private Animator baseAnimator;
	private Animator charLblAnimator;
	private Animator WorldNumLblAnimator;
	private Animator LdrPnlAnimator;

	private Animator MainMenuAnimator;
	private Animator PanelAnimator;
	private Animator CharSelectAnimator;
	private Animator LvlSelPanelAnimator;
	private Animator OptionMenuAnimator;
	private Animator BackButtonAnimator;
	private Animator ContinueBtnAnimator;
	/// <summary>
	/// Becomes true when the Spine intro clip completes, inside the handler that SetAnimation
	/// registers. Update uses it to start the Play button animation.
	/// </summary>
	private bool BackgroundAnimFinished;
	public SkeletonAnimation skeletonAnimation;

	//PLAY BUTTONS
	public Button PlayTest;
	/// <summary>
	/// These five buttons have their Button components disabled in Start. They are deactivated once
	/// a character panel or the option menu opens.
	/// </summary>
	public Button YourMusicTest;
	public Button LeadrboardTest;
	public Button InviteTest;
	public Button OptionTest;

	//TIMER FOR BACKGROUND ROLLING 
	float totalTime = 0;
	/// <summary>
	/// set2 makes SetAnimation start the intro clip and subscribe its Complete handler a single
	/// time. totalTime counts seconds from Update.
	/// </summary>
	private bool set = false;
	private bool set2 = false;
	/// <summary>
	/// Keeps the Play button start-up block in Update to the first frame after the intro finishes.
	/// </summary>
	private bool backgroundSetOnce = false;


	/// <summary>
	/// These flags record which main button started the reverse chain. When the chain reaches the
	/// Play button, Update reads them to pick which panel to open. playButtonPressed and
	/// yourMusicPressed also stay set through character and world selection. They decide between
	/// showing the level panel and loading a world scene directly.
	/// </summary>
	private bool optionButtonPressed = false;
	private bool inviteButtonPressed = false;
	private bool aboutBtnPressed = false;
	private bool leaderboardButtonPressed = false;
	private bool playYorMusicButtonOPressed = false;
	private bool playButtonPressed = false;
	public bool yourMusicPressed = false;				//yourMusic plugin
	/// <summary>
	/// Set by ContinueBtnPressed on the character panel. When that panel's hide animation finishes,
	/// it tells Update to move on to world selection instead of replaying the main menu.
	/// </summary>
	private bool goToWorldSelection = false;
	/// <summary>
	/// Set to true inside LoadNewScene and not cleared in this class. It stops the world panel's
	/// fallback branch from reopening character selection while a scene is loading.
	/// </summary>
	private bool loading = false;
	/// <summary>
	/// OpenFrozenWorld and its three sibling methods set one of these four flags and clear the
	/// other three. The world block in Update acts only when exactly one flag is true.
	/// </summary>
	private bool frozen_world_selected = false;
	private bool forest_world_selected = false;
	private bool desert_world_selected = false;
	private bool jungle_world_selected = false;
	public AudioSource aSource1, aSource2;
	/// <summary>
	/// Ranges from 0 to 3. It selects the level-number offset, the sprite set, the loadingObject
	/// entry and the scene offset used by levelClicked.
	/// </summary>
	public  int world_type;

	/// <summary>
	/// The same buttons are reused for every world. createLevelButtons indexes Levels and
	/// levelsTexts with the same i, so levelsTexts needs at least as many entries as Levels.
	/// </summary>
	public Button[] Levels;
	public Text[] levelsTexts;
	/// <summary>
	/// Four sprites per world, chosen by the stored LEVELn_PASSED value 0, 1, 2 or 3: sn_ for world
	/// 0, fr_ for world 1, dr_ for world 2 and jl_ for world 3.
	/// </summary>
	public Sprite sn_0;
	public Sprite sn_1;
	public Sprite sn_2;
	public Sprite sn_3;
	public Sprite fr_0;
	public Sprite fr_1;
	public Sprite fr_2;
	public Sprite fr_3;
	public Sprite dr_0;
	public Sprite dr_1;
	public Sprite dr_2;
	public Sprite dr_3;
	public Sprite jl_0;
	public Sprite jl_1; 
	public Sprite jl_2; 
	public Sprite jl_3; 


	/// <summary>
	/// Indexed by world_type when a load starts, so it needs an entry for each of the four worlds.
	/// </summary>
	public GameObject[] loadingObject;
	public Text LoadingText;
	public GameObject[] loadingTextCovers;	//4 covers because text is blue and i dont know how to change it color
	public GameObject expiredText;
	private LeaderboardService ldrServiceScript;
	/// <summary>
	/// ld_scores and ld_users_IDs are filled in the same order from the loaded leaderboard. A
	/// single index is therefore both a zero-based rank and a position in each list.
	/// </summary>
	public List<long> ld_scores;
	public List<string> ld_users_IDs;
	public List<string> ld_users;
	public bool addText;
	/// <summary>
	/// Rows 0 to 9 show the top ten. Row 10 shows the local user when they rank below tenth, so
	/// each of these arrays needs eleven entries for that row to be used.
	/// </summary>
	public Button[] RankButton;
	public Button[] ScoreButton;
	public Button[] NameButton;
	/// <summary>
	/// Shown when GetScores finds the user not signed in. It is hidden again when a later GetScores
	/// runs after a successful sign-in.
	/// </summary>
	public Text NO_INTERNET;
	/// <summary>
	/// Filled from Social.localUser.id on a successful sign-in. GetUserRank compares leaderboard
	/// IDs against it.
	/// </summary>
	private string localUserID = string.Empty;
	private bool successfull_login ;
	/// <summary>
	/// Zero-based position of the local user in ld_users_IDs, or -1 when they are not among the
	/// loaded scores.
	/// </summary>
	private int userRank ;
	private long userScore;
	private string userName;

	//ADMOB AD
	private InterstitialAd interstitial;

	//WEBVIEW VARIABLE GAMEOBJECT
	public Button CloseWebViewButton;
	/// <summary>
	/// Its LoadAdWithButton is called when the Option button's reverse chain completes. Awake logs
	/// a warning if the component is absent.
	/// </summary>
	private WebViewShowAd WebViewController;
	static Action<bool> rb= null;							//reg user




	/// <summary>
	/// Caches every script and Animator that Update dereferences each frame and hides the
	/// leaderboard rows and two panels. Each referenced object must carry the named component,
	/// because Update uses these fields without null checks.
	/// </summary>
	private void Awake(){
		
		ld_scores = new List<long> ();
		ld_users = new List<string> ();
		ld_users_IDs = new List<string> ();	

		// The loop bound comes from RankButton, but ScoreButton and NameButton are indexed with
		// the same i, so they must be at least as long.
		for (int i = 0; i < RankButton.Length; i++) {

			RankButton [i].gameObject.SetActive (false);
			ScoreButton [i].gameObject.SetActive (false);
			NameButton [i].gameObject.SetActive (false) ;
		}

		NO_INTERNET.gameObject.SetActive (false);


		// Animation-finished scripts live on the button or panel objects themselves.
		PlayScript = PlayButton.GetComponent<PlayButtonAnimFinished> ();		
		YourMusicScript = YourMusicButton.GetComponent<YourMusicAnimFinished> ();		
		LeaderboardScript = LeaderboardButton.GetComponent<LeaderboardAnimFinished> ();		
		InviteScript = InviteButton.GetComponent<InviteAnimFinished> ();		
		OptionScript = OptionButton.GetComponent<OptionAnimFinished> ();
		AboutPanelScript = AboutPanel.GetComponent<AboutPanelAnimFinished> ();
		LdrPnlScript = LdrPanel.GetComponent<LeaderboardPnlAnimFinished> ();
		// This component and the three scroll controllers below are looked up on this controller's
		// own GameObject, not on the UI objects.
		WebViewController = gameObject.GetComponent<WebViewShowAd> ();			//ADMOB

		MainMenuScript = MenuButton.GetComponent<MainMenuAnimFinished> ();
		OptionMenuScript = OptionMenu.GetComponent<OptionMenuAnimFinished> ();
		CharSelectMenuScript = CharSelectMenu.GetComponent<CharSelPanelAnimFinished> ();
		WorldSelectMenuScript = Panel.GetComponent<WorldPanelFinished> ();
		WorldSelectionScript = gameObject.GetComponent<ScrollViewController> ();
		CharSelectionScript = gameObject.GetComponent<ScrollViewControllerCharMenu> ();
		LevelSelectionScript = gameObject.GetComponent<LvlScrollViewController> ();
		LvlSelPanelScript = LvlSelectPanel.GetComponent<LevelSelectAnimFinished> ();

		PlayButtonAnimator =PlayButton.GetComponent<Animator> ();
		YourMusicAnimator = YourMusicButton.GetComponent<Animator> ();
		LeaderboardAnimator = LeaderboardButton.GetComponent<Animator> ();
		UnlockItemInstance = gameObject.GetComponent<UnlockItem> ();
		if (WebViewController == null) {
			Debug.LogWarning ("NOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO");
		}
		 IAPEventsInstance = gameObject.GetComponent<IAPEvents> ();
		 InviteAnimator = InviteButton.GetComponent<Animator>();
		 OptionAnimator = OptionButton.GetComponent<Animator>() ;
		 MainMenuAnimator = MenuButton.GetComponent<Animator> ();
		baseAnimator = baseGround.GetComponent<Animator> ();
		 WorldNumLblAnimator=WorldNumLbl.GetComponent<Animator>();
		charLblAnimator = charLabel.GetComponent<Animator> ();
		 PanelAnimator =  Panel.GetComponent<Animator>() ;
		 CharSelectAnimator = CharSelectMenu.GetComponent<Animator> ();
		 LvlSelPanelAnimator = LvlSelectPanel.GetComponent<Animator> () ;
		OptionMenuAnimator =OptionMenu.GetComponent<Animator>() ;
		LdrPnlAnimator = LdrPanel.GetComponent<Animator> ();
		AboutPanelAnimator = AboutPanel.GetComponent<Animator> ();
		BackButtonAnimator = BackButton.GetComponent<Animator> ();
		ContinueBtnAnimator = ContinueButton.GetComponent<Animator> ();

		//Hide world panel and option menu
		Panel.SetActive(false);
		// Both panels are hidden again in Start, so they start inactive whatever their scene
		// state.
		OptionMenu.SetActive (false);
	}


	// Use this for initialization
	void Start () {


		//ACTIVATE PLAY GAMES 

		PlayGamesPlatform.Activate();

		// Start brings the menu to its initial state: Play Games is activated, every main button
		// is hidden until the intro finishes, saved volume is applied, and analytics and the
		// interstitial request are started.
		expiredText.SetActive (false);

		ldrServiceScript = gameObject.GetComponent<LeaderboardService> ();
		// Disabling the Button component blocks clicks on these objects but leaves them visible.
		PlayTest.enabled = false;
		YourMusicTest.enabled = false;
		LeadrboardTest.enabled = false;
		InviteTest.enabled = false;
		OptionTest.enabled = false;
		LdrPanel.SetActive (false);
		Panel.SetActive (false);
		CharSelectMenu.SetActive (false);
		// All five main buttons start inactive. The reveal chain in Update activates them one by
		// one.
		PlayButton.gameObject.SetActive (false);
		YourMusicButton.gameObject.SetActive (false);

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows the Your Music
		// button at alpha 0.8, its locked look.
		if (PlayerPrefs.GetInt ("MUSIC_PLUGIN_UNLOCKED") == 1) {	//you can play with your music
			Color color = YourMusicButton.GetComponent<Image> ().color;
			color.a = 1f;
			YourMusicButton.GetComponent<Image> ().color = color;
		} else {													//you cant play with your music
			Color color = YourMusicButton.GetComponent<Image> ().color;
			color.a = 0.8f;
			YourMusicButton.GetComponent<Image> ().color = color;
		}

		LeaderboardButton.gameObject.SetActive(false);
		InviteButton.gameObject.SetActive(false);
		OptionButton.gameObject.SetActive(false);
		BackgroundAnimFinished = false;
		// Volume is stored as 0 to 100 and scaled to the 0 to 1 AudioSource range: a stored 60
		// gives 0.6 on both sources. If the key is missing, the inspector volumes are left as they
		// are.
		if (PlayerPrefs.HasKey ("Volume")) {
			int newvol = PlayerPrefs.GetInt ("Volume");
			aSource1.volume = newvol / 100f;
			aSource2.volume = newvol / 100f;
		}

		Resources.UnloadUnusedAssets ();


		// The outer catch swallows any exception from analytics or the ad request. The inner catch
		// handles only UnityException from RequestInterstitial, so the menu still starts if ads
		// fail.
		try{
			googlePrefab.StartSession(); 
			googlePrefab.LogScreen("Main Menu");

				try{
					RequestInterstitial ();
				}catch(UnityException e){
						Debug.Log("Exception:"+e.ToString());
					}
		}catch{}


		
	}
	

	void Update () {

		// Escape is handled on Android alone, in priority order: world panel goes back, character
		// panel goes to the menu, and the bare main menu quits. GetKey is true on every frame the
		// key is held.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape) && Panel.activeInHierarchy)
			{//if you were in World selection menu you will go back to Character selection menu
				BackButtonPressed();
			}
			else if(Input.GetKey(KeyCode.Escape) && CharSelectMenu.activeInHierarchy){ //if you were in Character selection panel you will go back to menu
				MainBtnPressed();
			}
			else if(Input.GetKey(KeyCode.Escape) && PlayButton.gameObject.activeInHierarchy){
				Application.Quit();
			}

		}
			// totalTime feeds SetAnimation, which starts the intro once more than three seconds
			// have passed.
			totalTime +=Time.deltaTime;

			SetAnimation();
			
		
	
		// CHECK IF MUSIC PLUGIN IS UNLOCKED OR  NOT
		if (PlayerPrefs.GetInt ("MUSIC_PLUGIN_UNLOCKED") == 1) {	//your music is unlocked
			// The alpha is refreshed every frame, so an unlock recorded in PlayerPrefs while the
			// menu is open shows at once.
			Color color = YourMusicButton.GetComponent<Image> ().color;
			color.a = 1f;
			YourMusicButton.GetComponent<Image> ().color = color;
		} else {													//your music is locked
			Color color = YourMusicButton.GetComponent<Image> ().color;
			color.a = 0.8f;
			YourMusicButton.GetComponent<Image> ().color = color;
		}
				
		//if animation background finished and we didnt enter to the next segment of code
		if (BackgroundAnimFinished && !backgroundSetOnce) {
			// Other triggers are cleared first so that PlayButtonAnim is the only one set when the
			// Play button animation begins.
			backgroundSetOnce = true;

			PlayButtonAnimator.SetBool ("LeaderboardButtonAnim", false);
			PlayButtonAnimator.SetBool ("WeeklyButtonAnim", false);
			PlayButtonAnimator.SetBool ("InviteButtonAnim", false);
			PlayButtonAnimator.SetBool ("OptionButtonAnim", false);
			PlayButton.gameObject.SetActive(true);
			PlayButtonAnimator.SetBool ("PlayButtonAnim", true);
		}
			

		// Reveal chain, step 1: once the Play button is fully opaque and its Animator has reached
		// the "PlayButton" state, Your Music is started. The press flags are cleared here, so
		// returning to the menu resets any earlier Play or Your Music choice.
		if (PlayScript.buttonFullOpaque  ) {
			if (PlayButtonAnimator.GetCurrentAnimatorStateInfo (0).IsName ("PlayButton")) {

				YourMusicAnimator.SetBool ("PlayButtonAnim", false);
				YourMusicAnimator.SetBool ("LeaderboardButtonAnim", false);
				YourMusicAnimator.SetBool ("InviteButtonAnim", false);
				YourMusicAnimator.SetBool ("OptionButtonAnim", false);
				YourMusicButton.gameObject.SetActive(true);
				YourMusicAnimator.SetBool ("YourMusicButtonAnim", true);				

				PlayScript.buttonFullOpaque = false;
				PlayScript.buttonNotFullOpoaque = false;
				yourMusicPressed = false;
				playButtonPressed = false;
					
			}
		}



		// Reveal chain, step 2: Your Music has finished and is in its "Button" state, so
		// Leaderboard appears. Both Your Music flags are cleared so this block runs once.
		if (YourMusicScript.YourMusicAnimHasFinished) {

			if (YourMusicAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Button")) {

				LeaderboardButton.gameObject.SetActive(true);
				LeaderboardAnimator.SetBool ("PlayButtonAnim", false);
				LeaderboardAnimator.SetBool ("YourMusicButtonAnim", false);
				LeaderboardAnimator.SetBool ("LeaderboardButtonAnim", true);
				LeaderboardAnimator.SetBool ("InviteButtonAnim", false);
				LeaderboardAnimator.SetBool ("OptionButtonAnim", false);

				YourMusicScript.YourMusicAnimHasFinished = false;
				YourMusicScript.YourMusicAnimReverseHasFinished = false;
			}

		}


		// Reveal chain, step 3: Leaderboard's clip is done, so Invite appears.
		if (LeaderboardScript.LeaderboardAnimHasFinished ) {
			if (LeaderboardAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Button")) {

				InviteButton.gameObject.SetActive(true);
				InviteAnimator.SetBool ("PlayButtonAnim", false);
				InviteAnimator.SetBool ("YourMusicButtonAnim", false);
				InviteAnimator.SetBool ("LeaderboardButtonAnim", false);
				InviteAnimator.SetBool ("InviteButtonAnim", true);
				InviteAnimator.SetBool ("OptionButtonAnim", false);

				LeaderboardScript.LeaderboardAnimHasFinished = false;
				LeaderboardScript.LeaderboardReverseAnimHasFinished = false;
			}
		}


		// Reveal chain, step 4: Invite's clip is done, so Option appears as the last button. The
		// main buttons are then made interactable, and Option's flags are cleared in advance so a
		// stale reverse flag cannot start a collapse.
		if (InviteScript.InviteAnimHasFinished ) {
			if (InviteAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Button")) {

				OptionButton.gameObject.SetActive(true);
				OptionAnimator.SetBool ("PlayButtonAnim", false);
				OptionAnimator.SetBool ("YourMusicButtonAnim", false);
				OptionAnimator.SetBool ("LeaderboardButtonAnim", false);
				OptionAnimator.SetBool ("InviteButtonAnim", false);
				OptionAnimator.SetBool ("OptionButtonAnim", true);


				PlayButton.interactable = true;
				YourMusicButton.interactable = true;
				LeaderboardButton.interactable = true;
				OptionButton.interactable = true;

				InviteScript.InviteAnimHasFinished = false;
				InviteScript.InviteReverseAnimHasFinished = false;

				OptionScript.OptionAnimHasFinished = false;
				OptionScript.OptionReverseAnimFinished = false;	
				
			}
		}

		// Reverse chain, started by "ReverseOption" on OptionAnimator. Each step hides the button
		// whose reverse clip ended and sets the reverse bool on the button before it, whose script
		// then raises the next flag. The else-if form allows at most one step per frame.
		if( OptionScript.OptionReverseAnimFinished ){
			
			InviteAnimator.SetBool ("ReverseButton", true);

			OptionButton.gameObject.SetActive (false);

				
			OptionScript.OptionAnimHasFinished = false;
			OptionScript.OptionReverseAnimFinished = false;	
                   
		}else if (InviteScript.InviteReverseAnimHasFinished) {

			LeaderboardAnimator.SetBool ("Reverse",true);

			InviteButton.gameObject.SetActive (false);

			InviteScript.InviteAnimHasFinished = false;
			InviteScript.InviteReverseAnimHasFinished = false;

		}else if (LeaderboardScript.LeaderboardReverseAnimHasFinished) {
			
			YourMusicAnimator.SetBool ("ReverseYourMusic",true);

			LeaderboardButton.gameObject.SetActive (false);
			LeaderboardScript.LeaderboardAnimHasFinished = false;
			LeaderboardScript.LeaderboardReverseAnimHasFinished = false;

		}else if (YourMusicScript.YourMusicAnimReverseHasFinished) {
			PlayButtonAnimator.SetBool ("Reverse",true);

			YourMusicButton.gameObject.SetActive (false);
			YourMusicScript.YourMusicAnimReverseHasFinished = false;
			YourMusicScript.YourMusicAnimHasFinished = false;
		}else if (PlayScript.buttonNotFullOpoaque) {	// if play button is pressed the other button are disappearing 
			if (optionButtonPressed) {
				WebViewController.LoadAdWithButton();
				CloseWebViewButton.gameObject.SetActive(true);

			} else  if (playButtonPressed || yourMusicPressed ){
				Debug.Log ("#################################################################################################");
				PlayTest.gameObject.SetActive (false);
				YourMusicTest.gameObject.SetActive (false);
				LeadrboardTest.gameObject.SetActive (false);
				InviteTest.gameObject.SetActive (false);
				OptionTest.gameObject.SetActive (false);
				// Opens character selection together with the Continue button, the Main button and
				// the character label, each through its own Show/Hide pair.
				CharSelectMenu.SetActive (true);
				CharSelectAnimator.SetBool ("ShowPanel", true);
				CharSelectAnimator.SetBool ("HidePanel", false);
				ContinueButton.gameObject.SetActive(true);
				ContinueBtnAnimator.SetBool ("Show", true);
				ContinueBtnAnimator.SetBool ("Hide", false);
				MenuButton.gameObject.SetActive (true);
				MainMenuAnimator.SetBool ("Show", true);
				MainMenuAnimator.SetBool ("Hide", false);
				charLabel.SetActive (true);
				charLblAnimator.SetBool ("Show", true);
				charLblAnimator.SetBool ("Hide", false);
				
			} else if (leaderboardButtonPressed) {
				Debug.Log ("Show leaderboardddd");
				LdrPanel.SetActive (true);
				LdrPnlAnimator.SetBool ("Show", true);
				LdrPnlAnimator.SetBool ("Hide", false);
				BackButton.gameObject.SetActive (true);
				BackButtonAnimator.SetBool ("ShowBackButton", true);
				BackButtonAnimator.SetBool ("HideBackButton", false);
				leaderboardButtonPressed = false;
			} else if (inviteButtonPressed) {
				inviteButtonPressed = false;
			}

			PlayScript.buttonNotFullOpoaque = false;
		}

		// The leaderboard panel's hide clip ended, so the reveal chain replays from the Play
		// button and the press flags are cleared.
		if (LdrPnlScript.LdrPnlAnimReverseHasFinished) {
			print ("LETS START AGAIN 2 !!!!!");
			PlayButton.gameObject.SetActive(true);
			PlayButtonAnimator.SetBool ("LeaderboardButtonAnim", false);
			PlayButtonAnimator.SetBool ("WeeklyButtonAnim", false);
			PlayButtonAnimator.SetBool ("InviteButtonAnim", false);
			PlayButtonAnimator.SetBool ("OptionButtonAnim", false);
			PlayButtonAnimator.SetBool ("PlayButtonAnim", true);
			playButtonPressed = false;
			yourMusicPressed = false;

			LdrPnlScript.LdrPnlAnimReverseHasFinished = false;
		}



		//Check Option menu reverseAnim
		if (OptionMenuScript.OptionMenuReverseAnimHasFinished) {

		
			// The option menu's hide clip ends for two reasons. If About was pressed, the About
			// panel opens; otherwise Back was pressed and the main menu replays.
			if(aboutBtnPressed){
				aboutBtnPressed = false;
				Debug.LogError ("Show ABOUT PANEL !!!!");
				AboutPanel.SetActive (true);
				AboutPanelAnimator.SetBool ("ShowPanel", true);
				AboutPanelAnimator.SetBool ("HidePanel", false);
				BackButton.gameObject.SetActive (true);
				BackButtonAnimator.SetBool ("ShowBackButton", true);
				BackButtonAnimator.SetBool ("HideBackButton", false);
				OptionMenuScript.OptionMenuReverseAnimHasFinished = false;
			}
			else{
				Debug.LogError ("LETS START AGAIN !!!!!");
				PlayButton.gameObject.SetActive(true);
				PlayButtonAnimator.SetBool ("LeaderboardButtonAnim", false);
				PlayButtonAnimator.SetBool ("WeeklyButtonAnim", false);
				PlayButtonAnimator.SetBool ("InviteButtonAnim", false);
				PlayButtonAnimator.SetBool ("OptionButtonAnim", false);
				PlayButtonAnimator.SetBool ("PlayButtonAnim", true);
				OptionMenuScript.OptionMenuReverseAnimHasFinished = false;
			}
		}


		//Check About reverseAnim
		if (AboutPanelScript.AboutPanelReverseAnimHasFinished) {
			// The About panel's hide clip ended, so the option menu and Back button return.
			OptionMenu.SetActive (true);
			OptionMenuAnimator.SetBool ("ShowOptionMenu", true);
			OptionMenuAnimator.SetBool ("HideOptionMenu", false);
			BackButton.gameObject.SetActive (true);
			BackButtonAnimator.SetBool ("ShowBackButton", true);
			BackButtonAnimator.SetBool ("HideBackButton", false);
			AboutPanelScript.AboutPanelReverseAnimHasFinished = false;
		}


		//Check Character selection menu reverseAnim
		if (CharSelectMenuScript.CharSelPnlReverseAnimHasFinished) {


			// Continue was pressed on a character. Plain Play shows the world number label and
			// Your Music shows baseGround. Both open the world panel. If neither flag is set,
			// goToWorldSelection and the finish flag stay set.
			if (goToWorldSelection) {
				if (playButtonPressed) {
					BackButton.gameObject.SetActive (true);
					BackButtonAnimator.SetBool ("HideBackButton", false);
					BackButtonAnimator.SetBool ("ShowBackButton", true);
					ContinueButton.gameObject.SetActive (true);
					ContinueBtnAnimator.SetBool ("Hide", false);
					ContinueBtnAnimator.SetBool ("Show", true);
					WorldNumLbl.SetActive (true);
					WorldNumLblAnimator.SetBool ("Hide", false);
					WorldNumLblAnimator.SetBool ("Show", true);
					Panel.SetActive (true);
					PanelAnimator.SetBool ("ShowPanel", true);
					PanelAnimator.SetBool ("HidePanel", false);
					goToWorldSelection = false;
					// The finish flag is cleared only on a handled branch, so the block runs again
					// on later frames until one branch applies.
					CharSelectMenuScript.CharSelPnlReverseAnimHasFinished = false;
				} else if (yourMusicPressed) {
					BackButton.gameObject.SetActive (true);
					BackButtonAnimator.SetBool ("ShowBackButton", true);
					BackButtonAnimator.SetBool ("HideBackButton", false);
					ContinueButton.gameObject.SetActive (true);
					ContinueBtnAnimator.SetBool ("Hide", false);
					ContinueBtnAnimator.SetBool ("Show", true);
					baseGround.SetActive (true);
					baseAnimator.SetBool ("Hide", false);
					baseAnimator.SetBool ("Show", true);
					Panel.SetActive (true);
					PanelAnimator.SetBool ("ShowPanel", true);
					PanelAnimator.SetBool ("HidePanel", false);
					goToWorldSelection = false;
					CharSelectMenuScript.CharSelPnlReverseAnimHasFinished = false;

				}
			} else {
				print ("LETS START AGAIN 2 !!!!!");
				PlayButton.gameObject.SetActive(true);
				PlayButtonAnimator.SetBool ("LeaderboardButtonAnim", false);
				PlayButtonAnimator.SetBool ("WeeklyButtonAnim", false);
				PlayButtonAnimator.SetBool ("InviteButtonAnim", false);
				PlayButtonAnimator.SetBool ("OptionButtonAnim", false);
				PlayButtonAnimator.SetBool ("PlayButtonAnim", true);
				playButtonPressed = false;
				CharSelectMenuScript.CharSelPnlReverseAnimHasFinished = false;
			}


		}


	
		//Check World Selection Menu Reverse Animation
		if ( WorldSelectMenuScript.PanelReverseAnimHasFinished) {

			// Exactly one world flag picks world_type. In Play mode the level panel is built and
			// shown. In Your Music mode the world's scene loads at once: scene index 25 plus
			// world_type, so jungle (3) loads 28.
			if (frozen_world_selected && (!forest_world_selected) && (!desert_world_selected) && (!jungle_world_selected)) {
				frozen_world_selected = false;
				world_type = 0;
				if (playButtonPressed) {
					createLevelButtons ();
					Debug.LogWarning ("GO TO LEVELS OF FROZEN WORLD");
					WorldNumLblAnimator.SetBool ("Show", false);
					WorldNumLblAnimator.SetBool ("Hide", true);
					//Open Back Button
					BackButton.gameObject.SetActive (true);
					BackButtonAnimator.SetBool ("HideBackButton", false);
					BackButtonAnimator.SetBool ("ShowBackButton", true);
					//Open Continue Button
					ContinueButton.gameObject.SetActive (true);
					ContinueBtnAnimator.SetBool ("Show", true);
					ContinueBtnAnimator.SetBool ("Hide", false);
					//Show levels panel
					LvlSelectPanel.SetActive (true);
					LvlSelPanelAnimator.SetBool ("ShowPanel", true);
					LvlSelPanelAnimator.SetBool ("HidePanel", false);
					WorldSelectMenuScript.PanelReverseAnimHasFinished = false;
				} else {
					// The finish flag is not cleared on this path. On the next frame all world
					// flags are false and the else branch is reached, where loading (already true)
					// keeps character selection from reopening.
					StartCoroutine (LoadNewScene (25));
					loadingObject [world_type].SetActive (true);
					LoadingText.gameObject.SetActive (true);
				}

			} else if (forest_world_selected && (!frozen_world_selected) && (!desert_world_selected) && (!jungle_world_selected)) {
				forest_world_selected = false;
				world_type = 1;
				if (playButtonPressed) {
					createLevelButtons ();
					WorldNumLblAnimator.SetBool ("Show", false);
					WorldNumLblAnimator.SetBool ("Hide", true);
					//Open Back Button
					BackButton.gameObject.SetActive (true);
					BackButtonAnimator.SetBool ("HideBackButton", false);
					BackButtonAnimator.SetBool ("ShowBackButton", true);
					//Open Continue Button
					ContinueButton.gameObject.SetActive (true);
					ContinueBtnAnimator.SetBool ("Hide", false);
					ContinueBtnAnimator.SetBool ("Show", true);
					//Show levels panel
					LvlSelectPanel.SetActive (true);
					LvlSelPanelAnimator.SetBool ("ShowPanel", true);
					LvlSelPanelAnimator.SetBool ("HidePanel", false);
					WorldSelectMenuScript.PanelReverseAnimHasFinished = false;
				} else {
					StartCoroutine (LoadNewScene (26));
					loadingObject [world_type].SetActive (true);
					LoadingText.gameObject.SetActive (true);
				}

			} else if (desert_world_selected && (!frozen_world_selected) && (!forest_world_selected) && (!jungle_world_selected)) {
				desert_world_selected = false;
				world_type = 2;
				if (playButtonPressed) {
					createLevelButtons ();
					WorldNumLblAnimator.SetBool ("Show", false);
					WorldNumLblAnimator.SetBool ("Hide", true);
					//Open Back Button
					BackButton.gameObject.SetActive (true);
					BackButtonAnimator.SetBool ("HideBackButton", false);
					BackButtonAnimator.SetBool ("ShowBackButton", true);
					//Open Continue Button
					ContinueButton.gameObject.SetActive (true);
					ContinueBtnAnimator.SetBool ("Hide", false);
					ContinueBtnAnimator.SetBool ("Show", true);
					//Show levels panel
					LvlSelectPanel.SetActive (true);
					LvlSelPanelAnimator.SetBool ("ShowPanel", true);
					LvlSelPanelAnimator.SetBool ("HidePanel", false);
					WorldSelectMenuScript.PanelReverseAnimHasFinished = false;
				} else {
					StartCoroutine (LoadNewScene (27));
					loadingObject [world_type].SetActive (true);
					LoadingText.gameObject.SetActive (true);
				}

			} else if (jungle_world_selected && (!frozen_world_selected) && (!forest_world_selected) && (!desert_world_selected)) {
				jungle_world_selected = false;
				world_type = 3;
				if (playButtonPressed) {
					createLevelButtons ();
					WorldNumLblAnimator.SetBool ("Show", false);
					WorldNumLblAnimator.SetBool ("Hide", true);
					//Open Back Button
					BackButton.gameObject.SetActive (true);
					BackButtonAnimator.SetBool ("HideBackButton", false);
					BackButtonAnimator.SetBool ("ShowBackButton", true);
					//Open Continue Button
					ContinueButton.gameObject.SetActive (true);
					ContinueBtnAnimator.SetBool ("Hide", false);
					ContinueBtnAnimator.SetBool ("Show", true);
					//Show levels panel
					LvlSelectPanel.SetActive (true);
					LvlSelPanelAnimator.SetBool ("ShowPanel", true);
					LvlSelPanelAnimator.SetBool ("HidePanel", false);
					WorldSelectMenuScript.PanelReverseAnimHasFinished = false;
					 
				} else {
					StartCoroutine (LoadNewScene (28));
					loadingObject [world_type].SetActive (true);
					LoadingText.gameObject.SetActive (true);
				}

			} else {
				// No world flag means the panel closed through Back, so character selection
				// returns unless a scene is already loading.
				if (loading == false) {
					Debug.LogError ("Back to Character selection menu !!!");
					MenuButton.gameObject.SetActive (true);
					MainMenuAnimator.SetBool ("Show", true);
					MainMenuAnimator.SetBool ("Hide", false);
					ContinueButton.gameObject.SetActive (true);
					ContinueBtnAnimator.SetBool ("Hide", false);
					ContinueBtnAnimator.SetBool ("Show", true);
					charLabel.SetActive (true);
					charLblAnimator.SetBool ("Show", true);
					charLblAnimator.SetBool ("Hide", false);
					CharSelectMenu.SetActive (true);
					CharSelectAnimator.SetBool ("ShowPanel", true);
					CharSelectAnimator.SetBool ("HidePanel", false);
					WorldSelectMenuScript.PanelReverseAnimHasFinished = false;
				}
			}
		}




		//Check Level Selection Reverse Animation
		if (LvlSelPanelScript.LvlReverseAnimHasFinished && playButtonPressed) {

				
			//Open Back Button
			BackButton.gameObject.SetActive (true);
			// The level panel's hide clip ended in Play mode, so the world panel and its buttons
			// reopen. Without playButtonPressed the flag stays set.
			BackButtonAnimator.SetBool ("HideBackButton", false);
			BackButtonAnimator.SetBool ("ShowBackButton", true);
			//Open Continue Button
			ContinueButton.gameObject.SetActive (true);
			ContinueBtnAnimator.SetBool ("Hide", false);
			ContinueBtnAnimator.SetBool ("Show", true);
			//open world label
			WorldNumLbl.SetActive (true);
			WorldNumLblAnimator.SetBool ("Hide", false);
			WorldNumLblAnimator.SetBool ("Show", true);
			//Show World selection menu
			Panel.SetActive (true);
			PanelAnimator.SetBool ("HidePanel", false);
			PanelAnimator.SetBool ("ShowPanel", true);
			LvlSelPanelScript.LvlReverseAnimHasFinished = false;
		}

	}


	//MAIN MENU BUTTONS CONTROLLERS
	public void PlayButtonPressed(){

		//If option menu is visible hide it 
		Debug.Log ("Play button pressed");
		// Records the Play choice and starts the reverse chain from the Option button. SendMessage
		// notifies components on this same GameObject that a plain game was chosen.
		playButtonPressed = true;
		yourMusicPressed = false;
		gameObject.SendMessage ("MusicButtonPressed", false);				//yourMusicPlugin
		OptionAnimator.SetBool ("ReverseOption", true);						

	}




	/// <summary>
	/// Same collapse as PlayButtonPressed, but records a Your Music game and sends true to the
	/// music components.
	/// </summary>
	public void PlayWithYourMusicButtonPressed(){
		Debug.Log ("Play With Your Music button pressed");
		OptionAnimator.SetBool ("ReverseOption", true);						
		yourMusicPressed = true;
		playButtonPressed = false;
		gameObject.SendMessage ("MusicButtonPressed", true);					//yourMusicPlugin
		try{
			googlePrefab.LogEvent("Button", "Hit", "Play With Your Music Presseds", 0);
		}
		catch{

		}

	}

	public void LeaderboardButtonPressed(){
		Debug.Log ("Leaderboard Button pressed");
		// Scores are requested before the collapse starts, so loading overlaps the animation. The
		// panel itself opens when the reverse chain reaches the Play button.
		GetScores ();

		leaderboardButtonPressed = true;
		

		OptionAnimator.SetBool ("ReverseOption", true);							//use reverse option animation clip to make all other buttons disappear
		try{
				// If RequestInterstitial failed in Start, interstitial is still null and the
				// catch-all absorbs the exception.
				if (interstitial.IsLoaded ()) {
					interstitial.Show ();
				}
				Debug.Log ("************ SHOW AD ******************");
			
		
		} catch {

		}
	}

	public void InviteButtonPressed(){
		
		Debug.Log ("InviteButoon pressed");
		inviteButtonPressed = true;

		OptionAnimator.SetBool ("ReverseOption", true);
	}

	public void OptionButtonPressed(){

		optionButtonPressed = true;
		Debug.Log ("OptionBuntton pressed");

		OptionAnimator.SetBool ("ReverseOption", true);		
	}


	//END OF MAIN PANELS BUTTONS PRESSED



	//START SUB PANELS BUTTONS CONTROLLERS

	public void BackButtonPressed(){
		
		// Only hide animations start here. The next screen is opened by Update when the matching
		// finish flag appears. Checks run in the order world, level, option, About, leaderboard,
		// and the first active panel wins. On the world panel with neither press flag set, nothing
		// happens.
		if (Panel.activeInHierarchy) {			//if we are in levels selction voice->choice_menu and world selection menu
			
			if (playButtonPressed) {			//if we clicked play button
				
				ContinueBtnAnimator.SetBool ("Hide", true);
				ContinueBtnAnimator.SetBool ("Show", false);
				BackButtonAnimator.SetBool ("ShowBackButton", false);
				BackButtonAnimator.SetBool ("HideBackButton", true);
				WorldNumLblAnimator.SetBool ("Show", false);
				WorldNumLblAnimator.SetBool ("Hide", true);
				PanelAnimator.SetBool ("ShowPanel", false);
				PanelAnimator.SetBool ("HidePanel", true);
				
			} else if (yourMusicPressed) {		//if we clicked playYourMusic button
				ContinueBtnAnimator.SetBool ("Hide", true);
				ContinueBtnAnimator.SetBool ("Show", false);
				BackButtonAnimator.SetBool ("ShowBackButton", false);
				BackButtonAnimator.SetBool ("HideBackButton", true);
				baseAnimator.SetBool ("Show", false);
				baseAnimator.SetBool ("Hide", true);
				PanelAnimator.SetBool ("ShowPanel", false);
				PanelAnimator.SetBool ("HidePanel", true);
			}
			
		} else if (LvlSelectPanel.activeInHierarchy) {	//we 're in the selection lvl panel
			
			// Hiding the level panel leads Update to reopen the world panel.
			ContinueBtnAnimator.SetBool ("Show", false);
			ContinueBtnAnimator.SetBool ("Hide", true);
			BackButtonAnimator.SetBool ("ShowBackButton", false);
			BackButtonAnimator.SetBool ("HideBackButton", true);
			LvlSelPanelAnimator.SetBool ("ShowPanel", false);
			LvlSelPanelAnimator.SetBool ("HidePanel", true);
			
		} else if (OptionMenu.activeInHierarchy) {		//we 're in the options panel
			
			// Hiding the option menu without aboutBtnPressed makes Update replay the main menu.
			Debug.LogError ( " Lets hide OptionMenu !!!");
			OptionMenuAnimator.SetBool ("HideOptionMenu", true);
			OptionMenuAnimator.SetBool ("ShowOptionMenu", false);
			BackButtonAnimator.SetBool ("HideBackButton", true);
			BackButtonAnimator.SetBool ("ShowBackButton", false);
			
		}else if (AboutPanel.activeInHierarchy) {		//we 're in the About Panel
			// Hiding the About panel makes Update reopen the option menu.
			Debug.LogError ("Lets hide about panel !!!!");
			AboutPanelAnimator.SetBool ("HidePanel", true);
			AboutPanelAnimator.SetBool ("ShowPanel", false);
			BackButtonAnimator.SetBool ("HideBackButton", true);
			BackButtonAnimator.SetBool ("ShowBackButton", false);
			
		}else if(LdrPanel.activeInHierarchy){			//we 're in the leader board panel
			
			// Hiding the leaderboard panel makes Update replay the main menu reveal.
			Debug.LogError ("Lets hide leaderboard !!");
			LdrPnlAnimator.SetBool ("Hide", true);
			LdrPnlAnimator.SetBool ("Show", false);
			BackButtonAnimator.SetBool ("HideBackButton", true);
			BackButtonAnimator.SetBool ("ShowBackButton", false);
			
		}else {
			Debug.LogError ("CHAOSS");
		}

	}

	/// <summary>
	/// goToWorldSelection is left false, so when the character panel finishes hiding, Update
	/// replays the main menu instead of opening world selection.
	/// </summary>
	public void MainBtnPressed(){

		if ( CharSelectMenu.activeInHierarchy) {	//go back to menu
			
			ContinueBtnAnimator.SetBool ("Hide", true);
			ContinueBtnAnimator.SetBool ("Show", false);
			MainMenuAnimator.SetBool ("Show", false);
			MainMenuAnimator.SetBool ("Hide", true);
			charLblAnimator.SetBool ("Show", false);
			charLblAnimator.SetBool ("Hide", true);
			CharSelectAnimator.SetBool ("ShowPanel", false);
			CharSelectAnimator.SetBool ("HidePanel", true);
			
		} else if (LvlSelectPanel.activeInHierarchy) {	//go back to menu
			MainMenuAnimator.SetBool ("Show", false);
			MainMenuAnimator.SetBool ("Hide", true);
			LvlSelPanelAnimator.SetBool ("ShowPanel", false);
			LvlSelPanelAnimator.SetBool ("HidePanel", true);
		}
	}


	/// <summary>
	/// The meaning of Continue depends on which panel is active, checked in the order character,
	/// world, level.
	/// </summary>
	public void ContinueBtnPressed(){


		if (CharSelectMenu.activeInHierarchy) {			//CharacterSelectionVoiceCHoice Panel

			// A character can be chosen when it is the one named "pelecan_skeleton" or when
			// CHARACTERS_UNLOCKED is 1. Otherwise the unlock flow runs.
			if(CharSelectionScript.characters[CharSelectionScript.closestDistance].name == "pelecan_skeleton" || PlayerPrefs.GetInt("CHARACTERS_UNLOCKED") == 1 ){			//not locked

				Debug.LogWarning("ppppppppppppppppppppppppppppppppppppppppppppppppp");
				int character_position = CharSelectionScript.closestDistance;
				// The zero-based index of the chosen character is saved under USER_CHOICE for
				// later scenes.
				PlayerPrefs.SetInt ("USER_CHOICE", character_position);
				Debug.LogError ("You will play with:" + CharSelectionScript.characters [character_position]);
				// Must be set before the hide animation completes, so Update opens world selection
				// and not the main menu.
				goToWorldSelection = true;
				MainMenuAnimator.SetBool ("Show", false);
				MainMenuAnimator.SetBool ("Hide", true);
				charLblAnimator.SetBool ("Show", false);
				charLblAnimator.SetBool ("Hide", true);
				CharSelectAnimator.SetBool ("ShowPanel", false);
				CharSelectAnimator.SetBool ("HidePanel", true);
				ContinueBtnAnimator.SetBool ("Show", false);
				ContinueBtnAnimator.SetBool ("Hide", true);
				try{
					googlePrefab.LogEvent("Button", "Hit", "Hero Chosen", character_position);
				}
				catch{
					
				}
			}
			else{			//unlock the first 3 voices
				Debug.LogWarning("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
				UnlockItemInstance.UnlockCharacter ();
			}


		} else if (Panel.activeInHierarchy) {	 		//we press it while world selection panel is active

			// The world index is saved under WORLD_CHOICE. OpenWorld then hides the panel and sets
			// one world flag, which Update consumes when the hide clip ends.
			int world_position = WorldSelectionScript.closestDistance;
			PlayerPrefs.SetInt ("WORLD_CHOICE", world_position);
			Debug.LogError ("You gonna fly in : " + WorldSelectionScript.worlds [world_position]);
			OpenWorld();
			BackButtonAnimator.SetBool ("ShowBackButton", false);
			BackButtonAnimator.SetBool ("HideBackButton", true);
			ContinueBtnAnimator.SetBool ("Show", false);
			ContinueBtnAnimator.SetBool ("Hide", true);

			
		} else if (LvlSelectPanel.activeInHierarchy) {		//we press it while level selection panel is active
			int level_position = LevelSelectionScript.closestDistance;

			Debug.LogError (level_position);
			// closestDistance is zero-based, while levelClicked expects a 1-based button number.
			// A locked level's button is disabled, so it loads nothing.
			if (Levels [level_position].enabled) {
				levelClicked (level_position + 1);
			}
		}
		
	}






	//SET THE TEXTURES COORDINATES
	private void SetAnimation() {
		
		// Once more than three seconds have passed, the intro clip "MENU_1" plays once at half
		// speed. The Complete handler is subscribed a single time because set2 blocks re-entry,
		// and any completion it reports sets BackgroundAnimFinished.
		if (totalTime > 3 && !set2) {	
			Debug.Log ("***************************** MENU_1 ********************");
			skeletonAnimation.state.SetAnimation (0, "MENU_1", false).timeScale = 0.5f;
			skeletonAnimation.state.Complete += delegate {
				Debug.Log ("spine complete");
				//After Animation is complete we can animate the first button Play. 
				BackgroundAnimFinished = true;
			};
			set2 = true;
			set = false;
		}
	}


	/// <summary>
	/// Hides the base and the world panel and marks frozen as the single selected world. The
	/// analytics value is world_type plus one, so frozen logs 1 and jungle logs 4.
	/// </summary>
	public void OpenFrozenWorld(){

		Debug.LogError ("My position in " + transform.position.x);
		//play animation for plate postion
		baseAnimator.SetBool ("Show", false);
		baseAnimator.SetBool ("Hide",true);
		PanelAnimator.SetBool ("ShowPanel", false);
		PanelAnimator.SetBool ("HidePanel",true);

		frozen_world_selected = true;
		forest_world_selected = false;
		desert_world_selected = false;
		jungle_world_selected = false;
		try{
			googlePrefab.LogEvent("Button", "Hit", "World Chosen", 1);
		}
		catch{
			
		}

	}

	public void OpenForestWorld(){

		baseAnimator.SetBool ("Show", false);
		baseAnimator.SetBool ("Hide",true);
		PanelAnimator.SetBool ("ShowPanel", false);
		PanelAnimator.SetBool ("HidePanel",true);

		forest_world_selected = true;
		frozen_world_selected = false;
		desert_world_selected = false;
		jungle_world_selected = false;
		try{
			googlePrefab.LogEvent("Button", "Hit", "World Chosen", 2);
		}
		catch{

		}
	}

	public void OpenDesertWorld(){

		baseAnimator.SetBool ("Show", false);
		baseAnimator.SetBool ("Hide",true);
		PanelAnimator.SetBool ("ShowPanel", false);
		PanelAnimator.SetBool ("HidePanel",true);
		frozen_world_selected = false;
		forest_world_selected = false;
		desert_world_selected = true;
		jungle_world_selected = false;
		try{
			googlePrefab.LogEvent("Button", "Hit", "World Chosen", 3);
		}
		catch{

		}
	}
	public void OpenJungleWorld(){

		baseAnimator.SetBool ("Show", false);
		baseAnimator.SetBool ("Hide",true);
		PanelAnimator.SetBool ("ShowPanel", false);
		PanelAnimator.SetBool ("HidePanel",true);

		frozen_world_selected = false;
		forest_world_selected = false;
		desert_world_selected = false;
		jungle_world_selected = true;
		try{
			googlePrefab.LogEvent("Button", "Hit", "World Chosen", 4);
		}
		catch{

		}
	}


	//OPEN WORLD YOU WANT TO PLAY
	public void OpenWorld(){
		
		// Maps the world scroll index 0 to 3 onto the four open methods. Any other value opens
		// nothing, and no world flag is set.
		switch(WorldSelectionScript.closestDistance){	
		case 0:
			OpenFrozenWorld ();
			break;
		case 1:
			OpenForestWorld ();
			break;
		case 2:
			OpenDesertWorld ();
			break;
		case 3:
			OpenJungleWorld ();
			break;
		} 
	}


	/// <summary>
	/// Configures the shared level buttons for world_type. Button i of world w shows the level
	/// number i + 1 + w × Levels.Length and is unlocked when maxLevel + 1 &gt; i + w ×
	/// Levels.Length, which makes every level up to MAX_LEVEL + 1 playable.
	/// </summary>
	public void createLevelButtons(){
		
		// A missing key reads as 0, so with no progress only the first frozen level (i = 0) is
		// unlocked.
		int maxLevel = PlayerPrefs.GetInt("MAX_LEVEL");


		//frozen
		if (world_type == 0) {
			for (int i = 0; i < Levels.Length; i++) {

				levelsTexts [i].text = (i + 1).ToString ();
				levelsTexts [i].color = Color.black;
				// Example for the frozen world: with maxLevel 2, buttons 0, 1 and 2 satisfy 3 > i
				// and unlock, and button 3 is locked.
				if ((maxLevel + 1) > i) {
					Levels [i].enabled = true;
					Levels [i].image.color = new Color (255, 255, 255, 1);			//UNLOCKED STATUS
				} else {
					Levels [i].enabled = false;
					Levels [i].image.color = new Color (255, 255, 255, 0.5F);		//LOCKED STATUS
				}


				// The saved value from 0 to 3 picks one of four sprites. Any other value leaves
				// overrideSprite unchanged, which may be a sprite left from the last world shown
				// on these shared buttons.
				string levelpassed = "LEVEL" + (i + 1) + "_PASSED";

				if (PlayerPrefs.GetInt (levelpassed) == 0) {					//NOT PASSED

					Levels [i].image.overrideSprite = sn_0;
				}else if (PlayerPrefs.GetInt (levelpassed) == 1) {				//HAS PASSED

					Levels [i].image.overrideSprite = sn_1;
				}else if (PlayerPrefs.GetInt (levelpassed) == 2) {				//HAS COMPLETED

					Levels [i].image.overrideSprite = sn_2;
				}else if (PlayerPrefs.GetInt (levelpassed) == 3) {				//FIRST PASSED 

					Levels [i].image.overrideSprite = sn_3;
				}



			}
		}


		//forest
		else if(world_type == 1){
			for(int i =0;i<Levels.Length;i++){
			
				// With six buttons the forest labels run 7 to 12. With maxLevel 7, i = 0 and 1
				// unlock (8 > 6, 8 > 7) and i = 2 stays locked (8 > 8 is false).
				levelsTexts[i].text = (i+1+Levels.Length).ToString();
				levelsTexts[i].color = Color.white;
				if((maxLevel+1) > (i+Levels.Length)){
					Levels[i].enabled = true;
					Levels [i].image.color = new Color (255, 255, 255, 1);			//UNLOCKED STATUS
				}else{
					Levels[i].enabled = false;
					Levels [i].image.color = new Color (255, 255, 255, 0.5F);		//LOCKED STATUS
				}

				// The PlayerPrefs key offset here is the fixed number 6, while the label and
				// unlock rule use Levels.Length.
				string levelpassed = "LEVEL" + (i + 1+6) + "_PASSED";
				if (PlayerPrefs.GetInt (levelpassed) == 0) {					//NOT PASSED

					Levels [i].image.overrideSprite = fr_0;
				}else if (PlayerPrefs.GetInt (levelpassed) == 1) {				//HAS PASSED

					Levels [i].image.overrideSprite = fr_1;
				}else if (PlayerPrefs.GetInt (levelpassed) == 2) {				//HAS COMPLETED

					Levels [i].image.overrideSprite = fr_2;
				}else if (PlayerPrefs.GetInt (levelpassed) == 3) {				//FIRST PASSED 

					Levels [i].image.overrideSprite = fr_3;
				}

			}
		}



		//desert
		else if (world_type == 2) {
			for (int i = 0; i < Levels.Length; i++) {

				// The desert offset is two button sets, so with six buttons its labels run 13 to
				// 18.
				levelsTexts [i].text = (i + 1 + 2 * Levels.Length).ToString ();
				levelsTexts [i].color = Color.black;
				if ((maxLevel + 1) > i + 2 * Levels.Length) {
					Levels [i].enabled = true;
					Levels [i].image.color = new Color (255, 255, 255, 1);			//UNLOCKED STATUS
					
				} else {
					Levels [i].enabled = false;
					Levels [i].image.color = new Color (255, 255, 255, 0.5F);		//LOCKED STATUS
				}
				// The desert key uses the fixed offset 12.
				string levelpassed = "LEVEL" + (i + 1+12) + "_PASSED";
				if (PlayerPrefs.GetInt (levelpassed) == 0) {					//NOT PASSED

					Levels [i].image.overrideSprite = dr_0;
				}else if (PlayerPrefs.GetInt (levelpassed) == 1) {				//HAS PASSED

					Levels [i].image.overrideSprite = dr_1;
				}else if (PlayerPrefs.GetInt (levelpassed) == 2) {				//HAS COMPLETED

					Levels [i].image.overrideSprite = dr_2;
				}else if (PlayerPrefs.GetInt (levelpassed) == 3) {				//FIRST PASSED 

					Levels [i].image.overrideSprite = dr_3;
				}

			}
		}


		//jungle
		else if (world_type == 3) {
			for (int i = 0; i < Levels.Length; i++) {

				// The jungle offset is three button sets, so with six buttons its labels run 19 to
				// 24.
				levelsTexts [i].text = (i + 1 + 3 * Levels.Length).ToString ();
				levelsTexts [i].color = Color.white;
				if ((maxLevel + 1) > i + 3 * Levels.Length) {
					Levels [i].enabled = true;
					Levels [i].image.color = new Color (255, 255, 255, 1);			//UNLOCKED STATUS

				} else {
					Levels [i].enabled = false;
					Levels [i].image.color = new Color (255, 255, 255, 0.5F);		//LOCKED STATUS
				}
				// The jungle key uses the fixed offset 18.
				string levelpassed = "LEVEL" + (i + 1+18) + "_PASSED";
				if (PlayerPrefs.GetInt (levelpassed) == 0) {					//NOT PASSED

					Levels [i].image.overrideSprite = jl_0;
				}else if (PlayerPrefs.GetInt (levelpassed) == 1) {				//HAS PASSED

					Levels [i].image.overrideSprite = jl_1;
				}else if (PlayerPrefs.GetInt (levelpassed) == 2) {				//HAS COMPLETED

					Levels [i].image.overrideSprite = jl_2;
				}else if (PlayerPrefs.GetInt (levelpassed) == 3) {				//FIRST PASSED 

					Levels [i].image.overrideSprite = jl_3;
				}
			}

		}
	}








	//----------------LEVEL BUTTONS CONTROLLERS ----------
	public void levelClicked(int number){
		
		// Turns a 1-based button number into a scene index by adding world_type × Levels.Length.
		// For example, world 2 with six buttons and number 3 gives 15. If world_type is outside 0
		// to 3, lvl stays 0.
		int lvl = 0;
		if (world_type == 0) {
			lvl = number;
		} else if (world_type == 1) {
			lvl = number + 1 * Levels.Length;
		} else if (world_type == 2) {
			lvl = number + 2 * Levels.Length;
		}else if (world_type == 3) {
			lvl = number + 3 * Levels.Length;
		}

		Debug.LogError (lvl);
		// The loading visual for the current world and the loading text are shown while the
		// coroutine waits.
		StartCoroutine (LoadNewScene (lvl));
		loadingObject [world_type].SetActive (true);
		LoadingText.gameObject.SetActive (true);
	}



	/// <summary>
	/// loading is set before the first yield, so it is already true when StartCoroutine returns.
	/// The three-second wait keeps the loading visuals on screen, then the scene index loads
	/// asynchronously and the coroutine yields each frame until it is done.
	/// </summary>
	IEnumerator LoadNewScene(int scene) {
		loading = true;

		//load scene after 3 seconds
		yield return new WaitForSeconds(3);

		AsyncOperation async = Application.LoadLevelAsync (scene);

		while (!async.isDone) {
			yield return null;
		}
	}




	///------------------TESTED---------
	public void ShowOptionMenu(){

		// Replaces the collapsed main menu with the option menu and Back button. Clearing
		// optionButtonPressed keeps the Option dispatch in Update from loading the ad view again.
		Debug.Log ("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
		PlayTest.gameObject.SetActive (false);
		YourMusicTest.gameObject.SetActive (false);
		LeadrboardTest.gameObject.SetActive (false);
		InviteTest.gameObject.SetActive (false);
		OptionTest.gameObject.SetActive (false);
		OptionMenu.SetActive (true);
		OptionMenuAnimator.SetBool ("ShowOptionMenu", true);
		OptionMenuAnimator.SetBool ("HideOptionMenu", false);
		BackButton.gameObject.SetActive (true);
		BackButtonAnimator.SetBool ("HideBackButton", false);
		BackButtonAnimator.SetBool ("ShowBackButton", true);
		optionButtonPressed = false;

	}

	public void AboutBtnPressed(){

		// Hides the option menu. Update sees aboutBtnPressed when the hide clip ends and opens the
		// About panel instead of the main menu.
		aboutBtnPressed = true;
		OptionMenuAnimator.SetBool ("HideOptionMenu", true);
		OptionMenuAnimator.SetBool ("ShowOptionMenu", false);
		BackButtonAnimator.SetBool ("HideBackButton", true);
		BackButtonAnimator.SetBool ("ShowBackButton", false);
	}


	public void OpenWebsite(){
		Application.OpenURL ("https://www.studio.example/");
	}
		

	//log in the user
	public void Login(bool fromLdr){

		// Signs the user in. The callback runs later; on success it stores the ID for GetUserRank
		// and, when fromLdr is true, fetches the leaderboard. On failure it only clears
		// successfull_login.
		Debug.Log ("Inside Login");
		Social.localUser.Authenticate ((bool success) =>  
		{
			Debug.Log ("Inside Authenticate");
			if (success) {

				localUserID = Social.localUser.id;
				Debug.Log ("SUCCESS");
				successfull_login = true;
				Debug.Log(localUserID);






				if(fromLdr){
					GetScores();
				}

			} else {
				Debug.Log ("LOGIN FAIL");
				successfull_login = false;
			}
		});
	}




	/// <summary>
	/// If signed in, loads all-time global scores and displays them through LoadUsersAndDisplay. If
	/// not, starts a sign-in that calls back into GetScores and shows NO_INTERNET until that later
	/// call hides it.
	/// </summary>
	public void GetScores(){
		Debug.Log("INSIDE GETSCORE");

		//Login the user
		if (Social.localUser.authenticated) {
			NO_INTERNET.gameObject.SetActive (false);



			//Create leaderboard
			ILeaderboard ld = PlayGamesPlatform.Instance.CreateLeaderboard ();
			// The same ID string is used by SubmitScore, so reads and writes target the same
			// leaderboard.
			ld.id = "YOUR_LEADERBOARD_ID";
			ld.timeScope = TimeScope.AllTime;
			ld.userScope = UserScope.Global;


			//Load the scores
			ld.LoadScores((bool ok)=> {
			// A failed load is not reported; the panel keeps whatever rows it showed before.
			if( ok) {

					Debug.Log("BEFORE CALL LOAD USERS AND DISPLAY");
					LoadUsersAndDisplay(ld);

				}
				});
			}else {
				// Activate is called again before Login(true), which calls GetScores after a
				// successful sign-in.
				GooglePlayGames.PlayGamesPlatform.Activate();
				Login(true);
				NO_INTERNET.gameObject.SetActive(true);
			}
		}

		//SUBMIT SCORE TO LEADERBOARD
	public static void SubmitScore(long user_score){
		
		// Scores of zero or below, and calls made while signed out, are dropped without a report.
		// Being static, it can be called without a Controller instance.
		if (user_score > 0 && Social.localUser.authenticated ) {
			Social.ReportScore (user_score, "YOUR_LEADERBOARD_ID", (bool success) =>{
				if (success) {
					Debug.Log ("SCORE SAVED SUCCESSFULLY !!");
				} else {
					Debug.Log ("FAIL TO SAVE USER'S SCORE");
				}
			});
		}
	}


	//Function that initialize user rank panel and show first 10 scores
	private void LoadUsersAndDisplay(ILeaderboard ld){
		// Rebuilds the score and ID lists from the leaderboard, finds the local user's rank, then
		// loads profiles asynchronously to fill the rows. Rows 0 to 9 show the top ten, and row 10
		// shows the local user when ranked below tenth.
		Debug.Log("INSIDE LOADUSERS & DISPLAY");
		// New lists replace the old ones, so repeated loads do not append duplicates.
		ld_scores = new List<long> ();
		ld_users = new List<string> ();
		ld_users_IDs = new List<string> ();

		//Initialize List with scores and usersIDs
		Debug.Log("LENGTH OF LD SCORES" + ld.scores.Length);
		foreach (IScore s in ld.scores) {
			ld_scores.Add (s.value);
			ld_users_IDs.Add (s.userID);
			Debug.Log("THERE ARE SCORES " + ld_scores.Count);
			Debug.Log("THERE ARE IDss" + ld_users_IDs.Count);

		}
		// The rank is found from IDs before names load, and GetUserRank also sets userScore.
		userRank = GetUserRank ();

		Debug.Log ("USER RANK IS :"+ userRank );
		Debug.Log ("USER SCORE IS :" + userScore );

		//Load names from all the userIDs saved in List ld_users_IDs
		Social.LoadUsers (ld_users_IDs.ToArray (), (IUserProfile[] users) => 
			{
				//Initialize users names with the same order as usersIDs

				foreach (IUserProfile u in users) {
					// Names are appended in the order LoadUsers returns them, and the rows pair
					// ld_users[j] with ld_scores[j] by index.
					ld_users.Add (u.userName);
					Debug.Log (u.userName);
				}
				// userRank indexes both users and ld_scores, which relies on LoadUsers keeping the
				// ID order.
				if (userRank != -1) {
					userName = users[userRank].userName;
					userScore = ld_scores[userRank];
				}




				Debug.Log (userRank);
				Debug.Log (userScore);
				Debug.Log (userName);

				//Display in panel at first 10 ranking positions
				if (users.Length > 0) {
					

					// The first ten users take rows 0 to 9. The shown rank is 1-based, so index 0
					// shows "#1".
					for (int j = 0; j < users.Length && j < 10; j++) {
						Debug.Log (" USERS LENGHT IS : " + users.Length);

						//Activate Rank
						RankButton [j].gameObject.SetActive (true);
						RankButton [j].transform.FindChild ("Text").GetComponent<Text> ().text = "#" + (j + 1);

						ScoreButton [j].gameObject.SetActive (true);
						ScoreButton [j].transform.FindChild ("Text").GetComponent<Text> ().text = ld_scores [j].ToString ();

						NameButton [j].gameObject.SetActive (true);
						NameButton [j].transform.FindChild ("Text").GetComponent<Text> ().text = ld_users [j];
					}


					// A user at zero-based index 14 fills row 10 with "#15", their score and their
					// name.
					if(userRank > 9 && userRank != -1){
						Debug.Log("SECOND IFFF");
						RankButton[10].gameObject.SetActive(true);
						RankButton[10].transform.FindChild ("Text").GetComponent<Text> ().text = "#" + (userRank + 1);

						ScoreButton[10].gameObject.SetActive(true);
						ScoreButton[10].transform.FindChild ("Text").GetComponent<Text> ().text = (ld_scores[userRank]).ToString();

						NameButton[10].gameObject.SetActive(true);
						NameButton[10].transform.FindChild ("Text").GetComponent<Text> ().text = ld_users[userRank];
					}



				}
				

				// Set after the rows are filled; it is public for other code to read.
				addText = true;
			});




	}


	//Function that returns the user rank from ld_users_IDs
	public int GetUserRank(){
		// Scans every ID and keeps the last match. For example, the local ID at index 12 returns
		// 12 and sets userScore to ld_scores[12]. An empty list, or no match, returns -1.
		bool foundUser = false;
		int userLdrRank = 0;
			for(int j=0; j < ld_users_IDs.Count ; j++){
				Debug.Log("From GetUserRank "  + ld_users_IDs[j]);

				if(ld_users_IDs[j] == localUserID){
					foundUser = true;
					userLdrRank = j;
					// Side effect: userScore is updated here, not by the caller.
					userScore = ld_scores[userLdrRank];
					Debug.Log("User foundddddddddddddddd");
				}
			}

			if(foundUser){
				return userLdrRank;
			}
			return -1;
		
	}


	void OnApplicationQuit() {
		// Writes a log line only.
		Debug.Log ("QUITTTTTTTTTTTTTTTTTTT");
	}

	void OnApplicationPause(bool status) {
	
		// Logs the pause status only; no game state changes.
		if (status) { 
		
			Debug.Log (status);
			Debug.Log ("RESUME");
		} else {
		
			Debug.Log (status);
			Debug.Log ("PAUSE");
		}
	}


	void OnApplicationFocus(bool status) {

		// On gaining focus while signed out, sign-in is attempted with fromLdr false, so no scores
		// are fetched. Losing focus only logs.
		if (status) {
		
			Debug.Log (status);
			Debug.Log (" ON FOREGROUND   ");
			if (Social.localUser.authenticated) {
				Debug.Log ("USER AUTHENTICATED");
			}else{
				Debug.Log ("USER HAS TO BE AUTHENTICATED");
				GooglePlayGames.PlayGamesPlatform.Activate();
				Login(false);
			}
		} else {
		
			Debug.Log (status);
			Debug.Log (" ON BACKGROUND ");
		}
	}



	private void RequestInterstitial()
	{
		// The ad unit ID is read from a static member of HeroController2Buttons. An empty request
		// is built and loaded, and LeaderboardButtonPressed shows the ad once IsLoaded reports
		// true.
		string adUnitId  = HeroController2Buttons.AndroidAdUnitId;
		// Initialize an InterstitialAd
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}					

}
