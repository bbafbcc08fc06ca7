/*
 * Moves the object to the right at a pace tied to elapsed time, and steers its height toward the
 * mouse or a touch, starting three seconds after Start. FixedUpdate turns the pointer into a unit
 * direction and a target height. Update writes that height into the position. Touching objects
 * tagged "Bonus" destroys them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BirdController : MonoBehaviour
{
    private bool started;
    private int timer;
    private float totalTime;
    public float moveSpeedY = 5f;
    private Vector3 moveDirection;
    private float y;

    void Awake(){

    }
    void Start()
    {
        StartCoroutine(Wait());
    }

    // Update is called once per frame
    void Update()
    {
        if (started){
            timer++;
        }

        if (started){
            totalTime += Time.deltaTime;
            // x grows at 50 * 0.5 = 25 units per second of running time, so after 2 s it is 50.
            // The height comes from the y that FixedUpdate last computed.
            transform.position = new Vector3(50*totalTime*0.5f, y, 0);
        }

    }



    void FixedUpdate(){
        Vector3 cur_position = transform.position;

        if(Input.GetButton("Fire1")){
            Vector3 mouse_position = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            moveDirection = mouse_position - cur_position;
            // The depth is zeroed so that normalizing keeps only the on-screen direction and the
            // camera's z offset does not shrink the x and y parts.
            moveDirection.z = 0;
            moveDirection.Normalize();
        }

        foreach (Touch touch in Input.touches){
            Vector3 finger_position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            moveDirection = finger_position - cur_position;
            moveDirection.z = 0;
            moveDirection.Normalize();

        }
        if (started){
            // moveDirection keeps its last value when there is no input, so the bird keeps
            // drifting the same way. With the pointer straight above, the height rises by
            // moveSpeedY (5 by default) each physics step.
            y = moveDirection.y*moveSpeedY + cur_position.y;

        }

    }
    /// <summary>
    /// Until this coroutine sets started, Update and FixedUpdate leave the position alone.
    /// </summary>
    public IEnumerator Wait(){
        
        yield return new WaitForSeconds(3f);

        started = true;

    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Bonus"))
        {
            CollectCoin(collider);
        }
        else if (collider.gameObject.CompareTag("Rock"))
        {
        }
    }

    private void CollectCoin(Collider2D coinCollider)
    {
        if (coinCollider.gameObject != null)
        {
            Destroy(coinCollider.gameObject);
        }
    }
}
