/*
 * When this object touches a collider tagged "hurdle" and the game is not yet complete, it marks
 * GameplayScript complete and calls GameOver. It then plays objectDrop's sound and destroys
 * itself.
 */
using UnityEngine;

public class ObjectDropScript : MonoBehaviour {

	// Use this for initialization
	public GameObject objectDrop;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other){
		if (other.GetComponent<Collider>().tag.Equals ("hurdle")) {
			if (!FindObjectOfType<GameplayScript> ().isGameComplete) {
				LevelComplete ();
				objectDrop.GetComponent<AudioSource> ().Play ();
			}
		}
	}
	void LevelComplete(){
		FindObjectOfType<GameplayScript>().isGameComplete=true;
		FindObjectOfType<GameplayScript> ().GameOver ();
		print ("game over is here ");
		Destroy (gameObject);
	}
}
