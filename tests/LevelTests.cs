/*
 * Checks one level's race by driving it with Play's typed lines (collisions, trigger entries and
 * exits, clicks and frame counts) and then reading positions, sprites, animator bools, panels and
 * saved preferences. The constructor saves level 1 and presses Play through Play.Level, so every
 * fact starts in Level1 with the menu mask already waited out. Goal chains landing, throwing,
 * scoring and standing in the matching trigger. The frame counts that follow a goal leave time for
 * the hoop-to-hoop jump to finish before positions are read.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    public LevelTests() => Level(1);

    static Vector3 Position(string name) => Find(name).transform.position;
    /// <summary>
    /// Straight-line gap between two named objects' world positions; the camera fact compares it
    /// before and after a goal.
    /// </summary>
    static float Distance(string a, string b) => (Position(a) - Position(b)).magnitude;

    [Fact]
    public void ButtonThrowsTheBallInHandAndTheNextLandingHandsANewOne()
    {
        var player = Find("Player");
        // Landing on Ground hands the player a ball and sets the Jump bool. The ball's GameObject
        // is kept before the throw because the throw unparents it.
        Do("hit Player Ground");
        Assert.Contains("Jump", player.GetComponent<Animator>().TrueBools);
        var first = player.GetComponent<PlayerJump>().playerBall.gameObject;
        Assert.Contains("sound throw", Do("click Button"));
        Assert.Null(first.transform.parent);
        // A second landing plus one frame gives a fresh ball as the player's third child, named
        // BALL; GetChild(2) relies on that child order.
        Do("hit Player Ground", "frames 1");
        var second = player.transform.GetChild(2).gameObject;
        Assert.Equal("BALL", second.name);
        Assert.NotSame(first, second);
        // Single demands exactly one throw sound, so this click throws only the new ball and not
        // the one already released.
        Assert.Single(Do("click Button").Split('\n'), line => line == "sound throw");
        Assert.Null(second.transform.parent);
    }

    [Fact]
    public void ThreeGoalsJumpThePlayerHoopByHoopToTheFinalWaypoint()
    {
        // Landing, throwing, then entering and exiting Hoop1 scores, and the throw button stays
        // inactive until the jump ends.
        Assert.Contains("sound goal", Do("hit Player Ground", "click Button", "enter Hoop1 BALL", "exit Hoop1 BALL"));
        Assert.False(Active("Button"));
        // A repeated exit of the same hoop after the goal must print no exception.
        Assert.DoesNotContain("Exception", Do("exit Hoop1 BALL"));
        // Entering JumpTrigger1 fills the first progress bar and starts the jump. After 140 frames
        // the player has landed at z -10 with the button back on.
        Do("enter Player JumpTrigger1");
        Assert.Equal("Rectanglefilled", Get<Image>("Progress1").sprite.name);
        Do("frames 140");
        Assert.True(Active("Button"));
        Assert.Equal(-10, Position("Player").z, 2);
        // The second goal lands at z -20. The third does not jump another 10 but sets the player
        // exactly on Waypoint3, sets iswon and keeps the button off.
        Goal(2);
        Do("frames 140");
        Assert.Equal(-20, Position("Player").z, 2);
        Assert.Equal("Rectanglefilled", Get<Image>("Progress2").sprite.name);
        Assert.Equal("Rectangle", Get<Image>("Progress3").sprite.name);
        Goal(3);
        Assert.Equal("Rectanglefilled", Get<Image>("Progress3").sprite.name);
        Assert.Equal(Position("Waypoint3"), Position("Player"));
        Assert.Contains("iswon", Get<Animator>("Player").TrueBools);
        Assert.False(Active("Button"));
    }

    [Fact]
    public void GoalOutsideAJumpTriggerWaitsForTheTrigger()
    {
        // This goal is scored away from any trigger. Sixty frames later the bar is still empty and
        // the player is still at z 0, so the goal is held until JumpTrigger1 is entered.
        Do("hit Player Ground", "click Button", "enter Hoop1 BALL", "exit Hoop1 BALL", "frames 60");
        Assert.Equal("Rectangle", Get<Image>("Progress1").sprite.name);
        Assert.Equal(0, Position("Player").z);
        Do("enter Player JumpTrigger1");
        Assert.Equal("Rectanglefilled", Get<Image>("Progress1").sprite.name);
    }

    [Fact]
    public void HiddenPagePausesTheRaceAndVisibleResumesItAtFullVolume()
    {
        // Volume is lowered first, so reading 1 after the page becomes visible proves it was reset
        // rather than kept.
        AudioListener.volume = 0.5f;
        // With timeScale at 0, even 200 frames leave the rival that landed still holding its ball.
        Do("hit Ai Ground", "page hidden", "frames 200");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal(Find("Ai").transform, Find("AiBall").transform.parent);
        // Seventy frames after visibility returns are enough for the rival to throw, as its
        // release falls between 50 and 70 frames after landing.
        Do("page visible", "frames 70");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Assert.Null(Find("AiBall").transform.parent);
    }

    [Fact]
    public void RivalsThrowAboutASecondAfterLandingAndOnlyTheScoringRivalJumps()
    {
        // Both rival name labels must hold names taken from winlogic's EnemyName list.
        var names = Get<winlogic>("WinLine").EnemyName;
        Assert.Contains(Get<TextMeshPro>("AiName").text, names);
        Assert.Contains(Get<TextMeshPro>("Ai-2Name").text, names);
        // Fifty frames after landing, each rival still holds its ball; by 70 frames both have
        // thrown.
        Do("hit Ai Ground", "hit Ai-2 Ground", "frames 50");
        Assert.Equal(Find("Ai").transform, Find("AiBall").transform.parent);
        Assert.Equal(Find("Ai-2").transform, Find("Ai-2Ball").transform.parent);
        Do("frames 20");
        Assert.Null(Find("AiBall").transform.parent);
        Assert.Null(Find("Ai-2Ball").transform.parent);
        // Both rivals stand in their first trigger, but only Ai's hoop is scored, so after 30
        // frames Ai has moved below z -1 while Ai-2 is still at z 0.
        Do("enter Ai JumpTrigger1", "enter Ai-2 JumpTrigger1", "exit AiHoop AiBall", "frames 30");
        Assert.True(Position("Ai").z < -1);
        Assert.Equal(0, Position("Ai-2").z);
        // Each rival then scores twice in all. After the final 140 frames both sit at z -20, two
        // jumps of 10.
        Do("exit Ai-2Hoop Ai-2Ball", "frames 110", "exit AiHoop AiBall", "enter Ai JumpTrigger2", "frames 30",
            "exit Ai-2Hoop Ai-2Ball", "enter Ai-2 JumpTrigger2", "frames 140");
        Assert.Equal(-20, Position("Ai").z, 2);
        Assert.Equal(-20, Position("Ai-2").z, 2);
    }

    [Fact]
    public void BallHittingTheBoxDropsTheHoopForSevenTenthsOfASecond()
    {
        // Hoop2's own collider and Basket2's collider are checked together.
        var hoop = Find("Hoop2");
        var colliders = new[] { hoop.GetComponent<MeshCollider>(), Get<MeshCollider>("Basket2") };
        // A box hit makes the hoop's rigidbody dynamic and turns both colliders off. They are
        // still off at 40 frames, and by 45 frames the hoop is kinematic again with both colliders
        // on.
        Assert.Contains("sound boxhit", Do("hit Box BALL"));
        Assert.False(hoop.GetComponent<Rigidbody>().isKinematic);
        Assert.All(colliders, c => Assert.False(c.enabled));
        Do("frames 40");
        Assert.All(colliders, c => Assert.False(c.enabled));
        Do("frames 5");
        Assert.True(hoop.GetComponent<Rigidbody>().isKinematic);
        Assert.All(colliders, c => Assert.True(c.enabled));
    }

    [Fact]
    public void PlayerFirstAtTheFinishWinsAndSavesTheNextLevel()
    {
        // Ai is landed first; once the player crosses the line, Ai is moved onto Place2.
        Do("hit Ai Ground");
        var output = Do("hit WinLine Player", "frames 1");
        Assert.Contains("sound won", output);
        Assert.True(Active("WinPanel"));
        Assert.False(Active("LostPanel"));
        Assert.False(Active("InGamePanel"));
        // Winning level 1 stores 2 under "level".
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Assert.Equal(Position("Place2"), Position("Ai"));
    }

    [Fact]
    public void RivalFirstAtTheFinishDecidesAndALaterArrivalChangesNothing()
    {
        // A rival crossing first plays the lost sound, shows LostPanel and puts the player on
        // Place2.
        var output = Do("hit WinLine Ai-2", "frames 1");
        Assert.Contains("sound lost", output);
        Assert.True(Active("LostPanel"));
        Assert.Equal(Position("Place2"), Position("Player"));
        // The player's later crossing prints no sound at all, and "level" stays at the 1 saved by
        // the constructor.
        output = Do("hit WinLine Player", "frames 1");
        Assert.DoesNotContain("sound", output);
        Assert.False(Active("WinPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void LevelEndButtonsLoadSaveReloadAndClear()
    {
        Assert.Equal("关卡 1", Get<Text>("Level").text);
        // NextBtn after a win loads Level2, and the Level text follows the new number.
        Do("hit WinLine Player", "frames 1", "click NextBtn", "frames 1");
        Assert.Equal("Level2", Scene);
        Assert.Equal("关卡 2", Get<Text>("Level").text);
        // RetryBtn after a loss reloads the same scene with LostPanel hidden again.
        Do("hit WinLine Ai", "frames 1", "click RetryBtn", "frames 1");
        Assert.Equal("Level2", Scene);
        Assert.False(Active("LostPanel"));
        Do("hit WinLine Player", "frames 1");
        // "level" is set back to 1, yet PassBtn still loads Level3 and saves 3, so the saved value
        // does not decide where PassBtn goes.
        PlayerPrefs.SetInt("level", 1);
        Do("click PassBtn");
        Assert.Equal("Level3", Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        // ClearBtn deletes the "level" key, and HomeBtn returns to StartScreen.
        Do("frames 1", "hit WinLine Player", "frames 1", "click ClearBtn");
        Assert.False(PlayerPrefs.HasKey("level"));
        Do("click HomeBtn");
        Assert.Equal("StartScreen", Scene);
    }

    [Fact]
    public void CameraMovesTowardsTheFirstTargetThenTheSecond()
    {
        // Within 60 frames of the first goal the camera must close more than 4 units on
        // CameraTarget1. The further 220 frames let that move settle before the second target is
        // measured.
        var start = Distance("MainCamera", "CameraTarget1");
        Goal(1);
        Do("frames 60");
        Assert.True(Distance("MainCamera", "CameraTarget1") < start - 4);
        Do("frames 220");
        var second = Distance("MainCamera", "CameraTarget2");
        Goal(2);
        Do("frames 60");
        Assert.True(Distance("MainCamera", "CameraTarget2") < second - 4);
    }

    [Fact]
    public void TipHidesOnceItsTextFadesBelowFortyPercent()
    {
        // The tip is still shown at 100 frames. By 120 frames its text alpha is under 0.4 and the
        // Tip object is inactive.
        Do("frames 100");
        Assert.True(Active("Tip"));
        Do("frames 20");
        Assert.True(Get<Text>("TipText").color.a < 0.4f);
        Assert.False(Active("Tip"));
    }
}
