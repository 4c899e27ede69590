/*
 * Shows only one of four car objects. The choice is a static selection that outlives this
 * instance, so a car picked earlier is applied in Awake. The carToRun event switches it later, and
 * selectedCar points at the car shown.
 */
using UnityEngine;

public class CarSelector : MonoBehaviour
{
	public Cars car;
	public GameObject blueCar;
	public GameObject greenCar;
	public GameObject redCar;
	public GameObject yellowCar;

	public Transform selectedCar;

	public static Cars selected;
	private void Awake()
	{
        SetCar(selected);
	}

	private void OnEnable()
	{
        GameEventManager.carToRun += SetCar;
	}

	private void OnDisable()
	{
        GameEventManager.carToRun -= SetCar;
	}

	private void SetCar(Cars carToSelect)
	{
		blueCar.SetActive(false);
		greenCar.SetActive(false);
		redCar.SetActive(false);
		yellowCar.SetActive(false);

		// A value outside the four cases leaves every car hidden and selectedCar unchanged.
		switch (carToSelect)
		{
			case Cars.Blue:
				blueCar.SetActive(true);
				selectedCar = blueCar.transform;
				break;

			case Cars.Green:
				greenCar.SetActive(true);
				selectedCar = greenCar.transform;
				break;

			case Cars.Red:
				redCar.SetActive(true);
				selectedCar = redCar.transform;
				break;

			case Cars.Yellow:
				yellowCar.SetActive(true);
				selectedCar = yellowCar.transform;
				break;
		}

		selected = carToSelect;
	}
}
