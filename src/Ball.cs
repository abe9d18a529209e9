/*
 * Holds a ball still and free of gravity until ThrowBall releases it. ThrowBall is hooked to the
 * UI object named "Button": in Start if that object exists, or else in the first Update that finds
 * it. On release the ball becomes physical, is pushed up and back along negative z, is detached
 * from its parent, and this object is set to be destroyed after 5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ball : MonoBehaviour
{
	public GameObject ball;

	public bool gameended;

	public bool isfinalreached;

	public bool Holdball = true;

	public float ballthrowingForce = 5f;

	public bool isballinhand = true;

	public int NUM;

	private void Start()
	{
		gameended = false;
		isfinalreached = false;
		isballinhand = true;
		// Kinematic and without gravity, the ball follows its parent and ignores physics while in
		// hand.
		ball.GetComponent<Rigidbody>().useGravity = false;
		ball.GetComponent<Rigidbody>().isKinematic = true;
		if (GameObject.Find("Button"))
		{
			GameObject.Find("Button").GetComponent<Button>().onClick.AddListener(delegate
			{
				ThrowBall();
			});
		}
		else
		{
			// NUM set to 1 marks the click listener as still waiting to be added.
			NUM = 1;
		}
	}

	public void ThrowBall()
	{
		isballinhand = false;
		ball.GetComponent<Rigidbody>().useGravity = true;
		ball.GetComponent<Rigidbody>().isKinematic = false;
		PlayerJump.isclonedball = false;
		SoundManager.instance.throwball();
		// Above y 3.5 the backward push is smaller: with force 5 this gives (0, 17.5, -15) instead
		// of (0, 17.5, -17.5).
		if (ball.transform.position.y > 3.5f)
		{
			ball.GetComponent<Rigidbody>().AddForce(new Vector3(0f, 3.5f, -3f) * ballthrowingForce);
			Destroy(gameObject, 5f);
			ball.transform.parent = null;
		}
		else
		{
			ball.GetComponent<Rigidbody>().AddForce(new Vector3(0f, 3.5f, -3.5f) * ballthrowingForce);
		}
		Destroy(gameObject, 5f);
		ball.transform.parent = null;
		// Removes this component, so its Update stops running.
		Destroy(this);
	}

	private void Update()
	{
		if (NUM == 1 && GameObject.Find("Button"))
		{
			GameObject.Find("Button").GetComponent<Button>().onClick.AddListener(delegate
			{
				ThrowBall();
			});
			// Clearing NUM keeps the listener from being added again on later frames.
			NUM = 0;
		}
	}
}
