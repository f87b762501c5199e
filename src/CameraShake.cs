using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {

	public float duration = 1f;
	public float magnitude = 0.3f;

	public void Shake(){
		StartCoroutine (Shaking ());
	}

	IEnumerator Shaking(){
		Vector3 restPosition = transform.localPosition;
		for (float t = 0; t < duration; t += Time.deltaTime) {
			transform.localPosition = restPosition + new Vector3 (Random.Range (-1f, 1f), Random.Range (-1f, 1f), 0) * magnitude;
			yield return null;
		}
		transform.localPosition = restPosition;
	}
}
