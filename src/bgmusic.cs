using UnityEngine;

/// <summary>
/// Mutes Sound according to the shared static IsMuted, which Update copies into it every frame.
/// </summary>
public class bgmusic : MonoBehaviour
{
	public AudioSource Sound;

	public static bool IsMuted;

	private void Start()
	{
	}

	private void Update()
	{
		Sound.mute = IsMuted;
	}

	public void SoundOpen()
	{
		IsMuted = false;
	}

	public void SoundClose()
	{
		IsMuted = true;
	}
}
