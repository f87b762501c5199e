/*
 * Logs to the console when a trigger touches a "point"-tagged object.
 */
using UnityEngine;

public class VehicleCollisionScript : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "point")
			{
			print ("Colliding with pointer");
			}
	}
}
