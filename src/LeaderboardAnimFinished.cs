/*
 * Records when the leaderboard button's forward or reverse animation ends, as two public flags.
 * Both start false, and after either callback one is true and the other false. When the reverse
 * animation ends, it clears the Animator bools of the assigned button.
 */
using UnityEngine;

public class LeaderboardAnimFinished : MonoBehaviour {

public bool LeaderboardAnimHasFinished;
public bool LeaderboardReverseAnimHasFinished;

private Animator buttonAnimator;

public GameObject button;


	// Use this for initialization
	void Start () {

    LeaderboardAnimHasFinished = false;
    LeaderboardReverseAnimHasFinished = false;

    // The Animator is read from the button field's object, so button must be assigned before
    // Start.
    buttonAnimator = button.GetComponent<Animator>();


	}

    public void AnimHasFinished()
    {
        LeaderboardAnimHasFinished = true;
        LeaderboardReverseAnimHasFinished = false;

        Debug.Log("LeaderboardAnimFinished forward animation has completed with success !!!");
    }

    public void ReverseAnimHasFinished()
    {
        LeaderboardReverseAnimHasFinished = true;
        LeaderboardAnimHasFinished = false;

        Debug.Log("LeaderboardAnimFinished reverse animation has completed with success !!!");

        // After the reverse animation every button bool, including its reverse bool, is cleared.
        buttonAnimator.SetBool("PlayButtonAnim", false);
        buttonAnimator.SetBool("YourMusicButtonAnim", false);
        buttonAnimator.SetBool("LeaderboardButtonAnim", false);
        buttonAnimator.SetBool("InviteButtonAnim", false);
        buttonAnimator.SetBool("OptionButtonAnim", false);
        // Here the reverse bool is named Reverse, while InviteAnimFinished clears one named
        // ReverseButton.
        buttonAnimator.SetBool("Reverse", false);
    }
}
