/*
 * Plays level 1 through the Play helpers to check getting into and out of the parked car and
 * picking up the pistol. Each test starts from a freshly reset scene, so every assertion depends
 * only on the commands run inside that test.
 */
using UnityEngine;
using Xunit;
using static Play;

public class CarTests
{
    [Fact]
    public void IntoTheParkedCarAndOut()
    {
        Level(1);
        // Touching the car and then leaving it must leave the switch button hidden, so only a
        // current touch offers the switch.
        Run("touch Robot ParkedCar", "leave Robot ParkedCar");
        Assert.False(Shown("SwitchButton"));
        Run("touch Robot ParkedCar", "GamePlay SwitchPlayers SwitchButton");
        Assert.True(Shown("Car1"));
        Assert.False(Shown("ParkedCar"));
        Assert.Equal(Find("ParkedCar").transform.position, Find("Car1").transform.position);
        Assert.Equal(0, Get<EVP.VehicleManager>("Cars").selectedVehicle);
        Assert.True(Shown("CarControls") && Shown("CarCamera") && Shown("Pistol2"));
        Assert.False(Shown("PlayerControls") || Shown("Robot"));
        // Police contact is sent straight to the police object while the robot is hidden in the
        // car, and the bar stays full, so the hidden robot takes no hit.
        Find("Police1").SendMessage("OnTriggerEnter", Get<Collider>("Robot"));
        Assert.Equal(1, Get<UnityEngine.UI.Image>("HealthBar").fillAmount);
        Run("GamePlay SwitchPlayers SwitchButton");
        Assert.Equal(Find("Seat").transform.position, Find("Robot").transform.position);
        Assert.True(Shown("PlayerControls") && Shown("Robot"));
        Assert.False(Shown("CarControls") || Shown("SwitchButton"));
        Run("touch Robot Police1");
        // Once the robot is out again, the same police touch costs 0.05 of the bar, taking it from
        // 1 to 0.95.
        Assert.Equal(0.95f, Get<UnityEngine.UI.Image>("HealthBar").fillAmount);
    }

    [Fact]
    public void PistolGivesTheGunAndBulletsOnceAndACarOnlyTheHint()
    {
        Level(1);
        Assert.False(Shown("Pistol1"));
        Run("touch Robot ParkedCar", "GamePlay SwitchPlayers SwitchButton", "touch Car1 Pistol2");
        Assert.True(Shown("SwitchHint"));
        Assert.False(Shown("FireButton"));
        Run("wait 2");
        Assert.False(Shown("SwitchHint"));
        Run("GamePlay SwitchPlayers SwitchButton", "touch Robot Pistol2");
        Assert.True(Shown("Gun") && Shown("FireButton"));
        Assert.False(Shown("Pistol2"));
        Find("Pistol2").SendMessage("OnTriggerEnter", Get<Collider>("Robot"));
        Assert.Equal("300", Text("BulletText"));
        Assert.Equal(300, GameConstant.bulletCount);
    }
}
