/*
 * Drives a side-scrolling hero whose x grows with elapsed time once the song manager's
 * startedLevel flag is set, switching between two modes on fixed time windows. In the first mode a
 * tracked y is stepped by keys or MoveUp/MoveDown and written straight to the transform. In the
 * second mode the transform keeps its physics y, and presses set flags that FixedUpdate turns into
 * vertical forces on the Rigidbody2D. Bonus triggers count and hide coins. Rock triggers end the
 * game by freezing time, showing the game-over panel and stopping both audio sources.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class HeroController2Buttons : MonoBehaviour
{
	[HideInInspector] public bool jump;
	private Rigidbody2D rb2d;

	bool started;
	int timer = 0;
	int jumptimer = 0;

	private bool jumpOnAir;
	private bool diveOnAir;

	public float jumpForce = 10f;
	public float jumpForceOnAir = 10f;
	public float diveForceOnAir = 10f;

	public float forwardMovementSpeed = 10f;
	public float moveSpeedY = 5;

	private bool grounded;
	private int bonus = 0;

	private int coins;

	public UnityEngine.UI.Text textCoins;
	public UnityEngine.UI.Text textHits;
	public GameObject gameOver;
	public UnityEngine.UI.Text gameOverText;

	private Vector3 moveDirection;
	private float x = 0.0f;
	private float y = 0.0f;
	private float lasty = 0.0f;

	float screenWidthInPoints;

	bool up = false;
	bool down = false;
	Button upButton;
	Button downButton;


	float totalTime;

	public static bool gameover = false;

	public static bool pause = false;

	public static string AndroidAdUnitId = "YOUR_AD_UNIT_ID";

	public bool two_buttons_down = false;

	private Animator animator;

	private bool second_gameplay_on = false;

	public int coinsCollected = 0;

	private int hits = 0;

	public AudioSource audioSource1;
	public AudioSource audioSource2;

	void Start(){
		second_gameplay_on = false;

		float height = Camera.main.orthographicSize;
		screenWidthInPoints = height * Camera.main.aspect;
		rb2d = GetComponent<Rigidbody2D>();
		animator = GetComponent<Animator> ();
		coinsCollected = 0;
		HeroController2Buttons.gameover = false;
		HeroController2Buttons.pause = false;
		gameOver.SetActive (false);
	}

	void Update ()
	{
		// The shared static is re-read every frame, so time and x advance only while it is true.
		started = Prime31.ChooseSongManager2.startedLevel;
		Debug.Log (Time.deltaTime);
		if (started) 
		{
			totalTime += Time.deltaTime;
			// x is 30 units per second of level time, e.g. at totalTime 10 x is 50 * 10 * 0.6 =
			// 300.
			x = 50 * totalTime*0.6f ;

			// The first mode runs during 0–20, 40–60, 80–100, 120–140 and 160–180 seconds. Any
			// other time, including the exact boundaries and everything after 180, is the second
			// mode. For example, totalTime 30 gives the second mode.
			if (totalTime<20 || (totalTime>40 && totalTime<60) || (totalTime>80 && totalTime<100) || (totalTime>120 && totalTime<140) || (totalTime>160 && totalTime<180)){
				second_gameplay_on = false;
			} 
			else {
				second_gameplay_on = true;
			}

		}
		if (second_gameplay_on) {
			// In the second mode y is left to the Rigidbody2D so applied forces can move it.
			transform.position = new Vector3 (x, transform.position.y, 0f);
		} else {
			transform.position = new Vector3 (x, y, 0f);
		}

		if (Input.GetKeyDown (KeyCode.LeftControl) && !second_gameplay_on) {
			two_buttons_down = true;
		}

		if (Input.GetKeyDown (KeyCode.LeftAlt)) {
			if (!second_gameplay_on) {
				// The keys allow steps up to ±15, while MoveUp/MoveDown stop at ±14.
				if (y > -15f) {
				
					var pos = transform.position;
					Vector3 target = new Vector3 (x, y - 5, 0);
					moveDirection = target - pos;
					moveDirection.z = 0;
					moveDirection.Normalize ();

					// When the transform already sits at (x, y), the direction is (0, -1), so y
					// drops by moveSpeedY, e.g. 5 units with the default.
					y = moveDirection.y * moveSpeedY + pos.y;
				}
			} else {
				diveOnAir = true;
			}
		}

		if (Input.GetKeyDown (KeyCode.RightAlt)) {
			if (!second_gameplay_on) {
				if (y < 15f) {
					var pos = transform.position;
					Vector3 target = new Vector3 (x, y + 5, 0);
					moveDirection = target - pos;
					moveDirection.z = 0;
					moveDirection.Normalize ();

					// Mirrors the down step: from (x, y) the direction is (0, 1), so y rises by
					// moveSpeedY.
					y = moveDirection.y * moveSpeedY + pos.y;
				}
			} else {
				jumpOnAir = true;
			}
		}


	}

	void FixedUpdate(){

		if (!second_gameplay_on) {
			lasty = y;

			if (up) {
				if(y < 14f){
					y += 5f;
				}
				up = false;
			}
			if (down) {
				if (y > -14f) {
					y -= 5f;
				}
				down = false;
			}
			// The flag is cleared right after being passed on, so the animator sees true for only
			// one physics step per press.
			animator.SetBool ("twoButtonsPressed", this.two_buttons_down);
			if (this.two_buttons_down == true) {
				this.two_buttons_down = false;
			}
		}//End first gameplay
		else if(second_gameplay_on){
			if(jumpOnAir){
				Debug.Log("not grounded");
				// Each press adds one force in a single physics step, and the flag is then cleared
				// so the press is not applied again.
				rb2d.AddForce(new Vector2(0f, jumpForceOnAir));
				jumpOnAir = false;
			}
			if(diveOnAir){
				Debug.Log("not grounded");
				rb2d.AddForce(new Vector2(0f, -diveForceOnAir));
				diveOnAir = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.CompareTag ("Bonus"))
		{
			CollectCoin (collider);
		}
	
		if (collider.gameObject.CompareTag ("Rock"))
		{
			Debug.Log ("Collision");
			ObstacleHit ();
		}
	}

	void CollectCoin(Collider2D coinCollider)
	{
		this.coinsCollected++;
		textCoins.text = "Collected Coins: " + coinsCollected.ToString ();

		if (coinCollider.gameObject != null) {
			coinCollider.gameObject.SetActive (false);
		}
	}

	void ObstacleHit()
	{
		hits++;
		gameOverText.text = "GAME OVER\nSCORE:" + coinsCollected.ToString();
		gameover = true;
		Prime31.ChooseSongManager2.gameover = true;
		// With timeScale 0, deltaTime stays zero so totalTime stops growing, and FixedUpdate stops
		// running.
		Time.timeScale = 0f;
		gameOver.SetActive (true);
		if (audioSource1.isPlaying) {
			audioSource1.Stop ();
		}
		if (audioSource2.isPlaying) {
			audioSource2.Stop ();
		}

	}

	public void MoveUp(){
		if (!second_gameplay_on) {
			if (y < 14f) {
				var pos = transform.position;
				Vector3 target = new Vector3 (x, y + 5, 0);
				moveDirection = target - pos;
				moveDirection.z = 0;
				moveDirection.Normalize ();

				y = moveDirection.y * moveSpeedY + pos.y;
			}
		} else {
			// In the second mode the jump is deferred to the next FixedUpdate through this flag.
			jumpOnAir = true;
		}
	}

	public void MoveDown(){
		if (!second_gameplay_on) {
			if (y > -14f) {
				var pos = transform.position;
				Vector3 target = new Vector3 (x, y - 5, 0);
				moveDirection = target - pos;
				moveDirection.z = 0;
				moveDirection.Normalize ();

				y = moveDirection.y * moveSpeedY + pos.y;
			}
		} else {
			diveOnAir = true;
		}
	}

	/// <summary>
	/// Sets the flag only in the first mode; the next FixedUpdate hands it to the animator and
	/// clears it.
	/// </summary>
	public void MoveToScreen(){
		if (!second_gameplay_on) {
			two_buttons_down = true;
		}
	}
}
