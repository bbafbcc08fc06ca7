using UnityEngine;

/// <summary>
/// Completion flags for the panel's show and hide animations; each callback sets one flag and
/// clears the other.
/// </summary>
public class CharSelPanelAnimFinished : MonoBehaviour
{
    public bool CharSelPnlAnimHasFinished;
    public bool CharSelPnlReverseAnimHasFinished;
    private Animator panelAnimator;

	// Use this for initialization
	void Start ()
    {
        panelAnimator = gameObject.GetComponent<Animator>();
	}

    public void AnimHasFinished()
    {
        Debug.Log("CharSelPanelAnimFinished: show animation has finished");
        CharSelPnlAnimHasFinished = true;
        CharSelPnlReverseAnimHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("CharSelPanelAnimFinished: hide animation has finished");
        CharSelPnlAnimHasFinished = false;
        CharSelPnlReverseAnimHasFinished = true;
        // Both bools are cleared before the object is deactivated, so no show or hide request is
        // left set; Controller routes Back and Continue by which panel is active.
        panelAnimator.SetBool("ShowPanel", false);
        panelAnimator.SetBool("HidePanel", false);

        gameObject.SetActive(false);
    }
}
