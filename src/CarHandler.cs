using UnityEngine;

/// <summary>
/// A parked car: the "Player" coming near it makes it the car to switch into and shows the switch
/// button; leaving hides the button.
/// </summary>
public class CarHandler : MonoBehaviour
{
    /// <summary>
    /// One-based, as GameConstant.currentCar counts.
    /// </summary>
    public int carNumber = 1;
    public GameObject switchButton;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            GameConstant.currentCar = carNumber;
            GameConstant.SelectedCar = gameObject;
            switchButton.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            switchButton.SetActive(false);
        }
    }
}
