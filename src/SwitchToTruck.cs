using UnityEngine;
using UnityEngine.UI;

public class SwitchToTruck : MonoBehaviour {
  private bool startFilling;
  public bool isParked;
  public Image parkingfill;
  public GameObject Car, FakeCar, FakeCar2;
  public GameObject FinalParking, playerDot, closeGate, openGate, MainCamera, ParkingCamera;
  private bool isCarSwitched;

  private void Start() {
    isCarSwitched = false;
    isParked = false;
    startFilling = false;
  }

  private void Update() {
    // Any frame that fails a condition, including the stored speed rising to 1 or more, drops the
    // bar back to zero.
    if (startFilling && !isParked && PlayerPrefs.GetFloat("CarSpeed") < 1f) {
      if (parkingfill.fillAmount < 1f)
        parkingfill.fillAmount += 0.3f * Time.deltaTime;
      else
        MakeReadyAnimation();
    } else {
      parkingfill.fillAmount = 0f;
    }

    if (FakeCar.activeInHierarchy)
      if (FakeCar.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("End") && !isCarSwitched)
        SwitchCar();
  }

  private void OnTriggerEnter(Collider other) {
    if (other.GetComponent<Collider>().tag.Equals("Car")) startFilling = true;
  }

  private void OnTriggerExit(Collider other) {
    if (other.GetComponent<Collider>().tag.Equals("Car")) startFilling = false;
  }

  private void MakeReadyAnimation() {
    GetComponent<MeshRenderer>().enabled = false;
    MainCamera.SetActive(false);
    ParkingCamera.SetActive(true);
    Car.SetActive(false);
    FakeCar.SetActive(true);
    isParked = true;
    Invoke("PlayNow", 0.5f);
  }

  private void PlayNow() {
    FakeCar.GetComponent<Animator>().enabled = true;
  }

  public void SwitchCar() {
    FakeCar.SetActive(false);
    FakeCar2.SetActive(true);
    ParkingCamera.SetActive(false);
    MainCamera.SetActive(true);
    isCarSwitched = true;
    FinalParking.SetActive(true);
    playerDot.SetActive(true);
    openGate.SetActive(false);
    closeGate.SetActive(true);
    GameObject.Find("MAIN").SendMessage("ChangeFinalTruck");
    MainCamera.SendMessage("ChangeTargetWithCar");
    gameObject.SetActive(false);
    PlayerPrefs.SetInt("CheckPointStatus", 1);
  }
}
