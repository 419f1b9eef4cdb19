/*
 * Makes a creature flee from the player and drift back home. Within distToFreakOut it runs
 * straight away from the player, and RunAway either breaks the flight into bursts or, with
 * constantRunAway off, hands over to endless random drifting through Rigidbody2D velocity. Beyond
 * forgetDist it walks back to its Start position, and between the two distances it stays put. The
 * child Animator's moving and facingUp flags follow each mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectMovement : MonoBehaviour
{
    //object will move away from player when player is within distToFreakOut
    //constantRunAway is for constant running behavior
    public float movementRadius;
    public float distToFreakOut = 1f;
    public bool awayFromPlayer = true;
    //how fast object returns to spot
    public float returnSpeed = 1f;
    //how fast the run away behavior is
    public float runSpeed = 6f;
    public float timeBeforeBreak = 0.5f;
    public float forgetDist = 6f;
    //if object should run around a lot
    public bool constantRunAway = true;
    //variables to create running noise
    public float randomnessBreakTime = .2f;
    public float randomnessDistVar = 1f;
    private Vector2 startLoc;
    private GameObject player;
    private Animator anim;
    private bool run;

    // Start is called before the first frame update
    void Start()
    {
        run = true;
        startLoc = transform.position;
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector2.Distance(transform.position, player.transform.position) <= distToFreakOut)
        {
            //if object away from player, then it runs!
            if (awayFromPlayer)
            {
                // run lets only one RunAway be active at a time: it is cleared when the coroutine
                // begins and set again only in the constant mode.
                if (run)
                {
                    anim.SetBool("moving", true);
                    StartCoroutine(RunAway());
                }
                // A negative step makes MoveTowards move away from the player: at runSpeed 6 and a
                // 0.02-second frame the creature moves 0.12 units away.
                Vector3 target = Vector2.MoveTowards(transform.position, player.transform.position, runSpeed * -1f * Time.deltaTime);
                if(target.y > transform.position.y)
                {
                    anim.SetBool("facingUp", true);
                } else
                {
                    anim.SetBool("facingUp", false);
                }
                transform.position = target;
                
            }
        }   
        //thing walks back
        else if (Vector2.Distance(transform.position, player.transform.position) > forgetDist)
        {
            Vector3 target = Vector2.MoveTowards(transform.position, startLoc, returnSpeed * Time.deltaTime);
            transform.position = target;

            if (startLoc.y > transform.position.y)
            {
                anim.SetBool("facingUp", true);
            }
            else
            {
                anim.SetBool("facingUp", false);
            }
        }
        // moving is cleared only when the position equals startLoc under Vector2's approximate
        // equality, which the final return step reaches.
        if (new Vector2(transform.position.x, transform.position.y) == startLoc)
        {
            anim.SetBool("moving", false);
        }
    }

    private IEnumerator RunAway()
    {
        run = false;
        // With timeBeforeBreak 0.5 and constantRunAway on, the creature flees for 0.5 s, pauses
        // for 0.5 s, then flees again if the player is still close.
        yield return new WaitForSeconds(timeBeforeBreak);
        awayFromPlayer = false;
        //object will run away constantly
        if (constantRunAway)
        {
            //brief pause between two actions
            yield return new WaitForSeconds(timeBeforeBreak);
            awayFromPlayer = true;
            run = true;
        }
        //object will just have random movement after awhile
        else
        {
            anim.SetBool("moving", true);
            // On this path awayFromPlayer and run stay false, so the creature never flees again
            // and RandomTime keeps going.
            StartCoroutine(RandomTime());
        }     
    }

    private IEnumerator RandomTime()
    {
        transform.GetComponent<Rigidbody2D>().velocity = RandomVector(-randomnessDistVar, randomnessDistVar);
        if (transform.GetComponent<Rigidbody2D>().velocity.y > 0)
        {
            anim.SetBool("facingUp", true);
        } else
        {
            anim.SetBool("facingUp", false);
        }
        yield return new WaitForSeconds(randomnessBreakTime);
        // Restarting itself gives a new random velocity every randomnessBreakTime seconds, with no
        // end condition.
        StartCoroutine(RandomTime());
    }

    private Vector2 RandomVector(float min, float max)
    {
        float x = Random.Range(min, max);
        float y = Random.Range(min, max);
        // Each component lies in [min, max], and the zero z is dropped when the result converts to
        // Vector2.
        return new Vector3(x, y);
    }
}
