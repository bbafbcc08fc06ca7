/*
 * Moves its object sideways each physics step, to the left when its x scale is exactly -1 and to
 * the right otherwise. After the object has been seen by a camera and then leaves every camera's
 * view, the visibility callback flips the x scale, so it walks back the other way.
 */
using UnityEngine;

public class FolkBeahviour : MonoBehaviour
{
    Vector3 position;
    GameObject background;
    bool isVisible;
    /// <summary>
    /// Multiplied by Time.deltaTime, so this is units per second; at 1 with a 0.02 s fixed step,
    /// each step moves 0.02 units.
    /// </summary>
    float speed = 1.0f;
    bool becameVisibleOnce = false;
    bool becameInvisible = false;
    bool first_time = true;

    private void Start()
    {
              

    }

    private void FixedUpdate()
    {
        if (first_time == true)
        {
            // Exact float comparison, so only a scale of precisely -1 counts as facing left.
            if (this.gameObject.transform.localScale.x == -1f)
            {
                this.gameObject.transform.position += new Vector3(1f, 0, 0) * -1 * speed * Time.deltaTime;
            }
            else
            {
                this.gameObject.transform.position += new Vector3(1f, 0, 0) * speed * Time.deltaTime;
            }
        }
        else
        {
            if (this.gameObject.transform.localScale.x == -1f)
            {
                this.gameObject.transform.position += new Vector3(1f, 0, 0) * -1 * speed * Time.deltaTime;
            }
            else
            {
                this.gameObject.transform.position += new Vector3(1f, 0, 0) * speed * Time.deltaTime;
            }
        }
    }

    void OnBecameInvisible()
    {
        Debug.LogError("Invisible1!!!!!!");
        // A turn needs a visible event since the last turn; clearing the flag below means the next
        // turn requires becoming visible again.
        if (becameVisibleOnce == true)
        {
            becameInvisible = true;
            becameVisibleOnce = false;
            first_time = false;
            Debug.LogError("INVISIBLE YEAHH");
            if (this.gameObject.transform.localScale.x == -1f)
            {

                // Assigning a whole vector also resets y and z scale to 1.
                this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                this.gameObject.transform.position += new Vector3(0f, 0, 0) * speed * Time.deltaTime;
            }
            else
            {
                this.gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
                this.gameObject.transform.position += new Vector3(0f, 0, 0) * speed * Time.deltaTime;
            }


        }
    }
    void OnBecameVisible()
    {
        becameVisibleOnce = true;
        Debug.LogError("VISIBLE YEAHH");

    }

}
