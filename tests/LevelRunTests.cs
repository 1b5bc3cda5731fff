/*
 * Runs whole levels through their scene flow: from level selection into the intro and objective,
 * the countdown with pause, time-out and the video extension, then the finish reward, unlocking
 * and the rate prompt. Each test begins with Scene or Level, which clear saved prefs and the
 * shared GameConstant values, so cash and unlocked levels start empty unless the test sets them.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelRunTests
{
    [Fact]
    public void IntroObjectiveCountdownAndTheWaysOut()
    {
        Scene("LevelSelection");
        Run("LevelSelection forestLevelClicked 2", "LevelSelection playuttonlicked");
        Assert.True(Shown("Intro2"));
        // The intro here runs without the LevelStartFunc step that Level uses, so waiting 10
        // seconds must end it on its own and hide the skip button.
        Run("wait 10");
        Assert.False(Shown("Intro2"));
        Assert.False(Shown("SkipButton"));
        Assert.True(Shown("Level2"));
        // Level 2 shows ObjText entry 1, so the objective texts are indexed from zero.
        Assert.Equal(GameConstant.ObjText[1], Text("ObjectiveText"));
        Assert.Equal(Find("Start2").transform.position, Find("Robot").transform.position);
        Run("GamePlay okButtonClicked", "wait 0.1");
        Assert.False(Shown("ObjectiveDialogue"));
        // After OK the countdown reads 05:00, the remaining time as minutes and seconds.
        Assert.Equal("05:00", Text("TimeText"));
        Run("GamePlay restart");
        Assert.True(Shown("Intro2"));
        Run("GamePlay Home");
        Assert.Equal("MainMenu", Host.SceneName);
        Level(1);
        Run("GamePlay Next");
        Assert.Equal("LevelSelection", Host.SceneName);
        Level(1);
        // Escape in gameplay goes to level selection, the same target as Next.
        Run("key Escape", "wait 0.1");
        Assert.Equal("LevelSelection", Host.SceneName);
    }

    [Fact]
    public void CountdownPauseTimeOutAndVideo()
    {
        Level(1);
        Run("wait 1");
        Assert.Equal("04:59", Text("TimeText"));
        // While the game is paused, three seconds pass and the timer stays at 04:59.
        Run("GamePlay puaseButtonClicked", "wait 3");
        Assert.True(Shown("PauseDialogue"));
        Assert.Equal("04:59", Text("TimeText"));
        Run("GamePlay ResumeButtonClicked", "wait 1");
        Assert.Equal("04:58", Text("TimeText"));
        // Setting the remaining seconds directly checks the minute and second split: about 125
        // seconds left shows as 02:05.
        Get<gamePlay>("GamePlay").currentLevelTime = 125.7f;
        Run("wait 1");
        Assert.Equal("02:05", Text("TimeText"));
        Get<gamePlay>("GamePlay").currentLevelTime = 0;
        Run("wait 1");
        Assert.True(Shown("WatchVideo"));
        Assert.Equal("Time Out !!!", Text("LevelFailText"));
        // Watching the video closes the fail panel and grants 30 seconds, shown as 00:30.
        Run("GamePlay WatchVideoToHavetime", "wait 0.1");
        Assert.False(Shown("LevelFail"));
        Assert.Equal("00:30", Text("TimeText"));
    }

    [Fact]
    public void MetKillTargetSparesTheFailPanelAndItsSound()
    {
        Level(1);
        // Four fist touches kill both police, so a later GameFail call must neither show the fail
        // panel nor swap the music away from the GamePlay clip.
        Run("touch Police1 Fist", "touch Police1 Fist", "touch Police2 Fist", "touch Police2 Fist", "GamePlay GameFail");
        Assert.False(Shown("LevelFail"));
        Assert.Equal("GamePlay", Get<SoundManager>("SoundManager").musicSource.clip.name);
        // Running out of time after the target is met, then setting 100 seconds, still leaves
        // 00:00, so the finished countdown stops updating.
        Get<gamePlay>("GamePlay").currentLevelTime = 0;
        Run("wait 1");
        Get<gamePlay>("GamePlay").currentLevelTime = 100;
        Run("wait 1");
        Assert.Equal("00:00", Text("TimeText"));
    }

    [Fact]
    public void FreeModeHidesTheLevelsAndTheTimer()
    {
        Scene("LevelSelection");
        Run("LevelSelection FreeMode", "wait 11");
        // Free mode must leave no object whose name starts with Level active, and it must hide the
        // timer bar.
        Assert.DoesNotContain(Host.Scene, g => g.name.StartsWith("Level") && g.activeInHierarchy);
        Assert.False(Shown("TimeBar"));
        Assert.True(Shown("RobotControls"));
    }

    [Fact]
    public void FinishAddsCashUnlocksTheNextLevelAndShowsTheCompletePanel()
    {
        Level(1);
        Get<gamePlay>("GamePlay").currentLevelTime = 5;
        PlayerPrefs.SetInt("Cash", 100);
        // With 5 seconds left and 100 cash saved, the finish adds 500 to make 600 and raises the
        // unlocked level from 0 to 2.
        Run("touch Robot Finish", "wait 2");
        Assert.True(Shown("EndScene"));
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(2, PlayerPrefs.GetInt("ForestLevelUnlocked"));
        // Counted from the finish touch, the complete panel is still hidden after 10.9 seconds and
        // shown at 11.
        Run("wait 8.9");
        Assert.False(Shown("LevelComplete"));
        Run("wait 0.1");
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("LevelFail"));
        Assert.False(Shown("RateDialogue"));
    }

    [Fact]
    public void ProgressNeverLowersAndTheRateDialogueComesOnTheThirdCompletion()
    {
        // Finishing level 2 with 5 already unlocked must not lower the saved value, and with
        // RateCountGP at 2 this third completion shows the rate dialogue.
        Level(2);
        PlayerPrefs.SetInt("ForestLevelUnlocked", 5);
        PlayerPrefs.SetInt("RateCountGP", 2);
        Run("touch Robot Finish", "wait 11");
        Assert.Equal(5, PlayerPrefs.GetInt("ForestLevelUnlocked"));
        Assert.True(Shown("RateDialogue"));
    }
}
