/*
 * Applies one Weather entry at Start: its skybox goes to every Skybox in the scene, and its three
 * colours become the ambient gradient. Rain is shown if that entry is Rainy.
 */
using UnityEngine;

public class WeatherSystem : MonoBehaviour {
	public GameObject Rain;

	public enum WeatherType
	{
		/// <summary>
		/// The numbers do not follow declaration order: Night is 2 and Rainy is 3.
		/// </summary>
		Sunny = 0,Cloudy = 1,Rainy = 3,Night = 2,ThickClouds = 4

	}

	/// <summary>
	/// One preset per weather: a skybox material and the sky, equator and ground ambient colours.
	/// </summary>
	[System.Serializable]
	public class Weather
	{
		public WeatherType weatherType;
		public Material skybox;
		public Color skyGradient;
		public Color equatorGradient;
		public Color groundGradient;
	}
	[SerializeField]
	public Weather[] weathers;
	void Update()
	{
		
	}
	public void Start () {
		// The int overload excludes the upper bound, so this gives 0 to Length-1.
		int rand = Random.Range(0, weathers.Length);
		rand = 2;
		if (GameplayScript.gsh.levelNumber == 3) {
			Debug.Log (GameplayScript.gsh.levelNumber);
		}
		Skybox[] skyboxes = FindObjectsOfType<Skybox>();
	
		for(int i=0; i < skyboxes.Length; i++){
			skyboxes[i].material = weathers[rand].skybox;
		}
	
		RenderSettings.ambientSkyColor = weathers[rand].skyGradient;
		RenderSettings.ambientEquatorColor = weathers[rand].equatorGradient;
		RenderSettings.ambientGroundColor = weathers[rand].groundGradient;

		// Rain is only ever switched on here, never switched off.
		if (weathers [rand].weatherType == WeatherType.Rainy) {
			Rain.SetActive (true);
		}
		// Prints both values as integers, so Rainy appears as 3.
		Debug.Log ("Rain: " + (int)WeatherType.Rainy + " WeatherType: " + (int)weathers [rand].weatherType);
		if (GameplayScript.gsh.levelNumber == 3) {
			Debug.Log (GameplayScript.gsh.levelNumber);
		}
	}
}
