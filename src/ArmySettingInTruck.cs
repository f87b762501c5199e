using UnityEngine;

public class ArmySettingInTruck : MonoBehaviour {

	public GameObject[] armyPersons;

	/// <summary>
	/// The soldiers walk their paths to the truck; NewChangeAnimationInTruck takes over at the step.
	/// </summary>
	public void StartAnimation(){
		foreach (GameObject person in armyPersons) {
			person.GetComponent<SWS.splineMove> ().StartMove ();
			person.GetComponent<Animation> ().Play ("walk");
		}
	}
}
