using UnityEngine;

/// <summary>
/// The trigger on each stop of StopHandlerScript.SequenceViseStops: the "Player" reaching it
/// moves the sequence on.
/// </summary>
public class destinationScript : MonoBehaviour
{
    public delegate void ResetParking();

    public static ResetParking ResetParkingImage;
    public StopHandlerScript stopHandler;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            stopHandler.ActivateNewSpot();
        }
    }
}
