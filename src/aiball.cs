/*
 * Holds the first AI character's ball still until a random delay passes, then releases it once. On
 * release it enables gravity and dynamics, clears AiJumper.isaiballcloned so the jumper can spawn
 * a new ball on landing, pushes the ball up and toward negative z, detaches it, and schedules this
 * object's destruction after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class aiball : MonoBehaviour
{
    public GameObject aiBall;
    public int lowrange = 1;
    public int highrange = 2;
    private bool throwball;
    bool aiHoldball = true;
    public float ballthrowingForce = 5f;
    public bool isaiballinhand = true;
    public bool isshoot = false;
    // Start is called before the first frame update
    void Start()
    {
        isaiballinhand = false;
        aiBall.GetComponent<Rigidbody>().useGravity = false;
        aiBall.GetComponent<Rigidbody>().isKinematic = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Starts another delay coroutine every frame, so throwball becomes true one delay after
        // the first frame.
        StartCoroutine(Delaytime());
        if (aiHoldball == true && throwball == true)
        {
            isaiballinhand = false;
            aiHoldball = false;
            aiBall.GetComponent<Rigidbody>().useGravity = true;
            aiBall.GetComponent<Rigidbody>().isKinematic = false;
            // Clearing the shared flag is what allows AiJumper to spawn a fresh ball on its next
            // ground contact.
            AiJumper.isaiballcloned = false;
            // A higher ball gets a softer throw: with the default force 5, (0, 13, -12.5) above y
            // 3.5, otherwise (0, 17.5, -17.5).
            if (aiBall.transform.position.y > 3.5)
            {
                aiBall.GetComponent<Rigidbody>().AddForce(new Vector3(0, 2.6f, -2.5f) * ballthrowingForce);
                Destroy(this.gameObject, 5f);
                aiBall.transform.parent = null;
            }
            else
            {
                aiBall.GetComponent<Rigidbody>().AddForce(new Vector3(0, 3.5f, -3.5f) * ballthrowingForce);
                Destroy(this.gameObject, 5f);
                aiBall.transform.parent = null;
            }

        }
    }

    IEnumerator Delaytime()
    {
        // The integer form of Random.Range never returns highrange, so with the defaults this is
        // always one second.
        yield return new WaitForSeconds(Random.Range(lowrange, highrange));
        throwball = true;
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        throwball = false;
    }
}
