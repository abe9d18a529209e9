/*
 * Runs the main menu. Start may first show a home interstitial, then ShowMenu shows the main panel
 * and, on the first menu of the session, covers the play button with a mask for two seconds.
 * StartBtn switches to the level panel and shows another interstitial, whose callbacks re-enable
 * the level buttons and let LevelManager reapply their locks. The privacy handlers write IsOnce,
 * and the music toggle and Update share the MyMusic key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//菜单管理脚本，所有ui界面管理
public class R_UIManager : Singleton<R_UIManager>
{
    public GameObject _mainPanel;
    public GameObject _levelPanel;

    public Sprite onSprite;
    public Sprite off;
    public Image MusicBtn;
    public LevelManager level;
    public GameObject Grid;

    /// <summary>
    /// Static, so reloading the menu scene does not reset it and the mask is not shown again after
    /// the first visit.
    /// </summary>
    public static int maskShownCount = 0;
    public GameObject mask;
    public GameObject PlayBtn;

    public GameObject CloseBtn;
    public GameObject yinsi;
    public GameObject Agree;

    public GameObject[] YinsiBtn;


    private void Start()
    {
        if(GameDateManager.instance.isShowHomeAd)
        {
            // Every Button in the scene is disabled while the home ad runs. Any of the after-show,
            // reward-complete or dismissed callbacks turns them all back on.
            foreach (var button in FindObjectsOfType<Button>())
                button.enabled = false;
            AndroidAdapter.instance.showInterstitial(new AdapterListener().setBeforeShowAd(() =>
            {
                Time.timeScale = 0;
            }).setAfterShowAd(() =>
            {
                Time.timeScale = 1;
                foreach (var button in FindObjectsOfType<Button>())
                    button.enabled = true;
                // Only the after-show path clears the home-ad flag.
                GameDateManager.instance.isShowHomeAd = false;
            }).setRewardComplete(() =>
            {
                foreach (var button in FindObjectsOfType<Button>())
                    button.enabled = true;
            }).setewardDismissed(() =>
            {
                foreach (var button in FindObjectsOfType<Button>())
                    button.enabled = true;
            }));
            Time.timeScale = 1;
        }
        ShowMenu();
    }

    private void ShowMenu()
    {
        _mainPanel.SetActive(true);
        _levelPanel.SetActive(false);
        _mainPanel.SetActive(true);
        if (maskShownCount == 0)
        {
            mask.SetActive(true);
            PlayBtn.SetActive(false);
            StartCoroutine(HideMaskAfterDelay());
        }
        else
        {
            PlayBtn.gameObject.SetActive(true);
            mask.SetActive(false);
        }
    }

    /// <summary>
    /// The count is raised before the wait, so a second ShowMenu during the two seconds skips the
    /// mask. WaitForSeconds runs on scaled time, so while timeScale is 0 the mask stays up.
    /// </summary>
    IEnumerator HideMaskAfterDelay()
    {
        maskShownCount++;
        yield return new WaitForSeconds(2);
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

    /// <summary>
    /// Accepting stores IsOnce = 1, restores time and brings back the YinsiBtn objects. It then
    /// reruns ShowMenu, which repeats the mask check.
    /// </summary>
    public void AgreeThis()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("IsOnce",1);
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
    /// <summary>
    /// Only re-shows the YinsiBtn objects that yinsiShow hid.
    /// </summary>
    public void YinsiClose()
    {
        foreach (GameObject go in YinsiBtn)
        {
            go.SetActive(true);
        }
    }

    private void Update()
    {
        // A missing MyMusic key reads as 0 and shows onSprite. Any value other than 0 or 1 leaves
        // the sprite unchanged.
        if (PlayerPrefs.GetInt("MyMusic") == 0)
        {
            MusicBtn.sprite = onSprite;
        }
        else if (PlayerPrefs.GetInt("MyMusic") == 1)
        {
            MusicBtn.sprite = off;
        }
    }

    public void StartBtn()
    {
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            // Level buttons stay disabled until one of the ad's finishing callbacks runs.
            Grid.transform.GetChild(i).gameObject.GetComponent<Button>().enabled = false;
        }
        StartEvent();
        // The level panel is already showing when the ad begins. During the ad, time is frozen and
        // every AudioSource is muted.
        AndroidAdapter.instance.showInterstitial(new AdapterListener().setBeforeShowAd(() =>
        {
            Time.timeScale = 0;
            foreach (var audio in FindObjectsOfType<AudioSource>())
                audio.mute = true;
        }).setAfterShowAd(() =>
        {
            Time.timeScale = 1;
            foreach (var audio in FindObjectsOfType<AudioSource>())
                audio.mute = false;
            for (int i = 0; i < Grid.transform.childCount; i++)
            {
                Grid.transform.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
            }
            // LoadLevels runs Init again, so level buttons that are re-enabled but locked stay
            // non-interactable.
            level.LoadLevels();
        }).setRewardComplete(() =>
        {
            for (int i = 0; i < Grid.transform.childCount; i++)
            {
                Grid.transform.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
            }
        }).setewardDismissed(() =>
        {
            for (int i = 0; i < Grid.transform.childCount; i++)
            {
                Grid.transform.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
            }
        }));
    }

    private void StartEvent()
    {
        _mainPanel.SetActive(false);
        _levelPanel.SetActive(true);
    }
    public void HomeBtn()
    {
        _mainPanel.SetActive(true);
        _levelPanel.SetActive(false);
    }

    public void MusicPlay()
    {
        // Toggles MyMusic between 0 and 1, and Save writes the change immediately.
        if (PlayerPrefs.GetInt("MyMusic") == 0)
        {
            PlayerPrefs.SetInt("MyMusic", 1);
            MusicBtn.sprite = off;
        }
        else if (PlayerPrefs.GetInt("MyMusic") == 1)
        {
            PlayerPrefs.SetInt("MyMusic", 0);
            MusicBtn.sprite = onSprite;
        }
        PlayerPrefs.Save();
    }
}
