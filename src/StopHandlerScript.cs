/*
 * Runs a level's ordered list of stops. Awake applies the chosen weather and lighting, shows the
 * first stop and its objective, and resets the police counters in GameConstant. ActivateNewSpot
 * moves on to the next stop. In free mode it wraps back to the first stop. Otherwise, after the
 * last stop it plays the completion sound, shows the end scene, adds cash and, for the forest
 * scene, stores the next level in PlayerPrefs. The stop index is static, so all instances share
 * it, and Awake resets it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StopHandlerScript : MonoBehaviour
{
    private static int currentIndex = 0;
    public GameObject[] SequenceViseStops;
    public GameObject LevelComplete;
    public GameObject objectiveDialogue;
    public UnityEngine.UI.Text objectiveText;
    public string[] ObjectiveString;
    public enum SceneType { Day, Night, Rainy, RainyNight,Snow };
    /// <summary>
    /// Selects which lighting setup Awake applies. The rain and snow objects are only switched on
    /// here, never off.
    /// </summary>
    public SceneType sceneType;
    public GameObject rain;
    public GameObject Snow;
    public GameObject dLight;
    public GameObject map;
    public Material DayskyBox, NightskyBox, RainskyBox;
    public GameObject EndScene;
    private int currentTruckNumber;

    private void Awake()
    {
        currentIndex = 0; // reset on scene load
        switch (sceneType)
        {
            case SceneType.Day: DayScene(); break;
            case SceneType.Night: NightScene(); break;
            case SceneType.Rainy: RainyScene(); break;
            case SceneType.Snow: SnowyScene(); break;
            case SceneType.RainyNight: RainyNightScene(); break;
        }

        // With no stops, none is shown. ActivateCurrentStop reads ObjectiveString at the same
        // index, so that array needs at least as many entries as SequenceViseStops.
        if (SequenceViseStops.Length > 0)
        {
            ActivateCurrentStop(currentIndex);
        }
        GameConstant.totalPoliceMen = 0;
    }

    void ActivateCurrentStop(int index)
    {
        for (int i = 0; i < SequenceViseStops.Length; i++)
        {
            if (i == index)
            {
                SequenceViseStops[i].SetActive(true);
                objectiveText.text = ObjectiveString[i];
            }
            else
            {
                SequenceViseStops[i].SetActive(false);
            }
        }
        GameConstant.policeCountOnPoint = 0;
        objectiveDialogue.SetActive(true);
        // The parking image reset runs only when something has subscribed to it.
        if (destinationScript.ResetParkingImage != null)
            destinationScript.ResetParkingImage();
    }

    public void ActivateNewSpot()
    {
        currentIndex++;
        if (GameConstant.IsFreeMode)
        {
            if(SequenceViseStops.Length > currentIndex)
            {
                StartCoroutine(showAd(2f));
                ActivateCurrentStop(currentIndex);
                Debug.Log("activating new point free mode  " + currentIndex);
            }
            else
            {
                // Free mode loops: with three stops, finishing index 2 makes currentIndex 3, which
                // is out of range, so it starts again at 0.
                currentIndex = 0;
                ActivateCurrentStop(currentIndex);
            }
        }
        else 
        if (SequenceViseStops.Length > currentIndex)
        {
            StartCoroutine(showAd(2f));
            ActivateCurrentStop(currentIndex);
            Debug.Log("activating new point ");
        }
        else
        {
            Debug.Log("game completed  ");
            StartCoroutine(gameOver());
        }
    }

    IEnumerator gameOver()
    {
        yield return new WaitForSeconds(0f);
        showGameOver();
    }

    public void showGameOver()
    {
        SoundManager.PlaySound(SoundManager.NameOfSounds.LevelComplete);

        EndScene.SetActive(true);
        // Each completion adds 500 to the saved Cash total, which starts from 0 if no value
        // exists.
        int cash = PlayerPrefs.GetInt("Cash", 0);
        cash += 500;
        PlayerPrefs.SetInt("Cash", cash);
        if(GameConstant.sceneToLoad.Equals("GamePlayForest"))
        {
            var unLockedLevels = PlayerPrefs.GetInt("ForestLevelUnlocked", 1);
            Debug.Log("working unlock levels are  " + unLockedLevels);
            var level = GameConstant.currentLevel;
            Debug.Log("current level number in destination script   " + level);
            level = level + 1;
            // The unlocked count only grows. Finishing level 2 with 4 already unlocked keeps 4,
            // but still stores 3 as the forest level number.
            if(level > unLockedLevels)
            {
                Debug.Log("working ");
                PlayerPrefs.SetInt("ForestLevelUnlocked", level);
            }
            PlayerPrefs.SetInt("forestLevelNumber", level);
        }

        StartCoroutine(showAd(2f));
    }

    void DayScene()
    {
        Debug.Log("Starting DayScene sceneType ");
        // Day, rain and snow leave the ambient light unchanged; only the two night setups set it.
        dLight.GetComponent<Light>().color = new Color(0.83921568f, 0.8901961f, 0.98431373f);
        RenderSettings.skybox = DayskyBox;
    }

    void NightScene()
    {
        Debug.Log("Starting NightScene sceneType " );
        dLight.GetComponent<Light>().color = new Color(0.03921569f, 0.07450981f, 0.14117648f);
        RenderSettings.ambientLight = new Color(0.21960784f, 0.30588236f, 0.44705883f, 1f);
        RenderSettings.skybox = NightskyBox;
    }

    void RainyScene()
    {
        Debug.Log("Starting RainyScene sceneType " );
        rain.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(0.35686275f, 0.45882353f, 0.6627451f);
        RenderSettings.skybox = RainskyBox;
    }

    void SnowyScene()
    {
        Debug.Log("Starting SnowyScene sceneType ");
        Snow.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(0.35686275f, 0.45882353f, 0.6627451f);
        RenderSettings.skybox = RainskyBox;
    }

    void RainyNightScene()
    {

        Debug.Log("Starting RainyNightScene sceneType " );
        rain.SetActive(true);
        dLight.GetComponent<Light>().color = new Color(0.03921569f, 0.07450981f, 0.14117648f);
        RenderSettings.ambientLight = new Color(0.21960784f, 0.30588236f, 0.44705883f, 1f);
        RenderSettings.skybox = NightskyBox;
    }

    IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay - 1f);

    }
}
