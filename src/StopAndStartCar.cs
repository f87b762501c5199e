/*
 * Makes the car's rigidbody non-kinematic the first time the gameplay script reports that the game
 * has started; the flag stops repeat calls.
 */
using UnityEngine;

public class StopAndStartCar : MonoBehaviour {
  public GameObject car;
  private bool gameStarted;

  private void Start() {
    gameStarted = false;
  }

  private void Update() {
    if (FindObjectOfType<GameplayScript>().IsGameStarted && !gameStarted) StartCar();
  }

  public void StartCar() {
    gameStarted = true;
    car.GetComponent<Rigidbody>().isKinematic = false;
  }
}
