/*
 * Moves a side-scrolling player on every physics step. Horizontal velocity is forced to
 * forwardMovementSpeed, and the vertical position follows the direction toward the pointer or
 * first touch, clamped between floor and ceiling. The x position is copied from target11. Trigger
 * contacts with objects tagged Coins are counted and destroyed, and text shows the count as a
 * percentage of Prime31.ChooseSongManager2.totalCoins.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimplePlatformController : MonoBehaviour {

	[HideInInspector] public bool facingRight = true;
	[HideInInspector] public bool jump = false;

	public float forwardMovementSpeed = 3f;
	public float jetpackForce = 75f;
	public float upForce = 200f;
	public float downForce = 200f;

	public float moveSpeedX = 200f;
	public float moveSpeedY = 200f;

	public GameObject floor;
	public GameObject ceiling;

	private Animator anim;

    private Rigidbody2D rb2d;
    private Vector3 pos;
	/// <summary>
	/// Kept between steps, so the last pointer direction keeps steering after input stops.
	/// </summary>
	private Vector3 moveDirection;

	public GameObject target11;

    private uint coins;
    public Text text;
    private int timer;


	void Awake()
	{
		// Setting up references.
		anim = GetComponent<Animator>();
		rb2d = GetComponent<Rigidbody2D>();

	
	}
	


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void FixedUpdate()
    {

        Vector2 newVelocity = rb2d.velocity;
        newVelocity.x = forwardMovementSpeed;
        rb2d.velocity = newVelocity;
        


        Vector3 position = transform.position;
        if (Input.GetButton ("Fire1")) 
		{
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
			moveDirection = mousePos - position;
			moveDirection.z = 0;
			moveDirection.Normalize();
		}


		// Every pass reads touch 0, so whenever any touch is present the direction comes from the
		// first touch and replaces the mouse result.
		foreach (Touch touch in Input.touches)
		{

			
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			
			moveDirection = mousePos - position;
			moveDirection.z = 0;
			moveDirection.Normalize();
			
		}




		float yPos;

		// The requested step is moveDirection.y * moveSpeedY per physics step. With the default
		// 200, a direction y of 0.5 asks for 100 units, so the result often lands on the floor or
		// ceiling y.
		if(moveDirection.y * moveSpeedY + position.y > ceiling.transform.position.y)
		{
			yPos = ceiling.transform.position.y;
		}

		else if(moveDirection.y * moveSpeedY + position.y < floor.transform.position.y)
		{
			yPos = floor.transform.position.y;
		}


		else
		{
			yPos = moveDirection.y * moveSpeedY + position.y;
		}


		Vector3 linePosition = new Vector3 (target11.transform.position.x, yPos, 0);

		
		transform.position =  linePosition;




    }

    void Flip()
	{
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Coins"))
        {
            CollectCoin(collider);
        }

    }

    void CollectCoin(Collider2D coinCollider)
    {
        this.coins++;

   
        int coinsCounter;
        // The percentage is truncated to an int: 7 of 30 coins gives 700 / 30, shown as 23.
        coinsCounter = (int)((this.coins * 100) / Prime31.ChooseSongManager2.totalCoins);

        this.text.text = coinsCounter.ToString();

        if (coinCollider.gameObject != null)
        {
            Destroy(coinCollider.gameObject);
        }
    }
}
