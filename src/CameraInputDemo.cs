using UnityEngine;
using Holoville.HOTween.Core;
using SWS;

public class CameraInputDemo : MonoBehaviour {

	private splineMove myMove;
	public string infoText = "Welcome to this customized input example";
	
	void Start()
	{
		// start the movement and pause it instantly
		myMove = gameObject.GetComponent<splineMove>();
		// StartMove creates the tween, so Pause right after leaves the object waiting at the path
		// start.
		myMove.StartMove();
		myMove.Pause();
	}
	
	void Update()
	{
		// check for pause
		if (myMove.tween == null || !myMove.tween.isPaused) return;
		
		// resume movement on key or button press
		if (Input.GetKeyDown(KeyCode.UpArrow)) myMove.Resume();
	}
	
	/// <summary>
	/// The panel shows at the right edge, mid-height, while paused or before any tween exists.
	/// </summary>
	void OnGUI()
	{
		// show info at the right side
		if (myMove.tween == null || myMove.tween.isPaused)
		{
			GUI.Box (new Rect (Screen.width-150,Screen.height/2,150,100), string.Empty);
			Rect infoTextArea = new Rect (Screen.width-130,Screen.height/2+10,110,90);
			GUI.Label (infoTextArea, infoText);
		}
	}
	
	/// <summary>
	/// This public method can be triggered by moveing Messages.
	/// </summary>
	public void ShowInformation(string text)
	{
		// The new text appears the next time the object is paused.
		this.infoText = text;
	}
}
