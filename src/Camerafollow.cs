/*
 * Moves the camera toward Target1 or Target2 while the matching static flag is true; any code can
 * set these flags.
 */
using UnityEngine;

public class Camerafollow : MonoBehaviour
{
	public static bool isgotonext;

	public static bool isgotonext2;

	public Transform starttarget;

	public Transform Target1;

	public Transform Target2;

	private void Awake()
	{
	}

	private void Start()
	{
		// This is a single step of at most 10 × deltaTime units, made once in Start.
		transform.position = Vector3.MoveTowards(transform.position, starttarget.transform.position, 10f * Time.deltaTime);
		isgotonext = false;
		isgotonext2 = false;
	}

	private void LateUpdate()
	{
		if (isgotonext)
		{
			transform.position = Vector3.MoveTowards(transform.position, Target1.transform.position, 5f * Time.deltaTime);
		}
		// If both flags are true, both moves happen in the same frame and the step toward Target2
		// comes last.
		if (isgotonext2)
		{
			transform.position = Vector3.MoveTowards(transform.position, Target2.transform.position, 9f * Time.deltaTime);
		}
	}
}
