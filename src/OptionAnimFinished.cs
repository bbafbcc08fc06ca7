/*
 * Tracks whether the option menu's forward or reverse animation last finished, using two public
 * flags that are always set opposite to each other. Start clears both flags and caches the
 * Animator from optionButton. The reverse callback also resets six Animator bool parameters, so it
 * needs Start to have run and optionButton to carry an Animator.
 */
using UnityEngine;

public class OptionAnimFinished : MonoBehaviour
{
    public bool OptionAnimHasFinished;
    public bool OptionReverseAnimFinished;

    public GameObject optionButton;

    private Animator optionButtonAnimator;


	// Use this for initialization
	void Start ()
    {
        OptionAnimHasFinished = false;
        OptionReverseAnimFinished = false;

        optionButtonAnimator = optionButton.GetComponent<Animator>();	
	}
    public void AnimHasFinished()
    {
        OptionAnimHasFinished = true;
        OptionReverseAnimFinished = false;

        Debug.Log("OptionAnimation has completed with success");

    }

    public void ReverseAnimHasFinished()
    {
        OptionReverseAnimFinished = true;
        OptionAnimHasFinished = false;

        Debug.Log("OptionReverseAnimation has completed with success");

        // Clearing every button parameter together, including ReverseOption, leaves the Animator
        // with no pending transition, so a later forward run starts from a clean state.
        optionButtonAnimator.SetBool("PlayButtonAnim", false);
        optionButtonAnimator.SetBool("LeaderboardButtonAnium", false);
        optionButtonAnimator.SetBool("YourMusicButtonAnim", false);
        optionButtonAnimator.SetBool("InviteButtonAnim", false);
        optionButtonAnimator.SetBool("OptionButtonAnim", false);
        optionButtonAnimator.SetBool("ReverseOption", false);
    }
}
