/*
 * Records when the invite button's forward or reverse animation ends, as two public flags. After
 * either callback has run, one flag is true and the other false. When the reverse animation ends,
 * it also clears the Animator bools on the assigned button object.
 */
using UnityEngine;

public class InviteAnimFinished : MonoBehaviour {

public bool InviteAnimHasFinished;
public bool InviteReverseAnimHasFinished;

private Animator buttonAnimator;

public GameObject button;


	// Use this for initialization
	void Start () {

    InviteAnimHasFinished = false;
    InviteReverseAnimHasFinished = false;

    // The Animator comes from the button field, not from this object, so button must be assigned
    // before Start runs.
    buttonAnimator = button.GetComponent<Animator>();


	}

    public void AnimHasFinished()
    {
        InviteAnimHasFinished = true;
        InviteReverseAnimHasFinished = false;

        Debug.Log("InviteAnimFinished forward animation has completed with success !!!");
    }

    public void ReverseAnimHasFinished()
    {
        InviteReverseAnimHasFinished = true;
        InviteAnimHasFinished = false;

        Debug.Log("InviteAnimFinished reverse animation has completed with success !!!");

        // After the reverse animation every button bool, including its reverse bool, is cleared.
        buttonAnimator.SetBool("PlayButtonAnim", false);
        buttonAnimator.SetBool("YourMusicButtonAnim", false);
        buttonAnimator.SetBool("LeaderboardButtonAnim", false);
        buttonAnimator.SetBool("InviteButtonAnim", false);
        buttonAnimator.SetBool("OptionButtonAnim", false);
        buttonAnimator.SetBool("ReverseButton", false);
    }
}
