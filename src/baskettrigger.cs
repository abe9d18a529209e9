using UnityEngine;

/// <summary>
/// Player hoop trigger: plays the goal sound on entry and signals a jump through the static isJump
/// on exit.
/// </summary>
public class baskettrigger : MonoBehaviour
{
    public ParticleSystem conf;
    public ParticleSystem smoke;
    bool isgoal = false;
    public static bool isJump = false;
    // Start is called before the first frame update
    void Start()
    {
        isgoal = false;
        isJump = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isgoal == true)
        {
            isJump = true;
            isgoal = false;
            // GameObject.Find only returns active objects, so a goal while the button is already
            // hidden leaves it as it is.
            GameObject button = GameObject.Find("Button");
            if (button)
            {
                button.SetActive(false);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Ball"))
        {
            SoundManager.instance.Goal();
        }
    }
    /// <summary>
    /// Exit is used for scoring so the ball has passed through the rim before it counts.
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
