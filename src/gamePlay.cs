/*
 * Runs one gameplay level. In story mode, Awake plays the level's intro scene and starts the level
 * after 10 seconds unless it was already started. In free mode, Awake hides every level and the
 * timer. LevelStartFunc places the robot, activates only the current level and shows its
 * objective. okButtonClicked then starts timeChekker, a once-per-second countdown driven by
 * InvokeRepeating. A timeout, a rewarded video, pausing and winning (showGameOver, then EndAnim)
 * change Time.timeScale, the countdown and saved PlayerPrefs progress. SwitchPlayers toggles
 * between on-foot and in-car controls.
 */
using System.Collections;
using System.Collections.Generic;
using BeeAdsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EVP;
using DG.Tweening;

public class gamePlay : MonoBehaviour
{
    public delegate void ShowPlayer();

    public static event ShowPlayer onShowPlayer;

    public delegate void ShowCar();

    public static event ShowCar onShowCar;

    /// <summary>
    /// Raised by SwitchPlayers with the selected car's transform; the null check skips it when
    /// there are no subscribers.
    /// </summary>
    public delegate void ShowSelectedCar(Transform t);

    public static event ShowSelectedCar onShowSelectedCar;

    public GameObject[] startPoints, Levels;
    public GameObject robot;
    /// <summary>
    /// Seconds allowed for each level, indexed by level - 1 and copied into currentLevelTime by
    /// LevelStartFunc.
    /// </summary>
    public float[] levelTimings;
    public int selectedTruckNumber = 1, levelNumber = 2;
    public GameObject PuaseDailogue;
    public GameObject GamePlayControlsRobot;
    public GameObject Levelfail;
    public GameObject LevelComplete, objectiveDialogue, watchVideo;
    public Text timeBarText, objectiveText, LevelFailText;
    public float currentLevelTime = 300;
    private int currentLevel;

    public GameObject playerControls, carControls;
    public VehicleManager VM;
    public GameObject carCam, playerData;
    public bool isPlayer = true, isTestingModeOn;

    private void OnEnable()
    {
        // The subscription lasts only while the object is enabled, so the static event never calls
        // back into a disabled or destroyed instance.
        AdsSDKManager.RewardedVideo += WatchVideoSuccess;
    }

    private void OnDisable()
    {
        AdsSDKManager.RewardedVideo -= WatchVideoSuccess;
    }

    private void Awake()
    {
        // Time.timeScale persists across scene loads, and pause or fail panels elsewhere leave it
        // at 0.
        Time.timeScale = 1;
        currentLevel = GameConstant.currentLevel;
        if (!GameConstant.IsFreeMode)
        {
            // StartScenes is indexed by level - 1; waitStartScene starts the level after 10
            // seconds unless the skip button already did.
            StartScenes[GameConstant.currentLevel - 1].SetActive(true);
            StartCoroutine(waitStartScene(10));
        }

        if (GameConstant.IsFreeMode)
        {
            SkipBtn.SetActive(false);
            levelStartCheck = false;
            // Ten million seconds is about 115 days, so the countdown never runs out in practice.
            currentLevelTime = 10000000;
            GamePlayControlsRobot.SetActive(true);
            for (int i = 0; i < Levels.Length; i++)
            {
                Levels[i].SetActive(false);
            }
            timeBarText.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }

    IEnumerator waitStartScene(float delay)
    {
        yield return new WaitForSeconds(delay);
        // LevelStartFunc clears levelStartCheck, so this delayed call does nothing if the player
        // already skipped. That stops the level from being set up twice.
        if (levelStartCheck)
            LevelStartFunc();
    }

    /// <summary>
    /// This flag is static, so it survives scene loads; LevelStartFunc resets it so okButtonClicked
    /// starts the countdown exactly once.
    /// </summary>
    public static bool isTimeStarted;
    private bool levelStartCheck = true;

    public void LevelStartFunc()
    {
        levelStartCheck = false;
        SkipBtn.SetActive(false);
        StartScenes[GameConstant.currentLevel - 1].SetActive(false);
        isTimeStarted = false;
        objectiveText.text = GameConstant.ObjText[GameConstant.currentLevel-1];
        objectiveDialogue.SetActive(true);
        Debug.Log("current level number " + currentLevel);
        // currentLevel is refreshed from GameConstant after the log above, which prints the value
        // cached in Awake.
        currentLevel = GameConstant.currentLevel;
        currentLevelTime = levelTimings[currentLevel - 1];
        robot.transform.position = startPoints[currentLevel - 1].transform.position;
        robot.transform.eulerAngles = startPoints[currentLevel - 1].transform.eulerAngles;
        // Only the current level's root stays active. For example, level 3 enables Levels[2] and
        // disables the rest.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (i == currentLevel - 1)
            {
                Levels[i].SetActive(true);
            }
            else
            {
                Levels[i].SetActive(false);
            }
        }
        watchVideo.SetActive(false);
        GamePlayControlsRobot.SetActive(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape button pressed and game is quit ");
            // Unity maps the Android back button to Escape.
            SceneManager.LoadSceneAsync("LevelSelection");
        }
    }

    public void puaseButtonClicked()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        PuaseDailogue.SetActive(true);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }

        // A timeScale of 0 also freezes scaled-time Invoke calls, so the countdown stops until
        // ResumeButtonClicked restores 1.
        Time.timeScale = 0;
    }

    public void timeChekker()
    {
        // At zero, it shows 00:00, offers the rewarded video, stops the repeating tick and fails
        // the level.
        if (currentLevelTime <= 0)
        {
            timeBarText.text = FormatSeconds(0);
            watchVideo.SetActive(true);
            LevelFailText.text = "Time Out !!!";
            CancelInvoke("timeChekker");
            GameFail();
        }
        else
        {
            // Post-decrement shows the current value and then subtracts one. For example, 300
            // shows "05:00" and the next tick shows "04:59".
            timeBarText.text = FormatSeconds(currentLevelTime--);
        }
    }

    public void GameFail()
    {
        int numberOfKills = GameConstant.numberOfKills[GameConstant.currentLevel - 1];
        // Meeting the level's kill target exactly skips the fail panel and its sound.
        if (numberOfKills == GameConstant.totalKills)
        {
            return;
        }
        SoundManager.PlaySound(SoundManager.NameOfSounds.LevelFail);
        Levelfail.SetActive(true);
        // GameFail is public, so it cancels the countdown itself for calls that don't come from
        // timeChekker.
        CancelInvoke("timeChekker");
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }

        Time.timeScale = 0;
    }

    private void WatchVideoSuccess(VideoResult vr)
    {
        // Only a successful video resumes play, with 30 fresh seconds. CancelInvoke comes first so
        // a second InvokeRepeating doesn't double the tick rate.
        if (VideoResult.success.Equals(vr))
        {
            CancelInvoke("timeChekker");
            Levelfail.SetActive(false);
            Time.timeScale = 1;
            currentLevelTime = 30;
            InvokeRepeating("timeChekker", 0, 1);
            watchVideo.SetActive(false);
        }
    }

    public void ResumeButtonClicked()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        PuaseDailogue.SetActive(false);
    }

    public void restart()
    {
        Time.timeScale = 1;
        // totalKills is static and would otherwise carry over into the reloaded scene.
        GameConstant.totalKills = 0;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        SceneManager.LoadScene(GameConstant.sceneToLoad);
    }

    public void Home()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }

        SceneManager.LoadScene("MainMenu");
    }

    public void Next()
    {
        Time.timeScale = 1;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }

        SceneManager.LoadScene("LevelSelection");
    }

    /// <summary>
    /// Fractions are truncated. For example, 125.7 gives hundredths = 12570, minutes 2 and seconds 5,
    /// so the result is "02:05".
    /// </summary>
    string FormatSeconds(float timeLeft)
    {
        int hundredths = (int) (timeLeft * 100.0f);
        int minutes = hundredths / (60 * 100);
        int seconds = (hundredths % (60 * 100)) / 100;
        return string.Format("{0:00}:{1:00}", minutes, seconds);
    }

    public void okButtonClicked()
    {
        Time.timeScale = 1;
        // The kill count resets when the objective is dismissed, so counting for the level starts
        // here.
        SoundManager.PlaySound(SoundManager.NameOfSounds.GamePlay);
        GameConstant.totalKills = 0;
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        objectiveDialogue.SetActive(false);
        // The guard stops repeated OK presses from stacking several once-per-second timers.
        if (!isTimeStarted)
        {
            isTimeStarted = true;
            InvokeRepeating("timeChekker", 0, 1);
        }
    }

    public void WatchVideoToHavetime()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.Button);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().showRewardVideo();
        }
    }

    public GameObject EndScene, SkipBtn;
    public GameObject[] StartScenes;

    public void showGameOver()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.laughing);
        CancelInvoke("timeChekker");
        GamePlayControlsRobot.SetActive(false);
        EndScene.SetActive(true);
        // Each completed level adds 500 to the saved "Cash" total.
        int totalCash = PlayerPrefs.GetInt("Cash", 0);
        totalCash += 500;
        PlayerPrefs.SetInt("Cash", totalCash);
        // Forest progress unlocks the next level only when it is beyond the saved count. For
        // example, finishing level 3 with 3 unlocked saves 4. forestLevelNumber is set to the next
        // level either way.
        if (GameConstant.sceneToLoad.Equals("GamePlayForest"))
        {
            int forestLevelUnlocked = PlayerPrefs.GetInt("ForestLevelUnlocked", 1);
            Debug.Log("working unlock levels are  " + forestLevelUnlocked);
            int levelNumber =
                GameConstant.currentLevel;
            Debug.Log("current level number in destination script   " + levelNumber);
            levelNumber++;
            if (levelNumber > forestLevelUnlocked)
            {
                Debug.Log("working ");
                PlayerPrefs.SetInt("ForestLevelUnlocked", levelNumber);
            }

            PlayerPrefs.SetInt("forestLevelNumber", levelNumber);
        }

        // The nine-second wait lets EndScene play before the LevelComplete panel appears.
        StartCoroutine(EndAnim(9));
    }

    IEnumerator EndAnim(float delay)
    {
        yield return new WaitForSeconds(delay);
        SoundManager.PlaySound(SoundManager.NameOfSounds.LevelComplete);
        LevelComplete.SetActive(true);
        int count = PlayerPrefs.GetInt("RateCountGP", 0);
        count++;
        // Counts 3, 6, 9 and so on trigger the rate dialogue, so it appears on every third
        // completion.
        if ((count) % 3 == 0)
        {
            RateUsScript.ShowRateDailogue();
        }

        PlayerPrefs.SetInt("RateCountGP", count);
        if (FindObjectOfType<AdsSDKManager>() != null)
        {
            FindObjectOfType<AdsSDKManager>().ShowAdd();
        }
    }

    public void SwitchPlayers(GameObject btn)
    {
        if (isPlayer)
        {
            isPlayer = false;
            Car(true);
            Player(false);
            // GameConstant.currentCar is one higher than the index passed to
            // VehicleManager.SelectVehicle. GameConstant.SelectedCar must already be set before
            // entering, because its transform is read below.
            VM.SelectVehicle(GameConstant.currentCar -1);
            if (onShowSelectedCar != null)
            {
                onShowSelectedCar(GameConstant.SelectedCar.transform);
            }

            // Calls Attack.StopAttack(true) on every enemy while driving and StopAttack(false)
            // after leaving the car.
            EnemyAttackState(true);
            if (Levels[GameConstant.currentLevel - 1].GetComponent<Level1Script>() != null)
            {
                // Only levels whose root carries a Level1Script reveal their next pistol when a
                // car is entered.
                Levels[GameConstant.currentLevel - 1].GetComponent<Level1Script>().ShowPistol();
            }
        }
        else
        {
            isPlayer = true;
            // The robot is moved to the car's stored player position before on-foot controls
            // return.
            robot.transform.position = GameConstant.PlayerPositionInSelectedCar.transform.position;
            robot.transform.eulerAngles = GameConstant.PlayerPositionInSelectedCar.transform.eulerAngles;
            Car(false);
            Player(true);
            btn.SetActive(false);
            GameConstant.SelectedCar = null;
            EnemyAttackState(false);
        }
    }
    private void Car(bool flag)
    {
        carControls.SetActive(flag);
        carCam.SetActive(flag);
    }

    private void Player(bool flag)
    {
        playerControls.SetActive(flag);
        playerData.SetActive(flag);
    }

    private void EnemyAttackState(bool state)
    {
        // FindGameObjectsWithTag returns only active objects, and each one found must carry an
        // Attack component.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject enemy in enemies)
        {
            enemy.GetComponent<Attack>().StopAttack(state);
        }
    }
}
