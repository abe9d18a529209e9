/*
 * Runs a second computer-controlled character that bounces on every ground contact and hops
 * forward stage by stage. Goals are read from the static ai2basketscript.isJumpai2, and a goal
 * counts only while the character stands in a JumpTrigger zone. Each hop arcs toward P1, then P2,
 * and is ended by a 2.2 second coroutine that clears the flags and arms the next stage. The
 * following goal-and-zone jump completes the level and moves the character to P3. Ball spawning is
 * coordinated with ai2ball through the static isai2ballcloned, which ai2ball clears when it
 * throws.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class SecondAiJumper : MonoBehaviour
{
    public Animator Player;
    Rigidbody rb;
    GameObject ballchild;
    public GameObject ball;
    public GameObject playermain;
    public Transform ai2ballposition;
    public Transform position2;
    public Transform position3;
    public ai2ball aiball;
    bool grounded;
    public Transform P1;
    public Transform P2;
    public Transform P3;
    /// <summary>
    /// Set here when a ball is spawned on landing and cleared by ai2ball on release; Start resets
    /// it because static fields survive scene reloads.
    /// </summary>
    public static bool isai2ballcloned = false;
    /// <summary>
    /// Mirrors ground contact for other classes. Only collisions change it, so it stays true
    /// through the bounce until a non-ground contact occurs.
    /// </summary>
    public static bool isai2grounded = false;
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
        rb = GetComponent<Rigidbody>();
        isnext = false;
        isjumptrigger = false;
        isdoperfectjump = false;
        isjumptonext1 = false;
        isjumptofinal = false;
        islevelcompleted = false;
        isai2ballcloned = false;
        GameObject canvas = GameObject.Find("MainCanvas");
        // The button is found by position, as the fifth child of MainCanvas.
        Btn = canvas.transform.GetChild(4).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (grounded == true)
        {
            // An instant upward velocity change of 10, applied once per landing because grounded
            // is cleared right after.
            rb.AddForce(new Vector3(0, 10, 0), ForceMode.VelocityChange);
            Player.SetBool("Jump", true);
            Player.SetBool("isjumptonext", false);
            grounded = false;
        }
        else if (grounded == false)
        {
            Player.SetBool("Jump", false);
        }

        // One goal flag raised by ai2basketscript becomes one isnext. Clearing the static here
        // keeps the same goal from being counted twice.
        if (ai2basketscript.isJumpai2 == true)
        {
            if (grounded == false)
            {
                ai2basketscript.isJumpai2 = false;
                isnext = true;
            }
        }
        // Both conditions are needed: a counted goal and presence in a JumpTrigger zone. The
        // coroutines clear both, so each stage needs its own goal and zone entry.
        if ((isnext == true) && (isjumptrigger == true))
        {
            isdoperfectjump = true;
        }
        if (isdoperfectjump == true)
        {
            if (isjumptonext1 == false)
            {
                // The jump's first frame starts the wait() coroutine; the jump runs until it
                // completes.
                Jumptonext(P1.position);
                if (waiting == null)
                {
                    waiting = StartCoroutine(wait());
                }
            }
            // After wait() has run, this path aims at P2 and starts wait2().
            if (isjumptonext1 == true)
            {
                print("JUmP-2");
                Jumptonext(P2.position);
                if (waiting == null)
                {
                    waiting = StartCoroutine(wait2());
                }
            }
            // Set by wait2(), which also clears isdoperfectjump, so this is reached on the next
            // qualifying jump and completes the level.
            if (isjumptofinal == true)
            {
                print("Jump to final");
                islevelcompleted = true;
            }
        }
        if (islevelcompleted == true)
        {
            // A fixed 5 units per frame, independent of frame time; a target 9 units away is
            // reached on the second frame.
            transform.position = Vector3.MoveTowards(transform.position, P3.position, 5);
            transform.rotation = Quaternion.identity;
        }
        // An exact match is possible because MoveTowards lands exactly on its target. While the z
        // matches, the lose animation, hidden button and Destroy are reapplied every frame.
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
    /// The peak height grows with the z gap: 5 units away gives y 14. The character moves there by
    /// at most movementSpeed times the frame time per call, while spinning at 320 degrees per
    /// second about playermain's position.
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
            isai2grounded = true;
            transform.rotation = new Quaternion(0, 180, 0, 0);
            // The flag limits spawning to one ball until ai2ball clears it on release.
            if (isai2ballcloned == false)
            {
                ballchild = Instantiate(ball, ai2ballposition.transform.position, ai2ballposition.transform.rotation);
                ballchild.transform.parent = transform;
                isai2ballcloned = true;
            }
        }
        else
        {
            // Any non-ground contact clears both grounded flags.
            grounded = false;
            isai2grounded = false;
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
        // Holds ai2ball's isshoot true only while inside a Shoottrigger zone; OnTriggerExit clears
        // it.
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
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.2f);
        waiting = null;
        isnext = false;
        isdoperfectjump = false;
        isjumptonext1 = true;
        isjumptrigger = false;
    }
    /// <summary>
    /// Ends the second hop and sets isjumptofinal, so the next goal-and-zone jump completes the
    /// level.
    /// </summary>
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
