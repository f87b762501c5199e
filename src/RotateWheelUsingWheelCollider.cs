using UnityEngine;

public class RotateWheelUsingWheelCollider : MonoBehaviour {
	public GameObject wheel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns the visual wheel by rpm / 60 × 360 degrees a second; the collider sits on this
		// object.
		wheel.transform.Rotate (new Vector3 (
			GetComponent<WheelCollider> ().rpm / 60 * 360 * Time.deltaTime, 0, 0));
	}
}
