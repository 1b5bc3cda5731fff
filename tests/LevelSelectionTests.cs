/*
 * Checks level selection against saved progress and purchases. Locks and button interactivity
 * follow ForestLevelUnlocked, and the picked level and free mode reach gameplay through
 * GameConstant. The unlock-all purchase opens every level, while a success for another product
 * leaves the locks alone.
 */
using BeeAdsSDK;
using UnityEngine;
using Xunit;
using static Play;

public class LevelSelectionTests
{
    [Fact]
    public void LocksFollowTheSavedLevelsAndPlayLoadsThePickedOne()
    {
        Scene("LevelSelection");
        PlayerPrefs.SetInt("ForestLevelUnlocked", 3);
        // The scene is reloaded so that it reads the new unlocked count: level 3 opens and level 4
        // stays locked.
        Host.Load("LevelSelection");
        Assert.False(Find("Lock3").activeSelf);
        Assert.True(Find("Lock4").activeSelf);
        Assert.True(Get<UnityEngine.UI.Button>("Level3").interactable);
        Assert.False(Get<UnityEngine.UI.Button>("Level4").interactable);
        Run("LevelSelection forestLevelClicked 3");
        Assert.True(Find("Selected3").activeSelf);
        Assert.False(Find("Selected1").activeSelf);
        Run("LevelSelection playuttonlicked");
        Assert.Equal("GamePlayForest", Host.SceneName);
        Assert.Equal(3, GameConstant.currentLevel);
        Assert.False(GameConstant.IsFreeMode);
        Host.Load("LevelSelection");
        Run("LevelSelection FreeMode");
        Assert.Equal("GamePlayForest", Host.SceneName);
        Assert.True(GameConstant.IsFreeMode);
        Host.Load("LevelSelection");
        Run("LevelSelection Home");
        Assert.Equal("MainMenu", Host.SceneName);
        Host.Load("LevelSelection");
        Run("key Escape", "wait 0.1");
        Assert.Equal("MainMenu", Host.SceneName);
    }

    [Fact]
    public void UnlockAllOpensEveryLevelOnlyWhenPaid()
    {
        Scene("LevelSelection");
        Run("LevelSelection unlocking");
        // The remove-ads answer arrives first and must leave Lock2 in place, so only the
        // unlock-all product opens levels.
        AdsSDKManager.AnswerPurchase(IAPResult.success, GameConstant.RemoveAd);
        Assert.True(Find("Lock2").activeSelf);
        AdsSDKManager.AnswerPurchase(IAPResult.success, GameConstant.UnlockAllLevel);
        Assert.False(Find("Lock10").activeSelf);
        Assert.True(Get<UnityEngine.UI.Button>("Level10").interactable);
        Assert.False(Find("UnlockAll").activeSelf);
        // Reloading shows that the unlock was saved, not only applied to the open scene.
        Host.Load("LevelSelection");
        Assert.False(Find("Lock10").activeSelf);
    }
}
