using UnityEngine;

/// <summary>
/// All pistols are hidden at start. ShowPistol reveals the next one when the player enters a car.
/// </summary>
public class Level1Script : MonoBehaviour
{
    public GameObject allPistols, NextPistol;
    // Start is called before the first frame update
    void Start()
    {
        allPistols.SetActive(false);
    }

    public void ShowPistol()
    {
        NextPistol.SetActive(true);
    }
}
