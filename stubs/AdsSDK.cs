// Stand-in for the ads and in-app purchase SDK (BeeAdsSDK.AdsSDKManager) and Google Mobile Ads' banner
// position: no ad service or store is reached. Ads only say on the console what they would show, the
// rewarded video plays nothing and succeeds, and every purchase answers unpaid.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top }
}

namespace BeeAdsSDK
{
    public enum VideoResult { success }
    public enum IAPResult { success, failed }

    public class AdsSDKManager : MonoBehaviour
    {
        public static event Action<VideoResult> RewardedVideo;
        public static event Action<IAPResult, string> InAppResult;
        public bool isNoAdsPurchased;

        public void ShowAdd()
        {
            if (!isNoAdsPurchased) Debug.Log("Ads: an interstitial ad would show");
        }

        public void showBanner(GoogleMobileAds.Api.AdPosition position)
        {
            if (!isNoAdsPurchased) Debug.Log("Ads: a banner would show at the " + position);
        }

        public void Hidebanner() => Debug.Log("Ads: the banner is hidden");

        public void showRewardVideo()
        {
            Debug.Log("Ads: no rewarded video plays; it counts as watched");
            RewardedVideo?.Invoke(VideoResult.success);
        }

        public void BuyInApp(string id)
        {
            Debug.Log("Store: " + id + " is not paid");
            InAppResult?.Invoke(IAPResult.failed, id);
        }

        /// <summary>Only tests call this, to answer a purchase with the result they give.</summary>
        public static void AnswerPurchase(IAPResult result, string id) => InAppResult?.Invoke(result, id);
    }
}
