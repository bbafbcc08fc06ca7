using UnityEngine;

/// <summary>
/// Moves the hero one lane for SplitScreen. Touches above ScreenMiddleL move it up, below move it
/// down.
/// </summary>
public class MoveCaptain : MonoBehaviour
{
    private HeroController2Buttons hero;

    /// <summary>
    /// The world point of the screen's left edge at mid height.
    /// </summary>
    public Vector3 ScreenMiddleL
    {
        get { return Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2f, 0)); }
    }

    void Start()
    {
        hero = gameObject.GetComponent<HeroController2Buttons>();
    }

    public void Move(bool up)
    {
        if (up)
        {
            hero.MoveUp();
        }
        else
        {
            hero.MoveDown();
        }
    }
}
