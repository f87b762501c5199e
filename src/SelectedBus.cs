/*
 * Activates the bus stored in the "Selected Bus" preference, defaulting to 1, and disables the
 * parts that do not belong to it. Buses 1 and 3 hide the type-2 colliders, while bus 2 hides the
 * type-1 colliders and the extra wheels' renderers. Any other index activates nothing.
 */
using UnityEngine;

public class SelectedBus : MonoBehaviour {

	public GameObject Bus1;
	public GameObject Bus2;
	public GameObject Bus3;

	public GameObject[] ExtraWheels;
	public GameObject[] ColliderType1;
	public GameObject[] ColliderType2;

	// Use this for initialization
	void Start () {
		SetSelectedBus ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void HideExtraWheels(){
		foreach (GameObject item in ExtraWheels) {
			item.GetComponent<MeshRenderer> ().enabled = false;
		}
	}

	void hideColliderType1(){
		foreach (GameObject item in ColliderType1) {
			item.SetActive (false);
		}
	}

	void hideColliderType2(){
		foreach (GameObject item in ColliderType2) {
			item.SetActive (false);
		}
	}

	void SetSelectedBus(){
		int index = PlayerPrefs.GetInt ("Selected Bus", 1);

		if (index==1) {
			Bus1.SetActive (true);
			hideColliderType2 ();
		}
		else if(index==2){
			Bus2.SetActive (true);
			HideExtraWheels ();
			hideColliderType1 ();
		}
		else if(index==3){
			Bus3.SetActive (true);
			hideColliderType2 ();
		}
	}
}
