using UnityEngine;

public class WheelRoation_ForCar : MonoBehaviour {

	public float speed;

	public bool stopRotation;
	// Use this for initialization
	void Start () {

		// Wheels never spin in the scene named "Level1"; elsewhere speed is degrees per second.
		if(Application.loadedLevelName == "Level1")
		{
		stopRotation = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {

		if(!stopRotation)
		this.gameObject.transform.Rotate(Time.deltaTime*speed, 0, 0);
		
	}
}
