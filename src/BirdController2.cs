/*
 * Runs a timed flight for the object after a three-second delay. It moves right by frame count and
 * steers height toward the pointer. Health drains over time, drops by 50 on a "Rock" hit and gains
 * 1 per "Bonus", up to 100. FixedUpdate computes the target height and refreshes healthText with
 * the health value or "Game Over". Update applies the movement and the drain. healthText must be
 * assigned in the Inspector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BirdController2 : MonoBehaviour
{
    private bool started;
    private int timer;
    private bool fired;
    private bool die;

    public Text healthText;
    public float moveSpeedY = 5f;
    private Vector3 moveDirection;
    

    private bool hopping;
    private float hoppingHeight;
    /// <summary>
    /// The bird is held at height 10 until input steers it.
    /// </summary>
    private float y = 10;

    private int health = 100;

    //No Awake Method

    void Start()
    {
        StartCoroutine(Wait());
    }

    void Update()
    {

        if (started){
            if (Input.GetButtonDown("Fire1"))
            {
                hopping=true;

            }
            timer++;

            // The position is written only on even frames, at x = timer * 0.75. For example, frame
            // 200 gives x = 150, so speed depends on frame rate.
            if (timer%2 == 0){
                transform.position = new Vector3(timer*0.75f, y, 0);

            }

            // One point is lost every 30 frames. At 60 fps that is 2 per second, so a full 100
            // lasts about 50 seconds without bonuses.
            if(timer%30 == 0)
            {
                health -= 1;
            }

            if (health <= 0)
            {
                // die is never cleared, so the "Game Over" text stays even if health later rises.
                die=true;
            }
            
            
        }

        
    }

    void FixedUpdate(){
        Vector3 cur_position = transform.position;

        
        if(Input.GetButton("Fire1")){           
            Vector3 mouse_position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            
            if(mouse_position.x < 0 ){
                if (y > -15){
                    y -= 5f;
                }
            }
            else
            {
                
                
            }
            moveDirection = mouse_position - cur_position;
            moveDirection.z = 0;
            moveDirection.Normalize();

            y = moveDirection.y*moveSpeedY + cur_position.y;



        }

        // Touch handling runs after the mouse branch, so a touch overrides the height the mouse
        // set in the same step.
        foreach (Touch touch in Input.touches){
            Vector3 finger_position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            moveDirection = finger_position - cur_position;
            moveDirection.z = 0;
            moveDirection.Normalize();

            y = moveDirection.y*moveSpeedY + cur_position.y;

        }

        if (die){
            healthText.text = "Game Over";
        }
        else{
            healthText.text = "Health: " + health.ToString() + "%";
        }

    }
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
            LoseHealth(collider);
        }
    }

    private void CollectCoin(Collider2D coinCollider)
    {
        // The cap holds health at 100: 99 becomes 100 and 100 stays 100.
        if (health < 100){
            health += 1;
        }
        
        if (coinCollider.gameObject != null)
        {
            Destroy(coinCollider.gameObject);
        }
    }

    private void LoseHealth(Collider2D rockCollider)
    {
        // There is no lower bound. Two rocks take 100 to 0, which Update then turns into die.
        health -= 50;
    }
}
