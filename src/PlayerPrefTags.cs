/*
 * Holds static music, sound and night-scene flags shared across scenes; music and sound start on.
 */
using UnityEngine;

public class PlayerPrefTags {

	public static bool isMusicOn= true ;
	public static bool isSoundOn=true ;
	public static bool isNightScene;

}
