using UnityEngine;

/// <summary>
/// Completion flags for the panel's show and hide animations; each callback sets one flag and
/// clears the other.
/// </summary>
public class MainMenuAnimFinished : MonoBehaviour
{
    public bool MainMenuAnimHasFinished;
    public bool MainMenuReverseAnimHasFinished;
    private Animator panelAnimator;

	// Use this for initialization
	void Start ()
    {
        panelAnimator = gameObject.GetComponent<Animator>();
	}

    public void AnimHasFinished()
    {
        Debug.Log("MainMenuAnimFinished: show animation has finished");
        MainMenuAnimHasFinished = true;
        MainMenuReverseAnimHasFinished = false;
    }

    public void ReverseAnimHasFinished()
    {
        Debug.Log("MainMenuAnimFinished: hide animation has finished");
        MainMenuAnimHasFinished = false;
        MainMenuReverseAnimHasFinished = true;
        // Both bools are cleared before the object is deactivated, so no show or hide request is
        // left set; Controller routes Back and Continue by which panel is active.
        panelAnimator.SetBool("Show", false);
        panelAnimator.SetBool("Hide", false);

        gameObject.SetActive(false);
    }
}
