/*
 * Types arr into MyText one character every 0.1 seconds and replays this object's audio at volume
 * 0.1 for each step; characters are added after any text already there.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TextAnimation : MonoBehaviour {
  public string arr;
  public Text MyText;

  private void Start() {
    StartCoroutine(StartTextAnimation());
    GetComponent<AudioSource>().volume = 0.1f;
  }

  private IEnumerator StartTextAnimation() {
    for (var i = 0; i < arr.Length; i++) {
      MyText.text += arr[i];
      GetComponent<AudioSource>().Play();
      yield return new WaitForSeconds(0.1f);
    }
  }

  private void Update() {
  }
}
