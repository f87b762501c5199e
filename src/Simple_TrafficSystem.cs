/*
 * Stops a traffic car on its spline when a bus or the player enters its trigger, and restarts it
 * after they leave. The tyre handlers are flagged at once, then the parent's splineMove is paused
 * after half a second or resumed after two.
 */
using System.Collections;
using UnityEngine;

public class Simple_TrafficSystem : MonoBehaviour {
  public moveTyre[] handler;

  private void OnTriggerEnter(Collider col) {
    //Trigger this car's collider
    if (col.gameObject.tag == "Bus" || col.gameObject.tag == "Player") {
      for (var a = 0; a < handler.Length; a++) handler[a].tyres = true;
      StartCoroutine(delayedStop());
    }
  }

  private IEnumerator delayedStop() {
    yield return new WaitForSeconds(0.5f);
    transform.parent.GetComponent<SWS.splineMove>().Pause();
  }

  private void OnTriggerExit(Collider col) {
    //End trigger
    if (col.gameObject.tag == "Bus" || col.gameObject.tag == "Player") {
      for (var a = 0; a < handler.Length; a++) handler[a].tyres = false;
      StartCoroutine(delayedResume());
    }
  }

  private IEnumerator delayedResume() {
    yield return new WaitForSeconds(2f);
    transform.parent.GetComponent<SWS.splineMove>().Resume();
  }
}
