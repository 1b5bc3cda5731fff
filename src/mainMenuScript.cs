/*
 * Runs the main menu. On start it plays menu music, shows a top banner and requests an
 * interstitial after five seconds, all only when an AdsSDKManager exists. Buttons route to level
 * selection, truck selection or the store. A remove-ads purchase is saved as "NoAds" = 1 and
 * applied to AdsSDKManager.isNoAdsPurchased, both when the purchase succeeds and on each later
 * start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using BeeAdsSDK;
using GoogleMobileAds.Api;

public class mainMenuScript : MonoBehaviour
{
    public GameObject Loading,removbtn;

    private void OnEnable()
    {
        AdsSDKManager.InAppResult += purchasesuccesfully;
    }

    private void OnDisable()
    {
        AdsSDKManager.InAppResult -= purchasesuccesfully;
    }

    private void Awake()
    {
        // Time.timeScale persists across scene loads, so normal speed is restored for UI and the
        // delayed ad.
        Time.timeScale = 1;
        Loading.SetActive(false);
       
    }

    void Start()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            // GetInt returns 0 when "NoAds" was never saved, so the remove-ads button stays
            // visible.
            int purchased = PlayerPrefs.GetInt("NoAds");
            if (purchased == 1)
            {
                removbtn.SetActive(false);
                FindObjectOfType<AdsSDKManager>().isNoAdsPurchased = true;
            }
            FindObjectOfType<AdsSDKManager>().showBanner(AdPosition.Top);
        }
        StartCoroutine(showAd(5));
    }

    public void play()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Loading.SetActive(true);
        // Set to false here and to true in Trucks, recording which button left the menu.
        GameConstant.isTruckButtonClicked = false;
        SceneManager.LoadScene("LevelSelection");
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape button pressed and game is quit ");
       
            // Application.Quit has no effect in the editor.
            Application.Quit();
        }
    }

    public void Trucks()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Loading.SetActive(true);
        GameConstant.isTruckButtonClicked = true;
        SceneManager.LoadScene("TruckSelection");
    }

    IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }
    }
    IEnumerator playmainMenu(float delay)
    {
        yield return new WaitForSeconds(delay);
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);
    }

    public void moreApps()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void removeadFunc()
    {
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().BuyInApp(GameConstant.RemoveAd);
        }
    }

    private void purchasesuccesfully(IAPResult ir,string id)
    {
        // Only a successful remove-ads purchase hides the button and banner; other product results
        // are ignored.
        if (IAPResult.success.Equals(ir) && id.Equals(GameConstant.RemoveAd))
        {
            removbtn.SetActive(false);
            // Persisting the flag lets Start hide the button and suppress ads on later launches.
            PlayerPrefs.SetInt("NoAds",1);
            if (FindObjectOfType<AdsSDKManager>() != null)
            {
                FindObjectOfType<AdsSDKManager>().isNoAdsPurchased = true;
            }
            if (FindObjectOfType<AdsSDKManager>() != null)
            {
                FindObjectOfType<AdsSDKManager>().Hidebanner();
            }
        }
    }
}
