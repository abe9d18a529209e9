/*
 * Button handlers for scene changes. Each plays the click sound, then loads the saved level, the
 * next build index, the current scene again, or StartScreen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelcontroller : MonoBehaviour
{
    public void Nextlevel()
    {
        SoundManager.instance.click();

        // IsMuted is set around the load and restored, and both branches load the same scene.
        if (bgmusic.IsMuted == false)
        {
            bgmusic.IsMuted = true;
            // When no level has been saved, the default is build index 1.
            int level = PlayerPrefs.GetInt("level", 1);
            print(level);
            // LoadScene completes on a later frame, so the lines after it still run in this call,
            // and IsMuted is false again before the new scene starts.
            SceneManager.LoadScene(level);
            print("next");
            bgmusic.IsMuted = false;
        }
        else
        {
            int level = PlayerPrefs.GetInt("level", 1);
            print(level);
            SceneManager.LoadScene(level);
            print("next");
        }
    }
    public void Pass()
    {
        SoundManager.instance.click();

        if (bgmusic.IsMuted == false)
        {
            bgmusic.IsMuted = true;
            int nextsceneindex;
            Scene currentscene;
            {
                currentscene = SceneManager.GetActiveScene();
                // Past the last build index the level wraps to 1, not 0. For example, with five
                // scenes in the build, index 4 gives 5, which is out of range and becomes 1.
                nextsceneindex = currentscene.buildIndex + 1;
                if (nextsceneindex >= SceneManager.sceneCountInBuildSettings)
                {
                    nextsceneindex = 1;
                }
                // The next index is saved before loading, so a later Nextlevel resumes from it;
                // reading it back yields the value just stored.
                PlayerPrefs.SetInt("level", nextsceneindex);
                int level = PlayerPrefs.GetInt("level", 1);
                print(level);
                SceneManager.LoadScene(level);

                print("next");
                bgmusic.IsMuted = false;
            }
        }
        else
        {
            {
                Scene currentscene = SceneManager.GetActiveScene();
                int nextsceneindex = currentscene.buildIndex + 1;
                if (nextsceneindex >= SceneManager.sceneCountInBuildSettings)
                {
                    nextsceneindex = 1;
                }
                PlayerPrefs.SetInt("level", nextsceneindex);
                int level = PlayerPrefs.GetInt("level", 1);
                print(level);
                SceneManager.LoadScene(level);

                print("next");
            }
        }
    }
    public void Reload()
    {
        SoundManager.instance.click();

        if (bgmusic.IsMuted == false)
        {
            bgmusic.IsMuted = true;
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

        if (bgmusic.IsMuted == false)
        {
            bgmusic.IsMuted = true;
            // Loading by name requires a scene named StartScreen in the build settings.
            SceneManager.LoadScene("StartScreen");
            bgmusic.IsMuted = false;
        }
        else
        {
            SceneManager.LoadScene("StartScreen");
        }
    }
}
