/*
 * Keeps the body moving right at forwardMovementSpeed by overwriting only the Rigidbody2D's x
 * velocity each frame.
 */
using UnityEngine;

public class ReferencePointController : MonoBehaviour
{
	private Rigidbody2D rb2d;

	public float forwardMovementSpeed = 3.0f;

	void Start ()
	{
		rb2d = GetComponent<Rigidbody2D>();
	}

	void Update ()
	{
		Vector2 velocity = rb2d.velocity;

		velocity.x = forwardMovementSpeed;

		rb2d.velocity = velocity;


		rb2d.velocity = new Vector2(rb2d.velocity.x, rb2d.velocity.y);
	}
	

}
