using UnityEngine;

/// <summary>
/// Static callers go through Instance, set by the scene's rate script when it is enabled.
/// </summary>
public class RateUsScript : MonoBehaviour
{
    public GameObject rateDialogue;
    public static RateUsScript Instance;

    private void OnEnable()
    {
        Instance = this;
    }

    public static void ShowRateDailogue()
    {
        Instance.rateDialogue.SetActive(true);
    }
}
