/*
 * Shows a top arrow image using one of four sprites chosen by arrow type, and hides it for any
 * type outside 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopArrowRenderer : MonoBehaviour {

  [SerializeField]
  private Sprite[] arrowSprites = null;

  [SerializeField]
  private Image topArrow = null;

  public void InitRender(int arrowType) {

    if (arrowType >= 0 && arrowType < 4) {

      topArrow.gameObject.SetActive(true);
      topArrow.sprite = arrowSprites[arrowType];
    } else {
      Show(false);
    }
  }

  public void Show(bool b) {

    topArrow.gameObject.SetActive(b);
  }
}
