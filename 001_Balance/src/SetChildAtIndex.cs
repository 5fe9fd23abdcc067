/*
 * Setting index activates only the child at that position; with activateLastIfOverflaw, an index
 * past the last child leaves the last one active.
 */
using UnityEngine;
using DG.Tweening;

public class SetChildAtIndex : MonoBehaviour {
  [SerializeField]
  private bool activateLastIfOverflaw = true;
  public int index {
    set {
      int k = 0;
      Transform last = null;
      foreach (Transform item in transform) {
        last = item;
        item.SetActive(k == value);
        k++;
      }
      if (activateLastIfOverflaw && value >= k && last != null) {
        last.SetActive(true);
      }
    }
  }
}
