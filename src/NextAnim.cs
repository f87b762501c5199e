/*
 * Each public method sets the "start" bool on the Animator of one menu object so its animation can
 * begin. Most objects are found by name; the play button is reached through the MainMenuScript
 * instance. PlayScrollSound instead plays the AudioSource on the object named "ScrollSound".
 */
using UnityEngine;

public class NextAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayAnim(){
		FindObjectOfType<MainMenuScript> ().PlayButton.GetComponent<Animator>().SetBool ("start", true);


	}

	public void CarSelectionAnim(){
		GameObject.Find("carselection").GetComponent<Animator> ().SetBool ("start", true);
	}

	public void RateAnim(){
		GameObject.Find ("rate").GetComponent<Animator> ().SetBool ("start", true);

	}

	public void MoreAnim(){
	}

	public void LogoAnim(){
		GameObject.Find ("RateLogo").GetComponent<Animator> ().SetBool ("start", true);
	}

	public void LikeButtonAnim(){
		GameObject.Find ("RateButton").GetComponent<Animator> ().SetBool ("start", true);
	}

	public void NotNowButtonAnim(){
		GameObject.Find ("NotnowButton").GetComponent<Animator> ().SetBool ("start", true);
	}

	public void FeedbackButtonAnim(){
		GameObject.Find ("FeedBackButton").GetComponent<Animator> ().SetBool ("start", true);
	}

	public void LevelSelectionSelectButton(){
		GameObject.Find ("Selectbutton").GetComponent<Animator> ().SetBool ("start", true);
	}

	/// <summary>
	/// Only this method checks for missing objects, so either arrow button can be absent and the
	/// other still animates.
	/// </summary>
	public void rightleftbuttonanim(){
		GameObject leftb = GameObject.Find ("Left");
		GameObject rigthb = GameObject.Find ("Right");
		if (leftb != null) {
			leftb.GetComponent<Animator> ().SetBool ("start", true);
		}
		if (rigthb != null) {
			rigthb.GetComponent<Animator> ().SetBool ("start", true);

		}
	}

	public void LevelBackBtnanim(){
		GameObject.Find ("backButton").GetComponent<Animator> ().SetBool ("start", true);

	}

	public void PlayScrollSound(){
		GameObject.Find ("ScrollSound").GetComponent<AudioSource> ().Play ();
	}

	
}
