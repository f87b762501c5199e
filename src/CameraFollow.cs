using UnityEngine;

/// <summary>
/// On Main Camera: follows the final truck once the level hands over to it, by the trailer hitch or the car switch.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public Transform target;
	public Transform finalTruck;
	public Vector3 offset = new Vector3 (0, 5, -10);

	void LateUpdate(){
		if (target != null) {
			transform.position = target.position + offset;
		}
	}

	public void ChangeTarget(){
		target = finalTruck;
	}

	public void ChangeTargetWithCar(){
		ChangeTarget ();
	}
}
