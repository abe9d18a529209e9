/*
 * One button in the level picker. Init sets its number, whether it can be clicked and how many
 * stars are lit. A click sets the next-ad flag and loads the scene whose build index equals the
 * level number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelItem : MonoBehaviour
{
    private int _levelID;
    private Text _thisText;
    private Button _thisBtn;
    private GameObject StarParent;

    private void Awake()
    {
        // The layout must have the Text label as child 0 and the star container as child 1.
        StarParent = transform.GetChild(1).gameObject;
        _thisText = transform.GetChild(0).GetComponent<Text>();
        _thisBtn = GetComponent<Button>();
        _thisBtn.onClick.AddListener(ThisBtnClick);
    }
    public void Init(int level, bool open)
    {
        _levelID = level;
        _thisText.text = _levelID.ToString();
        if (open)
        {
            _thisBtn.interactable = true;
        }
        else
        {
            _thisBtn.interactable = false;
        }
        // The star count is read from the PlayerPrefs key named by the level number. For example,
        // level 3 with a stored 2 colours stars 0 and 1. A missing key reads as 0 and lights none,
        // and the stored count must not exceed the number of star children.
        for (int i = 0; i < PlayerPrefs.GetInt(_levelID.ToString()); i++)
        {
            StarParent.transform.GetChild(i).gameObject.GetComponent<Image>().color = Color.yellow;
        }
    }
    private void ThisBtnClick()
    {
        GameDateManager.instance.isShowNextAd = true;
        ThisEvent();
    }

    private void ThisEvent()
    {
        // Level N loads build index N, so the scene order in the build settings must match the
        // level numbers.
        SceneManager.LoadScene(_levelID);
    }
}
