using UnityEngine;

/// <summary>
/// Completion flags for the panel's show and hide animations; each callback sets one flag and
/// clears the other.
/// </summary>
public class OptionMenuAnimFinished : MonoBehaviour
{
    public bool OptionMenuAnimHasFinished;
    public bool OptionMenuReverseAnimHasFinished;
    private Animator panelAnimator;

	// Use this for initialization
	void Start ()
    {
        panelAnimator = gameObject.GetComponent<Animator>();
	}

    public void AnimHasFinished()
    {
        Debug.Log("OptionMenuAnimFinished: show animation has finished");
        OptionMenuAnimHasFinished = true;
        OptionMenuReverseAnimHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("OptionMenuAnimFinished: hide animation has finished");
        OptionMenuAnimHasFinished = false;
        OptionMenuReverseAnimHasFinished = true;
        // Both bools are cleared before the object is deactivated, so no show or hide request is
        // left set; Controller routes Back and Continue by which panel is active.
        panelAnimator.SetBool("ShowOptionMenu", false);
        panelAnimator.SetBool("HideOptionMenu", false);

        gameObject.SetActive(false);
    }
}
