/*
 * Controls the player character. It bounces on every landing and, after each goal reported through
 * the static baskettrigger.isJump while inside a JumpTrigger zone, arcs forward to the next
 * waypoint and fills one progress image per stage. The stages run FirstWaypoint, then
 * SecondWaypoint, then the level-complete move to FinalWaypoint. Each jump is ended by a 2.2
 * second coroutine that also shows the button again, and Camerafollow statics are raised during
 * the hops. Alongside this, the three hoop mesh colliders are kept convex during a jump and
 * switched back to non-convex about sixty frames after it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerJump : MonoBehaviour
{
    public Animator Player;
    Rigidbody rb;
    public GameObject text;
    public GameObject ball;
    public GameObject playermain;
    public GameObject maincamera;
    public GameObject secondcamera;
    GameObject ballchild;
    private Image progress1;
    private Image progress2;
    private Image progress3;
    public Sprite Rectanglefilled;
    public Transform Playerballposition;
    public Transform position2;
    public Ball playerBall;
    /// <summary>
    /// Set when a ball is spawned on landing. This class never clears it, so another ball appears
    /// only after it is false again.
    /// </summary>
    public static bool isclonedball = false;
    bool grounded;
    public Transform FirstWaypoint;
    public Transform SecondWaypoint;
    public Transform FinalWaypoint;
    public float movementSpeed;
    bool isnext = false;
    bool isjumptrigger = false;
    bool isdoperfectjump = false;
    bool isjumptonext1 = false;
    bool isjumptofinal = false;
    bool islevelcompleted = false;
    Coroutine waiting;
    GameObject Btn;
    public MeshCollider HoopMesh1;
    public MeshCollider HoopMesh2;
    public MeshCollider HoopMesh3;
    public bool allowRetry;
    /// <summary>
    /// Counts frames outside a jump while HoopMesh1 is convex. It returns to zero when the meshes
    /// are switched back.
    /// </summary>
    int convexFrames=0;
    void Awake()
    {
        GameObject canvas = GameObject.Find("MainCanvas");
        // The three progress images are the first three children of MainCanvas's first child, and
        // the button is MainCanvas's fifth child. Awake runs before Start, so all four are ready
        // for the first Update.
        progress1 = canvas.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<Image>();
        progress2 = canvas.transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.GetComponent<Image>();
        progress3 = canvas.transform.GetChild(0).gameObject.transform.GetChild(2).gameObject.GetComponent<Image>();
        Btn = canvas.transform.GetChild(4).gameObject;

    }
    void Start()
    {
        maincamera.SetActive(true);
        secondcamera.SetActive(false);
        rb = GetComponent<Rigidbody>();
        isnext = false;
        isjumptrigger = false;
        isdoperfectjump = false;
        isjumptonext1 = false;
        isjumptofinal = false;
        islevelcompleted = false;
        // All three hoop colliders begin convex, and the frame counter in Update later turns them
        // non-convex.
        HoopMesh1.convex = true;
        HoopMesh2.convex = true;
        HoopMesh3.convex = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (grounded == true)
        {
            // Each landing becomes a fixed upward velocity change of 10, whatever the mass.
            // Clearing grounded here means only one push per landing.
            rb.AddForce(new Vector3(0, 10, 0), ForceMode.VelocityChange);
            Player.SetBool("Jump", true);
            Player.SetBool("isjumptonext", false);
            grounded = false;
        }
        else if (grounded == false)
        {
            Player.SetBool("Jump", false);
        }

        // The goal flag is consumed only while airborne, so one goal yields one isnext.
        if (baskettrigger.isJump == true)
        {
            if (grounded == false)
            {
                baskettrigger.isJump = false;
                isnext = true;
            }
        }
        if ((isnext == true) && (isjumptrigger == true))
        {
            isdoperfectjump = true;
        }
        if (isdoperfectjump == true)
        {
            // Runs every frame until wait() flips isjumptonext1 after 2.2 seconds; the wait is
            // started once, on the jump's first frame.
            if (isjumptonext1 == false)
            {
                Jumptonext(FirstWaypoint.position);
                // The progress sprite is reassigned on each frame of the stage, so it shows filled
                // from the stage's first frame.
                progress1.sprite = Rectanglefilled;
                if (waiting == null)
                {
                    waiting = StartCoroutine(wait());
                }
            }
            if (isjumptonext1 == true)
            {
                Jumptonext(SecondWaypoint.position);
                progress2.sprite = Rectanglefilled;
                // Raised on every frame of the second stage, in addition to
                // Camerafollow.isgotonext, which Jumptonext raises on each call.
                Camerafollow.isgotonext2 = true;
                if (waiting == null)
                {
                    waiting = StartCoroutine(wait2());
                }
            }
            // wait2() clears isdoperfectjump as it sets isjumptofinal. This branch therefore fires
            // on the next goal-and-zone jump, filling the third image and completing the level.
            if (isjumptofinal == true)
            {
                print("Jump to final");
                progress3.sprite = Rectanglefilled;
                islevelcompleted = true;
            }
            // Only enabled colliders are switched, so a mesh that is disabled at that moment keeps
            // its current convex setting.
            if (HoopMesh1.enabled == true)
            {
                HoopMesh1.convex = true;
            }
            if (HoopMesh2.enabled == true)
            {
                HoopMesh2.convex = true;
            }
            if (HoopMesh3.enabled == true)
            {
                HoopMesh3.convex = true;
            }
        }
        if (isdoperfectjump == false)
        {
            if (HoopMesh1.convex == true)
            {
                convexFrames++;
                // The count must exceed 60, so the switch happens on the 61st such frame, which is
                // about one second at 60 frames per second.
                if (convexFrames > 60)
                {
                    if (HoopMesh1.enabled == true)
                    {
                        HoopMesh1.convex = false;
                    }
                    if (HoopMesh2.enabled == true)
                    {
                        HoopMesh2.convex = false;
                    }
                    if (HoopMesh3.enabled == true)
                    {
                        HoopMesh3.convex = false;
                    }
                    convexFrames = 0;
                }
            }
        }
        if (islevelcompleted == true)
        {
            // A step of 100 units per frame reaches any waypoint closer than that in a single
            // frame. This whole block then repeats every frame, reapplying the win animation,
            // rotation and hidden button.
            transform.position = Vector3.MoveTowards(transform.position, FinalWaypoint.position, 100);
            Player.SetBool("iswon", true);
            transform.rotation = Quaternion.identity;
            Destroy(ballchild);
            text.transform.rotation = new Quaternion(0f, -180, 0, 0);
            Btn.SetActive(false);

        }        
    }

    void Jumptonext(Vector3 p)
    {
        // Steps toward a point above the target: a z distance of 4 puts the peak at y 13. Each
        // call moves at most movementSpeed times the frame time.
        float distance = Mathf.Abs(p.z - transform.position.z);
        Vector3 peak = new Vector3(p.x, 9 + distance, p.z);
        transform.position = Vector3.MoveTowards(transform.position, peak, movementSpeed * Time.deltaTime);
        // Pivots about playermain's position around the negative x axis at 320 degrees per second,
        // so the body tumbles as it travels.
        transform.RotateAround(playermain.transform.position, Vector3.left, 160 * Time.deltaTime * 2);
        Camerafollow.isgotonext = true;
        Player.SetBool("isjumptonext", true);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "ground")
        {
            grounded = true;
            transform.rotation = new Quaternion(0, 180, 0, 0);
            // A ball is spawned only when the player's Ball reports none in hand and none has been
            // spawned yet.
            if (playerBall.isballinhand == false)
            {
                if (isclonedball == false)
                {
                    ballchild = Instantiate(ball, Playerballposition.transform.position, Playerballposition.transform.rotation);
                    ballchild.name = "BALL";
                    ballchild.transform.parent = transform;
                    isclonedball = true;
                }
            }
        }
        else
        {
            grounded = false;
        }
        // This runs on every collision, not only ground ones. An exact z match with position2
        // plays the lose animation and removes the held ball.
        if (transform.position.z == position2.transform.position.z)
        {
            print("Playerinpos2");
            Player.SetBool("iswon", false);
            Player.SetBool("islost", true);
            Destroy(ballchild);
        }
        // Touching a pos2 object frees and removes the held ball and marks the game as ended on
        // the player's Ball.
        if (collision.gameObject.tag == "pos2")
        {
            Destroy(ballchild);
            print("Playerinpos2");
            // Runs after Destroy, which is deferred to the end of the frame, so a live ballchild is
            // still accessible here; one destroyed earlier, or never spawned, equals null.
            if (ballchild != null)
            {
                ballchild.transform.parent = null;
            }
            playerBall.gameended = true;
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
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("JumpTrigger"))
        {
            isjumptrigger = false;
        }
    }
    /// <summary>
    /// 2.2 seconds after the first jump starts, this clears the stage flags, arms the second stage
    /// and shows the button. Clearing waiting allows wait2() to start on the next frame.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2.2f);
        waiting = null;
        isnext = false;
        isdoperfectjump = false;
        isjumptonext1 = true;
        isjumptrigger = false;
        Btn.SetActive(true);
    }
    IEnumerator wait2()
    {
        yield return new WaitForSeconds(2.2f);
        waiting = null;
        isnext = false;
        isdoperfectjump = false;
        isjumptonext1 = true;
        isjumptofinal = true;
        Btn.SetActive(true);
    }
    IEnumerator final()
    {
        yield return new WaitForSeconds(1f);
        isnext = false;
        isdoperfectjump = false;
        isjumptonext1 = true;
        isjumptofinal = false;
    }
}
