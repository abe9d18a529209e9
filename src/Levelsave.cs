/*
 * Runs the start menu. It can show a home interstitial while every button is disabled, then shows
 * a mask for 2 s on the first menu of the process before revealing Play. It also handles the yinsi
 * panel's agree, decline and close buttons, and Play loads the saved level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Levelsave : MonoBehaviour
{
	private int level;

	/// <summary>
	/// Static, so the count survives scene loads and the mask appears only the first time.
	/// </summary>
	public static int LaunchCount;

	public GameObject mask;

	public GameObject PlayBtn;

	public GameObject CloseBtn;

	public GameObject yinsi;

	public GameObject Agree;

	public GameObject[] YinsiBtn;

	private void Start()
	{
		if (GameDateManager.instance.isShowHomeAd)
		{
			foreach (Button button in FindObjectsOfType<Button>())
			{
				button.enabled = false;
			}
			// While the ad is up, time is frozen; after it ends, time resumes, the buttons come
			// back on and isShowHomeAd is cleared so the ad is not shown again.
			AndroidAdapter.instance.showInterstitial(new AdapterListener().setBeforeShowAd(delegate
			{
				Time.timeScale = 0f;
			}).setAfterShowAd(delegate
			{
				Time.timeScale = 1f;
				foreach (Button activeButton in FindObjectsOfType<Button>())
				{
					activeButton.enabled = true;
				}
				GameDateManager.instance.isShowHomeAd = false;
			}).setRewardComplete(delegate
			{
				foreach (Button activeButton in FindObjectsOfType<Button>())
				{
					activeButton.enabled = true;
				}
			})
				.setewardDismissed(delegate
				{
					foreach (Button activeButton in FindObjectsOfType<Button>())
					{
						activeButton.enabled = true;
					}
				}));
			// Runs right after showInterstitial is called, whatever the callbacks do.
			Time.timeScale = 1f;
		}
		ShowMenu();
	}

	private void ShowMenu()
	{
		if (LaunchCount == 0)
		{
			mask.SetActive(true);
			PlayBtn.SetActive(false);
			// WaitForSeconds uses scaled time, so the 2 s wait does not advance while timeScale is
			// 0.
			StartCoroutine(HideMaskAfterDelay());
		}
		else
		{
			PlayBtn.gameObject.SetActive(true);
			mask.SetActive(false);
		}
	}

	private IEnumerator HideMaskAfterDelay()
	{
		// The count goes up before the wait, so a second ShowMenu call during the 2 s takes the
		// no-mask branch.
		LaunchCount++;
		yield return new WaitForSeconds(2f);
		mask.SetActive(false);
		PlayBtn.gameObject.SetActive(true);
	}

	public void yinsiShow()
	{
		yinsi.SetActive(true);
		Agree.SetActive(false);
		CloseBtn.SetActive(true);
		foreach (GameObject go in YinsiBtn)
		{
			go.SetActive(false);
		}
	}

	public void AgreeThis()
	{
		Time.timeScale = 1f;
		// Stores "IsOnce" as 1 and re-runs ShowMenu after the yinsi buttons are turned back on.
		PlayerPrefs.SetInt("IsOnce", 1);
		yinsi.SetActive(false);
		Agree.SetActive(false);
		foreach (GameObject go in YinsiBtn)
		{
			go.SetActive(true);
		}
		ShowMenu();
	}

	public void NoAgreeThis()
	{
		Application.Quit();
	}

	public void YinsiClose()
	{
		foreach (GameObject go in YinsiBtn)
		{
			go.SetActive(true);
		}
	}

	public void MoreGame()
	{
		AndroidAdapter.instance.jumpLeisureSubject();
	}

	public void Play()
	{
		SoundManager.instance.click();
		if (!bgmusic.IsMuted)
		{
			bgmusic.IsMuted = true;
			// Falls back to level 1 when no level has been saved.
			level = PlayerPrefs.GetInt("level", 1);
			// A saved level at or past the build scene count is not in the build list and falls back to 1.
			if (level >= SceneManager.sceneCountInBuildSettings)
			{
				level = 1;
			}
			SceneManager.LoadScene(level);
			bgmusic.IsMuted = false;
		}
		else
		{
			level = PlayerPrefs.GetInt("level", 1);
			if (level >= SceneManager.sceneCountInBuildSettings)
			{
				level = 1;
			}
			SceneManager.LoadScene(level);
		}
	}
}
