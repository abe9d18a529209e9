/*
 * Persistent sound player. Each clip method plays its clip through one shared AudioSource.
 * SoundOpen and SoundClose set a static IsMuted flag that is copied to a second AudioSource every
 * frame. The object survives scene loads, and the first one to run Start becomes the static
 * instance other scripts call.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SoundManager : MonoBehaviour
{
    public static bool IsMuted;
    public AudioSource Sound;

    public static SoundManager instance;

    [SerializeField] private AudioSource Source;
    [SerializeField] private AudioClip goalsound;
    [SerializeField] private AudioClip Levelcompleted;
    [SerializeField] private AudioClip LevelLost;
    [SerializeField] private AudioClip Throw;
    [SerializeField] private AudioClip buttonclick;
    [SerializeField] private AudioClip boxhit;




    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        // instance is assigned in Start, not Awake, so code running in other Awake methods of the
        // first scene still sees null.
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // IsMuted controls only Sound. The clip methods play through Source, which this line does
        // not touch.
        Sound.mute = IsMuted;
    }
    public void Goal()
    {
        // All clip methods share Source, so starting one clip cuts off whichever clip was playing.
        Source.clip = null;
        Source.clip = goalsound;
        Source.Play();
    }
    public void PlayWon()
    {
        Source.clip = null;
        Source.clip = Levelcompleted;
        Source.Play();
    }
    public void Lost()
    {
        Source.clip = null;
        Source.clip = LevelLost;
        Source.Play();
    }
    public void throwball()
    {
        Source.clip = null;
        Source.clip = Throw;
        Source.Play();
    }
    public void click()
    {
        Source.clip = null;
        Source.clip = buttonclick;
        Source.Play();
    }
    public void Hitbox()
    {
        Source.clip = null;
        Source.clip = boxhit;
        Source.Play();
    }

    public void SoundOpen()
    {
        Debug.Log("SoundOpen");
        IsMuted = false;
    }
    public void SoundClose()
    {
        Debug.Log("SoundClose");
        IsMuted = true;
    }
}
