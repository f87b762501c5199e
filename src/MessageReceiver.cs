/*
 * Small handlers that each act on this GameObject: logging text, setting the y rotation, steering
 * a navMove-driven NavMeshAgent to a target and back, or showing an object for a while.
 */
using UnityEngine;
using System.Collections;
using SWS;
using UnityEngine.AI;

public class MessageReceiver : MonoBehaviour {

	private void MyMethod()
	{

	}

	private void PrintText (string text)
	{
		Debug.Log (text);
	}

	/// <summary>
	/// Changes only the y Euler angle and keeps x and z, so passing 90 turns the object to face 90
	/// degrees about the vertical axis.
	/// </summary>
	private void RotateSprite (float newRot)
	{
		Vector3 currentRot = transform.eulerAngles;
		currentRot.y = newRot;
		transform.eulerAngles = currentRot;
	}

	/// <summary>
	/// The target must be a GameObject, or the cast throws. The speed is raised to 4 until the
	/// agent arrives, then set to 1.5 after a 4-second stop.
	/// </summary>
	private IEnumerator SetDestination (Object target)
	{
		NavMeshAgent agent = GetComponent<NavMeshAgent> ();
		navMove myMove = GetComponent<navMove> ();
		GameObject tar = (GameObject)target;
		
		myMove.Pause (false);
		myMove.ChangeSpeed (4);
		agent.SetDestination (tar.transform.position);
		while (agent.pathPending)
			yield return null;
		float remain = agent.remainingDistance;
		// Waits while the distance is still infinite, above the stopping distance, or the path is
		// not yet complete.
		while (remain == Mathf.Infinity || remain - agent.stoppingDistance > float.Epsilon || agent.pathStatus != NavMeshPathStatus.PathComplete) {
			remain = agent.remainingDistance;
			yield return null;
		}
		yield return new WaitForSeconds (4.0f);
		myMove.ChangeSpeed (1.5f);
		myMove.Resume ();
	}

	/// <summary>
	/// Shows the target for 6 seconds, then hides it again.
	/// </summary>
	private IEnumerator ActivateForTime (Object target)
	{
		GameObject tar = (GameObject)target;
		
		tar.SetActive (true);
		yield return new WaitForSeconds (6);
		tar.SetActive (false);
	}
}
