using UnityEngine;

public class AllEngineSounds : MonoBehaviour {

	public AudioSource[] engineSounds;

	public void DisableAllSounds(){
		foreach (AudioSource sound in engineSounds) {
			sound.Stop ();
		}
	}
}
