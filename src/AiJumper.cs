/*
 * Drives a computer-controlled character that bounces in place and hops forward through three
 * waypoints. Each contact with a "ground" object sets grounded. The next Update turns that into an
 * upward push and, once per throw, spawns a ball parented to the character. A goal reported
 * through the static aibaskettrigger.isJump, while the character is inside a JumpTrigger zone,
 * starts an arc toward P1. wait() ends that stage after 2.2 seconds, and the same path with
 * wait2() leads on to P2 and then to P3. The static isaiballcloned is shared with aiball, which
 * clears it on each throw so the next landing spawns a new ball.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AiJumper : MonoBehaviour
{
    public Animator Player;
    Rigidbody rb;
    GameObject ballchild;
    public GameObject ball;
    public GameObject playermain;
    public Transform aiballposition;
    public Transform position2;
    public Transform position3;
    public aiball aiball;
    bool grounded;
    public Transform P1;
    public Transform P2;
    public Transform P3;
    /// <summary>
    /// Shared with aiball: it is set here when a ball is spawned and cleared there on release.
    /// Start resets it because static values outlive a scene reload.
    /// </summary>
    public static bool isaiballcloned = false;
    /// <summary>
    /// Set true on a ground contact and false on any other contact; Update never clears it, so it
    /// stays true between bounces until something else is hit.
    /// </summary>
    public static bool isaiground = false;
    public float movementSpeed;
    bool isnext = false;
    bool isjumptrigger = false;
    bool isdoperfectjump = false;
    bool isjumptonext1 = false;
    bool isjumptofinal = false;
    bool islevelcompleted = false;
    Coroutine waiting;
    GameObject Btn;

    // Start is called before the first frame update
    void Start()
    {
        GameObject canvas = GameObject.Find("MainCanvas");
        rb = GetComponent<Rigidbody>();
        isnext = false;
        isjumptrigger = false;
        isdoperfectjump = false;
        isjumptonext1 = false;
        isjumptofinal = false;
        islevelcompleted = false;
        isaiballcloned = false;
        // The button is taken by position, as the fifth child of MainCanvas, so the canvas layout
        // must keep that order.
        Btn = canvas.transform.GetChild(4).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (grounded == true)
        {
            // VelocityChange adds 10 units per second upward at once, regardless of mass. Clearing
            // grounded in the same frame limits this to one push per landing.
            rb.AddForce(new Vector3(0, 10, 0), ForceMode.VelocityChange);
            Player.SetBool("Jump", true);
            Player.SetBool("isjumptonext", false);
            grounded = false;
        }
        else if (grounded == false)
        {
            Player.SetBool("Jump", false);
        }

        // aibaskettrigger raises this static flag one frame after a ball leaves its trigger.
        // Clearing it here turns one goal into one isnext.
        if (aibaskettrigger.isJump == true)
        {
            if (grounded == false)
            {
                aibaskettrigger.isJump = false;
                isnext = true;
            }
        }
        // A jump starts only when a goal has been counted and the character is inside a
        // JumpTrigger zone. wait() clears both flags, so each later stage needs a new goal and a
        // new zone entry.
        if ((isnext == true) && (isjumptrigger == true))
        {
            isdoperfectjump = true;
        }
        if (isdoperfectjump == true)
        {
            // Starts a 2.2 second coroutine on the jump's first frame, just as in PlayerJump.
            if (isjumptonext1 == false)
            {
                Jumptonext(P1.position);
                if (waiting == null)
                {
                    waiting = StartCoroutine(wait());
                }
            }
            // Once wait() has set isjumptonext1, the same perfect-jump path aims at P2 and starts
            // wait2() instead of wait().
            if (isjumptonext1 == true)
            {
                print("JUmP-2");
                Jumptonext(P2.position);
                if (waiting == null)
                {
                    waiting = StartCoroutine(wait2());
                }
            }
            // wait2() sets isjumptofinal but also clears isdoperfectjump. This block is therefore
            // reached only on the following goal-and-zone jump, which marks the level complete.
            if (isjumptofinal == true)
            {
                print("Jump to final");
                islevelcompleted = true;              
            }
        }
        if (islevelcompleted == true)
        {
            // The step is 5 units per frame and is not scaled by frame time. For example, a target
            // 12 units away is reached on the third frame.
            transform.position = Vector3.MoveTowards(transform.position, P3.position, 5);
            transform.rotation = Quaternion.identity;

        }
        // This is an exact float comparison. MoveTowards returns its target exactly once within
        // reach, so arriving at a point whose z equals position2's or position3's passes the test.
        // The lose state is then reapplied every frame while it holds.
        if (transform.position.z == position2.transform.position.z || transform.position.z == position3.transform.position.z)
        {
            print("Playerinpos2");
            Player.SetBool("iswon", false);
            Player.SetBool("islost", true);
            Btn.SetActive(false);
            Destroy(ballchild);          
        }
    }

    /// <summary>
    /// Each call moves one step toward a point above the target, not the target itself. With the
    /// target 6 units away in z, the peak sits at y 15. The step is movementSpeed times the frame
    /// time, and the spin about playermain's position runs at 320 degrees per second.
    /// </summary>
    void Jumptonext(Vector3 p)
    {
        float distance = Mathf.Abs(p.z - transform.position.z);
        Vector3 peak = new Vector3(p.x, 9 + distance, p.z);
        transform.position = Vector3.MoveTowards(transform.position, peak, movementSpeed * Time.deltaTime);
        transform.RotateAround(playermain.transform.position, Vector3.left, 160 * Time.deltaTime * 2);
        Player.SetBool("isjumptonext", true);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "ground")
        {
            grounded = true;
            isaiground = true;
            transform.rotation = new Quaternion(0, 180, 0, 0);
            // Only one ball exists per throw, because the flag stays set until aiball clears it on
            // release.
            if (isaiballcloned == false)
            {
                ballchild = Instantiate(ball, aiballposition.transform.position, aiballposition.transform.rotation);
                ballchild.transform.parent = transform;
                isaiballcloned = true;
            }
        }
        else
        {
            // Any contact with a non-ground object clears grounded, including a "Ball" contact
            // handled below.
            grounded = false;
            isaiground = false;
        }
        if (collision.gameObject.tag == "Ball")
        {
            Destroy(collision.gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {        
        if (other.gameObject.CompareTag("JumpTrigger"))
        {
            isjumptrigger = true;
        }
        // aiball.isshoot is true only while the character is inside a Shoottrigger zone, because
        // OnTriggerExit clears it.
        if (other.gameObject.CompareTag("Shoottrigger"))
        {
            aiball.isshoot = true;            
            print("Shoot");
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("JumpTrigger"))
        {
            isjumptrigger = false;
        }
        if (other.gameObject.CompareTag("Shoottrigger"))
        {
            aiball.isshoot = false;
        }
    }
    /// <summary>
    /// Ends the first stage by clearing the goal, jump and zone flags and arming the P2 stage.
    /// Resetting waiting to null is what allows wait2() to start.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.2f);
        waiting = null;
        isnext = false;
        isdoperfectjump = false;
        isjumptonext1 = true;
        isjumptrigger = false;
    }
    IEnumerator wait2()
    {
        yield return new WaitForSeconds(2.2f);
        waiting = null;
        isnext = false;
        isdoperfectjump = false;
        isjumptonext1 = true;
        isjumptofinal = true;
    }
    IEnumerator final()
    {
        yield return new WaitForSeconds(3f);
        isnext = false;
        isdoperfectjump = false;
        isjumptonext1 = true;
        isjumptofinal = false;
    }
}
