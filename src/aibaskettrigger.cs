using UnityEngine;

/// <summary>
/// Publishes the first rival's goals through the static isJump that AiJumper consumes.
/// </summary>
public class aibaskettrigger : MonoBehaviour
{
    public ParticleSystem conf;
    public ParticleSystem smoke;
    bool isgoal = false;
    public static bool isJump = false;
    // Start is called before the first frame update
    void Start()
    {
        isgoal = false;
        // Static flag is reset at scene start so a goal from a previous scene is not carried over.
        isJump = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isgoal == true)
        {
            isJump = true;
            isgoal = false;
        }
    }

    /// <summary>
    /// Counts a goal when the ball leaves the trigger, then plays both effects.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Ball"))
        {
            smoke.Play();
            conf.Play();
            isgoal = true;            
        }
    }
}
