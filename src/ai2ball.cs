/*
 * Keeps an AI ball kinematic and free of gravity while carried, then throws it once after a delay.
 * On release, physics is turned on, the ball is pushed upward and toward negative z and detached
 * from its parent, and this object is destroyed five seconds later. Clearing
 * SecondAiJumper.isai2ballcloned lets the jumper spawn a new ball on its next landing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ai2ball : MonoBehaviour
{
    public GameObject aiBall;
    public int lowrange = 1;
    public int highrange = 2;
    private bool throwball;
    /// <summary>
    /// Guards the release so it happens once, even though throwball stays true for a full second.
    /// </summary>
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
        // A new Delaytime coroutine starts every frame; throwball turns true when the first one
        // finishes.
        StartCoroutine(Delaytime());
        if (aiHoldball == true && throwball == true)
        {
            isaiballinhand = false;
            aiHoldball = false;
            aiBall.GetComponent<Rigidbody>().useGravity = true;
            aiBall.GetComponent<Rigidbody>().isKinematic = false;
            SecondAiJumper.isai2ballcloned = false;
            // With the default force of 5, a ball above y 3.5 gets (0, 13, -12.5); a lower one
            // gets the stronger (0, 17.5, -17.5).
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
        // The integer overload of Random.Range excludes its upper bound, so the defaults 1 and 2
        // always give a one second wait.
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
