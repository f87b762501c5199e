/*
 * Runs a blinking countdown while the vehicle is paused. Each enable starts three self-repeating
 * coroutines. TimeCounter lowers TimerVal by one per second unless Stop is set and writes it as
 * seconds or mm:ss, and Blink toggles the text every half second. delayedLevelFail checks every
 * half second until TimerVal reaches zero, then stops and hides the timer's parent. It shows the
 * level-fail dialogue if health is empty and the time-over result otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RewardTimer : MonoBehaviour
{

    float minutes;
    float seconds;
    float temp;
    public Text TimerText;
    public float TimerVal;
    public bool mm_ss;
    public bool Stop;
    public bool initalized;
    // Use this for initialization
    void Start()
    {
        GameplayScript.gsh.VehiclePaused();
        TimerText.text = TimerVal.ToString();

    }
    void OnEnable()
    {
        // Resetting counter means the warning sound plays on the first two ticks after every
        // enable.
        counter = 0;
        StartCoroutine(TimeCounter());
        StartCoroutine(delayedLevelFail());
        StartCoroutine(Blink());
    }

   IEnumerator TimerStart(){
		yield return new WaitForSeconds (3f);
		StartCoroutine (TimeCounter ());
	}

	int counter;
	IEnumerator TimeCounter(){
		yield return new WaitForSeconds(1.0f);
		counter++;
		if(counter <3){
		GameplayScript.gsh.warninigSound.Play ();
		}
			if (!Stop)
            {
                TimerVal = TimerVal - 1;
            }


            if (mm_ss)
            {
				// For example, TimerVal 75 gives minutes 1 and seconds 15, shown as 01:15.
				minutes = Mathf.Floor(TimerVal / 60F);
				seconds = (TimerVal % 60);
				if (!Stop) {
					TimerText.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
				}
            }
            else
            {
                if (!Stop)
                {
                    TimerText.text = TimerVal.ToString();
                } 
            }

			StartCoroutine (TimeCounter ());
    }

	IEnumerator Blink(){
		while (true) {		
			yield return new WaitForSeconds(0.5f);
			TimerText.enabled = !TimerText.enabled;
		}
	}
	IEnumerator delayedLevelFail(){
		yield return  new WaitForSeconds (0.5f);
		if (TimerVal <= 0.0f) {
			Stop = true;
			GameplayScript.gsh.warninigSound.Stop ();
			if (GameplayScript.gsh.healthBar.fillAmount <= 0.0f) {
				GameplayScript.gsh.inAppDialogue_levelfail.SetActive (true);
			} else {
				GameplayScript.gsh.TimeOver ();
			}
			TimerText.transform.parent.gameObject.SetActive (false);
		} else {
			StartCoroutine (delayedLevelFail ());
		}
	}
}
