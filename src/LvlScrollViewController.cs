using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Snaps the horizontal level-button list to the button nearest the center; closestDistance is
/// that button's index.
/// </summary>
public class LvlScrollViewController : MonoBehaviour
{
    public RectTransform CenterOfScrollView;
    public Button[] levels;
    public RectTransform ScrollView;

    private float[] ButtonDistanceFromCenter;
    private int buttonDistance;
    public int closestDistance;

    void Start()
    {
        ButtonDistanceFromCenter = new float[levels.Length];
        // Spacing is taken from the first two buttons, assuming every button is evenly spaced.
        buttonDistance = (int)Mathf.Abs(levels[1].GetComponent<RectTransform>().anchoredPosition.x - levels[0].GetComponent<RectTransform>().anchoredPosition.x);
    }

    void Update()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            ButtonDistanceFromCenter[i] = Mathf.Abs(CenterOfScrollView.position.x - levels[i].GetComponent<RectTransform>().position.x);
        }

        float minDistance = Mathf.Min(ButtonDistanceFromCenter);
        for (int k = 0; k < levels.Length; k++)
        {
            if (minDistance == ButtonDistanceFromCenter[k])
            {
                closestDistance = k;
            }
        }

        LerpToButton(closestDistance * -buttonDistance);
    }

    public void LerpToButton(int position)
    {
        float val = Mathf.Lerp(ScrollView.anchoredPosition.x, position, Time.deltaTime * 20f);
        ScrollView.anchoredPosition = new Vector2(val, ScrollView.anchoredPosition.y);
    }
}
