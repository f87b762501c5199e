using UnityEngine;

/// <summary>
/// On MAIN in the gameplay scene. Vehicles is indexed by vehicle number; 1 to 3 are all the BUS.
/// </summary>
public class FinalSelectedBus : MonoBehaviour {

	public static FinalSelectedBus Sbh;
	public RCC_CarControllerV3[] Vehicles;
	public GameObject FinalTruck;

	void Awake(){
		Sbh = this;
		// Set before GameplayScript.Start, which places this vehicle at the level's spawn point.
		GameConstant.vehicleNo = PlayerPrefs.GetInt ("Selected Bus", 1);
		for (int i = 1; i < Vehicles.Length; i++) {
			Vehicles [i].gameObject.SetActive (false);
		}
		Vehicles [GameConstant.vehicleNo].gameObject.SetActive (true);
	}

	public void ResetVals(){
		Vehicles [GameConstant.vehicleNo].ResetCar ();
	}

	public void ChangeFinalTruck(){
		Vehicles [GameConstant.vehicleNo] = FinalTruck.GetComponent<RCC_CarControllerV3> ();
		if (GameConstant.vehicleNo <= 3) {
			GameplayScript.gsh.BUS = FinalTruck;
		}
		GameplayScript.gsh.truck = FinalTruck;
	}
}
