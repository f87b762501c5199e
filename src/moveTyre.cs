using UnityEngine;

public class moveTyre : MonoBehaviour {
	public bool tyres;
	// Use this for initialization
	void Awake () {
		tyres = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (!tyres) {
			// 0.25 × 1000 gives 250 degrees per second about Z, frame-rate independent, until
			// tyres is set.
			gameObject.transform.eulerAngles = new Vector3 (gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z + 0.25f * Time.deltaTime * 1000f);

		}
	}
}
