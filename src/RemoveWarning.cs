using UnityEngine;

public class RemoveWarning : MonoBehaviour {
	public GameObject warning;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The first car entry hides the warning and destroys this trigger, so it fires once.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.GetComponent<Collider> ().tag.Equals ("Car")) {
			Remove ();
		}
	}

	void Remove(){
		warning.SetActive (false);		
		Destroy(gameObject);
	}
}
