/*
 * Records which of two animations finished last, in a pair of flags that are always set opposite
 * to each other. When the reverse one finishes, it also clears six bool parameters on
 * yourMusicButton's Animator. Start caches that Animator, so Start must run before
 * ReverseAnimHasFinished.
 */
using UnityEngine;

public class YourMusicAnimFinished : MonoBehaviour {

public bool YourMusicAnimHasFinished;
public bool YourMusicAnimReverseHasFinished;

private Animator yourMusicButtonAnimator;

public GameObject yourMusicButton;


	// Use this for initialization
	void Start () {

    YourMusicAnimHasFinished = false;
    YourMusicAnimReverseHasFinished = false;

    yourMusicButtonAnimator = yourMusicButton.GetComponent<Animator>();


	}

    public void AnimHasFinished()
    {
        YourMusicAnimHasFinished = true;
        YourMusicAnimReverseHasFinished = false;


        Debug.Log("YourMusicAnimation has completed with success !!!");

    
    }

    public void ReverseAnimHasFinished()
    {
        YourMusicAnimReverseHasFinished = true;
        YourMusicAnimHasFinished = false;

        Debug.Log("YourMusicREverseAnimation has completed with success !!!");

        // Parameter names must match the controller's exactly as spelled, including
        // OptionButtonAnimn.
        yourMusicButtonAnimator.SetBool("PlayButtonAnim", false);
        yourMusicButtonAnimator.SetBool("YourMusicButtonAnim", false);
        yourMusicButtonAnimator.SetBool("LeaderboardButtonAnim", false);
        yourMusicButtonAnimator.SetBool("InviteButtonAnim", false);
        yourMusicButtonAnimator.SetBool("OptionButtonAnimn", false);
        yourMusicButtonAnimator.SetBool("Reverse", false);

    }
}
