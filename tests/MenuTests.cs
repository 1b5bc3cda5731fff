/*
 * Checks the main menu: banner and interstitial ads, its music, moving to level and truck
 * selection, quitting on Escape, and the remove-ads purchase, whose effect is saved in the NoAds
 * pref.
 */
using BeeAdsSDK;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MenuStartsWithMusicAndBannerAndGoesOn()
    {
        Scene("MainMenu");
        Assert.Contains("banner would show", Log("wait 0.1"));
        Assert.Equal("MainMenu", Get<SoundManager>("SoundManager").musicSource.clip.name);
        Assert.Contains("interstitial", Log("wait 5"));
        Assert.Contains("OpenURL", Log("Menu moreApps"));
        Run("Menu play");
        Assert.Equal("LevelSelection", Host.SceneName);
        Host.Load("MainMenu");
        Run("Menu Trucks");
        Assert.Equal("TruckSelection", Host.SceneName);
        Assert.True(GameConstant.isTruckButtonClicked);
        PlayerPrefs.SetInt("NoAds", 1);
        Host.Load("MainMenu");
        // With NoAds set to 1 before loading, the menu logs no banner and hides the remove-ads
        // button.
        Assert.DoesNotContain("banner", Log("wait 0.1"));
        Assert.False(Shown("RemoveAds"));
        Run("key Escape", "wait 0.1");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void RemoveAdsOnlyWhenPaid()
    {
        Scene("MainMenu");
        Run("wait 0.1", "Menu removeadFunc");
        // A success answer for a different product must change nothing. Only the remove-ads
        // product hides the button, sets NoAds to 1 and marks the manager as purchased.
        AdsSDKManager.AnswerPurchase(IAPResult.success, GameConstant.UnlockAllLevel);
        Assert.True(Shown("RemoveAds"));
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        AdsSDKManager.AnswerPurchase(IAPResult.success, GameConstant.RemoveAd);
        Assert.False(Shown("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.True(Get<AdsSDKManager>("AdsSDKManager").isNoAdsPurchased);
    }
}
