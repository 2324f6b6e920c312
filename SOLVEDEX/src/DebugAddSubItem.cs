/*
 * A reusable row with plus and minus buttons and a value label. The owning panel supplies onAdd,
 * onSub and getValue, and each button press runs its callback and then redraws the value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DebugAddSubItem : MonoBehaviour {
  [SerializeField] private Button addButton;
  [SerializeField] private Button subButton;
  [SerializeField] private Text itemText;
  [SerializeField] private Text itemValue;

  public Action onAdd;
  public Action onSub;
  public Func<object> getValue;

  public void setName(string name) {
    itemText.text = name;
  }

  // Start is called before the first frame update
  void Start() {
    addButton.onClick.AddListener(() => {
      if (onAdd != null) {
        onAdd();
      }
      Refresh();
    });
    subButton.onClick.AddListener(() => {
      if (onSub != null) {
        onSub();
      }
      Refresh();
    });
    Refresh();
  }

  /// <summary>
  /// Does nothing while getValue is unset, so the label keeps its old text; once getValue is
  /// assigned, any call shows the value's ToString.
  /// </summary>
  public void Refresh() {
    if (getValue != null) {
      itemValue.text = getValue().ToString();
    }
  }
}
