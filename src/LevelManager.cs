using UnityEngine;

/// <summary>
/// Fills in the level picker and unlocks levels 1 through the stored "level" value.
/// </summary>
public class LevelManager : MonoBehaviour
{
    void Start()
    {
        if (!PlayerPrefs.HasKey("level"))
        {
            PlayerPrefs.SetInt("level", 1);
        }
        LoadLevels();
    }

    void Update()
    {

    }

    public void LoadLevels()
    {
        int levelUnLocked = PlayerPrefs.GetInt("level", 1);
        for (int i = 0; i < transform.childCount; i++)
        {
            if (i + 1 > levelUnLocked)
            {
                // Child i shows level i + 1. For example, with level = 3, buttons 1 to 3 are
                // interactable and the rest are locked.
                transform.GetChild(i).GetComponent<LevelItem>().Init(i + 1, false);
            }
            else
            {
                transform.GetChild(i).GetComponent<LevelItem>().Init(i + 1, true);
            }
        }
    }
}
