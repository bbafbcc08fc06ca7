/*
 * After a three-second delay, every second frame sets the floor to x = timer * 0.2 at a fixed
 * height, so its speed follows the frame rate.
 */
using System.Collections;
using UnityEngine;

public class FloorController : MonoBehaviour
{
	bool started;
	int timer = 0;

	void Start () { StartCoroutine(Wait());}
	
	void Update () 
	{
		if(started)
		{
			timer++;
			if (timer % 2 == 0) {
				transform.position = new Vector3(timer*0.2f,-1.65f,0);
			}
		}
	}
	
	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(3);
		started = true;
	}
}
