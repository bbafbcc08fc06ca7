using UnityEngine;

/// <summary>
/// Completion flags for the panel's show and hide animations; each callback sets one flag and
/// clears the other.
/// </summary>
public class ContinueBtnAnimFinished : MonoBehaviour
{
    public bool ContinueBtnAnimHasFinished;
    public bool ContinueBtnReverseAnimHasFinished;
    private Animator panelAnimator;

	// Use this for initialization
	void Start ()
    {
        panelAnimator = gameObject.GetComponent<Animator>();
	}

    public void AnimHasFinished()
    {
        Debug.Log("ContinueBtnAnimFinished: show animation has finished");
        ContinueBtnAnimHasFinished = true;
        ContinueBtnReverseAnimHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("ContinueBtnAnimFinished: hide animation has finished");
        ContinueBtnAnimHasFinished = false;
        ContinueBtnReverseAnimHasFinished = true;
        // Both bools are cleared before the object is deactivated, so no show or hide request is
        // left set; Controller routes Back and Continue by which panel is active.
        panelAnimator.SetBool("Show", false);
        panelAnimator.SetBool("Hide", false);

        gameObject.SetActive(false);
    }
}
