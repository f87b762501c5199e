/*
 * Runs the passenger pickup. While a "Car" is in this trigger and the stored speed is under 1, the
 * parking image fills; when full, PickPassenger swaps the taxi for a fake car, switches cameras
 * and plays the passenger clip. After a delay, PassengerPickingComplete restores the taxi and main
 * camera and reveals the drop position. It then aims the arrow there, shows a random objective and
 * destroys this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class PassengerPicking : MonoBehaviour {

	bool startFilling;
	public bool isParked;
	public Image parkingfill;
	public GameObject PlayerTaxi;
	public GameObject FakeCar;
	public GameObject MainCamera;
	public GameObject PassengerPickingCamera;
	public GameObject Passenger;
	public GameObject DropPosition;
	public GameObject arrow;
	// Use this for initialization
	void Start () {
		isParked = false;
		startFilling=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (startFilling && !isParked && PlayerPrefs.GetFloat ("CarSpeed") < 1.0f) {
			if (parkingfill.fillAmount <1.0f) {
				parkingfill.fillAmount+=0.3f*Time.deltaTime;
			} 
			else {
				PickPassenger();
			}
		}else {
			parkingfill.fillAmount = 0.0f;
		}
	}

	void PickPassenger(){
		FindObjectOfType<GameplayScript>().HideControls ();
		arrow.SetActive (false);
		// Setting isParked stops Update from calling PickPassenger again on later frames before
		// the delayed completion runs.
		isParked = true;
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		PlayerTaxi.SetActive (false);
		FakeCar.SetActive (true);
		parkingfill.fillAmount = 0.0f;
		MainCamera.SetActive (false);
		PassengerPickingCamera.SetActive (true);
		GetComponent<MeshRenderer>().enabled=false;
		Passenger.GetComponent<Animation> ().Play ("Take 001");
		// The wait is the length of the fake car's "Take 001" clip, not the passenger's.
		Invoke ("PassengerPickingComplete", FakeCar.GetComponent<Animation> ()["Take 001"].length);
	}

	void PassengerPickingComplete(){
		arrow.SetActive (true);
		Passenger.SetActive (false);
		PlayerTaxi.SetActive (true); 
		PlayerTaxi.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		FakeCar.SetActive (false);
		MainCamera.SetActive (true);
		PassengerPickingCamera.SetActive (false);
		DropPosition.SetActive (true);
		GameObject.Find ("arrowP").SendMessage ("ChangeToEndTarget",DropPosition.transform);
		// Integer Random.Range excludes the upper bound, so rand is 1 to 4 and every branch below
		// can be chosen; the initial string matches case 1.
		int rand = Random.Range (1, 5);
		string str = "She needs to catch her flight so Hurry Up!!!" ;
		if (rand == 1) {
			str = "She needs to catch her flight so Hurry Up!!!";
		} else if (rand == 2) {
			str = "Hurry Up!!! Drive her to the Airport";
		} else if (rand == 3) {
			str = "Drive the lady to the Airport so she can Catch her flight on time.";
		} else if (rand == 4) {
			str = "Let's Drive to the Airport and Drop the Lady on time";
		} 
		FindObjectOfType<GameplayScript>().ShowObjectiveDialog();
		FindObjectOfType<GameplayScript> ().objectiveText.text = str;
		Destroy (gameObject);
	}

	void OnTriggerEnter(Collider other){
		if(other.GetComponent<Collider>().tag.Equals("Car")){
			startFilling = true;
		}

	}
	void OnTriggerExit(Collider other){
		if(other.GetComponent<Collider>().tag.Equals ("Car")){
			startFilling = false;
			parkingfill.fillAmount=0.0f;
		}	

	}

}
