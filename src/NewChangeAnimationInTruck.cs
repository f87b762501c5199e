/*
 * Runs the soldier boarding sequence, with behavior chosen by this trigger's own tag. A trigger
 * tagged "1" freezes each arriving soldier and plays its climb clip. It also queues the soldier,
 * and 0.2 seconds later changePath dequeues one and sends it walking along the second path. A
 * trigger tagged "SetAnim" hides the arriving walker and activates the next seated soldier in
 * armyPersonsTruck1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewChangeAnimationInTruck : MonoBehaviour {

	GameObject ArmyPerson;
	/// <summary>
	/// Keeps climbers in arrival order, so each delayed changePath handles the soldier whose climb
	/// started first, even when several arrive within 0.2 seconds.
	/// </summary>
	Queue<GameObject> climbing = new Queue<GameObject> ();
	/// <summary>
	/// Static, so it is shared by all instances; each SetAnim hit uses it as the index of the next
	/// seated soldier and then increments it.
	/// </summary>
	public static int armyPersonNumber=0;
	public SWS.PathManager[] paths;

	private int currenLevel;
	public GameObject[] armyPersonsTruck1;


	// Use this for initialization
	void Start () {
		armyPersonNumber = 0;
		currenLevel = PlayerPrefs.GetInt (GameConstant.currentLevelpref, 1);
	}

	void OnTriggerEnter(Collider other){		
		if (gameObject.tag.Equals("1")) {
			if (other.gameObject.tag.Equals ("ArmyPerson")) {
				ArmyPerson = other.gameObject;
				climbing.Enqueue (ArmyPerson);
				ArmyPerson.GetComponent <SWS.splineMove> ().enabled = false;
				ArmyPerson.GetComponent<Animation> ().Play ("climb");
				Invoke ("changePath", 0.2f);
			}
		}
		if (gameObject.tag.Equals("SetAnim")) {
			if (other.gameObject.tag.Equals ("ArmyPerson")) {
				other.gameObject.GetComponent<SWS.splineMove> ().enabled = false;
				armyPersonsTruck1 [armyPersonNumber].SetActive (true);
				armyPersonNumber++;
				other.gameObject.GetComponent<Animation> ().Stop ("walk");
				other.gameObject.SetActive (false);
			}
		}
	}

	IEnumerator DisableAfterDelay(GameObject person, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		person.SetActive (false);
	}

	void changePath(){
		ArmyPerson = climbing.Dequeue ();
		ArmyPerson.GetComponent<Animation> ().Stop ("climb");
		ArmyPerson.GetComponent <SWS.splineMove> ().SetPath (paths [1]);
		ArmyPerson.GetComponent <SWS.splineMove> ().enabled = true;
		ArmyPerson.GetComponent <SWS.splineMove> ().speed = 1.0f;
		ArmyPerson.GetComponent<Animation> ().Play ("walk");
	}
}
