/*
 * Plays one full-screen splash movie, picked by the first true flag in a fixed order, then loads
 * the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Handheld = UnityEngine.Handheld;

public class SplashVideo : MonoBehaviour {
  public bool vitalSplash;
  public bool gssSplash;
  public bool titanSplash;
  public bool whiplashSplash;
  public bool tFGSplash;

  private void Start() {
    if (vitalSplash)
      Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    else if (gssSplash)
      Handheld.PlayFullScreenMovie("GSS.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    else if (titanSplash)
      Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    else if (whiplashSplash)
      Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    else if (tFGSplash)
      Handheld.PlayFullScreenMovie("TGF.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
    // This runs whether or not a flag is set, so with every flag false the next scene loads
    // straight away.
    SceneManager.LoadScene(1);
  }
}
