/*
 * Checks the start screen and how it hands over to the levels: the first-visit mask, the home ad,
 * the privacy panel, the music and sound toggles, the level picker, which scene Play opens, portal
 * links, page visibility and the loading dots. Each fact starts in StartScreen as Play's
 * constructor leaves it, and those that need a level call Level, which waits 130 frames and
 * presses Play. WatchedAd replaces AndroidAdapter.instance to record whether buttons are disabled
 * at the moment an interstitial is requested.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    class WatchedAd : AndroidAdapter
    {
        public readonly List<bool> buttonsOff = new List<bool>();

        public override void showInterstitial(AdapterListener listener)
        {
            // Records whether every Button in the scene is disabled at the time of the request,
            // then lets the base adapter carry on as usual.
            buttonsOff.Add(Object.FindObjectsOfType<Button>().All(b => !b.enabled));
            base.showInterstitial(listener);
        }
    }

    [Fact]
    public void FirstVisitMasksPlayForTwoSecondsAndLaterVisitsShowItAtOnce()
    {
        // At frame 1 the mask covers the screen and PlayBtn is hidden. PlayBtn is still hidden at
        // 111 frames and shown by 126.
        Do("frames 1");
        Assert.True(Active("Mask"));
        Assert.False(Active("PlayBtn"));
        Do("frames 110");
        Assert.False(Active("PlayBtn"));
        Do("frames 15");
        Assert.False(Active("Mask"));
        Assert.True(Active("PlayBtn"));
        // Returning to StartScreen in the same run shows PlayBtn at once, because maskShownCount
        // is static and only the constructor resets it.
        Do("click PlayBtn", "hit WinLine Ai", "click HomeBtn", "frames 1");
        Assert.Equal("StartScreen", Scene);
        Assert.False(Active("Mask"));
        Assert.True(Active("PlayBtn"));
    }

    [Fact]
    public void HomeAdTurnsEveryButtonOffUntilItClosesAndClearsTheFlag()
    {
        // The adapter is swapped before the first frame, so the home ad requested while
        // isShowHomeAd is true goes through WatchedAd.
        var ad = new WatchedAd();
        AndroidAdapter.instance = ad;
        GameDateManager.instance.isShowHomeAd = true;
        Do("frames 1");
        // Exactly one request was made, with every button off at that moment. Afterwards all
        // buttons are enabled again and the flag is cleared.
        Assert.Equal(new[] { true }, ad.buttonsOff);
        Assert.All(Object.FindObjectsOfType<Button>(), b => Assert.True(b.enabled));
        Assert.False(GameDateManager.instance.isShowHomeAd);
    }

    [Fact]
    public void PrivacyNoticeShowsHidesAndQuits()
    {
        // 130 frames clear the mask first. Opening the panel shows CloseBtn but not Agree, and
        // hides YinsiBtn until the panel closes.
        Do("frames 130", "click YinsiBtn");
        Assert.True(Active("Yinsi"));
        Assert.True(Active("CloseBtn"));
        Assert.False(Active("Agree"));
        Assert.False(Active("YinsiBtn"));
        Do("click CloseBtn");
        Assert.True(Active("YinsiBtn"));
        // AgreeBtn stores IsOnce as 1, hides the panel and leaves YinsiBtn and PlayBtn shown.
        Do("click YinsiBtn", "click AgreeBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("IsOnce"));
        Assert.False(Active("Yinsi"));
        Assert.True(Active("YinsiBtn"));
        Assert.True(Active("PlayBtn"));
        // NoAgreeBtn quits: Application.Quit is printed and Engine.quit is set.
        Assert.Contains("Application.Quit", Do("click YinsiBtn", "click NoAgreeBtn"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicButtonFlipsTheChoiceAndSoundCloseKeepsTheMusicMutedUntilSoundOpen()
    {
        // MyMusic holds 1 while the button shows "music off" and 0 when it shows "music on".
        Do("frames 1", "click MusicBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("MyMusic"));
        Assert.Equal("music off", Get<Image>("MusicBtn").sprite.name);
        Do("click MusicBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("MyMusic"));
        Assert.Equal("music on", Get<Image>("MusicBtn").sprite.name);
        // Both BGMusic and SoundManager's Sound are muted within 5 frames of SoundOffBtn and
        // unmuted one frame after SoundOnBtn.
        var music = new[] { Get<AudioSource>("BGMusic"), Get<SoundManager>("SoundManager").Sound };
        Do("click SoundOffBtn", "frames 5");
        Assert.All(music, source => Assert.True(source.mute));
        Do("click SoundOnBtn", "frames 1");
        Assert.All(music, source => Assert.False(source.mute));
    }

    [Fact]
    public void PickerOpensLevelsUpToTheSavedOneAfterAWinAndLoadsTheClickedOne()
    {
        Level(1);
        // Winning level 1 saves 2 before returning home. With "2" stored as 2, Level2's second
        // star is yellow and its third is white.
        Do("hit WinLine Player", "frames 1", "click HomeBtn", "frames 1");
        PlayerPrefs.SetInt("2", 2);
        // StartBtn shows an interstitial and swaps MainPanel for LevelPanel. Levels up to the
        // saved 2 are interactable, and a click on Level3 is refused.
        Assert.Contains("interstitial ad shown", Do("click StartBtn"));
        Assert.True(Active("LevelPanel"));
        Assert.False(Active("MainPanel"));
        Assert.True(Get<Button>("Level1").interactable);
        Assert.True(Get<Button>("Level2").interactable);
        Assert.Equal(Color.yellow, Get<Image>("Level2Star2").color);
        Assert.Equal(Color.white, Get<Image>("Level2Star3").color);
        Assert.Contains("click refused: Level3 has its Button not interactable", Do("click Level3"));
        Do("click HomeBtn");
        Assert.True(Active("MainPanel"));
        Assert.False(Active("LevelPanel"));
        Do("click StartBtn", "click Level2");
        Assert.Equal("Level2", Scene);
    }

    [Fact]
    public void PlayLoadsTheSavedLevel()
    {
        Level(3);
        Assert.Equal("Level3", Scene);
    }

    [Fact]
    public void PlayFallsBackToLevelOneWhenTheSavedLevelIsPastTheBuildList()
    {
        // A saved level of 4 is past the build list, so Play opens Level1 instead.
        Level(4);
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void SavedLevelWrapsToOneAfterTheLastScene()
    {
        // Winning Level3 stores 1 rather than 4, and PassBtn then opens Level1.
        Level(3);
        Do("hit WinLine Player", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Do("click PassBtn");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void LinksNavigateAndHideForALongPortalId()
    {
        // Each navigate line carries the scene name followed by the button id.
        var output = Do("frames 1", "click LogoBtn", "click MoreGamesBtn", "click MoreBtn");
        Assert.Contains("navigate: StartScreen game-logo", output);
        Assert.Contains("navigate: StartScreen game-moregames", output);
        Assert.Contains("the more-games page would open", output);
        // With isGD set, the logo click navigates nowhere while more-games still does.
        YYGSDK.Instance.isGD = true;
        Assert.DoesNotContain("navigate", Do("click LogoBtn"));
        Assert.Contains("game-moregames", Do("click MoreGamesBtn"));
        // The seven-character id takes effect only after the scenes are run again, which hides the
        // logo, the more-games button and Loadding.
        YYGSDK.Instance.GAMEDISTRIBUTION_ID = "1234567";
        Engine.Run(Scenes.BuildList);
        Do("frames 1");
        Assert.False(Active("LogoBtn"));
        Assert.False(Active("MoreGamesBtn"));
        Assert.False(Active("Loadding"));
    }

    [Fact]
    public void PageVisibilityIsIgnoredWhileAnAdPlays()
    {
        // While ADisPlaying is set, hiding the page leaves timeScale at 1 and audio unpaused.
        YYGSDK.Instance.ADisPlaying = true;
        Do("frames 1", "page hidden");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void LoadingDotsSpreadAroundTheCentreAndBounceOneAtATime()
    {
        Do("frames 1");
        // The dots sit at x -48.9, 0 and 48.9. At 18 frames Dot1 is near height 20 while Dot2
        // rests; at 45 frames Dot1 is back at 0, Dot2 is above 5 and Dot3 still rests.
        Assert.Equal(new[] { -48.9f, 0, 48.9f }, new[] { "Dot1", "Dot2", "Dot3" }.Select(d => Find(d).transform.localPosition.x));
        Do("frames 17");
        Assert.Equal(20, Find("Dot1").transform.localPosition.y, 1);
        Assert.Equal(0, Find("Dot2").transform.localPosition.y);
        Do("frames 27");
        Assert.Equal(0, Find("Dot1").transform.localPosition.y);
        Assert.True(Find("Dot2").transform.localPosition.y > 5);
        Assert.Equal(0, Find("Dot3").transform.localPosition.y);
    }
}
