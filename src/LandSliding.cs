/*
 * Starts a rockslide when a "Car" collider enters. It vibrates the device, shows a warning and
 * shakes the camera. It then makes every Rigidbody under RockParnet non-kinematic so the rocks
 * fall under physics.
 */
using UnityEngine;

public class LandSliding : MonoBehaviour {

    public GameObject RockParnet;

    public GameObject Warning;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<Collider>().tag.Equals("Car"))
        {
            StartLandSliding();
        }
    }
    void StartLandSliding()
    {
        Handheld.Vibrate();
        Warning.SetActive(true);
        FindObjectOfType<CameraShake>().Shake();
        Rigidbody[] rigidbodies = RockParnet.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rigibody in rigidbodies)
        {
            rigibody.isKinematic = false;
        }
        // Destroying this trigger makes the slide happen only once.
        Destroy(this.gameObject);
    }
}
