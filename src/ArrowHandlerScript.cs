using UnityEngine;

/// <summary>
/// The guide arrow: it turns toward its target every frame.
/// </summary>
public class ArrowHandlerScript : MonoBehaviour {

	public Transform target;
	public Transform nextTarget;

	void Update(){
		transform.LookAt (target.position);
	}

	public void ChangeTargetTransform(){
		target = nextTarget;
	}

	public void ChangeToEndTarget(Transform endTarget){
		target = endTarget;
	}
}
