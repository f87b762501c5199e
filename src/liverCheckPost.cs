/*
 * Plays the checkpost's open clip when a "Bus" collider enters and its close clip when one leaves,
 * looking both clips up by name.
 */
using UnityEngine;

public class liverCheckPost : MonoBehaviour {

    public Animation checkpost;
    public AnimationClip openClip;
    public AnimationClip closeClip;

	void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Bus"))
        {
            checkpost.Play(openClip.name);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Bus"))
        {
            checkpost.Play(closeClip.name);
        }
    }
}
