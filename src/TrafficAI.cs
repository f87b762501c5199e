/*
 * Pauses this vehicle's splineMove when a Bus-tagged collider enters its trigger and resumes it
 * after the bus has left. While it is not blocked, tyre wheels spin.
 */
using System.Collections;
using UnityEngine;
using SWS;
public class TrafficAI : MonoBehaviour {

	public GameObject[]wheels;//Wheel[0] is front left, Wheel[1] is front right, wheel[2] is REAR left, wheel[3] is REAR right

	public bool isInTrigger;

	public bool TyreJeep;
	// Use this for initialization
	void Awake () {

		// wheels needs at least one entry; only a first wheel tagged "tyre" turns spinning on.
		if (wheels [0].CompareTag ("tyre")) {
			TyreJeep = true;
		}
			
	
	}
	
	/// <summary>
	/// Each entry starts its own WaitForTraffic coroutine.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag ("Bus")) {
			isInTrigger = true;
			gameObject.GetComponent<splineMove> ().Pause ();
			StartCoroutine (WaitForTraffic ());
		}
	}

	void OnTriggerExit (Collider other) {
		if (other.gameObject.CompareTag ("Bus")) {
			isInTrigger = false;
		}
	}

	void FixedUpdate () {
		// Turns every wheel 25 degrees about x once per physics step.
		if (TyreJeep) {
			if (!isInTrigger) {
				wheels [0].transform.Rotate (25, 0, 0);
				wheels [1].transform.Rotate (25, 0, 0);
				wheels [2].transform.Rotate (25, 0, 0);
				wheels [3].transform.Rotate (25, 0, 0);
			} else if (!isInTrigger) {
				wheels [0].transform.Rotate (0, 0, 25);
				wheels [1].transform.Rotate (0, 0, 25);
				wheels [2].transform.Rotate (0, 0, 25);
				wheels [3].transform.Rotate (0, 0, 25);
			}
		}
	}

	IEnumerator WaitForTraffic () {
		// Checks again after 0.5 s, so a bus that re-enters within that time keeps the vehicle
		// paused.
		yield return new WaitUntil (() => !isInTrigger);
		yield return new WaitForSeconds (0.5f);
		yield return new WaitUntil (() => !isInTrigger);
		gameObject.GetComponent<splineMove> ().Resume ();
	}



}
