/*
 * Runs a truck selection screen in which selectedTruck indexes parallel per-truck arrays: trucks,
 * speed, brake, acceleration, stability, cost and lockStatus. The left and right buttons wrap the
 * index around the list, and showSelectedTruck then activates only that truck, fills the stat bars
 * and shows either the buy dialogue or the play button according to lockStatus. Lock state and
 * cash are stored in PlayerPrefs under the keys Truck1..TruckN and Cash. checkLockStatus reloads
 * lockStatus from those keys, while a purchase or a successful rewarded video writes them back and
 * refreshes the cash label. Selecting a truck saves its one-based index under SelectedTruck and
 * loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using BeeAdsSDK;

public class truckSelection : MonoBehaviour
{
    public GameObject[] trucks;
    public int selectedTruck;
    public Image speedBar;
    public Image brakeBar;
    public Image AccelerationBar;
    public Image stabilityBar;
    public float[] speed;
    public float[] brake;
    public float[] acceleration;
    public float[] stability;
    public GameObject Loading;
    public Text CashText;
    public GameObject BuyDialogue;
    public GameObject BuyButton;
    public GameObject PlayButton;
    public Text CostText;
    public int[] cost;
    /// <summary>
    /// Filled by checkLockStatus, this array must be at least as long as trucks, like the other
    /// per-truck arrays, or indexing it throws.
    /// </summary>
    public bool[] lockStatus;
    private void OnEnable()
    {
        // This subscription is paired with the removal in OnDisable, so a disabled screen is not
        // called back when an ad finishes.
        AdsSDKManager.RewardedVideo += WatchVideoSuccess;
    }
    private void OnDisable()
    {
        AdsSDKManager.RewardedVideo -= WatchVideoSuccess;
    }

    // Start is called before the first frame update
    void Start()
    {
        Loading.SetActive(false);
        // This must run before showSelectedTruck, which reads lockStatus to choose between the buy
        // dialogue and the play button.
        checkLockStatus();
        showSelectedTruck(selectedTruck);
        UpdateCashBar();
        SoundManager.PlaySound(SoundManager.NameOfSounds.MainMenu);
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape button pressed and game is quit ");
                SceneManager.LoadScene("LevelSelection");
          
        }
    }
    public void LeftButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        selectedTruck--;
        if(selectedTruck < 0)
        {
            // Wraps from the first truck to the last; for example, index 0 with four trucks
            // becomes 3.
            selectedTruck = trucks.Length - 1;
        }
            showSelectedTruck(selectedTruck);
    }

    public void SelectButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        Loading.SetActive(true);
        if (GameConstant.isTruckButtonClicked)
        {
            // The index is stored one-based, so index 0 is saved as 1, which matches the numbering
            // of the Truck1.. keys.
            PlayerPrefs.SetInt("SelectedTruck", (selectedTruck + 1));
            SceneManager.LoadScene("LevelSelection");
        }
        else
        {
            PlayerPrefs.SetInt("SelectedTruck", (selectedTruck + 1));
            
            SceneManager.LoadScene(GameConstant.sceneToLoad);
        }
    }

    public void Home()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene("LevelSelection");
    }

    public void RightButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        selectedTruck++;
        // Wraps from past the last truck back to index 0.
        if (selectedTruck == trucks.Length)
        {
            selectedTruck = 0;
        }
        showSelectedTruck(selectedTruck);
    }

    private void showSelectedTruck(int index)
    {
        for (int i = 0; i < trucks.Length; i++)
        {
            if(i == index){
                trucks[i].SetActive(true);
                if (lockStatus[i])
                {
                    // showBuyDialogue reads its cost from selectedTruck rather than from index, so
                    // callers pass selectedTruck here.
                    showBuyDialogue();
                }
                else
                {
                    hideBuyDialogue();
                }
            }
            else
            {
                trucks[i].SetActive(false);
            }
                
        }

        SetStates(index);
    }

    public void SetStates(int i)
    {
        speedBar.fillAmount = speed[i];
        AccelerationBar.fillAmount = acceleration[i];
        brakeBar.fillAmount = brake[i];
        stabilityBar.fillAmount = stability[i];

    }

    void checkLockStatus()
    {
        // Truck1 is marked unlocked on every call, so the first truck never appears locked.
        PlayerPrefs.SetInt("Truck1", 1);
        int val = 0;//if value is one then truck is unlocked else locked
        string truckIndex = "Truck";
        for (int i = 0; i < trucks.Length; i++)
        {
            truckIndex = "Truck" + (i + 1);
            // A missing key reads as 0, so any truck that was never bought is treated as locked.
            val = PlayerPrefs.GetInt(truckIndex, 0);
            if (val == 1)
            {
                lockStatus[i] = false;
            }
            else
            {
                lockStatus[i] = true;
            }

        }
    }


    public void BuyButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        int currentCash = PlayerPrefs.GetInt("Cash", 0);
        int costcurrentTruck = cost[selectedTruck];

        // If cash is too low, nothing is written and the buy dialogue stays open.
        if (currentCash >= costcurrentTruck)
        {
            currentCash -= costcurrentTruck;
            PlayerPrefs.SetInt("Truck" + (selectedTruck+1), 1);
            PlayerPrefs.SetInt("Cash", currentCash);
            UpdateCashBar();
            // Reloading from PlayerPrefs clears the lock flag for the purchased truck, so browsing
            // back to it later shows it as unlocked.
            checkLockStatus();
            hideBuyDialogue();
        }

    }
    void UpdateCashBar()
    {
        CashText.text = PlayerPrefs.GetInt("Cash", 0).ToString() + "$";
    }
    void showBuyDialogue()
    {
        CostText.text = cost[selectedTruck].ToString() + "$";
        BuyButton.SetActive(true);
        BuyDialogue.SetActive(true);
        PlayButton.SetActive(false);
    }
    void hideBuyDialogue()
    {
        BuyButton.SetActive(false);
        BuyDialogue.SetActive(false);
        PlayButton.SetActive(true);
    }

    public void WatchVideoClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().showRewardVideo();
        }
    }

    private void WatchVideoSuccess(VideoResult vr)
    {
        // Only a success result pays out; every other result is ignored.
        if (VideoResult.success.Equals(vr))
        {
            OnWatchVideoSuccessfulFunction();
        }
    }

    void OnWatchVideoSuccessfulFunction()
    {
        int currentCash = PlayerPrefs.GetInt("Cash", 0);
        // Each completed video adds 200 cash; for example, 150 becomes 350.
        currentCash += 200;
        PlayerPrefs.SetInt("Cash", currentCash);
        UpdateCashBar();
    }


    IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay);

    }

}
