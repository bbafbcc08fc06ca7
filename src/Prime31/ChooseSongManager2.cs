using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.IO;
using UnityEngine.Networking;

namespace Prime31 {


public class ChooseSongManager2 : MonoBehaviour { 

	/// <summary>
	/// Used once in Start to log the level as a screen; that call sits in an empty try/catch, so an
	/// unassigned prefab or a failing call does not stop the rest of Start.
	/// </summary>
	public GoogleAnalyticsV4 googlePrefab;

	public Button OpenMediaPickerButton;
	public Button StartPlayerButton;
	public Button StopPlayerButton;

	/// <summary>
	/// Source whose spectrum is sampled every frame for spawning; Wait1 starts it 2 seconds after a
	/// countdown begins, while audioSource2 is only scheduled by Wait2 at 5 seconds, so the
	/// analysis begins before the heard track.
	/// </summary>
	public AudioSource audioSource1; // the game audio
	/// <summary>
	/// The source the player controls: Start sets its volume from the saved Volume setting,
	/// MusicChange toggles its mute, and Update takes it no longer playing after startedLevel as
	/// the end of the level.
	/// </summary>
	public AudioSource audioSource2; // the game audio
	/// <summary>
	/// Shown by getAudioPath while the chosen file loads and hidden by Update once the clip has
	/// been assigned to both sources.
	/// </summary>
	public Text LoadingText;
	private string exportPath;

	/// <summary>
	/// Static, so it keeps its value across a scene load; Wait3 sets it startDelay seconds after
	/// audioSource2 is scheduled, and it arms the win check in Update. Start, BackToMenu and the
	/// restart and next-level handlers set it back to false.
	/// </summary>
	public static bool startedLevel;

	public GameObject cube; 
	/// <summary>
	/// Coin prefab: Start clones it pooledCoinsAmount times into the coin pool, and each spawn
	/// activates one of those clones at the coin's lane height.
	/// </summary>
	public GameObject cube2; 
	/// <summary>
	/// Extra-life pickup placed instead of a pooled coin when newLife is set; it is created with
	/// Instantiate each time, not taken from a pool.
	/// </summary>
	public GameObject rednote;
	public GameObject rock;

	private int number_of_coins;
	private int timer;
	public List<float> spectralFlux;
	private int side;
	// the current x Value
	private float currentx; 
	// the last x value
	private float lastx;
	// we need this for the calculations of the music	
	private float[] samples = new float[64];
	/// <summary>
	/// Spectrum buffer of 1024 bins; Unity's GetSpectrumData needs a power-of-two length from 64 to
	/// 8192, so any new size must stay within that range.
	/// </summary>
	private float[] samples2 = new float[1024];
	/// <summary>
	/// Holds bins 0 to 512 of the latest spectrum; only this lower part of samples2 enters the flux
	/// sum.
	/// </summary>
	private float[] spectrum2 = new float[513];
	/// <summary>
	/// Copy of spectrum2 from the previous frame, taken before spectrum2 is overwritten; it starts
	/// as all zeros, so the first frame's flux is simply the sum of its 513 bins.
	/// </summary>
	private float[] lastSpectrum2 = new float[513];
	private float lasty = -3f;
	public float multiplier = 2f;
	/// <summary>
	/// Compared with the flux sum times 50,000: the default 80 fires when the summed change exceeds
	/// 0.0016, and 20 fires above 0.0004, so lower values spawn more often. Start overwrites it by
	/// difficulty when withYourMusic is set.
	/// </summary>
	public float threshold = 80f;
	/// <summary>
	/// Minimum gap in x between two spawns. At move_multiplier 0.6, currentx grows by 30 units per
	/// second, so a gap of 10 allows at most one spawn every third of a second, and a gap of 5 one
	/// every sixth.
	/// </summary>
	public float obstacleDistance = 10f;
	/// <summary>
	/// Delay used by Wait3 between scheduling audioSource2 and setting startedLevel; until then the
	/// win check cannot fire.
	/// </summary>
	public float startDelay = 0.5f;
	/// <summary>
	/// Sets how fast currentx grows: currentx = totalTime * 50 * move_multiplier, so 0.6 gives 30
	/// units per second, and 2 seconds of play put the next spawn at x 60.
	/// </summary>
	public float move_multiplier = 0.6f;
	/// <summary>
	/// Current lane of the coin, 0 to 3 from bottom to top. Each accepted spawn moves it by one
	/// lane; in windmill mode it can also jump from lane 1 to 3 or from lane 2 to 0.
	/// </summary>
	private int index;
	/// <summary>
	/// The number CountDownRoutine shows next; every path that starts a countdown sets it back to
	/// 3.
	/// </summary>
	public int countDown = 3;
	private bool up;
	/// <summary>
	/// Object carrying HeroController2Buttons; the win check reads its coinsCollected as the
	/// level's score.
	/// </summary>
	public GameObject target;
	public GameObject rock1;
	public GameObject rock2;
	private int rocktimer;
	private bool reduce;
	public int number_of_level = 1;
	/// <summary>
	/// Size of each obstacle and enemy pool built in Start; when all copies in a list are active, a
	/// spawn skips that object without error.
	/// </summary>
	public int pooledObstacleAmount = 15;
	/// <summary>
	/// Size of the coin pool; if every coin is active at once, a spawn places no coin.
	/// </summary>
	public int pooledCoinsAmount = 50;
	/// <summary>
	/// Selects the world: 0 uses the ICE pools, 1 Forest, 2 Desert, 3 Jungle. It chooses which
	/// pools Start builds and which placement branch Update runs, and it also indexes
	/// loadingObject. It must not change after Start, since the other worlds' pool lists stay null.
	/// </summary>
	public int world_type = 0;
	//staticobjects
	public GameObject L1_ICE;
	public GameObject L2_ICE;
	public GameObject L3_ICE;
	/// <summary>
	/// The enemy prefabs Fish_Enemy, Wolf_Enemy, Bat_Enemy, Scorpio_Prefab, Snake_Enemy,
	/// Spider_Enemy and Plant_Enemy are pooled like the obstacles, but only the enrichment layouts
	/// place them.
	/// </summary>
	public GameObject Fish_Enemy;
	public GameObject L1_Forest;
	public GameObject L2_Forest;
	public GameObject L3_Forest;
	public GameObject L4_Forest;
	public GameObject L5_Forest;
	public GameObject L6_Forest;
	public GameObject Wolf_Enemy;
	public GameObject Bat_Enemy;
	public GameObject L1_Desert;
	public GameObject L2_Desert;
	public GameObject L3_Desert;
	public GameObject L4_Desert;
	public GameObject L5_Desert;
	public GameObject L6_Desert;
	public GameObject Scorpio_Prefab;
	public GameObject L1_Jungle;
	public GameObject L2_Jungle;
	public GameObject L3_Jungle;
	public GameObject L4_Jungle;
	public GameObject L5_Jungle;
	public GameObject L6_Jungle;
	public GameObject Snake_Enemy;
	public GameObject Spider_Enemy;
	public GameObject Plant_Enemy;

	/// <summary>
	/// Seconds of play summed from Time.deltaTime once startedReadingSong is set; while paused,
	/// timeScale is 0, so it stops growing and currentx stops with it.
	/// </summary>
	private float totalTime;
	/// <summary>
	/// Static count of spawns in both modes, and Start does not reset it. Each spawn in the
	/// non-windmill mode checks totalCoins % lives to decide whether the next one carries an
	/// extra-life pickup.
	/// </summary>
	public static int totalCoins;
	/// <summary>
	/// Interval for extra-life pickups: with 50, every fiftieth spawn carries a rednote. Difficulty
	/// 3 sets 30 and difficulty 4 sets 15. It must stay non-zero because it is used as a modulo
	/// divisor.
	/// </summary>
	public int lives = 50;
	/// <summary>
	/// Static; within this class only Start assigns it, always to false. The win check and the
	/// spawn loop both stop while it is true.
	/// </summary>
	public static bool gameover;
	/// <summary>
	/// True from getAudioPath until Update sees the load finished, so the clip is assigned and the
	/// countdown started only once per chosen file.
	/// </summary>
	bool chosenSong;
	/// <summary>
	/// Pending load of the chosen file, created by getAudioPath and polled through isDone on each
	/// frame.
	/// </summary>
	WWW www;
	/// <summary>
	/// Chooses the layouts that swap some obstacles for enemies; difficulties 3 and 4 turn it on,
	/// and 1 and 2 turn it off.
	/// </summary>
	public bool enrichment;
	public GameObject snake_prefab;
	public GameObject spider_prefab;
	public GameObject bat_prefab;
	/// <summary>
	/// Windmill pieces are created with Instantiate, not pooled, and only when the lane jumps
	/// across the middle in windmill mode: windmill_prefab upright at y -19,
	/// reverse_windmill_prefab flipped at y 19, both 6 units behind the coin.
	/// </summary>
	public GameObject windmill_prefab;
	public GameObject reverse_windmill_prefab;
	/// <summary>
	/// Switches Update to the windmill spawning mode, which can jump lanes, draws its random value
	/// per onset, and never places a rednote.
	/// </summary>
	public bool windmills;
	/// <summary>
	/// Shared by the countdown numbers and the PLEASE WAIT and CHOOSE YOUR SONG messages;
	/// CountDownRoutine disables it at the end, and StartFirstLevel enables it again after the
	/// intro.
	/// </summary>
	public Text countDownText;
	/// <summary>
	/// Count of started attempts for this scene, loaded from the key LEVEL_ plus the scene index
	/// and raised by Wait3.
	/// </summary>
	int number_of_tries;
	/// <summary>
	/// Shows the attempt number until Wait3 hides it when the level starts.
	/// </summary>
	public Text number_of_tries_Text;
	//For the pause Menu
	public GameObject inGamePauseMenu;
	/// <summary>
	/// Its Button is made non-interactable when the pause menu opens after a win or a game over.
	/// </summary>
	public GameObject inResumeBtn;
	/// <summary>
	/// Hidden while the pause menu is shown and shown again on resume.
	/// </summary>
	public GameObject gameUI;
	/// <summary>
	/// Static; set once by the win check, which then stops further win handling and spawning, and
	/// makes the pause menu's resume button non-interactable.
	/// </summary>
	public static bool success;
	/// <summary>
	/// Mode in which the player loads a song: Start applies the saved difficulty and shows CHOOSE
	/// YOUR SONG instead of starting a countdown, and pause and resume leave the skip buttons
	/// alone.
	/// </summary>
	public bool withYourMusic;
	/// <summary>
	/// Static; Wait1 sets it when audioSource1 starts, and from then on Update samples the spectrum
	/// and spawns. Leaving the scene through any handler here sets it back to false.
	/// </summary>
	public static bool startedReadingSong = false;

	/// <summary>
	/// Both on-screen buttons are hidden when the saved OnScreenButtons setting is 0; when the key
	/// is absent, they stay as placed in the scene.
	/// </summary>
	public GameObject buttonUp;
	public GameObject buttonDown;


	//For the first level
	public Text FirstLevelText;
    /// <summary>
    /// Shown only while the first-time intro types, and hidden by Type when the text is complete.
    /// </summary>
    public Button Skip;
    /// <summary>
    /// Set by SkipButtonPressed and checked by Type on every tick; once it is true, the rest of the
    /// text appears at once.
    /// </summary>
    private bool skipbtnpressed;
	/// <summary>
	/// Type picks one of the three key clips at random for each character and plays the bell clip
	/// when the text is done.
	/// </summary>
	public AudioClip typewriterClip;
	public AudioClip typewriterClip2;
	public AudioClip typewriterClip3;
	public AudioClip bell;
	string TextToType; // where you store the text that will appear in the typewriter
    int text_length; //how many characters does the text contain
    int typeindex; //the index of the character that the typewriter will write, and will increment for every character
    private bool typing;

	//pooling
	private List<GameObject> Coins_Objects;
    
	// ICE
	private List<GameObject> L1_ICE_Objects;
	/// <summary>
	/// Pool lists are created in Start only for the current world_type; the other worlds' lists
	/// stay null, and only the matching branch of Update reads them.
	/// </summary>
	private List<GameObject> L2_ICE_Objects;
	private List<GameObject> L3_ICE_Objects;
	private List<GameObject> Fish_Enemy_Objects;

	//FOREST
	private List<GameObject> L1_Forest_Objects;
	private List<GameObject> L2_Forest_Objects;
	private List<GameObject> L3_Forest_Objects;
	private List<GameObject> L4_Forest_Objects;
	private List<GameObject> L5_Forest_Objects;
	private List<GameObject> L6_Forest_Objects;
	private List<GameObject> Wolf_Objects;
	private List<GameObject> Bat_Objects;

	//DESERT
	private List<GameObject> L1_Desert_Objects;
	private List<GameObject> L2_Desert_Objects;
	private List<GameObject> L3_Desert_Objects;
	private List<GameObject> L4_Desert_Objects;
	private List<GameObject> L5_Desert_Objects;
	private List<GameObject> L6_Desert_Objects;
	private List<GameObject> Scorpio_Objects;

	//JUNGLE
	private List<GameObject> L1_Jungle_Objects;
	private List<GameObject> L2_Jungle_Objects;
	private List<GameObject> L3_Jungle_Objects;
	private List<GameObject> L4_Jungle_Objects;
	private List<GameObject> L5_Jungle_Objects;
	private List<GameObject> L6_Jungle_Objects;
	private List<GameObject> Snake_Objects;
	private List<GameObject> Plant_Objects;
	private List<GameObject> Spider_Objects;

	/// <summary>
	/// Set when totalCoins reaches a multiple of lives, and cleared by the next non-windmill spawn,
	/// which places a rednote instead of a coin.
	/// </summary>
	private bool newLife;

	/// <summary>
	/// The win menu and its buttons are shown by the win check in Update and hidden again by
	/// PauseMenuPressed.
	/// </summary>
	public GameObject WinMenu;
	public GameObject LooseMenu;
	public Button RestartLevelButton;
	public Button NextLevelButton;
	public Button FacebookButton;
	public Button SkipLevelButton;
	/// <summary>
	/// Both skip buttons are hidden by PauseMenuPressed and shown by ResumeMenuButtonPressed, but
	/// only outside the song mode.
	/// </summary>
	public Button SkipLevelRealButton;
	public Text SkipLevelButtonText;

	/// <summary>
	/// File name of the chosen song without its extension, saved under CHOSEN_SONG once its clip is
	/// ready.
	/// </summary>
	string audioName;


	//loading levels
	public GameObject[] loadingObject;
	/// <summary>
	/// Shown together with loadingObject[world_type] during the 3-second wait before a scene load.
	/// </summary>
	public Text loadingScreenText;


    /// <summary>
    /// Resets the shared static flags, builds the current world's pools, applies saved settings,
    /// and then opens the level with the typewriter intro, a countdown, or a wait for a chosen
    /// song. The flags must be reset here because static fields keep their values when a scene is
    /// reloaded.
    /// </summary>
    void Start()
    {
		OpenMediaPickerButton.enabled = true;
		gameover = false;
		success = false;
		chosenSong = false;
		startedReadingSong = false;
		startedLevel = false;
		//pooling the coins
        Coins_Objects = new List<GameObject>();

		// Coin pool: every clone starts inactive, and a spawn reuses the first inactive one, so at
		// most pooledCoinsAmount coins can be active at once.
		for (int i = 0; i < pooledCoinsAmount; i++) {
            GameObject obj = Instantiate (cube2);
            obj.SetActive (false);
            Coins_Objects.Add (obj);
        }

        // Only the current world's pools are built. With world_type outside 0 to 3, none are
        // built, and Update still counts spawns but places no coins or obstacles.
        if (world_type == 0) {
            L1_ICE_Objects = new List<GameObject>();
            L2_ICE_Objects = new List<GameObject>();
            L3_ICE_Objects = new List<GameObject>();
            Fish_Enemy_Objects = new List<GameObject>();
            
            // Each list gets pooledObstacleAmount inactive clones, 15 by default; the enemy pool
            // is built the same way.
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L1_ICE);
                obj.SetActive (false);
                L1_ICE_Objects.Add (obj);
            }
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L2_ICE);
                obj.SetActive (false);
                L2_ICE_Objects.Add (obj);
            }
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L3_ICE);
                obj.SetActive (false);
                L3_ICE_Objects.Add (obj);
			}
			for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (Fish_Enemy);
                obj.SetActive (false);
                Fish_Enemy_Objects.Add (obj);
            }
        } else if (world_type == 1) {
            // Forest: six obstacle pools plus Wolf and Bat. Some forest enrichment spawns take
            // three bats at once, so 15 bats cover five such spawns active together.
            L1_Forest_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L1_Forest);
                obj.SetActive (false);
                L1_Forest_Objects.Add (obj);
            }
            L2_Forest_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L2_Forest);
                obj.SetActive (false);
                L2_Forest_Objects.Add (obj);
            }
            L3_Forest_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L3_Forest);
                obj.SetActive (false);
                L3_Forest_Objects.Add (obj);

            }
            L4_Forest_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L4_Forest);
                obj.SetActive (false);
                L4_Forest_Objects.Add (obj);
            }
            L5_Forest_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L5_Forest);
                obj.SetActive (false);
                L5_Forest_Objects.Add (obj);
            }
            L6_Forest_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L6_Forest);
                obj.SetActive (false);
                L6_Forest_Objects.Add (obj);

            }
            Wolf_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (Wolf_Enemy);
                obj.SetActive (false);
                Wolf_Objects.Add (obj);
            }
            Bat_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (Bat_Enemy);
                obj.SetActive (false);
                Bat_Objects.Add (obj);
            }
        } else if (world_type == 2) {
            // Desert: six obstacle pools and one Scorpio pool, which serves both the lower and the
            // upper enemy placement.
            L1_Desert_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L1_Desert);
                obj.SetActive (false);
                L1_Desert_Objects.Add (obj);
            }
            L2_Desert_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L2_Desert);
                obj.SetActive (false);
                L2_Desert_Objects.Add (obj);
            }
            L3_Desert_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L3_Desert);
                obj.SetActive (false);
                L3_Desert_Objects.Add (obj);
            }
            L4_Desert_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L4_Desert);
                obj.SetActive (false);
                L4_Desert_Objects.Add (obj);
            }
            L5_Desert_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L5_Desert);
                obj.SetActive (false);
                L5_Desert_Objects.Add (obj);
            }
            L6_Desert_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L6_Desert);
                obj.SetActive (false);
                L6_Desert_Objects.Add (obj);
            }
            Scorpio_Objects = new List<GameObject> ();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (Scorpio_Prefab);
                obj.SetActive (false);
                Scorpio_Objects.Add (obj);
            }
        } else if (world_type == 3) {
            // Jungle: six obstacle pools plus the Snake, Plant and Spider enemy pools.
            L1_Jungle_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L1_Jungle);
                obj.SetActive (false);
                L1_Jungle_Objects.Add (obj);
            }
            L2_Jungle_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L2_Jungle);
                obj.SetActive (false);
                L2_Jungle_Objects.Add (obj);
            }
            L3_Jungle_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L3_Jungle);
                obj.SetActive (false);
                L3_Jungle_Objects.Add (obj);
            }
            L4_Jungle_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L4_Jungle);
                obj.SetActive (false);
                L4_Jungle_Objects.Add (obj);
            }
            L5_Jungle_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L5_Jungle);
                obj.SetActive (false);
                L5_Jungle_Objects.Add (obj);
            }
            L6_Jungle_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (L6_Jungle);
                obj.SetActive (false);
                L6_Jungle_Objects.Add (obj);
            }
            Snake_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (Snake_Enemy);
                obj.SetActive (false);
                Snake_Objects.Add (obj);
            }
            Plant_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (Plant_Enemy);
                obj.SetActive (false);
                Plant_Objects.Add (obj);
            }
            Spider_Objects = new List<GameObject>();
            for (int i = 0; i < pooledObstacleAmount; i++) {
                GameObject obj = Instantiate (Spider_Enemy);
                obj.SetActive (false);
                Spider_Objects.Add (obj);
            }
        }

        if (PlayerPrefs.HasKey ("Volume")) {
            int volume = PlayerPrefs.GetInt ("Volume");
            // The saved volume runs from 0 to 100; dividing by 100f keeps it a float division, so
            // 75 becomes 0.75, where integer division would give 0.
            audioSource2.volume = volume / 100f;
        }
        // Difficulty applies only when the player brings a song. Levels 1 to 4 set threshold,
        // spacing, enrichment and lives, and any other value keeps the inspector values. For
        // example, level 4 spawns when the flux passes 0.0004, at least 5 units apart, with
        // enemies and a rednote every 15 spawns.
        if (withYourMusic) {
            if (PlayerPrefs.HasKey ("LevelOfDifficulty")) {
                if (PlayerPrefs.GetInt ("LevelOfDifficulty") == 1) {
                    threshold = 60f;
                    obstacleDistance = 10;
                    enrichment = false;
                    lives = 50;
                } else if (PlayerPrefs.GetInt ("LevelOfDifficulty") == 2) {
                    threshold = 20f;
                    obstacleDistance = 8;
                    enrichment = false;
                    lives = 50;
                } else if (PlayerPrefs.GetInt ("LevelOfDifficulty") == 3) {
                    threshold = 80f;
                    obstacleDistance = 5;
                    enrichment = true;
                    lives = 30;
                } else if (PlayerPrefs.GetInt ("LevelOfDifficulty") == 4) {
                    threshold = 20f;
                    obstacleDistance = 5;
                    enrichment = true;
                    lives = 15;
                }
            }
        }
        //disable buttons if they are not used
        if (PlayerPrefs.HasKey ("OnScreenButtons") && PlayerPrefs.GetInt ("OnScreenButtons") == 0) {
            buttonUp.SetActive (false);
            buttonDown.SetActive (false);
        }

		//start the countdown
		if (!withYourMusic) {
			// First-time intro: shown only in scene index 1 and only while the Playing_First_Time
			// key is absent; the key is written at once, so later visits go straight to the
			// countdown.
			if (Application.loadedLevel == 1 && !PlayerPrefs.HasKey("Playing_First_Time")) {
				PlayerPrefs.SetInt("Playing_First_Time",1);
				// The countdown text is hidden while the intro types; StartFirstLevel shows it
				// again.
				countDownText.enabled = false;
				TextToType = "Winter has come.\nHelp our hero migrate to the South.\nFollow the music and lead him in his journey.\nA touch on the left side moves him down,\na touch on the right moves him up.\nYour journey begins!";
				// text_length is the full length, so Type's final step shows the whole text.
				text_length = TextToType.Length;
				Skip.gameObject.SetActive(true);
				StartCoroutine(Type());

			} else {
				// Countdown timeline from this point: at 2 s, Wait1 starts audioSource1 and
				// spawning, and CountDownRoutine shows 3. It shows 2 at 3 s, 1 at 4 s and GO at 5
				// s, when Wait2 also schedules audioSource2. Wait3 sets startedLevel at 5 s plus
				// startDelay, and the text disappears at 6 s.
				countDownText.text = "PLEASE WAIT...";
				StartCoroutine(Wait1());
				StartCoroutine(Wait2());
				StartCoroutine(CountDownRoutine(2f));
				// Setting countDown after starting CountDownRoutine is still in time, because the
				// routine reads it only after its first wait.
				countDown = 3;
			}
		} else {
			// In the song mode nothing starts here; the countdown begins in Update once the chosen
			// file has loaded.
			countDownText.text = "CHOOSE YOUR SONG";
		}
		//Initialize the number of tries and print it
		if (PlayerPrefs.HasKey ("LEVEL_" + Application.loadedLevel.ToString ())) {
			// Tries are stored per scene index; an absent key means no earlier attempt.
			number_of_tries = PlayerPrefs.GetInt ("LEVEL_" + Application.loadedLevel.ToString ());
		} else {
			number_of_tries = 0;
		}
		// Shows the attempt about to start, so 2 stored tries display Try: 3. Wait3 hides this
		// text and saves the raised count once the level starts.
		number_of_tries_Text.text = "Try: " + (number_of_tries + 1).ToString ();
		number_of_tries_Text.enabled = true;

		// An exception from logging, such as one from an unassigned googlePrefab, is swallowed, so
		// the skip price below is still filled in.
		try{
			googlePrefab.LogScreen("Level " +  Application.loadedLevel.ToString());
		}catch {
		}
		SkipLevelButtonText.text = "SKIP LEVEL for: " + PlayerPrefs.GetString ("SKIP_PRICE");
    }

	/// <summary>
	/// Only raises the flag; Type notices it within its next 0.1-second tick and ends the intro.
	/// </summary>
	public void SkipButtonPressed(){
		Debug.Log ("SKIP BUTTON PRESSED");
		skipbtnpressed = true;
	}


	/// <summary>
	/// Types the intro one character every 0.1 seconds by starting a fresh copy of itself on each
	/// tick, so only one chain runs at a time. Each tick rebuilds the visible text from the first
	/// typeindex characters and plays a key sound. When all characters are out or Skip was pressed,
	/// it shows the full text, rings the bell, hides Skip and hands over to StartFirstLevel; a text
	/// of 180 characters takes about 18 seconds.
	/// </summary>
	public IEnumerator Type(){
		string currentText = string.Empty;

		yield return new WaitForSeconds (0.1f);
		//check if the typewriter idex is less than the overall text lenght
		if (typeindex < TextToType.Length && !skipbtnpressed) {
			// typeindex is a field, so it carries over between the chained coroutines; after this
			// line it counts the characters shown on this tick.
			typeindex++;
			for (int i = 0; i < typeindex; i++) {
				currentText += TextToType [i];
			}

			FirstLevelText.text = currentText;
			// The next tick is started before the sound plays; this coroutine then ends, leaving
			// the new one as the only runner.
			StartCoroutine (Type ());
			// A float from 0 to 3: below 1 picks clip 1 at volume 0.2, above 2 picks clip 2 at
			// full volume, and the rest picks clip 3 at 0.2.
			float index = Random.Range (0f, 3f);
			if (index < 1) {
				audioSource2.PlayOneShot (typewriterClip, 0.2f);
			} else if (index > 2) {
				audioSource2.PlayOneShot (typewriterClip2, 1f);
			} else {
				audioSource2.PlayOneShot (typewriterClip3, 0.2f);
			} 
		} else {
            Debug.Log("TYPE THE REST");
			// currentText is still empty in this branch, so the label gets exactly the full text,
			// whether typing finished or was skipped.
			FirstLevelText.text = currentText + TextToType.Substring (0, text_length);
            audioSource2.PlayOneShot(bell);
            Skip.gameObject.SetActive(false);
			StartCoroutine (StartFirstLevel ());
		}
	}

	/// <summary>
	/// Waits one second after the bell so the full text stays readable, then swaps the intro text
	/// for the countdown and starts the same countdown sequence that Start uses.
	/// </summary>
	public IEnumerator StartFirstLevel(){
		yield return new WaitForSeconds (1f); 
		FirstLevelText.enabled = false;
		countDownText.enabled = true;
		countDownText.text = "PLEASE WAIT...";
		StartCoroutine(Wait1());
		StartCoroutine(Wait2());
		StartCoroutine(CountDownRoutine(2f));
		countDown = 3;

	}


	/// <summary>
	/// Freezes the game: it sets the hero's pause flag, sets timeScale to 0 (which also halts
	/// WaitForSeconds coroutines such as a running countdown) and stops the parallax. Both sources
	/// are paused, and the game UI and the end-of-level menus and buttons are hidden.
	/// </summary>
	public void PauseMenuPressed(){
		HeroController2Buttons.pause = true;
		Time.timeScale = 0;
		Parralax.setTimeScale (0);
		inGamePauseMenu.SetActive (true);

		//disable resume button if game over or mission completed
		if (success || gameover) {
			Debug.LogError (" MAKE RESUME BUTTON NOT INTERACTABLE ");
			inResumeBtn.GetComponent<Button>().interactable = false;
		}else{
			
			Debug.LogError ("MAKE RESUME BUTTON INTERACTABLE");
			inResumeBtn.GetComponent<Button>().interactable = true;
		}


		// Each source is checked for null and for isPlaying first, so a missing or silent source
		// is skipped.
		if (audioSource1 != null && audioSource1.isPlaying) {
			audioSource1.Pause ();
		}
		if (audioSource2 != null && audioSource2.isPlaying) {
			audioSource2.Pause ();
		}

		gameUI.SetActive (false);
		WinMenu.SetActive (false);
		LooseMenu.SetActive (false);
		RestartLevelButton.gameObject.SetActive (false);
		NextLevelButton.gameObject.SetActive (false);
		FacebookButton.gameObject.SetActive (false);
		// The skip buttons are hidden only outside the song mode; in the song mode they are left
		// as they were.
		if (!withYourMusic) {
			SkipLevelButton.gameObject.SetActive(false);
			SkipLevelRealButton.gameObject.SetActive(false);
		}
	}
		
	/// <summary>
	/// The paused sources resume only while HeroController2Buttons.gameover is false, so resuming
	/// after a loss stays silent; a source that had not started yet waits for its own start.
	/// </summary>
	public void ResumeMenuButtonPressed(){
		// Restoring timeScale to 1 also lets paused countdown and wait coroutines continue from
		// where they stopped.
		HeroController2Buttons.pause = false;
		Time.timeScale = 1;
		Parralax.setTimeScale (1);
		inGamePauseMenu.SetActive (false);

		if (audioSource1 != null &&  audioSource1.isPlaying== false && HeroController2Buttons.gameover == false) {
			audioSource1.UnPause ();
		}
		if (audioSource2 != null && audioSource2.isPlaying == false && HeroController2Buttons.gameover == false) {
			audioSource2.UnPause ();
		}
		// The skip buttons come back only outside the song mode, matching PauseMenuPressed.
		if (!withYourMusic) {
			SkipLevelButton.gameObject.SetActive(true);
			SkipLevelRealButton.gameObject.SetActive(true);
		}

		gameUI.SetActive (true);
	}
		

	/// <summary>
	/// Leaves the level for scene 0 after a 3-second loading screen. timeScale must be 1 before
	/// LoadMainMenu runs, because its WaitForSeconds uses scaled time and would never finish if
	/// this is called from the pause menu at timeScale 0. The static flags are cleared before the
	/// sources stop; otherwise, on the next frame, the stopped audioSource2 would satisfy the win
	/// check.
	/// </summary>
	public void BackToMenu(){
		startedReadingSong = false;
		startedLevel = false;
		Time.timeScale = 1;
		if (audioSource1.isPlaying) {
			audioSource1.Stop ();
		}
		if (audioSource2.isPlaying) {
			audioSource2.Stop ();
		}
		Time.timeScale = 1;
		// loadingObject needs an entry for every world_type in use, or this index throws.
		loadingObject[world_type].SetActive(true);
		loadingScreenText.gameObject.SetActive(true);
		StartCoroutine(LoadMainMenu());
	}

	/// <summary>
	/// Waits 3 scaled seconds so the loading screen shows, then loads scene 0 asynchronously and
	/// yields each frame until the load is done.
	/// </summary>
	private IEnumerator LoadMainMenu(){
		yield return new WaitForSeconds(3);

		AsyncOperation async_op = Application.LoadLevelAsync(0);
		while (!async_op.isDone)
		{
			yield return null;
		}
	}
		


	/// <summary>
	/// Mute only silences audioSource2, which keeps playing, so isPlaying and the win check are
	/// unaffected; the sampled audioSource1 is not touched.
	/// </summary>
	public void MusicChange(){
		if (audioSource2.mute == true) {
			audioSource2.mute = false;
		} else {
			audioSource2.mute = true;
		}
	}

		

    /// <summary>
    /// Does three jobs each frame: finishes a pending song load, detects the win, and, while the
    /// song is being read and the level is neither won nor lost, samples audioSource1 and spawns a
    /// coin with obstacles when the spectral flux jumps.
    /// </summary>
    void Update()
    {
		
		// Runs once per chosen file because chosenSong is cleared at the end. Both sources get the
		// same clip, so the sampled track and the heard track match, and then the countdown
		// sequence starts as in Start.
		if (chosenSong && www != null && www.isDone) {
			AudioClip myAudioClip = www.audioClip;
			audioSource1.clip = myAudioClip;
			audioSource2.clip = myAudioClip;
			countDownText.text = "PLEASE WAIT...";
			// In the song mode the countdown starts only here, once the clip exists, so
			// audioSource1 never starts without a clip.
			StartCoroutine(Wait1());
			StartCoroutine(Wait2());
			StartCoroutine(CountDownRoutine(2f));
			LoadingText.enabled = false;
			countDown = 3;
			chosenSong = false;
			// The file name is saved only after loading has finished.
			PlayerPrefs.SetString ("CHOSEN_SONG", audioName);
		}

		// The heard song has played to its end, not paused and without a game over: the level is won.
		if (startedLevel && gameover == false && success == false && HeroController2Buttons.pause == false && audioSource2.clip != null && audioSource2.isPlaying == false) {
			// success is set first, so this block runs only once, and the spawn loop below stops
			// from this same frame on.
			success = true;
			WinMenu.SetActive (true);
			NextLevelButton.gameObject.SetActive (true);
			RestartLevelButton.gameObject.SetActive (true);
			FacebookButton.gameObject.SetActive (true);
			// A fixed level is marked passed and opens the next; every level saves its coins, adds
			// them to the total and puts the total on the leaderboard.
			if (Application.loadedLevel <= 24) {
				// Keys are LEVEL<n>_PASSED and MAX_LEVEL. MAX_LEVEL reads as 0 when absent, so a
				// first win in any scene above 0 writes it.
				PlayerPrefs.SetInt ("LEVEL" + Application.loadedLevel + "_PASSED", 1);
				if (PlayerPrefs.GetInt ("MAX_LEVEL") < Application.loadedLevel) {
					PlayerPrefs.SetInt ("MAX_LEVEL", Application.loadedLevel);
				}
			}
			// coinsCollected is read from target, which must carry a HeroController2Buttons
			// component.
			int levelCoins = target.GetComponent<HeroController2Buttons> ().coinsCollected;
			// Example: with 120 saved and 15 coins this level, TOTAL_SCORE becomes 135 and the key
			// made of the scene index plus _SCORE holds 15. Winning the same level again adds its
			// coins to the total again.
			int totalScore = PlayerPrefs.GetInt ("TOTAL_SCORE") + levelCoins;
			PlayerPrefs.SetInt (Application.loadedLevel + "_SCORE", levelCoins);
			PlayerPrefs.SetInt ("TOTAL_SCORE", totalScore);
			Controller.SubmitScore (totalScore);
		}

		// these are the game play conditions, the music has started, the game is not over.
		if(startedReadingSong == true){
			// Spawning already runs during the countdown, since startedReadingSong turns true at 2
			// seconds while startedLevel waits for Wait3.
			if (gameover == false && success == false) {
				// This gets the data for the audio Source and stores it
				audioSource1.GetSpectrumData (samples, 0, FFTWindow.BlackmanHarris);

				float maximum = samples [0];
				for (int i = 0; i < samples.Length; i++) {
					if (samples[i] > maximum) {
						maximum = samples [i];
					}
				}
				timer += 1;
				rocktimer += 1;
				// totalTime uses scaled time, so currentx stands still while paused.
				totalTime = totalTime + Time.deltaTime;
				// Example: after totalTime 2 s with move_multiplier 0.6, currentx = 2 * 50 * 0.6 =
				// 60.
				currentx = totalTime * 50 * move_multiplier;

				// This is for figure out the right threshold we'll use.
				System.Array.Copy (spectrum2, 0, lastSpectrum2, 0, spectrum2.Length);
				// The previous frame is copied out before the new spectrum is fetched; in the
				// reverse order, both arrays would hold the same data and the flux would always be
				// zero.
				audioSource1.GetSpectrumData (samples2, 0, FFTWindow.BlackmanHarris);
				// Only the lower 513 of the 1024 bins are kept, since the copy length is
				// spectrum2.Length.
				System.Array.Copy (samples2, 0, spectrum2, 0, spectrum2.Length);

				// this stores the differenece between two measurements
				float flux = 0;
				// The differences are summed with their sign, so bins that fall cancel bins that
				// rise; the flux is large only when the spectrum as a whole gains energy from one
				// frame to the next.
				for (int i = 0; i < spectrum2.Length; i++) {
					flux += (spectrum2 [i] - lastSpectrum2 [i]);
				}

				// this is used to not create twice in the same time by accident.
				bool objectCreated = false;
				// Scaling example: a flux of 0.002 gives 100, above the default threshold of 80; a
				// flux of 0.001 gives 50 and spawns nothing.
				if (flux * 1000 * 50 > threshold) {

					if (windmills == false) {
						if (objectCreated == false) {
							// Spacing check: with lastx 40 and obstacleDistance 10, nothing spawns
							// until currentx passes 50. On a spawn, lastx becomes currentx, so the
							// next spawn needs another full gap, and onsets closer together are
							// dropped.
							if (lastx + obstacleDistance < currentx) {
								if (lastx + obstacleDistance > currentx) {
									if (index == 3) {
										index -= 1;
									} else if (index == 0) {
										index += 1;
									} else {
										float randIndex = UnityEngine.Random.Range (0, 5);
										if (randIndex > 2) {
											index += 1;
										} else {
											index -= 1;
										}
									}
									objectCreated = true;
								} else {
									// Lane step: the edge lanes bounce, so lane 3 steps down and
									// lane 0 steps up. From lanes 1 and 2, Random.Range(0, 5) with
									// int arguments gives 0 to 4, so 3 or 4 move up (2 in 5) and
									// 0, 1 or 2 move down (3 in 5).
									if (index == 3) {
										index -= 1;
									} else if (index == 0) {
										index += 1;
									} else { 
										float randIndex = UnityEngine.Random.Range (0, 5);
										if (randIndex > 2) {
											index += 1;
										} else {
											index -= 1;
										}
									}
								}
								lastx = currentx;
								// Counts every spawn; with lives 50, the 50th, 100th and later
								// multiples set newLife for this same spawn.
								totalCoins += 1;

								if (totalCoins % lives == 0) {
									newLife = true;
								}
								// Layouts share one pattern per world: lane 0 puts the coin at y
								// -13, lane 1 at -3, lane 2 at 6 and lane 3 at 13, and the
								// obstacles go above or below that height. The numbered L pieces
								// placed above the coin are turned 180 degrees about x so they
								// stand upside down; those below keep identity rotation.
								if (world_type == 0) {
									if (enrichment == false) {
										// Ice, lane 0: the coin or rednote goes at -13, and one
										// L1_ICE stands upside down at 6.91 above it.
										if (index == 0) {
											lasty = -13;

											// The rednote replaces the coin for this one spawn,
											// and newLife is cleared, so one pickup is granted per
											// multiple of lives.
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												// Pool search: the first inactive coin is moved,
												// reset to identity rotation and activated, and
												// break stops after one. If every coin is active, no
												// coin is placed.
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 1) {
											// Lane 1: the coin at -3 sits between L2_ICE at -14.61
											// below and L3_ICE upside down at 11.2 above.
											lasty = -3;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, -14.61f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_ICE_Objects.Count; i++) {
												if (!L3_ICE_Objects [i].activeInHierarchy) {
													L3_ICE_Objects [i].transform.position = new Vector3 (currentx, 11.2f, 0);
													L3_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L3_ICE_Objects [i].SetActive (true);
													break;
												}
											}

										} else if (index == 2) {
											// Lane 2: the coin at 6 has L3_ICE below at -11.13 and
											// L2_ICE upside down at 14.67 above; these are the
											// same two pools as lane 1 with the heights swapped.
											lasty = 6;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
												
											for (int i = 0; i < L3_ICE_Objects.Count; i++) {
												if (!L3_ICE_Objects [i].activeInHierarchy) {
													L3_ICE_Objects [i].transform.position = new Vector3 (currentx, -11.13f, 0);
													L3_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L3_ICE_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, 14.67f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											// Lane 3: lasty is 16, but the coin and rednote go to
											// 13; a single upright L1_ICE stands below at -9.8.
											lasty = 16;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, -9.8f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}


										}
									} else {
										// The ice enrichment layout differs from the plain one
										// only in lane 2, where a Fish_Enemy at -11.22 replaces
										// the lower L3_ICE.
										if (index == 0) {
											lasty = -13;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 1) {
											lasty = -3;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, -14.61f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_ICE_Objects.Count; i++) {
												if (!L3_ICE_Objects [i].activeInHierarchy) {
													L3_ICE_Objects [i].transform.position = new Vector3 (currentx, 11.2f, 0);
													L3_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L3_ICE_Objects [i].SetActive (true);
													break;
												}
											}

										} else if (index == 2) {
											lasty = 6;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < Fish_Enemy_Objects.Count; i++) {
												if (!Fish_Enemy_Objects [i].activeInHierarchy) {
													Fish_Enemy_Objects [i].transform.position = new Vector3 (currentx, -11.22f, 0);
													Fish_Enemy_Objects [i].transform.rotation = Quaternion.identity;
													Fish_Enemy_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, 14.67f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, -9.8f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}


										}
									}
								} else if (world_type == 1) {
									// Forest, plain: lane 0 has L1_Forest upside down at 8.3; lane
									// 1 has L3_Forest at -15.39 and L2_Forest at 11.4; lane 2 has
									// L5_Forest at -12.3 and L4_Forest at 15.45; lane 3 has
									// L6_Forest at -6.8.
									if (enrichment == false) {
										if (index == 0) {
											lasty = -13;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L1_Forest_Objects.Count; i++) {
												if (!L1_Forest_Objects [i].activeInHierarchy) {
													L1_Forest_Objects [i].transform.position = new Vector3 (currentx, 8.3f, 0);
													L1_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L1_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L3_Forest_Objects.Count; i++) {
												if (!L3_Forest_Objects [i].activeInHierarchy) {
													L3_Forest_Objects [i].transform.position = new Vector3 (currentx, -15.39f, 0);
													L3_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L3_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Forest_Objects.Count; i++) {
												if (!L2_Forest_Objects [i].activeInHierarchy) {
													L2_Forest_Objects [i].transform.position = new Vector3 (currentx, 11.4f, 0);
													L2_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}


											for (int i = 0; i < L5_Forest_Objects.Count; i++) {
												if (!L5_Forest_Objects [i].activeInHierarchy) {
													L5_Forest_Objects [i].transform.position = new Vector3 (currentx, -12.3f, 0);
													L5_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L5_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Forest_Objects.Count; i++) {
												if (!L4_Forest_Objects [i].activeInHierarchy) {
													L4_Forest_Objects [i].transform.position = new Vector3 (currentx, 15.45f, 0);
													L4_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L4_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 3) {
											lasty = 16;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L6_Forest_Objects.Count; i++) {
												if (!L6_Forest_Objects [i].activeInHierarchy) {
													L6_Forest_Objects [i].transform.position = new Vector3 (currentx, -6.8f, 0);
													L6_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L6_Forest_Objects [i].SetActive (true);
													break;
												}
											}

										}
									} else {
										// Forest enrichment, lane 0: L2_Forest upside down at
										// 11.54, plus three bats in a zigzag between y -3.54 and
										// -1.2.
										if (index == 0) {
											lasty = -13;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L2_Forest_Objects.Count; i++) {
												if (!L2_Forest_Objects [i].activeInHierarchy) {
													L2_Forest_Objects [i].transform.position = new Vector3 (currentx, 11.54f, 0);
													L2_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Forest_Objects [i].SetActive (true);
													break;
												}
											}

											// Each of the three bat loops starts from the
											// beginning of the pool, but after the first activates
											// a bat the next search passes over it, so three
											// different bats go to x-1, x+1 and x-1. With fewer
											// than three free bats, the later ones are skipped.
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, -3.54f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx + 1, -2.3f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, -1.2f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}

										} else if (index == 1) {
											// Lane 1 matches the plain forest layout.
											lasty = -3;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L3_Forest_Objects.Count; i++) {
												if (!L3_Forest_Objects [i].activeInHierarchy) {
													L3_Forest_Objects [i].transform.position = new Vector3 (currentx, -15.39f, 0);
													L3_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L3_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Forest_Objects.Count; i++) {
												if (!L2_Forest_Objects [i].activeInHierarchy) {
													L2_Forest_Objects [i].transform.position = new Vector3 (currentx, 11.4f, 0);
													L2_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											// Lane 2: a Wolf at -11.4 takes the place of the lower
											// L5_Forest, and L4_Forest stays above.
											lasty = 6;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < Wolf_Objects.Count; i++) {
												if (!Wolf_Objects [i].activeInHierarchy) {
													Wolf_Objects [i].transform.position = new Vector3 (currentx, -11.4f, 0);
													Wolf_Objects [i].transform.rotation = Quaternion.identity;
													Wolf_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Forest_Objects.Count; i++) {
												if (!L4_Forest_Objects [i].activeInHierarchy) {
													L4_Forest_Objects [i].transform.position = new Vector3 (currentx, 15.45f, 0);
													L4_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L4_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 3) {
											// Lane 3: L5_Forest at -12.3 below and three bats
											// between -1.84 and 3.5, instead of the plain layout's
											// single L6_Forest.
											lasty = 16;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}


											for (int i = 0; i < L5_Forest_Objects.Count; i++) {
												if (!L5_Forest_Objects [i].activeInHierarchy) {
													L5_Forest_Objects [i].transform.position = new Vector3 (currentx, -12.3f, 0);
													L5_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L5_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, 1.98f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx + 1, -1.84f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, 3.5f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
										}
									}
								} else if (world_type == 2) {
									// Desert, plain: lane 0 has L5_Desert upside down at 6.91;
									// lane 1 has L3_Desert at -15 and L2_Desert at 11.21; lane 2
									// has L1_Desert at -11.1 and L4_Desert at 15.5; lane 3 has
									// L6_Desert at -6.7.
									if (enrichment == false) {
										if (index == 0) {
											lasty = -13;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L5_Desert_Objects.Count; i++) {
												if (!L5_Desert_Objects [i].activeInHierarchy) {
													L5_Desert_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L5_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Desert_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L3_Desert_Objects.Count; i++) {
												if (!L3_Desert_Objects [i].activeInHierarchy) {
													L3_Desert_Objects [i].transform.position = new Vector3 (currentx, -15, 0);
													L3_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L3_Desert_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Desert_Objects.Count; i++) {
												if (!L2_Desert_Objects [i].activeInHierarchy) {
													L2_Desert_Objects [i].transform.position = new Vector3 (currentx, 11.21f, 0);
													L2_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Desert_Objects [i].SetActive (true);
													break;
												}
											}

										} else if (index == 2) {
											lasty = 6;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L1_Desert_Objects.Count; i++) {
												if (!L1_Desert_Objects [i].activeInHierarchy) {
													L1_Desert_Objects [i].transform.position = new Vector3 (currentx, -11.1f, 0);
													; 
													L1_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L1_Desert_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Desert_Objects.Count; i++) {
												if (!L4_Desert_Objects [i].activeInHierarchy) {
													L4_Desert_Objects [i].transform.position = new Vector3 (currentx, 15.5f, 0);
													L4_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0); 
													L4_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L6_Desert_Objects.Count; i++) {
												if (!L6_Desert_Objects [i].activeInHierarchy) {
													L6_Desert_Objects [i].transform.position = new Vector3 (currentx, -6.7f, 0);
													L6_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L6_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										}
									} else {
										// Desert enrichment: lanes 0 and 3 match the plain layout.
										// Lane 1 puts a Scorpio at -14.9 below instead of
										// L3_Desert, and lane 2 puts a flipped Scorpio at 16.1
										// above instead of L4_Desert.
										if (index == 0) {
											lasty = -13;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L5_Desert_Objects.Count; i++) {
												if (!L5_Desert_Objects [i].activeInHierarchy) {
													L5_Desert_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L5_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 1) {
											lasty = -3;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											// Scorpio clones are used upright below the coin in
											// lane 1 and flipped above it in lane 2, so this one
											// pool serves both lanes.
											for (int i = 0; i < Scorpio_Objects.Count; i++) {
												if (!Scorpio_Objects [i].activeInHierarchy) {
													Scorpio_Objects [i].transform.position = new Vector3 (currentx, -14.9f, 0);
													Scorpio_Objects [i].transform.rotation = Quaternion.identity;
													Scorpio_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Desert_Objects.Count; i++) {
												if (!L2_Desert_Objects [i].activeInHierarchy) {
													L2_Desert_Objects [i].transform.position = new Vector3 (currentx, 11.21f, 0);
													L2_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 2) {
											lasty = 6;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L1_Desert_Objects.Count; i++) {
												if (!L1_Desert_Objects [i].activeInHierarchy) {
													L1_Desert_Objects [i].transform.position = new Vector3 (currentx, -11.1f, 0);
													L1_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L1_Desert_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Scorpio_Objects.Count; i++) {
												if (!Scorpio_Objects [i].activeInHierarchy) {
													Scorpio_Objects [i].transform.position = new Vector3 (currentx, 16.1f, 0);
													Scorpio_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													Scorpio_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}


											for (int i = 0; i < L6_Desert_Objects.Count; i++) {
												if (!L6_Desert_Objects [i].activeInHierarchy) {
													L6_Desert_Objects [i].transform.position = new Vector3 (currentx, -6.7f, 0);
													L6_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L6_Desert_Objects [i].SetActive (true);
													break;
												}
											}

										}
									}
								} else if (world_type == 3) {
									// Jungle, plain: lane 0 has L6_Jungle upside down at 7.56;
									// lane 1 has L3_Jungle at -17.1 and L5_Jungle at 14.54; lane 2
									// has L1_Jungle at -12.2 and L4_Jungle at 17.32; lane 3 has
									// L6_Jungle upright at -7, so the L6 pool serves both lane 0
									// and lane 3.
									if (enrichment == false) {
										if (index == 0) {
											lasty = -13;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L6_Jungle_Objects.Count; i++) {
												if (!L6_Jungle_Objects [i].activeInHierarchy) {
													L6_Jungle_Objects [i].transform.position = new Vector3 (currentx, 7.56f, 0);
													L6_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L6_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}

											for (int i = 0; i < L3_Jungle_Objects.Count; i++) {
												if (!L3_Jungle_Objects [i].activeInHierarchy) {
													L3_Jungle_Objects [i].transform.position = new Vector3 (currentx, -17.1f, 0);
													L3_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L3_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L5_Jungle_Objects.Count; i++) {
												if (!L5_Jungle_Objects [i].activeInHierarchy) {
													L5_Jungle_Objects [i].transform.position = new Vector3 (currentx, 14.54f, 0);
													L5_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}



											for (int i = 0; i < L1_Jungle_Objects.Count; i++) {
												if (!L1_Jungle_Objects [i].activeInHierarchy) {
													L1_Jungle_Objects [i].transform.position = new Vector3 (currentx, -12.2f, 0);
													L1_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L1_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Jungle_Objects.Count; i++) {
												if (!L4_Jungle_Objects [i].activeInHierarchy) {
													L4_Jungle_Objects [i].transform.position = new Vector3 (currentx, 17.32f, 0);
													L4_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L4_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 3) {
											lasty = 16;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}



											for (int i = 0; i < L6_Jungle_Objects.Count; i++) {
												if (!L6_Jungle_Objects [i].activeInHierarchy) {
													L6_Jungle_Objects [i].transform.position = new Vector3 (currentx, -7, 0);
													L6_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L6_Jungle_Objects [i].SetActive (true);
													break;
												}
											}

										}
									} else {
										// Jungle enrichment: lane 0 has a Spider at 8.3 with
										// identity rotation instead of the flipped L6_Jungle; lane
										// 1 matches the plain layout; lane 2 has a Plant at -12.3
										// instead of L1_Jungle; lane 3 has a Snake at -9.759
										// instead of L6_Jungle.
										if (index == 0) {
											lasty = -13;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < Spider_Objects.Count; i++) {
												if (!Spider_Objects [i].activeInHierarchy) {
													Spider_Objects [i].transform.position = new Vector3 (currentx, 8.3f, 0);
													Spider_Objects [i].transform.rotation = Quaternion.identity;
													Spider_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 1) {
											lasty = -3;

											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, -3, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < L3_Jungle_Objects.Count; i++) {
												if (!L3_Jungle_Objects [i].activeInHierarchy) {
													L3_Jungle_Objects [i].transform.position = new Vector3 (currentx, -17.1f, 0);
													L3_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L3_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L5_Jungle_Objects.Count; i++) {
												if (!L5_Jungle_Objects [i].activeInHierarchy) {
													L5_Jungle_Objects [i].transform.position = new Vector3 (currentx, 14.54f, 0);
													L5_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Jungle_Objects [i].SetActive (true);
													break;
												}
											}

										} else if (index == 2) {
											lasty = 6;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 6, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < Plant_Objects.Count; i++) {
												if (!Plant_Objects [i].activeInHierarchy) {
													Plant_Objects [i].transform.position = new Vector3 (currentx, -12.3f, 0);
													Plant_Objects [i].transform.rotation = Quaternion.identity;
													Plant_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Jungle_Objects.Count; i++) {
												if (!L4_Jungle_Objects [i].activeInHierarchy) {
													L4_Jungle_Objects [i].transform.position = new Vector3 (currentx, 17.32f, 0);
													L4_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L4_Jungle_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;
											if (newLife) {
												newLife = false;
												Instantiate (rednote, new Vector3 (currentx, 13, 0), Quaternion.identity);
											} else {
												for (int i = 0; i < Coins_Objects.Count; i++) {
													if (!Coins_Objects [i].activeInHierarchy) {
														Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
														Coins_Objects [i].transform.rotation = Quaternion.identity;
														Coins_Objects [i].SetActive (true);
														break;
													}
												}
											}
											for (int i = 0; i < Snake_Objects.Count; i++) {
												if (!Snake_Objects [i].activeInHierarchy) {
													Snake_Objects [i].transform.position = new Vector3 (currentx, -9.759f, 0);
													Snake_Objects [i].transform.rotation = Quaternion.identity;
													Snake_Objects [i].SetActive (true);
													break;
												}
											}
										}
									}
								}
							}
						}

					} else { // WIND MILLS ARE TRUE

						// Windmill mode draws one random int from 0 to 4 on every onset, before
						// the spacing check, and uses it only when the lane is 1 or 2.
						int randVal = UnityEngine.Random.Range (0, 5);
						// Marks a jump across the middle lanes; the branch for the landing lane
						// then places a windmill.
						bool turnaround = false;
						if (objectCreated == false) {
							if (lastx + obstacleDistance < currentx) {
								if (lastx + obstacleDistance > currentx) {
									if (index == 3) {
										index -= 1;
									} else if (index == 0) {
										index += 1;
									} else if (index == 1) {
										if (randVal > 1) {
											if (randVal > 3) { 
												index += 1;
											} else {
												index -= 1;
											}
										} else {
											index = 3;
											turnaround = true;
										}
									} else if (index == 2) {
										if (randVal > 1) {
											if (randVal > 3) { 
												index += 1;
											} else {
												index -= 1;
											}
										} else {
											index = 0;
											turnaround = true;
										}
									}
									objectCreated = true;
								} else {
									// Lane step in this mode: lane 3 steps down and lane 0 up.
									// From lane 1, randVal 4 (1 in 5) moves up to 2, 2 or 3 (2 in
									// 5) move down to 0, and 0 or 1 (2 in 5) jump to lane 3 with
									// turnaround set. Lane 2 mirrors this: 4 moves up to 3, 2 or 3
									// move down to 1, and 0 or 1 jump to lane 0.
									if (index == 3) {
										index -= 1;
									} else if (index == 0) {
										index += 1;
									} else if (index == 1) {
										if (randVal > 1) {
											if (randVal > 3) { 
												index += 1;
											} else {
												index -= 1;
											}
										} else {
											index = 3;
											turnaround = true;
										}
									} else if (index == 2) {
										if (randVal > 1) {
											if (randVal > 3) { 
												index += 1;
											} else {
												index -= 1;
											}
										} else {
											index = 0;
											turnaround = true;
										}
									}
								}
								lastx = currentx;
								// Counted as in the other mode, but newLife is neither set nor
								// used here, so this mode places only pooled coins and never a
								// rednote.
								totalCoins += 1;
								// The obstacle layouts in this mode repeat the non-windmill ones
								// per world and lane and add a windmill on a turnaround, so a
								// change to a layout must be made in both copies. A few heights
								// differ, as noted per world below.
								if (world_type == 0) {
									if (enrichment == false) {
										if (index == 0) {
											lasty = -13;
											// turnaround reaches this lane only by a jump down
											// from lane 2: a reverse windmill, flipped, at y 19, 6
											// units behind the coin.
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, -14.61f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_ICE_Objects.Count; i++) {
												if (!L3_ICE_Objects [i].activeInHierarchy) {
													L3_ICE_Objects [i].transform.position = new Vector3 (currentx, 11.2f, 0);
													L3_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L3_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_ICE_Objects.Count; i++) {
												if (!L3_ICE_Objects [i].activeInHierarchy) {
													L3_ICE_Objects [i].transform.position = new Vector3 (currentx, -11.13f, 0);
													L3_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L3_ICE_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, 14.67f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 3) {
											lasty = 16;
											// turnaround reaches this lane only by a jump up from
											// lane 1: an upright windmill at y -19, 6 units behind
											// the coin.
											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, -9.8f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										}
									} else {
										// Ice enrichment with windmills follows the earlier
										// enrichment layout, with the Fish_Enemy in lane 2.
										if (index == 0) {
											lasty = -13;
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;
											Instantiate (cube2, new Vector3 (currentx, -3, 0), Quaternion.identity);
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, -14.61f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_ICE_Objects.Count; i++) {
												if (!L3_ICE_Objects [i].activeInHierarchy) {
													L3_ICE_Objects [i].transform.position = new Vector3 (currentx, 11.2f, 0);
													L3_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L3_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Fish_Enemy_Objects.Count; i++) {
												if (!Fish_Enemy_Objects [i].activeInHierarchy) {
													Fish_Enemy_Objects [i].transform.position = new Vector3 (currentx, -11.22f, 0);
													Fish_Enemy_Objects [i].transform.rotation = Quaternion.identity;
													Fish_Enemy_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_ICE_Objects.Count; i++) {
												if (!L2_ICE_Objects [i].activeInHierarchy) {
													L2_ICE_Objects [i].transform.position = new Vector3 (currentx, 14.67f, 0);
													L2_ICE_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 3) {
											lasty = 16;
											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L1_ICE_Objects.Count; i++) {
												if (!L1_ICE_Objects [i].activeInHierarchy) {
													L1_ICE_Objects [i].transform.position = new Vector3 (currentx, -9.8f, 0);
													L1_ICE_Objects [i].transform.rotation = Quaternion.identity;
													L1_ICE_Objects [i].SetActive (true);
													break;
												}
											}
										}
									}
								} else if (world_type == 1) {
									// Forest with windmills, plain: as before, except L1_Forest
									// sits at 8.871 and L6_Forest at -6.2.
									if (enrichment == false) {
										if (index == 0) {
											lasty = -13;
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L1_Forest_Objects.Count; i++) {
												if (!L1_Forest_Objects [i].activeInHierarchy) {
													L1_Forest_Objects [i].transform.position = new Vector3 (currentx, 8.871f, 0);
													L1_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L1_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_Forest_Objects.Count; i++) {
												if (!L3_Forest_Objects [i].activeInHierarchy) {
													L3_Forest_Objects [i].transform.position = new Vector3 (currentx, -15.39f, 0);
													L3_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L3_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Forest_Objects.Count; i++) {
												if (!L2_Forest_Objects [i].activeInHierarchy) {
													L2_Forest_Objects [i].transform.position = new Vector3 (currentx, 11.4f, 0);
													L2_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L5_Forest_Objects.Count; i++) {
												if (!L5_Forest_Objects [i].activeInHierarchy) {
													L5_Forest_Objects [i].transform.position = new Vector3 (currentx, -12.3f, 0);
													L5_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L5_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Forest_Objects.Count; i++) {
												if (!L4_Forest_Objects [i].activeInHierarchy) {
													L4_Forest_Objects [i].transform.position = new Vector3 (currentx, 15.45f, 0);
													L4_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L4_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 3) {
											lasty = 16;
											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L6_Forest_Objects.Count; i++) {
												if (!L6_Forest_Objects [i].activeInHierarchy) {
													L6_Forest_Objects [i].transform.position = new Vector3 (currentx, -6.2f, 0);
													L6_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L6_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										}
									} else {
										// Forest enrichment with windmills: as the earlier
										// enrichment layout, except that the lane 2 Wolf sits at
										// -12.3.
										if (index == 0) {
											lasty = -13;
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Forest_Objects.Count; i++) {
												if (!L2_Forest_Objects [i].activeInHierarchy) {
													L2_Forest_Objects [i].transform.position = new Vector3 (currentx, 11.54f, 0);
													L2_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Forest_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, -3.54f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx + 1, -2.3f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, -1.2f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}

										} else if (index == 1) {
											lasty = -3;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_Forest_Objects.Count; i++) {
												if (!L3_Forest_Objects [i].activeInHierarchy) {
													L3_Forest_Objects [i].transform.position = new Vector3 (currentx, -15.39f, 0);
													L3_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L3_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Forest_Objects.Count; i++) {
												if (!L2_Forest_Objects [i].activeInHierarchy) {
													L2_Forest_Objects [i].transform.position = new Vector3 (currentx, 11.4f, 0);
													L2_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < Wolf_Objects.Count; i++) {
												if (!Wolf_Objects [i].activeInHierarchy) {
													Wolf_Objects [i].transform.position = new Vector3 (currentx, -12.3f, 0);
													Wolf_Objects [i].transform.rotation = Quaternion.identity;
													Wolf_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Forest_Objects.Count; i++) {
												if (!L4_Forest_Objects [i].activeInHierarchy) {
													L4_Forest_Objects [i].transform.position = new Vector3 (currentx, 15.45f, 0);
													L4_Forest_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L4_Forest_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 3) {
											lasty = 16;
											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L5_Forest_Objects.Count; i++) {
												if (!L5_Forest_Objects [i].activeInHierarchy) {
													L5_Forest_Objects [i].transform.position = new Vector3 (currentx, -12.3f, 0);
													L5_Forest_Objects [i].transform.rotation = Quaternion.identity;
													L5_Forest_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, 1.98f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx + 1, -1.84f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Bat_Objects.Count; i++) {
												if (!Bat_Objects [i].activeInHierarchy) {
													Bat_Objects [i].transform.position = new Vector3 (currentx - 1, 3.5f, 0);
													Bat_Objects [i].transform.rotation = Quaternion.identity;
													Bat_Objects [i].SetActive (true);
													break;
												}
											}
										}
									}
								} else if (world_type == 2) {
									// Desert with windmills, plain: the same heights as the
									// earlier plain desert layout.
									if (enrichment == false) {
										if (index == 0) {
											lasty = -13;
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L5_Desert_Objects.Count; i++) {
												if (!L5_Desert_Objects [i].activeInHierarchy) {
													L5_Desert_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L5_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Desert_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_Desert_Objects.Count; i++) {
												if (!L3_Desert_Objects [i].activeInHierarchy) {
													L3_Desert_Objects [i].transform.position = new Vector3 (currentx, -15, 0);
													L3_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L3_Desert_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Desert_Objects.Count; i++) {
												if (!L2_Desert_Objects [i].activeInHierarchy) {
													L2_Desert_Objects [i].transform.position = new Vector3 (currentx, 11.21f, 0);
													L2_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Desert_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L1_Desert_Objects.Count; i++) {
												if (!L1_Desert_Objects [i].activeInHierarchy) {
													L1_Desert_Objects [i].transform.position = new Vector3 (currentx, -11.1f, 0);
													; 
													L1_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L1_Desert_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Desert_Objects.Count; i++) {
												if (!L4_Desert_Objects [i].activeInHierarchy) {
													L4_Desert_Objects [i].transform.position = new Vector3 (currentx, 15.5f, 0);
													L4_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0); 
													L4_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;
											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L6_Desert_Objects.Count; i++) {
												if (!L6_Desert_Objects [i].activeInHierarchy) {
													L6_Desert_Objects [i].transform.position = new Vector3 (currentx, -6.7f, 0);
													L6_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L6_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										}
									} else {
										// Desert enrichment with windmills: the lane 1 Scorpio
										// sits at -11.9 and the flipped lane 2 Scorpio at 12.09,
										// both nearer the middle than the -14.9 and 16.1 used
										// without windmills.
										if (index == 0) {
											lasty = -13;
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L5_Desert_Objects.Count; i++) {
												if (!L5_Desert_Objects [i].activeInHierarchy) {
													L5_Desert_Objects [i].transform.position = new Vector3 (currentx, 6.91f, 0);
													L5_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 1) {
											lasty = -3;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Scorpio_Objects.Count; i++) {
												if (!Scorpio_Objects [i].activeInHierarchy) {
													Scorpio_Objects [i].transform.position = new Vector3 (currentx, -11.9f, 0);
													Scorpio_Objects [i].transform.rotation = Quaternion.identity;
													Scorpio_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L2_Desert_Objects.Count; i++) {
												if (!L2_Desert_Objects [i].activeInHierarchy) {
													L2_Desert_Objects [i].transform.position = new Vector3 (currentx, 11.21f, 0);
													L2_Desert_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L2_Desert_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L1_Desert_Objects.Count; i++) {
												if (!L1_Desert_Objects [i].activeInHierarchy) {
													L1_Desert_Objects [i].transform.position = new Vector3 (currentx, -11.1f, 0);
													L1_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L1_Desert_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Scorpio_Objects.Count; i++) {
												if (!Scorpio_Objects [i].activeInHierarchy) {
													Scorpio_Objects [i].transform.position = new Vector3 (currentx, 12.09f, 0);
													Scorpio_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													Scorpio_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;
											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}


											for (int i = 0; i < L6_Desert_Objects.Count; i++) {
												if (!L6_Desert_Objects [i].activeInHierarchy) {
													L6_Desert_Objects [i].transform.position = new Vector3 (currentx, -6.7f, 0);
													L6_Desert_Objects [i].transform.rotation = Quaternion.identity;
													L6_Desert_Objects [i].SetActive (true);
													break;
												}
											}

										}
									}
								} else if (world_type == 3) {
									// Jungle with windmills, plain: the same heights as the
									// earlier plain jungle layout.
									if (enrichment == false) {
										if (index == 0) {
											lasty = -13;
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L6_Jungle_Objects.Count; i++) {
												if (!L6_Jungle_Objects [i].activeInHierarchy) {
													L6_Jungle_Objects [i].transform.position = new Vector3 (currentx, 7.56f, 0);
													L6_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L6_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 1) {
											lasty = -3;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L3_Jungle_Objects.Count; i++) {
												if (!L3_Jungle_Objects [i].activeInHierarchy) {
													L3_Jungle_Objects [i].transform.position = new Vector3 (currentx, -17.1f, 0);
													L3_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L3_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L5_Jungle_Objects.Count; i++) {
												if (!L5_Jungle_Objects [i].activeInHierarchy) {
													L5_Jungle_Objects [i].transform.position = new Vector3 (currentx, 14.54f, 0);
													L5_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}


											for (int i = 0; i < L1_Jungle_Objects.Count; i++) {
												if (!L1_Jungle_Objects [i].activeInHierarchy) {
													L1_Jungle_Objects [i].transform.position = new Vector3 (currentx, -12.2f, 0);
													; 
													L1_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L1_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Jungle_Objects.Count; i++) {
												if (!L4_Jungle_Objects [i].activeInHierarchy) {
													L4_Jungle_Objects [i].transform.position = new Vector3 (currentx, 17.32f, 0);
													L4_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0); 
													L4_Jungle_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;
											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L6_Jungle_Objects.Count; i++) {
												if (!L6_Jungle_Objects [i].activeInHierarchy) {
													L6_Jungle_Objects [i].transform.position = new Vector3 (currentx, -7, 0);
													L6_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L6_Jungle_Objects [i].SetActive (true);
													break;
												}
											}

										}
									} else {
										// Jungle enrichment with windmills: lane 1 uses L3_Jungle
										// at -15.1 and L5_Jungle at 12.04, and lane 2 uses
										// L4_Jungle at 15.32, each 2 or 2.5 units nearer the
										// middle than without windmills.
										if (index == 0) {
											lasty = -13;
											if (turnaround) {
												Instantiate (reverse_windmill_prefab, new Vector3 (currentx - 6, 19f, 0), Quaternion.Euler (180, 0, 0));
											}
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Spider_Objects.Count; i++) {
												if (!Spider_Objects [i].activeInHierarchy) {
													Spider_Objects [i].transform.position = new Vector3 (currentx, 8.3f, 0);
													Spider_Objects [i].transform.rotation = Quaternion.identity;
													Spider_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 1) {
											lasty = -3;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, -3f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}

											for (int i = 0; i < L3_Jungle_Objects.Count; i++) {
												if (!L3_Jungle_Objects [i].activeInHierarchy) {
													L3_Jungle_Objects [i].transform.position = new Vector3 (currentx, -15.1f, 0);
													L3_Jungle_Objects [i].transform.rotation = Quaternion.identity;
													L3_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L5_Jungle_Objects.Count; i++) {
												if (!L5_Jungle_Objects [i].activeInHierarchy) {
													L5_Jungle_Objects [i].transform.position = new Vector3 (currentx, 12.04f, 0);
													L5_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L5_Jungle_Objects [i].SetActive (true);
													break;
												}
											}
										} else if (index == 2) {
											lasty = 6;
											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 6f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}


											for (int i = 0; i < Plant_Objects.Count; i++) {
												if (!Plant_Objects [i].activeInHierarchy) {
													Plant_Objects [i].transform.position = new Vector3 (currentx, -12.3f, 0);
													Plant_Objects [i].transform.rotation = Quaternion.identity;
													Plant_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < L4_Jungle_Objects.Count; i++) {
												if (!L4_Jungle_Objects [i].activeInHierarchy) {
													L4_Jungle_Objects [i].transform.position = new Vector3 (currentx, 15.32f, 0);
													L4_Jungle_Objects [i].transform.rotation = Quaternion.Euler (180, 0, 0);
													L4_Jungle_Objects [i].SetActive (true);
													break;
												}
											}


										} else if (index == 3) {
											lasty = 16;

											if (turnaround) {
												Instantiate (windmill_prefab, new Vector3 (currentx - 6, -19f, 0), Quaternion.identity);
											}

											for (int i = 0; i < Coins_Objects.Count; i++) {
												if (!Coins_Objects [i].activeInHierarchy) {
													Coins_Objects [i].transform.position = new Vector3 (currentx, 13f, 0);
													Coins_Objects [i].transform.rotation = Quaternion.identity;
													Coins_Objects [i].SetActive (true);
													break;
												}
											}
											for (int i = 0; i < Snake_Objects.Count; i++) {
												if (!Snake_Objects [i].activeInHierarchy) {
													Snake_Objects [i].transform.position = new Vector3 (currentx, -9.759f, 0);
													Snake_Objects [i].transform.rotation = Quaternion.identity;
													Snake_Objects [i].SetActive (true);
													break;
												}
											}
										}
									}
								}
							}
						}
					}
				}//end of flux
			} //end of gameover
		}
    } // end of Update

	/// <summary>
	/// Opens the Android file browser: it fetches the current activity through UnityPlayer and
	/// passes it to the static OpenFileBrowser method of the FileBrowser Java class.
	/// AndroidJavaClass and AndroidJavaObject reach Java classes only in an Android build.
	/// </summary>
	public void startAndroidPlugin()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject fileBrowser = new AndroidJavaObject("com.smarts.getfilepath.FileBrowser");
		fileBrowser.CallStatic("OpenFileBrowser", currentActivity);		
	}

	public void getAudioPath(string audioPath){
		LoadingText.enabled = true;
		countDownText.text = "PLEASE WAIT...";
		www = new WWW ("file://" + audioPath);
		audioName = Path.GetFileNameWithoutExtension (audioPath);
		chosenSong = true;
	}

	/// <summary>
	/// Only opens the file browser; nothing else in the level changes until a path is handed to
	/// getAudioPath.
	/// </summary>
	public void onOpenMediaPickerButtonPressed()
    {
		startAndroidPlugin ();
    }

	public void onStartPlayerButtonPressed(){
	}

	/// <summary>
	/// Restart: clears the static flags, stops both sources and reloads the current scene, where
	/// Start builds everything again. Clearing startedLevel before stopping audioSource2 keeps the
	/// stopped source from being taken as a win.
	/// </summary>
	public void onStopPlayerButtonPressed(){
		startedReadingSong = false;
		startedLevel = false;
		Time.timeScale = 1;
		if (audioSource1.isPlaying) {
			audioSource1.Stop ();
		}
		if (audioSource2.isPlaying) {
			audioSource2.Stop ();
		}
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Next level: scenes below 24 go to the next index after a 3-second loading screen, scene 24
	/// goes to scene 29, and higher scenes only stop the sources. timeScale is reset first because
	/// LoadNewLevel waits in scaled time.
	/// </summary>
	public void nextLevelPlayerButtonPressed(){
		startedReadingSong = false;
		startedLevel = false;
		Time.timeScale = 1;
		if (audioSource1.isPlaying) {
			audioSource1.Stop ();
		}
		if (audioSource2.isPlaying) {
			audioSource2.Stop ();
		}

		if (Application.loadedLevel < 24) {
			StartCoroutine(LoadNewLevel(Application.loadedLevel + 1)); // load the next level
			loadingObject[world_type].SetActive(true);
			loadingScreenText.gameObject.SetActive(true);
		}else if (Application.loadedLevel == 24) {
			Debug.LogError ("I passed last level!!!!");
			// Scene 29 is loaded directly, without the loading screen and delay used for the other
			// levels.
			SceneManager.LoadScene (29);
		}
	}

	/// <summary>
	/// Waits 3 scaled seconds so the loading screen shows, then loads newLevel asynchronously and
	/// yields each frame until the load is done.
	/// </summary>
	private IEnumerator LoadNewLevel(int newLevel){
		yield return new WaitForSeconds(3);

		AsyncOperation async_op_newLevel = Application.LoadLevelAsync(newLevel);
		while (!async_op_newLevel.isDone)
		{
			yield return null;
		}
	}


	/// <summary>
	/// Second 2 of the countdown: turns on spectrum reading together with the start of the sampled
	/// source, so the flux is computed from the beginning of the song.
	/// </summary>
	public IEnumerator Wait1(){
		yield return new WaitForSeconds(2);
		startedReadingSong = true;
		audioSource1.Play ();
	} 

	/// <summary>
	/// Second 5: starts Wait3, which sets startedLevel after startDelay, and schedules
	/// audioSource2, the source whose end the win check waits for.
	/// </summary>
	public IEnumerator Wait2(){
		yield return new WaitForSeconds(5);
		StartCoroutine (Wait3 ());
		audioSource2.PlayScheduled (3);
	} 

	/// <summary>
	/// Recursive countdown: each call waits, shows countDown and starts the next call with a
	/// 1-second delay. From 3, it shows 3, 2 and 1, then GO at 0 while moving to -1; the call that
	/// sees -1 clears and hides the text and starts no further call. A value below 0 at the start
	/// goes straight to hiding.
	/// </summary>
	public IEnumerator CountDownRoutine(float delay){
		yield return new WaitForSeconds (delay);

		if (countDown > 0) {
			countDownText.text = countDown.ToString();
			countDown -= 1;
			StartCoroutine (CountDownRoutine (1));
		} else if (countDown == 0) {
			countDownText.text = "GO";
			countDown -= 1;
			StartCoroutine (CountDownRoutine (1));
		} else {
			countDownText.text = string.Empty;
			countDownText.enabled = false;

		}
	}

	// this time we'll use for setting ups the walls and the music's start to sync 
	public IEnumerator Wait3(){
		// Marks the level as started, which arms the win check, and saves the raised try count at
		// once, so a level left or lost after this point still counts as a try.
		yield return new WaitForSeconds(startDelay);
		startedLevel = true;
		//for the number of tries
		number_of_tries += 1;
		PlayerPrefs.SetInt("LEVEL_" + Application.loadedLevel.ToString(), number_of_tries);
		number_of_tries_Text.enabled = false;
	}


	/// <summary>
	/// Only starts the purchase of the skip_level item through Soomla's StoreInventory; nothing
	/// here skips the level itself.
	/// </summary>
	public void UnlockSkipLevel(){
		Soomla.Store.StoreInventory.BuyItem ("skip_level");
	}



}
}
