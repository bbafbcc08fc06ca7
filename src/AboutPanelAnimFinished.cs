using UnityEngine;

/// <summary>
/// Completion flags for the panel's show and hide animations; each callback sets one flag and
/// clears the other.
/// </summary>
public class AboutPanelAnimFinished : MonoBehaviour
{
    public bool AboutPanelAnimHasFinished;
    public bool AboutPanelReverseAnimHasFinished;
    private Animator panelAnimator;

	// Use this for initialization
	void Start ()
    {
        panelAnimator = gameObject.GetComponent<Animator>();
	}

    public void AnimHasFinished()
    {
        Debug.Log("AboutPanelAnimFinished: show animation has finished");
        AboutPanelAnimHasFinished = true;
        AboutPanelReverseAnimHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("AboutPanelAnimFinished: hide animation has finished");
        AboutPanelAnimHasFinished = false;
        AboutPanelReverseAnimHasFinished = true;
        // Both bools are cleared before the object is deactivated, so no show or hide request is
        // left set; Controller routes Back and Continue by which panel is active.
        panelAnimator.SetBool("ShowPanel", false);
        panelAnimator.SetBool("HidePanel", false);

        gameObject.SetActive(false);
    }
}
