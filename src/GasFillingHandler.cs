/*
 * A refuelling station trigger that spends saved xp for fuel. When a "Bus" collider enters, a
 * coroutine checks the stored xp balance. With 100 or more, it waits two seconds, freezes the
 * vehicle's physics, swaps to the animation camera and shows a gauge that OnTriggerStay raises
 * while the bus stays inside. Five seconds later it fills the gameplay fuel gauge, adds 50 to the
 * total time, restores the camera and physics, and hides this station; after one more second it
 * deducts 100 xp and saves it. With less than 100, the gameplay's not-enough-cash dialog opens
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
 
public class GasFillingHandler : MonoBehaviour {
 
    public Image gasfilling;
    public GameObject gasBar;
    public GameObject animCamera;
    public GameObject BusCamera;
    public GameObject bus;

    public Text xpText;
    public int xp;
    public GameObject NotEnoughCash;
    /// <summary>
    /// Set true only after the first two-second wait and cleared after the fill ends, so the gauge
    /// grows only during the animation phase.
    /// </summary>
    bool once;
    /// <summary>
    /// Set when a fill starts so that later entries into the trigger don't start a second
    /// coroutine.
    /// </summary>
    bool filling;

    void Start()
    {
     xp = PlayerPrefs.GetInt(GameConstant.Xp_Pref, 0);
    // Writing the value straight back makes sure the pref key exists, at 0 if it was missing.
    PlayerPrefs.SetInt(GameConstant.Xp_Pref, xp);
    xpText.text = xp.ToString();

    }
    void OnTriggerEnter(Collider other)
    {
      
        if (other.GetComponent<Collider>().tag.Equals("Bus") && !filling)
        {
            StartCoroutine(GasFilling());
        }


    }
    
    private void OnTriggerStay(Collider other)
    {
        
        if (other.gameObject.tag.Equals("Bus") &&  gasfilling.fillAmount < 1 && once && xp >=100)
        {
            // At 0.3 per second, the gauge goes from 0 to 1 in about 3.3 s, which fits inside the
            // five-second animation wait.
            gasfilling.fillAmount += 0.3f * Time.deltaTime;

        }
    }

   

    IEnumerator GasFilling()
    {
        if (xp >= 100)
        {
            filling = true;
            yield return new WaitForSeconds(2f);

            once = true;
            gasBar.SetActive(true);
            // Vehicle numbers up to 3 use the assigned bus; higher numbers index the selected-bus
            // handler's Vehicles array.
            if (GameConstant.vehicleNo <= 3)
            {
                bus.GetComponent<Rigidbody>().isKinematic = true;
            }
            if (GameConstant.vehicleNo > 3)
            {
                FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = true;
            }
            animCamera.SetActive(true);
            BusCamera.SetActive(false);
            yield return new WaitForSeconds(5f);
            GameplayScript.gsh.GasFiller.fillAmount = 1.0f;
            GameplayScript.gsh.totalTime += 50;
            BusCamera.SetActive(true);
            animCamera.SetActive(false);
            if (GameConstant.vehicleNo <= 3)
            {
                bus.GetComponent<Rigidbody>().isKinematic = false;
            }
            if (GameConstant.vehicleNo > 3)
            {
                FinalSelectedBus.Sbh.Vehicles[GameConstant.vehicleNo].gameObject.GetComponent<Rigidbody>().isKinematic = false;
            }
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<MeshRenderer>().enabled = false;

            yield return new WaitForSeconds(1f);
            once = false;
            // Re-reads the saved xp before subtracting, so a stored 250 becomes 150 both on screen
            // and in prefs.
            xp = PlayerPrefs.GetInt(GameConstant.Xp_Pref, 0);
            xp = xp - 100;
            xpText.text = xp.ToString();
            PlayerPrefs.SetInt(GameConstant.Xp_Pref, xp);
            gasfilling.fillAmount = 0;
            gasBar.SetActive(false);
        }
        else
        {
            GameplayScript.gsh.NotEnoughCashDialgueActive();
        }
    }
}
