/*
 * Vibrates the device and reveals the stones whenever a "Bus" collider enters.
 */
using UnityEngine;

public class LandSlindingTriger : MonoBehaviour {

    public GameObject stones;

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Bus"))
        {
            Handheld.Vibrate();
            stones.SetActive(true);
        }

    }
}
