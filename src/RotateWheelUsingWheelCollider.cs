using UnityEngine;

public class RotateWheelUsingWheelCollider : MonoBehaviour {
	public GameObject wheel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Applies rpm / 60 × 360 degrees per frame to the visual wheel; the collider sits on this
		// object.
		wheel.transform.Rotate (new Vector3 (
			GetComponent<WheelCollider> ().rpm / 60 * 360, 0, 0));
	}
}
