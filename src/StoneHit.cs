/*
 * Blows up the first car that collides with this object. The car is frozen, an explosion is
 * spawned at its position and rotation, a sound object found by name plays, and the game-over
 * dialog appears two seconds later.
 */
using UnityEngine;

public class StoneHit : MonoBehaviour {
  private static bool isExplode;
  private static GameObject Car;
  public Transform explosion;

  private void Start() {
    isExplode = false;
  }

  private void Update() {
  }

  private void OnCollisionEnter(Collision other) {
    if (other.collider.tag.Equals("Car") && !isExplode) {
      Car = other.gameObject;
      MakeExplosion();
    }
  }

  private void MakeExplosion() {
    isExplode = true;
    Car.GetComponent<Rigidbody>().isKinematic = true;
    Instantiate(explosion, Car.transform.position, Car.transform.rotation);
    GameObject.Find("ExplosionSound").GetComponent<AudioSource>().Play();
    Invoke("ShowGameover", 2f);
  }

  private void ShowGameover() {
    FindObjectOfType<GameplayScript>().ShowGameOverDialog();
  }
}
