using UnityEngine;

/// <summary>
/// Completion flags for the panel's show and hide animations; each callback sets one flag and
/// clears the other.
/// </summary>
public class LevelSelectAnimFinished : MonoBehaviour
{
    public bool LvlAnimHasFinished;
    public bool LvlReverseAnimHasFinished;
    private Animator panelAnimator;

	// Use this for initialization
	void Start ()
    {
        panelAnimator = gameObject.GetComponent<Animator>();
	}

    public void AnimHasFinished()
    {
        Debug.Log("LevelSelectAnimFinished: show animation has finished");
        LvlAnimHasFinished = true;
        LvlReverseAnimHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("LevelSelectAnimFinished: hide animation has finished");
        LvlAnimHasFinished = false;
        LvlReverseAnimHasFinished = true;
        // Both bools are cleared before the object is deactivated, so no show or hide request is
        // left set; Controller routes Back and Continue by which panel is active.
        panelAnimator.SetBool("ShowPanel", false);
        panelAnimator.SetBool("HidePanel", false);

        gameObject.SetActive(false);
    }
}
