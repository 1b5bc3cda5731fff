/*
 * Checks combat and level-failing hazards in level 1. Two fist touches remove a police officer and
 * count a kill, and police touches drain the robot's health bar. Touches with a civilian, a
 * dropped weapon or water end the level with a matching fail text.
 */
using UnityEngine;
using Xunit;
using static Play;

public class FightTests
{
    [Fact]
    public void HitsKillPoliceAndPoliceHitsLowerTheRobotsHealth()
    {
        Level(1);
        // Two fist touches run before the check, and totalKills, reset to 0 by Level, must then
        // read 1.
        Run("touch Police1 Fist", "touch Police1 Fist");
        Assert.False(Shown("Police1"));
        Assert.Equal(1, GameConstant.totalKills);
        Run("touch Robot Police2");
        Assert.Equal(0.95f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount);
        // After StopAttack with true, a further touch leaves the bar at 0.95, so stopped police
        // deal no damage.
        Find("Police2").SendMessage("StopAttack", true);
        Run("touch Robot Police2");
        Assert.Equal(0.95f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount);
    }
}

public class HazardTests
{
    [Fact]
    public void HealthBarShowsTheRestAndAHitEqualToItKills()
    {
        Level(1);
        // A Power of 190 takes the bar from 1 to 0.05, and the following hit of 10 equals that
        // rest, so it must empty the bar and fail the level.
        Get<Attack>("Police1").Power = 190;
        Run("touch Robot Police1");
        Assert.Equal(0.05f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount, 4);
        Get<Attack>("Police1").Power = 10;
        Run("touch Robot Police1");
        Assert.True(Shown("LevelFail"));
        Assert.StartsWith("You Lost your health", Text("LevelFailText"));
        Assert.True(Get<Animator>("Robot").GetBool("Death"));
        Assert.Equal(0, Get<UnityEngine.UI.Image>("HealthBar").fillAmount);
        // A health death must print no interstitial ad in the captured console output.
        Assert.DoesNotContain("interstitial", Log("touch Robot Police1"));
    }

    [Theory]
    [InlineData("Civilian", "Robot", "You killed the innocent")]
    [InlineData("Weapon", "Ground", "You dropped the Important weapons")]
    [InlineData("Water", "Bus", "Drive Safe!")]
    public void HazardsFailTheLevel(string hazard, string by, string text)
    {
        Level(1);
        Run("touch " + by + " " + hazard, "wait 2");
        Assert.True(Shown("LevelFail"));
        Assert.StartsWith(text, Text("LevelFailText"));
    }

    [Fact]
    public void CivilianFailsTheLevelOnceHoweverOftenHit()
    {
        Level(1);
        Run("wait 1");
        var at = Find("Civilian").transform.position;
        // Three touches spread across waits must print exactly one interstitial, and the civilian
        // must stay where it stood while its Death animation plays.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log("touch Robot Civilian", "touch Robot Civilian", "wait 1", "touch Robot Civilian", "wait 3"), "interstitial"));
        Assert.Equal(at, Find("Civilian").transform.position);
        Assert.True(Get<Animation>("Civilian").IsPlaying("Death"));
    }
}
