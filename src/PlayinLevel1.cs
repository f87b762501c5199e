/*
 * Shows an image on the first three loads of this scene, counted in the "OnceAnim" preference, and
 * hides it three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayinLevel1 : MonoBehaviour {

	public GameObject image;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("OnceAnim") <=2){
			image.SetActive (true);
			PlayerPrefs.SetInt ("OnceAnim", PlayerPrefs.GetInt ("OnceAnim") + 1);
		}

	}

	// Update is called once per frame
	void Update () {
		// While the counter is 1 to 3, every frame starts another wait, and each one hides the
		// image after three seconds.
		if(PlayerPrefs.GetInt("OnceAnim") ==1){
			StartCoroutine (wait ());


		}else if(PlayerPrefs.GetInt("OnceAnim") ==2 || PlayerPrefs.GetInt("OnceAnim") ==3){
			StartCoroutine (wait ());

		}
	}
	IEnumerator wait(){
		yield return new WaitForSeconds (3f);
			image.SetActive (false);
	}
}
