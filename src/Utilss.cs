/*
 * Static helpers that rescale layout values designed for a 960x640 screen to the current screen,
 * plus back-key and network checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Utilss
{
	public Utilss ()
	{
	}


	/// <summary>
	/// Maps a position on the 960-wide design onto Screen.width. For example, 480 on a 1920-wide
	/// screen gives 480/960*100 = 50, then 50/100*1920 = 960.
	/// </summary>
	public static float getX (float valX)
	{
		float valA = valX / 960 * 100;
		return valA / 100 * Screen.width;
	}
	/// <summary>
	/// Scales by the ratio of the current aspect to 960/640. On 1920x1080, 100 becomes
	/// 100*640/960*1920/1080 ≈ 118.5; on a 960x640 screen it stays 100.
	/// </summary>
	public static float getMultiResX (float valX)
	{
		float valA = valX * 640f / 960 * Screen.width / Screen.height;
		return valA;

	}
	/// <summary>
	/// The inverse factor of getMultiResX, applied to a y value.
	/// </summary>
	public static float getMultiResY (float valY)
	{
		float valA = valY * 960f / 640 * Screen.height / Screen.width;
		return valA;
	}
	public static float getY (float valY)
	{
		float valA = valY / 640 * 100;
		return valA / 100 * Screen.height;
	}
	/// <summary>
	/// Unlike the other helpers, this one needs an instance. It is true only in the frame Escape
	/// goes down.
	/// </summary>
	public bool isBackKeyPressed ()
	{
		bool value = false;
		if (Input.GetKeyDown (KeyCode.Escape)) {
			value = true;
		}
		return value;
	}
	/// <summary>
	/// Uses the same formula as getX.
	/// </summary>
	public static float percX (float valX)
	{
		float valA = valX / 960 * 100;
		return valA / 100 * Screen.width;
	}
	public static float percY (float valY)
	{
		float valA = valY / 640 * 100;
		return valA / 100 * Screen.height;
	}

	public static Vector3 getVector3 (Vector3 vect)
	{
		vect.x = ((vect.x * 640) / 960) * Screen.width / Screen.height;
		return vect;
	}

	/// <summary>
	/// Only localScale.x and localPosition.x are changed, both by the getMultiResX factor; y and z
	/// are left as they were.
	/// </summary>
	public static void makeMultiresObject (Transform obj)
	{
		float xPer = obj.localScale.x;
		float yPer = obj.localScale.y;
		float outNewValX = xPer * 640 / 960 * Screen.width / Screen.height;
		float outNewValY = yPer * 960 / 640 * Screen.width / Screen.height;
		obj.localScale = new Vector3 (outNewValX, obj.localScale.y, obj.localScale.z);

		float outNewPositionX = obj.localPosition.x * 640 / 960 * Screen.width / Screen.height;
		obj.localPosition = new Vector3 (outNewPositionX, obj.localPosition.y, obj.localPosition.z);
	}
	public static float getMultiObjectX (Transform obj)
	{
		float xPer = obj.localScale.x;
		float outNewValX = xPer * 640 / 960 * Screen.width / Screen.height;
		return outNewValX;
	}
	public static float getMultiObjectY (Transform obj)
	{
		float yPer = obj.localScale.y;
		float outNewValY = yPer * 960 / 640 * Screen.height / Screen.width;
		return outNewValY;
	}

	public static float getMultiObjPosX(float x)
	{
		float outNewPositionX = x * 640 / 960 * Screen.width / Screen.height;
		return outNewPositionX;
	}

	/// <summary>
	/// True for carrier-data or local-network reachability, that is, any reachability state other
	/// than NotReachable.
	/// </summary>
	public static bool isInternetConnected ()
	{
		return (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork 
			|| Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);

	}
}
