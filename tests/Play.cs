// Starts the example's scenes afresh, as a new run of the example does, and drives them with the
// example's typed lines. The scripts keep state in statics, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
        AudioListener.volume = 1;
        Levelsave.LaunchCount = 0;
        R_UIManager.maskShownCount = 0;
        GameDateManager.instance.isShowHomeAd = false;
        bgmusic.IsMuted = false;
        SoundManager.IsMuted = false;
        YYGSDK.Instance = new YYGSDK();
        AndroidAdapter.instance = new AndroidAdapter();
        Engine.Run(Scenes.BuildList);
    }

    // Runs typed lines and returns what they printed.
    protected string Do(params string[] lines)
    {
        log.GetStringBuilder().Clear();
        foreach (var line in lines)
            Host.Do(line);
        return log.ToString();
    }

    // Waits out the first visit's mask and presses Play with this level saved.
    protected void Level(int level)
    {
        PlayerPrefs.SetInt("level", level);
        Do("frames 130", "click PlayBtn", "frames 1");
    }

    // Lands, throws, and scores in the player's hoop while the player stands in the matching JumpTrigger.
    protected string Goal(int hoop) =>
        Do("hit Player Ground", "click Button", $"enter Hoop{hoop} BALL", $"exit Hoop{hoop} BALL", $"enter Player JumpTrigger{hoop}");

    protected static GameObject Find(string name) => Host.Find(name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static bool Active(string name) => Find(name).activeInHierarchy;
    protected static string Scene => SceneManager.GetActiveScene().name;
}
