using UnityEngine;

public class DropPassenger : MonoBehaviour {

	public static bool startRunning;
}
