using UnityEngine;
using System.Collections;

public class HeroController : MonoBehaviour
{

	bool started;
	int timer = 0;
	private Vector3 moveDirection;
	public float moveSpeedY = 5;

	void Start ()
	{
		StartCoroutine (Wait ());
	}
	
	void Update ()
	{
		var pos = transform.position;

		// handle mouse/touch input
		if (Input.GetButton ("Fire1")) 
		{
			var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Kept after the button is released, so the hero keeps drifting along the last touch
			// direction.
			moveDirection = mousePos - pos;
			// Zeroed before normalizing so camera depth does not shrink the x and y parts.
			moveDirection.z = 0;
			moveDirection.Normalize();                  // make length of vector to be 1
		}

		if (started) 
		{
			timer ++;
			if (timer % 2 == 0) {
				// update the position
				float y2=moveDirection.y * moveSpeedY + pos.y;
				// x follows the frame count, not the old position: frame 20 gives x = 4.
				transform.position = new Vector3 (timer * 0.2f, y2, 0);
			}
		}
	}

	public IEnumerator Wait(){
		//Time Before Camera Starts Speeding Up
		yield return new WaitForSeconds(3);
		started = true;
	}
}
