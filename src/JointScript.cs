/*
 * Joins a truck and its trailer the first time this trigger meets a "Joint" collider. The front
 * and back pieces are hidden and replaced by the combined FinalTruck, and the gameplay objective
 * switches to transport. The trailer is flagged as attached, an object named "Chekpoint" is
 * destroyed and the gear button handler runs. GoOn saves checkpoint status 1, messages the camera
 * and MAIN objects, and shows the camera view and parking position.
 */
using UnityEngine;

public class JointScript : MonoBehaviour {

    bool isJoint;
    public GameObject Front;
    public GameObject Back;
    public GameObject cameraView;
    public GameObject FrontPos;

    public GameObject FinalTruck;

    public GameObject ParkingPosition;

	// Use this for initialization
	void Start () {
        // The camera view stays hidden until GoOn turns it on.
        isJoint = false;
        cameraView.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().tag.Equals("Joint") && isJoint == false)
        {
            JointFixing();
        }
    }
    void JointFixing()
    {
        isJoint = true;
        // SendMessage reaches methods by name, so these objects must exist with exactly these
        // names, or Find returns null and the call throws.
        GameObject.Find("MAIN").SendMessage("ResetVals");
        Front.GetComponent<Rigidbody>().isKinematic = true;
        // The front piece is snapped to FrontPos before it is hidden.
        Front.transform.position = FrontPos.transform.position;
        Front.transform.rotation = FrontPos.transform.rotation;
        Front.SetActive(false);
        Back.SetActive(false);
        FinalTruck.SetActive(true);
        FindObjectOfType<GameplayScript>().ShowObjectiveDialog();
        FindObjectOfType<GameplayScript>().objectiveText.text = "Transport the millitary supplies to the destination";
        FindObjectOfType<GameplayScript>().isTrailerAttached = true;
        Destroy(GameObject.Find("Chekpoint").gameObject);
        FindObjectOfType<GameplayScript>().GearButtonClicked();
         
    }

  public void GoOn()
    {
        PlayerPrefs.SetInt("CheckPointStatus", 1);
        print("changing target  go on " );
        GameObject.Find("Main Camera").SendMessage("ChangeTarget");
        GameObject.Find("MAIN").SendMessage("ChangeFinalTruck");
        cameraView.SetActive(true);
       ParkingPosition.SetActive(true);
    }
}
