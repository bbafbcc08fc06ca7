/*
 * Plays a one-shot INTRO animation at 1.2x speed on start. Once about three seconds have passed,
 * it switches one time to a one-shot MENU_1 at half speed.
 */
using UnityEngine;

public class MenuSpineScript : MonoBehaviour {
	public SkeletonAnimation skeletonAnimation;
	private float totalTime = 0f;
 	private bool set = false;
 	private bool set2 = false;
 // Use this for initialization
 	void Start(){
		skeletonAnimation.state.SetAnimation(0, "INTRO", false).timeScale = 1.2f;
		set = true;
		set2 = false;

		
	}  
	// Update is called once per frame
	void Update () {
		
		totalTime += Time.deltaTime;
		SetAnimation();
	}
	
	void SetAnimation (){
		// set2 makes MENU_1 start only once, because totalTime keeps growing and is never reset.
		if(totalTime > 3f && set2==false)
		{
			Debug.Log("***************************** MENU_1 ********************");
			skeletonAnimation.state.SetAnimation(0, "MENU_1", false).timeScale = 0.5f;
			set2 = true;
			set = false;
		}
	}
}
