/*
 * Links a recycled scroll cell to its detailed panel. On an index assignment it finds the panel
 * above the EquipmentDetailed ancestor, on content it registers the cell with that config, and on
 * return it unregisters it.
 */
using Minovo.Core.Extensions.Unity;
using PBConfig;
using UnityEngine;

namespace SOLVEDEX
{

    [RequireComponent(typeof(EquipmentItemController))]
    public class EquipmentItemScrollInitializer : MonoBehaviour
    {
        private EquipmentItemController _itemController;
        private EquipmentDetailedPanelController _equipmentDetailedPanel;

        private void Awake()
        {
            _itemController = GetComponent<EquipmentItemController>();
        }

        /// <summary>
        /// The panel is looked up again on every index assignment, so ScrollCellContent depends on
        /// an index having been assigned first.
        /// </summary>
        private void ScrollCellIndex(int idx)
        {
            _equipmentDetailedPanel = transform.FindAncestor("EquipmentDetailed").GetComponentInParent<EquipmentDetailedPanelController>();
        }

        private void ScrollCellReturn()
        {
            if (_equipmentDetailedPanel != null)
            {
                _equipmentDetailedPanel.UninitItem(_itemController);
            }
        }

        private void ScrollCellContent(object contentObject)
        {
            var itemConfig = contentObject as EquipmentItemConfig;
            _equipmentDetailedPanel.InitItem(_itemController, itemConfig);
        }
    }

}
