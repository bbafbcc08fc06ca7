/*
 * Tracks whether the play button's fade-in or its reverse animation last finished, with two flags
 * that are always set opposite to each other. Start caches the play button's Animator, which the
 * reverse callback needs.
 */
using UnityEngine;

public class PlayButtonAnimFinished : MonoBehaviour
{
    public bool buttonFullOpaque;
    public bool buttonNotFullOpoaque;

    public bool startAnimsForWorldSelection;
    public GameObject playButton;

    private Animator playButtonAnimator;

    // Use this for initialization
    void Start ()
    {
        buttonFullOpaque = false;
        buttonNotFullOpoaque = false;

        playButtonAnimator = playButton.GetComponent<Animator>();
    }
	
    public void ButtonAnimFinished()
    {
        buttonFullOpaque = true;
        buttonNotFullOpoaque = false;
    }

    public void ButtonReverseAnimFnished()
    {
        buttonNotFullOpoaque = true;
        buttonFullOpaque = false;

        // Resets all six animation bools, including Reverse, so no button animation remains
        // requested.
        playButtonAnimator.SetBool("PlayButtonAnim", false);
        playButtonAnimator.SetBool("WeeklyButtonAnim", false);
        playButtonAnimator.SetBool("LeaderboardButtonAnim", false);
        playButtonAnimator.SetBool("InviteButtonAnim", false);
        playButtonAnimator.SetBool("OptionButtonAnim", false);
        playButtonAnimator.SetBool("Reverse", false);      
    }

     
}
