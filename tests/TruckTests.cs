/*
 * Checks truck selection: cycling through trucks with their stats and prices, buying with saved
 * cash, the video cash reward, and selecting a truck, which saves SelectedTruck and loads the next
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class TruckTests
{
    [Fact]
    public void CycleBuyAndSelectATruck()
    {
        Scene("TruckSelection");
        PlayerPrefs.SetInt("Cash", 1500);
        GameConstant.isTruckButtonClicked = true;
        // Left from the starting truck lands on Truck3, and two Rights from there come round to
        // Truck2, so the list wraps at both ends.
        Run("wait 0.1", "TruckSelection LeftButtonClicked");
        Assert.True(Shown("Truck3"));
        Assert.Equal(0.9f, Get<Image>("SpeedBar").fillAmount);
        Assert.Equal("2500$", Text("CostText"));
        Assert.True(Shown("BuyButton"));
        Run("TruckSelection RightButtonClicked", "TruckSelection RightButtonClicked", "TruckSelection BuyButtonClicked");
        Assert.True(Shown("Truck2"));
        // Buying Truck2 takes 1000 from 1500, leaving 500 saved and shown, and it swaps the buy
        // button for play.
        Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("500$", Text("CashText"));
        Assert.True(Shown("PlayButton"));
        Run("TruckSelection SelectButtonClicked");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedTruck"));
        // With isTruckButtonClicked set, Select goes to LevelSelection even though Scene set
        // sceneToLoad to MainMenu.
        Assert.Equal("LevelSelection", Host.SceneName);
        Host.Load("TruckSelection");
        Run("TruckSelection Home");
        Assert.Equal("LevelSelection", Host.SceneName);
        Host.Load("TruckSelection");
        Run("key Escape", "wait 0.1");
        Assert.Equal("LevelSelection", Host.SceneName);
    }

    [Fact]
    public void WatchingAVideoGives200Cash()
    {
        Scene("TruckSelection");
        Run("wait 0.1", "TruckSelection WatchVideoClicked");
        Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("200$", Text("CashText"));
    }

    [Fact]
    public void FirstTruckFreeTooLittleCashBuysNothingAndSelectGoesToTheSceneToLoad()
    {
        Scene("TruckSelection");
        // Play still shows for the first truck even though its Truck1 pref is 0.
        PlayerPrefs.SetInt("Truck1", 0);
        PlayerPrefs.SetInt("Cash", 999);
        Run("wait 0.1");
        Assert.True(Shown("PlayButton"));
        Run("TruckSelection RightButtonClicked", "TruckSelection BuyButtonClicked");
        // With 999 cash the purchase does nothing, so the cash stays at 999 and the buy button
        // stays.
        Assert.Equal(999, PlayerPrefs.GetInt("Cash"));
        Assert.True(Shown("BuyButton"));
        GameConstant.sceneToLoad = "GamePlayForest";
        Run("TruckSelection SelectButtonClicked");
        // With isTruckButtonClicked left false by Scene, Select loads sceneToLoad instead.
        Assert.Equal("GamePlayForest", Host.SceneName);
    }
}
