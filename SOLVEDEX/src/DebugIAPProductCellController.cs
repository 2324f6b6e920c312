/*
 * Fills one product row in the debug purchase list with id, name and type text, and wires the buy
 * button to the given callback; each Prepare call adds another listener.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

public class DebugIAPProductCellController : MonoBehaviour {
    public Text idText;
    public Text nameText;
    public Text typeText;
    public Button buyButton;

    public void Prepare(
        string id,
        string name,
        string type,
        UnityEngine.Events.UnityAction onBuy
    ) {
        this.idText.text = id;
        this.nameText.text = name;
        this.typeText.text = type;
        this.buyButton.onClick.AddListener(onBuy);
    }
}
