/*
 * Handles the level screen's buttons. It shows the level label and loads scenes by saved progress,
 * by the next build index, by reload, or by the "StartScreen" name. Progress is kept under the
 * PlayerPrefs key "level", which defaults to 1. Each load comes after a click sound and is wrapped
 * in the bgmusic.IsMuted toggle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasUi : MonoBehaviour
{
	public Text level;

	private void Start()
	{
		// The label is a fixed prefix followed by the active scene's build index.
		level.text = "关卡 " + SceneManager.GetActiveScene().buildIndex;
	}

	public void ClearNUm()
	{
		// Wipes every PlayerPrefs key, so "level" falls back to its default of 1 on the next read.
		PlayerPrefs.DeleteAll();
	}

	public void Nextlevel()
	{
		SoundManager.instance.click();
		// IsMuted, and with it bgmusic's mute, is true only around the load call and is restored
		// right after.
		if (!bgmusic.IsMuted)
		{
			bgmusic.IsMuted = true;
			// Loads whatever level was last saved, by build index.
			int savedLevel = PlayerPrefs.GetInt("level", 1);
			print(savedLevel);
			SceneManager.LoadScene(savedLevel);
			print("next");
			bgmusic.IsMuted = false;
		}
		else
		{
			int savedLevel = PlayerPrefs.GetInt("level", 1);
			print(savedLevel);
			SceneManager.LoadScene(savedLevel);
			print("next");
		}
	}

	public void Pass()
	{
		SoundManager.instance.click();
		if (!bgmusic.IsMuted)
		{
			bgmusic.IsMuted = true;
			Scene activeScene = SceneManager.GetActiveScene();
			// The next index wraps to 1 once it runs past the build list: with 5 scenes, index 4
			// gives 5 ≥ 5, so 1.
			int nextLevel = activeScene.buildIndex + 1;
			if (nextLevel >= SceneManager.sceneCountInBuildSettings)
			{
				nextLevel = 1;
			}
			PlayerPrefs.SetInt("level", nextLevel);
			// Reads back the value just stored, so savedLevel equals nextLevel.
			int savedLevel = PlayerPrefs.GetInt("level", 1);
			print(savedLevel);
			SceneManager.LoadScene(savedLevel);
			print("next");
			bgmusic.IsMuted = false;
		}
		else
		{
			Scene activeScene = SceneManager.GetActiveScene();
			int nextLevel = activeScene.buildIndex + 1;
			if (nextLevel >= SceneManager.sceneCountInBuildSettings)
			{
				nextLevel = 1;
			}
			PlayerPrefs.SetInt("level", nextLevel);
			int savedLevel = PlayerPrefs.GetInt("level", 1);
			print(savedLevel);
			SceneManager.LoadScene(savedLevel);
			print("next");
		}
	}

	public void Reload()
	{
		SoundManager.instance.click();
		if (!bgmusic.IsMuted)
		{
			bgmusic.IsMuted = true;
			// Reloads by scene name rather than by index.
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			bgmusic.IsMuted = false;
		}
		else
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}

	public void Home()
	{
		SoundManager.instance.click();
		if (!bgmusic.IsMuted)
		{
			bgmusic.IsMuted = true;
			SceneManager.LoadScene("StartScreen");
			bgmusic.IsMuted = false;
		}
		else
		{
			SceneManager.LoadScene("StartScreen");
		}
	}
}
