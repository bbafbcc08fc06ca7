/*
 * Enables the capsule collider only while the base layer's current animation state is "FishAnim",
 * and deactivates the object five seconds after each enable. Disabling cancels that pending call,
 * so each re-enable starts a fresh countdown.
 */
using UnityEngine;

public class FishController : MonoBehaviour {

	private Animator animator;

	private CapsuleCollider sCollider;
	private BoxCollider bCollider;

	void Start () {
		animator = GetComponent<Animator>();
		sCollider = GetComponent<CapsuleCollider>();
	}
	// Update is called once per frame
	void Update () {
		Debug.Log( animator.GetCurrentAnimatorStateInfo(0).IsName("FishAnim") );
		if( animator.GetCurrentAnimatorStateInfo (0).IsName ("FishAnim") )
		{
			sCollider.enabled = true;
		}
		else
		{
			sCollider.enabled = false;
		}
	}

	void OnEnable() {
		Invoke("Disable", 5f);
	}

	void OnDisable() {
		CancelInvoke ();
	}

	void Disable(){
		gameObject.SetActive(false);
	}
}
