/*
 * Alternates a snake skeleton between ATTACK and IDLE. About two seconds into each cycle, ATTACK
 * plays looping for a quarter second, then IDLE plays once and the timer restarts.
 */
using UnityEngine;

public class SnakeSpineController : MonoBehaviour {
	public SkeletonAnimation skeletonAnimation;
	private float totalTime = 0f;
 	private bool set = false;
 	private bool set2 = false;
 // Use this for initialization
 	void Start(){
	
	}  
	// Update is called once per frame
	void Update () {
		SetAnimation();
	}
	
	void SetAnimation (){
		totalTime += Time.deltaTime;
		// The 2 to 2.25 second window, together with the set flag, makes ATTACK start once per
		// cycle.
		if(totalTime > 2f && totalTime < 2.25f && set ==false){
			Debug.Log("***************************** ATTACK");
			var track =skeletonAnimation.state.SetAnimation(0, "ATTACK", true);
			track.timeScale=1f;
			set = true;
			set2 = false;			
			
		}else if(totalTime > 2.25f && set2 == false){
			Debug.Log("***************************** IDLE");
			skeletonAnimation.state.SetAnimation(0, "IDLE", false);	
			set2 = true;
			set = false;	
			// Resetting the timer starts the next cycle. set2 stays true until ATTACK clears it,
			// so IDLE is set only once per cycle.
			totalTime =0f;
		
		}
	}
}
