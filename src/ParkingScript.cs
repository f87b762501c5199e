/*
 * Fills a parking image while a "Bus" is inside this trigger and the stored car speed is under 1,
 * and resets it to zero otherwise. Entry sets the time-stop flag on GameplayScript.gsh and exit
 * clears it. When the fill is full on an object tagged "Destination", the level completes once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingScript : MonoBehaviour {

	bool startFilling;
	public bool isParked;
	public Image parkingfill;
	// Use this for initialization
	void Start () {
		isParked = false;
		startFilling=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (startFilling && !isParked && PlayerPrefs.GetFloat ("CarSpeed") < 1.0f) {
			if (parkingfill.fillAmount <1.0f) {
				// At 0.3 per second, an empty bar fills in about 3.3 seconds.
				parkingfill.fillAmount+=0.3f*Time.deltaTime;
			} 
			else {
				
				if(gameObject.tag.Equals("Destination")){
					if(!GameplayScript.gsh.isGameComplete){
					LevelComplete();
					}
					
				}
				if(gameObject.tag.Equals("point")){
					print("working");
				}
			}
		}else {
			parkingfill.fillAmount = 0.0f;
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.GetComponent<Collider>().tag.Equals("Bus")){
			GameplayScript.gsh.isTimeStoped = true;
			startFilling = true;
			
		}
	}
	void OnTriggerExit(Collider other){
		if(other.GetComponent<Collider>().tag.Equals ("Bus")){
			GameplayScript.gsh.isTimeStoped = false;
			startFilling = false;
		}	
	}
	void LevelComplete(){
		GameplayScript.gsh.GameComplete ();
		Destroy (gameObject);
	}
}
