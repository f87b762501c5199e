/*
 * Lowers the shared health bar by 0.12 on each collision with a "Bus" unless damage removal is on.
 * The first time health reaches zero, a rewarded-video dialogue appears. The next time, the
 * vehicle is frozen and a level-fail dialogue shows 2.5 seconds later; closing it calls
 * Gameover_HealthLost.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealthHandler : MonoBehaviour {

	void OnCollisionEnter(Collision col){
		if (GameplayScript.gsh.isRemoveDamage == false) {
			if (col.gameObject.tag.Equals ("Bus")) {
				// From a full bar of 1.0, eight hits leave 0.04 and the ninth reaches zero or
				// below.
				GameplayScript.gsh.healthBar.fillAmount -= 0.12f;

				if (GameplayScript.gsh.healthBar.fillAmount <= 0.0f && !GameplayScript.gsh.damageRewardo_once) {
					GameplayScript.gsh.RewardedVideoDialogue_health.SetActive (true);
					GameplayScript.gsh.damageRewardo_once = true;
				
				} else if (GameplayScript.gsh.healthBar.fillAmount <= 0.0f && !GameplayScript.gsh.levelfail_inapp_once) {
					GameplayScript.gsh.levelfail_inapp_once = true;
					StartCoroutine (InappActive ());

				}
			} 
		}
	}
	IEnumerator InappActive(){
			if (GameConstant.vehicleNo <= 3) {
				GameplayScript.gsh.truck.GetComponent<Rigidbody> ().isKinematic = true;
			}
			if (GameConstant.vehicleNo > 3) {
				FinalSelectedBus.Sbh.Vehicles [GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			}
			yield return  new WaitForSeconds (2.5f);
			GameplayScript.gsh.inAppDialogue_levelfail.SetActive (true);

	}
	public void InappDialogue_Close(){
		GameplayScript.gsh.inAppDialogue_levelfail.SetActive (false);
		GameplayScript.gsh.Gameover_HealthLost ();
	}

}
