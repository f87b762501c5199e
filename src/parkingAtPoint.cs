/*
 * Fills a parking image while a "Bus" stays in this trigger. When full, it starts the boarding on
 * the parent's ArmySettingInTruck, then turns off itself and the image. Entry resets the bar only
 * for a Bus, while exit resets it for any collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class parkingAtPoint : MonoBehaviour {
	public Image parkingfill;
	public bool isSitting_called=false;
	// Use this for initialization
	void Start () {
		parkingfill.fillAmount = 0.0f;
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Bus") {
			parkingfill.fillAmount = 0.0f;
		}
	}
	void OnTriggerStay(Collider other){
		
		if (other.gameObject.tag == "Bus") {
			if (parkingfill.fillAmount < 1.0f) {
				parkingfill.fillAmount += 0.3f * Time.deltaTime;
			} else {
				isSitting_called = true;
				transform.parent.GetComponent<ArmySettingInTruck>().StartAnimation();
				gameObject.SetActive(false);
				parkingfill.fillAmount = 0.0f;
				parkingfill.gameObject.SetActive(false);
			}
		}
	}
	void OnTriggerExit(Collider other){		
		parkingfill.fillAmount = 0.0f;		
	}
}
