using UnityEngine;

public class rotateWheel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// rpm / 60 × 360 gives degrees per second; 60 rpm turns 360° each second.
		transform.Rotate (new Vector3 (
			GetComponent<WheelCollider> ().rpm / 60 * 360 * Time.deltaTime, 0, 0));
	}
}
