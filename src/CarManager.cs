/*
 * While enabled, listens for gamePlay.onShowSelectedCar; each event swaps the given placeholder
 * for the chosen car under Cars, copying its position and rotation, then hides the placeholder and
 * shows the car.
 */
using UnityEngine;
public class CarManager : MonoBehaviour
{
	public GameObject Cars;

	public Transform currentCar;
	private void OnEnable()
	{
		gamePlay.onShowSelectedCar += setSelectedCarTransform;
	}
	private void OnDisable()
	{
		gamePlay.onShowSelectedCar -= setSelectedCarTransform;
	}
	void setSelectedCarTransform(Transform obj)
	{
		// GameConstant.currentCar is one-based: a value of 1 selects child 0.
		currentCar = Cars.transform.GetChild(GameConstant.currentCar - 1);
		currentCar.position = obj.position;
		currentCar.eulerAngles = obj.eulerAngles;
		GameConstant.PlayerPositionInSelectedCar = currentCar.GetChild(0).gameObject;


		obj.gameObject.SetActive(false);
		currentCar.gameObject.SetActive(true);
	}
}
