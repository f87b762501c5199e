/*
 * Holds four per-vehicle stat values set in the Inspector, with no behaviour of its own.
 */
using UnityEngine;

public class StatesHandler : MonoBehaviour {
  public float sterngth;
  public float speed;
  public float handling;
  public float accelaration;
}
