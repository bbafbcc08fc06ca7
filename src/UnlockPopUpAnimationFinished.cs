/*
 * Sets a flag when the pop-up's show or hide animation ends. The end of the hide animation also
 * deactivates this object.
 */
using UnityEngine;

public class UnlockPopUpAnimationFinished : MonoBehaviour 
{
    public bool PopUpAnimHasFinished;
    public bool PopUpReverseAnimHasFinished;

    public void AnimHasFinished()
    {
        Debug.Log("Animation of pop up has finished");
        PopUpAnimHasFinished = true;
    }

    public void AnimReverseHasFinished()
    {
        Debug.Log("Reverse animation of pop up has finished");
        PopUpReverseAnimHasFinished = true;
        gameObject.SetActive(false);
    }
}
