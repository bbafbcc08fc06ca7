using UnityEngine;

/// <summary>
/// Completion flags for the panel's show and hide animations; each callback sets one flag and
/// clears the other.
/// </summary>
public class LeaderboardPnlAnimFinished : MonoBehaviour
{
    public bool LdrPnlAnimHasFinished;
    public bool LdrPnlAnimReverseHasFinished;
    private Animator panelAnimator;

	// Use this for initialization
	void Start ()
    {
        panelAnimator = gameObject.GetComponent<Animator>();
	}

    public void AnimHasFinished()
    {
        Debug.Log("LeaderboardPnlAnimFinished: show animation has finished");
        LdrPnlAnimHasFinished = true;
        LdrPnlAnimReverseHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("LeaderboardPnlAnimFinished: hide animation has finished");
        LdrPnlAnimHasFinished = false;
        LdrPnlAnimReverseHasFinished = true;
        // Both bools are cleared before the object is deactivated, so no show or hide request is
        // left set; Controller routes Back and Continue by which panel is active.
        panelAnimator.SetBool("Show", false);
        panelAnimator.SetBool("Hide", false);

        gameObject.SetActive(false);
    }
}
