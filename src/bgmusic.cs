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
		Sound.mute = IsSound;
	}

	public void SoundOpen()
	{
		IsSound = false;
	}

	public void SoundClose()
	{
		IsSound = true;
	}
}
