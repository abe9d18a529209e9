using UnityEngine;

public class bgmusic : MonoBehaviour
{
	public AudioSource Sound;

	public static bool IsSound;

	private void Start()
	{
	}

	private void Update()
	{
		// IsSound is reapplied every frame, overriding SoundOpen and SoundClose.
		Sound.mute = IsSound;
	}

	public void SoundOpen()
	{
		Sound.mute = false;
	}

	public void SoundClose()
	{
		Sound.mute = true;
	}
}
