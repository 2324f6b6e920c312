/*
 * Shows one bundle reward entry as an icon plus its quantity formatted as currency text.
 */
using Minovo.Core.Systems;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BundleRewardItem : MonoBehaviour
{
    [SerializeField]
    private Image _rewardItem;
    [SerializeField]
    private TextMeshProUGUI _rewardQuantity;

    public void Init(Sprite icon, int quantity)
    {
        // A zero quantity returns early, leaving both the text and the icon as they were.
        if (quantity == 0) return;
        
        if (_rewardQuantity.enabled)
            _rewardQuantity.text = quantity.ToCurrency();

        _rewardItem.enabled = icon != null;
        if (_rewardItem.enabled)
            _rewardItem.sprite = icon;
    }
}
