/*
 * Plays whole races through Play.Race and typed commands, then checks the countdown, help, pause,
 * nitro video, overtake banners, finishes and result pages by the active objects, time scale,
 * volume, sounds and saved progress. Time passes only through the wait command, so each assertion
 * is tied to a traced moment in the race. Finish writes the finished player and then calls
 * CheckFinish. The first finish opens that side's popup, and the result page appears after the
 * other side also finishes and 2 more seconds pass.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// The player's bike is read from the current GameManager target, so it follows each reload
    /// that makes a new GameManager.
    /// </summary>
    static BikeControl Bike { get { return GameManager._instance.target.GetComponent<BikeControl>(); } }

    /// <summary>
    /// Sets GameManager.finishedPlayer with a typed assignment, then runs CheckFinish on that
    /// value.
    /// </summary>
    static string[] Finish(string player)
    {
        return new[] { "GameManager.finishedPlayer=" + player, "GameManager.CheckFinish" };
    }

    [Fact]
    public void TheRaceStartsAfterTheCountdown()
    {
        Play.Race(2, 3);
        // Among the numbered level, bike and train objects, only those for level 2, bike 3 and
        // train 2 are active, in that order.
        Assert.Equal(new[] { "level2", "bike3", "train2" }, Engine.objects.Where(o => Regex.IsMatch(o.name, @"^(bike|level|train)\d+$") && o.activeSelf).Select(o => o.name));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Play.Get<AudioSource>("music0").isPlaying);
        Track track = Play.Obj("train2").GetComponentInChildren<Track>();
        // Before the start, the train track's acceleration and brakes are all zero; after GO and a
        // further 0.4 s, they are all 300.
        Assert.Equal(new float[] { 0, 0, 0, 0 }, new[] { track.acceleration.targetSpeed, track.acceleration.maxForce, track.brakes.targetSpeed, track.brakes.maxForce });
        Play.Log("wait 0.2");
        // At 0.2 s level 2 shows no help, the bike has no control and count3 shows with its sound.
        Assert.False(Play.Shown("helpImage") || Bike.activeControl);
        Assert.True(Play.Shown("count3") && Play.Get<AudioSource>("sound0").isPlaying);
        string log = Play.Log("wait 3.5");
        // The countdown logs 2, 1 and go, then the game start; carriage returns are stripped so
        // the match holds on Windows line endings.
        Assert.Contains("2\n1\ngo\nGameManager StartGame", log.Replace("\r", ""));
        Assert.True(Bike.activeControl);
        Assert.False(Play.Shown("go"));
        Play.Log("wait 0.4");
        Assert.Equal(new float[] { 300, 300, 300, 300 }, new[] { track.acceleration.targetSpeed, track.acceleration.maxForce, track.brakes.targetSpeed, track.brakes.maxForce });
    }

    [Fact]
    public void EachLevelRacesItsTrain()
    {
        // Index 0 is padding, so trains[level] reads directly: level 7 races train3 and level 4
        // races train1.
        int[] trains = { 0, 1, 2, 1, 1, 2, 3, 1, 2, 3, 3 };
        for (int level = 1; level <= 10; level++)
        {
            Play.Race(level);
            Assert.Equal("train" + trains[level], AllAiTrains._instance.currentTrain.name);
        }
    }

    [Fact]
    public void LevelsFiveAndEightStartAtTheirPosesAndMusicOffMutes()
    {
        Play.Race(5);
        // Level 5 starts the bike at bikeOtherSidePose and level 8 at bikeLevel8Pose.
        Assert.Equal(Play.Obj("bikeOtherSidePose").transform.position, GameManager._instance.target.position);
        Play.Race(8);
        Assert.Equal(Play.Obj("bikeLevel8Pose").transform.position, GameManager._instance.target.position);
        // The music key is set mid-race and takes effect on the retried race: volume 0 and music0
        // silent.
        GameData.SetMusicKey(1);
        Play.Log("GameManager.Retry", "wait 0.04");
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Play.Get<AudioSource>("music0").isPlaying);
    }

    [Fact]
    public void HelpOnLevelOneHoldsTheCountdownUntilClosed()
    {
        Play.Race(1);
        // On level 1 the help is up after 1 s with time stopped and no countdown; after CloseHelp,
        // 3.6 s reach go and give control.
        Play.Log("wait 1");
        Assert.True(Play.Shown("helpImage"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Play.Shown("count3"));
        Play.Log("GameManager.CloseHelp");
        Assert.False(Play.Shown("helpImage"));
        Assert.Contains("go", Play.Log("wait 3.6"));
        Assert.True(Bike.activeControl);
    }

    [Fact]
    public void TheNitroVideoGivesPowerOnlyWhenWatched()
    {
        Play.Race(1);
        // An unwatched video keeps the popup open and time stopped; once watched, the popup
        // closes, time runs and power is 100.
        Play.Log("wait 0.1", "AdManager.videoWatched=false", "GameManager.WatchVideoForNitro");
        Assert.True(Play.Shown("watchVideoPopUp"));
        Assert.Equal(0, Time.timeScale);
        Play.Log("AdManager.videoWatched=true", "GameManager.WatchVideoForNitro");
        Assert.False(Play.Shown("watchVideoPopUp"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(100, Bike.powerShift);

        Play.Race(1);
        // Skipping closes the popup with time running and leaves power at 0.
        Play.Log("wait 0.1", "GameManager.SkipWatchVideo");
        Assert.False(Play.Shown("watchVideoPopUp"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Bike.powerShift);
    }

    [Fact]
    public void PauseStopsAndMutesAndResumeRestoresAsTheMusicKeySays()
    {
        Play.Race(2);
        // Pause hides the controls and mini camera, stops time and mutes; resume restores all
        // four.
        Play.Log("GameManager.PauseGame");
        Assert.True(Play.Shown("pausePage"));
        Assert.False(Play.Shown("controls") || Play.Shown("miniCam"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Play.Log("GameManager.ResumeGame");
        Assert.False(Play.Shown("pausePage"));
        Assert.True(Play.Shown("controls") && Play.Shown("miniCam"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        // With the music key at 1, resume keeps the volume at 0.
        GameData.SetMusicKey(1);
        Play.Log("GameManager.PauseGame", "GameManager.ResumeGame");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void RetryAndHomeGoThroughLoading()
    {
        Play.Race(2);
        GameManager first = GameManager._instance;
        // Retry from the paused race logs the loading of InGameNew, makes a new GameManager and
        // sets time back to 1 despite the pause.
        Assert.Contains("Loading InGameNew", Play.Log("GameManager.PauseGame", "GameManager.Retry", "wait 0.04"));
        Assert.NotSame(first, GameManager._instance);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Loading Menu", Play.Log("GameManager.Home", "wait 0.04"));
        Assert.True(Play.Shown("MenuManager"));
    }

    [Fact]
    public void OvertakeBannersShowOnlyWhenTheLeaderChanges()
    {
        Play.Race(2);
        // The bike already leads at the start, so its banner stays hidden.
        Play.Log("GameManager.ShowBikeOverTake");
        Assert.False(Play.Shown("bikeOverTakeTxt"));
        Play.Log("GameManager.ShowTrainOverTake", "wait 2", "GameManager.ShowTrainOverTake");
        Assert.True(Play.Shown("trainOverTakeTxt"));
        // 1.1 s after the last train call, that banner is gone.
        Play.Log("wait 1.1");
        Assert.False(Play.Shown("trainOverTakeTxt"));
        // A bike then train call leaves only the train banner showing.
        Play.Log("GameManager.ShowBikeOverTake", "GameManager.ShowTrainOverTake");
        Assert.True(Play.Shown("trainOverTakeTxt"));
        Assert.False(Play.Shown("bikeOverTakeTxt"));
    }

    [Fact]
    public void TheLeadersBannerComesBackEverySevenSeconds()
    {
        Play.Race(2);
        // Traced times: hidden at 4.9 s, shown at 5.1 s, hidden at 8.1 s, then 11.9 s, and shown
        // again at 12.1 s, seven seconds on.
        Play.Log("wait 4.9");
        Assert.False(Play.Shown("bikeOverTakeTxt"));
        for (int repeat = 0; repeat < 2; repeat++)
        {
            Play.Log("wait 0.2");
            Assert.True(Play.Shown("bikeOverTakeTxt"));
            Play.Log("wait 3");
            Assert.False(Play.Shown("bikeOverTakeTxt"));
            Play.Log("wait 3.8");
        }
    }

    [Fact]
    public void TheBikeWinsTheLevel()
    {
        Play.Race(3);
        // Coins and score are set after the race starts, so the win must add 600 coins (400 to
        // 1000) and 600 score (50 to 650) and unlock level 4.
        PlayerPrefs.SetInt(GameData.totalMoney, 400);
        PlayerPrefs.SetInt(GameData.totalScore, 50);
        PlayerPrefs.SetString(GameData.level + 4, "locked");
        Play.Log(Finish("bike"));
        // On a bike win, the bike's position is frozen, control ends and the win popup shows
        // before the result page.
        Assert.Equal(RigidbodyConstraints.FreezePosition, GameManager._instance.target.GetComponent<Rigidbody>().constraints);
        Assert.True(Play.Shown("winPopUp"));
        Assert.False(Bike.activeControl || Play.Shown("LevelComplete"));
        // The train finishing and 2 more seconds bring LevelComplete with music1 and close every
        // popup.
        Play.Log(Finish("train").Append("wait 2").ToArray());
        Assert.True(Play.Shown("LevelComplete") && Play.Get<AudioSource>("music1").isPlaying);
        Assert.False(Play.Shown("winPopUp") || Play.Shown("loosePopUp") || Play.Shown("LevelFailed"));
        Assert.Equal(1000, Play.Coins());
        Assert.Equal("unlocked", PlayerPrefs.GetString(GameData.level + 4));
        Assert.Equal(600, PlayerPrefs.GetInt(GameData.levelscore + 3));
        Assert.Equal(3, PlayerPrefs.GetInt(GameData.totalUnlockedLevels));
        Assert.Equal(new[] { "600", "650", "1000" }, new[] { "lvlScoreTxt", "totalScoreTxt", "coinsTxt" }.Select(t => Play.Get<Text>(t).text));
        Assert.Equal(AdManager.PageType.LC, AdManager.instance.currentPageType);
    }

    [Fact]
    public void TheTrainWinsTheLevel()
    {
        Play.Race(2);
        Play.Log(Finish("train"));
        // On a train win the camera follows the train's trigger, which sits at local x -4.
        Transform trigger = Play.Obj("train2").GetComponent<AiTrain>().trainTrigger.transform;
        Assert.Same(trigger, Play.Get<SmoothFollow>("MainCamera").target);
        Assert.Equal(-4, trigger.localPosition.x);
        Assert.True(Play.Shown("loosePopUp"));
        Assert.False(Play.Shown("controls") || Play.Shown("LevelFailed"));
        Play.Log("wait 2");
        // The bike finishing after the train, plus 2 s, brings LevelFailed with music2.
        Play.Log(Finish("bike").Append("wait 2").ToArray());
        Assert.True(Play.Shown("LevelFailed") && Play.Get<AudioSource>("music2").isPlaying);
        Assert.False(Play.Shown("loosePopUp") || Play.Shown("winPopUp") || Play.Shown("LevelComplete"));
        Assert.Equal(AdManager.PageType.LF, AdManager.instance.currentPageType);
    }

    [Fact]
    public void TheResultPagesReplayOrContinue()
    {
        Play.Race(3);
        foreach (string page in new[] { "LevelComplete", "LevelFailed" })
        {
            GameManager before = GameManager._instance;
            // Replay from either result page reloads through a new GameManager, still on level 3.
            Play.Log(Finish(page == "LevelComplete" ? "bike" : "train").Concat(new[] { "wait 2", page + ".ReplayGame", "wait 0.04" }).ToArray());
            Assert.NotSame(before, GameManager._instance);
            Assert.True(Play.Shown("level3"));
        }
        // ContinueGame returns to the menu with level selection open and home hidden.
        Play.Log(Finish("bike").Concat(new[] { "wait 2", "LevelComplete.ContinueGame", "wait 0.04" }).ToArray());
        Assert.True(Play.Shown("levelSelection"));
        Assert.False(Play.Shown("home"));
    }
}
