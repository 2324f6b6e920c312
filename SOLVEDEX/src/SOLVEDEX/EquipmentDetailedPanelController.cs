/*
 * Fills three looping horizontal scroll lists with the shop's jump, passive and action power-ups,
 * and tracks which item cells are currently live. Init groups the in-shop configs by type, sorts
 * each group and hands it to its list. Cells then register through InitItem and leave through
 * UninitItem. Any equip change reported by a cell refreshes the description panel and every live
 * cell's equipped mark.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    /// <summary>
    /// Panel with scrollbars of shop items.
    /// Also contains reference to the panel with item description
    /// </summary>
    public class EquipmentDetailedPanelController : MonoBehaviour
    {
        [SerializeField]
        private LoopHorizontalScrollRect _scrollJumpPowerups;
        [SerializeField]
        private LoopHorizontalScrollRect _scrollPassivePowerups;
        [SerializeField]
        private LoopHorizontalScrollRect _scrollActionPowerups;

        /// <summary>
        /// Description panel configured from editor
        /// </summary>
        [SerializeField]
        private EquipmentDescriptionPanel _equipmentDescriptionPanel;

        private AppController _appController;

        /// <summary>
        /// Cells currently showing content; RefreshMarks walks only these, so recycled cells that
        /// were removed are not touched.
        /// </summary>
        private readonly HashSet<EquipmentItemController> _initedItems = new HashSet<EquipmentItemController>();

        public void Init(AppController appController)
        {
            _appController = appController;
            var equipmentConfigCollection = appController.Config.Get<EquipmentItemConfig>();

            // The type numbers 0, 1 and 2 are compared with EquipmentType, so 0 feeds the jump
            // list, 1 the passive list and 2 the action list.
            var jumpPowerups = GetEquipmentFromConfigs(0, equipmentConfigCollection);
            var passivePowerups = GetEquipmentFromConfigs(1, equipmentConfigCollection);
            var actionPowerups = GetEquipmentFromConfigs(2, equipmentConfigCollection);

            _scrollJumpPowerups.objectsToFill = jumpPowerups.Cast<object>().ToArray();
            _scrollPassivePowerups.objectsToFill = passivePowerups.Cast<object>().ToArray();
            _scrollActionPowerups.objectsToFill = actionPowerups.Cast<object>().ToArray();

            // totalCount is set from the same list as objectsToFill, so both always describe the
            // same number of items.
            _scrollJumpPowerups.totalCount = jumpPowerups.Count;
            _scrollPassivePowerups.totalCount = passivePowerups.Count;
            _scrollActionPowerups.totalCount = actionPowerups.Count;
        }

        public void RefreshMarks()
        {
            foreach (EquipmentItemController equipmentItemController in _initedItems)
            {
                equipmentItemController.RefreshEquippedMark();
            }
        }

        public void InitItem(EquipmentItemController itemController,
            EquipmentItemConfig itemConfig)
        {
            // Adding an already registered cell leaves the set unchanged, so re-initializing a
            // reused cell is counted once.
            _initedItems.Add(itemController);
            itemController.Init(_appController, itemConfig, OnEquipmentChangedCallback);
        }

        public void UninitItem(EquipmentItemController itemController)
        {
            _initedItems.Remove(itemController);
        }

        private List<EquipmentItemConfig> GetEquipmentFromConfigs(int equipmentType, IDictionary equipmentConfigs)
        {
            List<EquipmentItemConfig> res = new List<EquipmentItemConfig>(
                equipmentConfigs.Values
                    .Cast<EquipmentItemConfig>()
                    .Where(
                        equipmentConfig => 
                            equipmentConfig.EquipmentType == equipmentType && equipmentConfig.IsInShop
                    )
            );
            
            // Sort is descending by EquipmentId: ids 3, 7 and 5 come out as 7, 5, 3.
            res.Sort((a, b) => b.EquipmentId.CompareTo(a.EquipmentId));
            return res;
        }

        private void OnEquipmentChangedCallback(EquipmentItemConfig itemConfig)
        {
            _equipmentDescriptionPanel.Refresh(itemConfig);
            RefreshMarks();
        }
    }
}
