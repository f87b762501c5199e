/*
 * Swaps this object's renderer materials for the day or night set, chosen by
 * GameConstant.sceneChange, after a zero-second wait started from Awake; any other value keeps the
 * current materials.
 */
using System.Collections;
using UnityEngine;

public class SideStoneMatChange : MonoBehaviour {
  private Material[] mats;
  public Material[] dayMat;
  public Material[] nightMat;

  private IEnumerator ChangeMaterials() {
    yield return new WaitForSeconds(0);
    mats = GetComponent<MeshRenderer>().materials;
    if (GameConstant.sceneChange == 0)
      GetComponent<MeshRenderer>().materials = dayMat;
    if (GameConstant.sceneChange == 1)
      GetComponent<MeshRenderer>().materials = nightMat;
  }

  private void Awake() {
    StartCoroutine(ChangeMaterials());
  }
}
