/*
 * When a ball hits this box, the ball is destroyed, the box is pushed back and its collider
 * disabled, and the hoop is freed to fall with its colliders off. After 0.7 seconds, wait()
 * freezes the hoop and re-enables both colliders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bloxeffect : MonoBehaviour
{
    public Rigidbody hooprigid;
    public GameObject Hoop;
    public GameObject BasketCollider;
    public GameObject spawnedEffect;
    MeshCollider BasketMesh;
    MeshCollider HoopMesh;

    // Start is called before the first frame update
    void Start()
    {
        // Kinematic with gravity on, so the hoop stays in place until a hit makes it non-kinematic
        // and lets gravity act.
        hooprigid.isKinematic = true;
        hooprigid.useGravity = true;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Ball"))
        {
            SoundManager.instance.Hitbox();
            gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * 2000);
            gameObject.GetComponent<Collider>().enabled = false;
            Destroy(collision.gameObject);

            BasketMesh = BasketCollider.GetComponent<MeshCollider>();
            HoopMesh = Hoop.GetComponent<MeshCollider>();
            HoopMesh.enabled = false;
            BasketMesh.enabled = false;
            hooprigid.isKinematic = false;


            StartCoroutine(wait());
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.7f);
        hooprigid.isKinematic = true;
        HoopMesh.enabled = true;
        BasketMesh.enabled = true;
    }
}
