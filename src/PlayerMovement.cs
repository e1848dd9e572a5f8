/*
 * Moves the player sideways by device tilt, flips the sprite by the sign of its x scale to face
 * the motion, and toggles the Walk animation.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    private Rigidbody2D myBody;
    private Animator anim;
    private float speed = 10.0f;
    
    void Awake()
    {
        myBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
    
	void FixedUpdate () 
    {
        Vector2 temp = myBody.velocity;

        // E.g. a tilt of 0.3 gives 3 units per second to the right.
        temp.x = Input.acceleration.x * speed;

        // With exactly zero tilt the velocity is never written, so the body keeps its last
        // horizontal speed.
        if(temp.x > 0)
        {
            Vector3 temp2 = transform.localScale;
            temp2.x = 0.11f;
            transform.localScale = temp2;
            myBody.velocity = temp;
            anim.SetBool("Walk",true);
        }

        else if(temp.x < 0)
        {
            Vector3 temp2 = transform.localScale;
            temp2.x = -0.11f;
            transform.localScale = temp2;
            myBody.velocity = temp;
            anim.SetBool("Walk",true);
        }

        else
            anim.SetBool("Walk",false);
        
    }
}
