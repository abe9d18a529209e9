using UnityEngine;

/// <summary>
/// Turns a ball leaving the second rival's hoop into a one-frame static jump signal.
/// </summary>
public class ai2basketscript : MonoBehaviour
{
    public ParticleSystem conf;
    public ParticleSystem smoke;
    bool isgoal=false;
    public static bool isJumpai2 = false;
    // Start is called before the first frame update
    void Start()
    {
        isgoal = false;
        isJumpai2 = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The goal is published in Update, one frame after the trigger, and stays set until
        // SecondAiJumper consumes it.
        if (isgoal == true)
        {
            isJumpai2 = true;
            isgoal = false;
        }
    }

    /// <summary>
    /// Scores on exit rather than entry, so the ball must pass fully through the trigger.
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
