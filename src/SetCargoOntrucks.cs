/*
 * Drives a level-3 cargo handoff: staying inside a trigger tagged "point" fills a parking bar, and
 * a full bar hides the second truck's drums, freezes the truck and shows the next objective.
 * Entering or leaving resets the bar, so the wait must be spent inside in one stretch. A
 * two-second coroutine then reveals the drums and hides the calling person.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SetCargoOntrucks : MonoBehaviour {
  public GameObject ObjectiveDialog;
  public Text objectivetext;
  public Image parkingfill;
  public GameObject drums_on_driving_truck;
  public GameObject drums_on_truck2;
  public GameObject truck;
  public bool Once;
  public GameObject glow;
  public GameObject Calling_person;
  public ArrowHandlerScript changeTarget;
  public GameObject gameplayscript;

  private void OnTriggerEnter(Collider other) {
    if (gameplayscript.GetComponent<GameplayScript>().levelNumber == 3)
      if (other.transform.gameObject.tag == "point") {
        objectivetext.text = "Transport the Cargo to their destination";
        parkingfill.fillAmount = 0f;
      }
  }

  private void OnTriggerStay(Collider other) {
    if (gameplayscript.GetComponent<GameplayScript>().levelNumber == 3)
      if (other.transform.gameObject.tag == "point") {
        // At 0.3 per second, the bar goes from 0 to full after about 3.3 seconds of unbroken
        // contact.
        if (parkingfill.fillAmount < 1f)
          parkingfill.fillAmount += 0.3f * Time.deltaTime;
        else {
          drums_on_truck2.SetActive(false);
          parkingfill.fillAmount = 0f;
          parkingfill.gameObject.SetActive(false);
          // Once guards the one-time sequence, since the full branch can be reached again on later
          // frames.
          if (!Once) {
            truck.GetComponent<Rigidbody>().isKinematic = true;
            Once = true;
            showOBjective();
          }
        }
      }
  }

  private void OnTriggerExit(Collider other) {
    if (gameplayscript.GetComponent<GameplayScript>().levelNumber == 3)
      if (other.transform.gameObject.tag == "point")
        parkingfill.fillAmount = 0f;
  }

  private void showOBjective() {
    glow.SetActive(false);
    GameplayScript.gsh.sidecollider_1truck.SetActive(true);
    GameplayScript.gsh.sidecollider_2truck.SetActive(true);
    GameplayScript.gsh.sidecollider_3truck.SetActive(true);
    ObjectiveDialog.SetActive(true);
    changeTarget.ChangeTargetTransform();
    StartCoroutine(wait());
  }

  private IEnumerator wait() {
    yield return new WaitForSeconds(2f);
    GameplayScript.gsh.drums.SetActive(true);
    Calling_person.GetComponent<Animator>().SetBool("Isidle", true);
    Calling_person.SetActive(false);
  }
}
