using UnityEngine;

public class WheelRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 200 degrees per second about local x, independent of frame rate.
		transform.Rotate(new Vector3(Time.deltaTime * 200, 0, 0));
	}
}
