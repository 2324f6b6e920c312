/*
 * Shows the selected equipment item. Awake finds the holder and two text children by name. Refresh
 * either hides all three for a null config, or rebuilds the preview prefab and sets the localized
 * name and description.
 */
using Minovo.Core.Extensions.Unity;
using PBConfig;
using UnityEngine;

/// <summary>
/// Panel with item description
/// </summary>
public class EquipmentDescriptionPanel : MonoBehaviour
{
    /// <summary>
    /// Item image holder
    /// </summary>
    private Transform _equipmentItemHolder;
    private LocalizedTextPro _equipmentItemName;
    private LocalizedTextPro _equipmentItemDescription;

    private void Awake()
    {
        Transform root = transform;

        // Each name must match a direct child of this object; otherwise Find returns null and this
        // lookup throws.
        _equipmentItemHolder = root.Find("EquipmentItemHolder").transform;
        _equipmentItemName = root.Find("EquipmentItemName").GetComponent<LocalizedTextPro>();
        _equipmentItemDescription = root.Find("EquipmentItemDescription").GetComponent<LocalizedTextPro>();
    }

    public void Refresh(EquipmentItemConfig itemConfig)
    {
        bool hasItemConfig = itemConfig != null;

        _equipmentItemHolder.gameObject.SetActive(hasItemConfig);
        _equipmentItemName.gameObject.SetActive(hasItemConfig);
        _equipmentItemDescription.gameObject.SetActive(hasItemConfig);

        if (hasItemConfig)
        {
            RefreshImage(itemConfig);
            RefreshText(itemConfig);
        }
    }

    private void RefreshImage(EquipmentItemConfig config)
    {
        // Old children are destroyed first so the holder keeps a single preview. The new instance
        // is parented with worldPositionStays false so it takes the holder's local layout.
        _equipmentItemHolder.DestroyChildren();
        GameObject itemGameObject = Instantiate(Resources.Load(config.UIPrefab)) as GameObject;
        itemGameObject.transform.SetParent(_equipmentItemHolder, false);
    }

    private void RefreshText(EquipmentItemConfig config)
    {
        // A null id leaves the previously shown text in place rather than clearing it.
        if (config.LocalizedNameId != null)
        {
            _equipmentItemName.SetTextId(config.LocalizedNameId);
        }
        if (config.LocalizedDescriptionId != null)
        {
            _equipmentItemDescription.SetTextId(config.LocalizedDescriptionId);
        }
    }
}
