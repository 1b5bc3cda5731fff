using UnityEngine;
using Xunit;
using static Play;

public class FightTests
{
    [Fact]
    public void HitsKillPoliceAndPoliceHitsLowerTheRobotsHealth()
    {
        Level(1);
        Run("touch Police1 Fist", "touch Police1 Fist");
        Assert.False(Shown("Police1"));
        Assert.Equal(1, GameConstant.totalKills);
        Run("touch Robot Police2");
        Assert.Equal(0.95f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount);
        Find("Police2").SendMessage("StopAttack", true);
        Run("touch Robot Police2");
        Assert.Equal(0.95f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount);
    }
}
