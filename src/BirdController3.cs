/*
 * A jumping runner. Three seconds after Start, x is set each frame from a frame counter while the
 * Rigidbody2D controls height. Update turns a click or touch into a ground or air jump request.
 * FixedUpdate applies it as an upward force and clears the flag. Entering a "ground" trigger
 * re-enables the ground jump. Each "Rock" hit lowers bonus, which text shows until it reaches 0
 * and "Game Over!" replaces it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BirdController3 : MonoBehaviour
{
    public float jumpForce = 10;
    public float jumpForceOnAir = 10;
    public float forwardMovementSpeed = 10;
    /// <summary>
    /// jump stays public but is hidden from the Inspector.
    /// </summary>
    [HideInInspector]
    public bool jump = false;
    Rigidbody2D rb2d;

    private bool started;
    private int timer;
    private int jumptimer;

    private bool jumpOnAir = false;

    public Transform groundCheck;
    bool grounded = false;

    private int bonus = 100;
    private bool gameover;

    public Text text;

    void Start()
    {
        // A Rigidbody2D is required on the same object; FixedUpdate uses it for every jump.
        rb2d = GetComponent<Rigidbody2D>();
        StartCoroutine(Wait());
    }

    void Update() {

        if (started){

            timer++;

            // Only x is overwritten, so gravity and jump forces still decide the height.
            transform.position = new Vector3(timer*0.75f, transform.position.y, 0);
        }



        // touchCount > 0 holds on every frame a finger is down, so holding a touch requests a jump
        // every frame, while the mouse only triggers on the press.
        if (Input.GetMouseButtonDown (0)||Input.touchCount>0) {
            if(grounded){
                jump = true;
            }
            else{
                jumpOnAir = true;
            }
        }

        if (bonus <= 0){
            gameover = true;
            text.text = "Game Over!";
        }
        else{
            text.text = bonus.ToString();
        }
    }   

    void FixedUpdate()
    {
        if(jump)
        {
            Debug.Log("grounded");
            rb2d.AddForce(new Vector2(0, jumpForce));
            jump = false;
            // Clearing grounded makes any press before the next ground contact an air jump.
            grounded = false;
        }

        if(jumpOnAir)
        {
            Debug.Log("not grounded");
            rb2d.AddForce(new Vector2(0, jumpForceOnAir));
            jumpOnAir = false;
                
        }

    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.gameObject.CompareTag("ground")){
            grounded= true;
        }
        if (collider.gameObject.CompareTag("Rock"))
        {
            // Starting from 100, the hundredth rock hit brings bonus to 0 and shows "Game Over!".
            bonus -= 1;
        }

    }

    public IEnumerator Wait(){
        
        yield return new WaitForSeconds(3f);

        started = true;

    }


}
