/*
 * Moves the object along x at a steady speed once a five-second delay begun in Start ends, holding
 * the public y and zero z.
 */
using UnityEngine;
using System.Collections;

public class ReferenceObject : MonoBehaviour {
	public float y = 0;
	private bool started =false;
	private int timer = 0;
	private float totalTime = 0;

	void Start () {	
		StartCoroutine(Wait());	
	}
	
	// Update is called once per frame
	void Update () {
		if (started) {
			totalTime+= Time.deltaTime;
			// 50 * 0.6 gives 30 units per second, so after 2 seconds of movement x is 60.
			transform.position = new Vector3( 50*totalTime *0.6f,y, 0);
		}
	}
	void FixedUpdate() {
	}
	public IEnumerator Wait() {
		Debug.Log(string.Empty);
		yield return new WaitForSeconds(5);
		started = true;
	}
}
