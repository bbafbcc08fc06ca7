/*
 * On each physics step with at least one touch and no move yet, it converts the first touch to
 * world space. It then calls MoveCaptain.Move with true above ScreenMiddleL.y or false below it.
 * movedOncse latches until every finger lifts, so holding a touch does not repeat the move, and a
 * touch exactly on the middle line moves nothing. touchedOnce is only cleared in this file, and a
 * true value blocks both moves.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// Issues a single up or down move per touch, depending on which side of
/// MoveCaptain.ScreenMiddleL the touch lands.
/// </summary>
public class SplitScreen : MonoBehaviour
{

    public Vector3 inputPos;
    public Vector3 storedPos;
    public int domain;
    public bool up = new bool();
    public bool touchedOnce;
    public bool movedOncse;
    private MoveCaptain moveCaptain;
    private int height;

    void Start()
    {

        moveCaptain= gameObject.GetComponent<MoveCaptain>();
        domain = 1;
        height = Screen.height;

    }

    void FixedUpdate ()
    {

        if (Input.touchCount > 0 && movedOncse == false)
        {
            Debug.Log(Input.touchCount);
            // StartCoroutine returns at once and nothing waits on Delay, so the lines after it run
            // in the same step.
            StartCoroutine(Delay());

            storedPos = new Vector3(0, 0, 0);
                    // Figure out where the touch is in world space...
                    inputPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));

                    storedPos = inputPos;




            if (storedPos.y > moveCaptain.ScreenMiddleL.y && touchedOnce == false)
            {
                up = true;
                print("UP IS TRUEEEEE");
                moveCaptain.Move(up);
                movedOncse = true;
            }

            if (storedPos.y < moveCaptain.ScreenMiddleL.y && touchedOnce == false)
            {

              print("up is falseeeeeeee");
                up = false;
                moveCaptain.Move(up);
                movedOncse = true;
            }


    
        }

        else if (Input.touchCount == 0)
        {
            touchedOnce = false;
            movedOncse = false;
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(20f);
    }
}
