/*
 * Drives the player from the Horizontal and Vertical axes. It sets Rigidbody2D velocity every
 * frame and zeroes it while either the observation or conversation box is talking. It mirrors the
 * sprite by flipping the sign of localScale.x and feeds the animator's facingUp and moving flags.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float playerSpeed = 1.5f;
    public GameObject dialogueManager;
    public GameObject observationManager;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private Rigidbody2D rigidBody2D;
    private float inputX;
    private float inputY;
    private Vector2 finalVelocity;
    private void Update()
    {
        if (observationManager.GetComponent<ObservationManager>().talking || dialogueManager.GetComponent<DialogueManager>().talking)
        {
            inputX = 0f;
            inputY = 0f;
            finalVelocity = Vector2.zero;
        }
        else
        {
            inputX = Input.GetAxis("Horizontal");
            inputY = Input.GetAxis("Vertical");
            // Diagonal input is not normalised: full right and up at speed 1.5 gives (1.5, 1.5),
            // about 2.12 units per second.
            finalVelocity = new Vector2(inputX, inputY) * playerSpeed;
        }
        

        rigidBody2D.velocity = finalVelocity;
        //flip sprite
        if (inputX < 0 && transform.localScale.x > 0)
        {
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y,
            transform.localScale.z);
        } else if (inputX > 0 && transform.localScale.x < 0)
        {
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y,
            transform.localScale.z);
        }

        //face up or down sprites
        if (inputY < 0)
        {
            animator.SetBool("facingUp", false);
        } else if (inputY > 0)
        {
            animator.SetBool("facingUp", true);
        }


        //animation bool
        if (inputX == 0 && inputY == 0)
        {
            animator.SetBool("moving", false);
        } else
        {
            animator.SetBool("moving", true);
        }
    }
}
