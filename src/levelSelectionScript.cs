/*
 * Builds the level-selection screen. Awake first locks every level, then unlocks the first
 * "ForestLevelUnlocked" levels (default 1). Picking a level writes GameConstant.currentLevel and
 * sceneToLoad. Play loads that scene in story mode, while FreeMode loads the forest scene with
 * IsFreeMode set. A successful unlock-all purchase, reported through AdsSDKManager.InAppResult,
 * unlocks every level at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BeeAdsSDK;

public class levelSelectionScript : MonoBehaviour
{
    /// <summary>
    /// forestLevels[i] is active while level i + 1 is locked. btn[i] and forestSelectedLevel[i] use
    /// the same index.
    /// </summary>
    public GameObject[] forestLevels, forestSelectedLevel;
    public Button[] btn;
    public GameObject forestLevel;
    public GameObject Loading;
    private int totalUnlockedLevel;
    public GameObject modeSelection, levelPanel, unlockbtm;
    private void OnEnable()
    {
        AdsSDKManager.InAppResult += purchasesucesfuly;
    }

    private void OnDisable()
    {
        AdsSDKManager.InAppResult -= purchasesucesfuly;
    }

    void Awake()
    {
        Loading.SetActive(false);
        InactiveAllButtons();
        totalUnlockedLevel = PlayerPrefs.GetInt("ForestLevelUnlocked", 1);
        // The loop is bounded by both the saved count and the number of levels, so a saved value
        // above the level count can't overrun the arrays.
        for (int i = 0; i < totalUnlockedLevel &&i< forestLevels.Length; i++)
        {
            forestLevels[i].SetActive(false);
            btn[i].interactable = true;
        }

       // An interstitial ad is requested five seconds after the screen opens, if an AdsSDKManager
       // exists.
       StartCoroutine(showAd(5));
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);
    }

    public void unlocking()
    {
        AdsSDKManager adsSDKManager = FindObjectOfType<AdsSDKManager>();
        if (adsSDKManager != null)
        {
            adsSDKManager.BuyInApp(GameConstant.UnlockAllLevel);
        }
    }
    void UnlockLevels()
    {
        // Saves the full level count, so later visits read every level as unlocked through Awake.
        PlayerPrefs.SetInt("ForestLevelUnlocked", forestLevels.Length);
        totalUnlockedLevel = PlayerPrefs.GetInt("ForestLevelUnlocked");
        for (int i = 0; i < totalUnlockedLevel && i < forestLevels.Length; i++)
        {
            forestLevels[i].SetActive(false);
            btn[i].interactable = true;
        }
        unlockbtm.SetActive(false);
    }

    private void purchasesucesfuly(IAPResult ir,string id)
    {
        // The handler receives every purchase result; filtering by success and by product id keeps
        // a remove-ads purchase from unlocking levels.
        if (IAPResult.success.Equals(ir) && id.Equals(GameConstant.UnlockAllLevel))
        {
            UnlockLevels();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape button pressed and game is quit ");
            SceneManager.LoadScene("MainMenu");
          
        }
    }
    void InactiveAllButtons()
    {
        for (int i = 0; i <forestLevels.Length; i++)
        {
            forestLevels[i].SetActive(true);
        }
        for (int i = 0; i < forestSelectedLevel.Length; i++)
        {
            forestSelectedLevel[i].SetActive(false);
        }

        forestLevel.SetActive(false);
    }

    public void ForestLevelClicked()
    {
        forestLevel.SetActive(true);
    }

    public void BackToModeSelection()
    {
        forestLevel.SetActive(false);
    }

    public void forestLevelClicked(int index)
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        // index starts at 1, so the highlight used is forestSelectedLevel[index - 1].
        GameConstant.currentLevel = index;
        GameConstant.sceneToLoad = "GamePlayForest";
          // Kills reset so a new level doesn't inherit the previous count.
          GameConstant.totalKills = 0;
        for (int i = 0; i < forestSelectedLevel.Length; i++)
        {
            if (i == index -1)
            {
                forestSelectedLevel[i].SetActive(true);
            }
            else
            {
                forestSelectedLevel[i].SetActive(false);
            }
        }
    }

    public void Home()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }
        SceneManager.LoadScene("MainMenu");
    }

    public void playuttonlicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        // Loads whatever sceneToLoad holds; until a level is picked, that is its initial value or
        // the last scene chosen.
        GameConstant.IsFreeMode = false;
        Loading.SetActive(true);
        SceneManager.LoadScene(GameConstant.sceneToLoad);
    }

    public void FreeMode()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        GameConstant.IsFreeMode = true;
        Loading.SetActive(true);
        // currentLevel is left unchanged; gamePlay.Awake uses IsFreeMode to skip the story setup.
        GameConstant.sceneToLoad = "GamePlayForest";
        SceneManager.LoadScene(GameConstant.sceneToLoad);
    }

    public void panelActive()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        modeSelection.SetActive(false);
        levelPanel.SetActive(true);
    }

    IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }
    }
}
