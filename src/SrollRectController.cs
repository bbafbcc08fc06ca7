using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Snaps the panel so the button nearest the panel centre is aligned, except while a pointer is
/// held down.
/// </summary>
public class SrollRectController : MonoBehaviour {

    public RectTransform ScrollPanel;
    public Button[] btn;
    public RectTransform centerOfPanel;
    private float[] distance;
    private bool dragging;
    private int btnDistance;
    private int minButtonNum;

    // Use this for initialization
    void Start () {
        int buttonLength = btn.Length;
        distance = new float[buttonLength];
        
        // The spacing comes from the first two buttons, so there must be at least two, evenly
        // spaced.
        btnDistance = (int)Mathf.Abs(btn[1].GetComponent<RectTransform>().anchoredPosition.x - btn[0].GetComponent<RectTransform>().anchoredPosition.x);



    }
	
	// Update is called once per frame
	void Update () {

        
            for (int i = 0; i < btn.Length; i++)
            {
                distance[i] = Mathf.Abs(centerOfPanel.transform.position.x - btn[i].transform.position.x);
            }

            float minDistance = Mathf.Min(distance);

            for (int i = 0; i < btn.Length; i++)
            {
                // If distances tie, the highest index wins because later matches overwrite earlier
                // ones.
                if (minDistance == distance[i])
                {
                    minButtonNum = i;
                }
            }

            if (!dragging)
            {
                BttnMovement(minButtonNum * -btnDistance);
                Debug.DrawLine(btn[minButtonNum].transform.position, ScrollPanel.transform.position, Color.red);
            }
        
    }

    void BttnMovement(int position)
    {
        // Eases toward the button's position as the other carousels do, keeping the panel's y.
        float newX = Mathf.Lerp(ScrollPanel.anchoredPosition.x, position, Time.deltaTime * 20f);
        Vector2 newPosition = new Vector2(newX, ScrollPanel.anchoredPosition.y);


        ScrollPanel.anchoredPosition = newPosition;
    }



    //This is called From Event Trigger - pointer down
    public void Dragging()
    {
        // Set on pointer down; it suspends the snap in Update until StopDragging.
        dragging = true;
        Debug.Log("start dragginggggg !!!!!!!");
      
    }

    //This is Called from Event Trigger - no Pointer Down

    public void StopDragging()
    {
        dragging = false;
        Debug.Log("stop dragggingggggg !!!!!");
    }

}
