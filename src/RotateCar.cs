using UnityEngine;

public class RotateCar : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// 25 degrees per second about Y, one full turn every 14.4 s.
		transform.Rotate(new Vector3(0, 25, 0) * Time.deltaTime);
	}
}
