/*
 * Starts an endless linear HOTween toward (rotation, 0, 0); Incremental loops add that amount
 * again every duration.
 */
using UnityEngine;
using Holoville.HOTween;

public class RotationHelper : MonoBehaviour {

	public float duration;
	public int rotation;
	
	void Start()
	{
		// animate the object
		// 为对象添加动画
		HOTween.To(transform, duration, new TweenParms().Prop("rotation", new Vector3(rotation, 0,0)).Ease(EaseType.Linear).Loops(-1, LoopType.Incremental));
	}
}
