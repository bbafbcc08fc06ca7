/*
 * Each frame it casts a 5-unit ray along the object's local left and deactivates whatever 3D
 * collider it hits; objects tagged Rock that enter its trigger are deactivated too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WindMillController : MonoBehaviour {

	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.left);
		if (Physics.Raycast (transform.position, fwd, out hit, 5)) {
			
			print ("There is something behind of the object!");
			hit.transform.gameObject.SetActive (false);
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.CompareTag ("Rock")) {

			print ("Collision");
			collider.gameObject.SetActive (false);
		}
	}
}
