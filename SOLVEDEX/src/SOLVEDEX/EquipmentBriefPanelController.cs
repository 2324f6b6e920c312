/*
 * Shows the player's last equipped jump, action and passive power-ups. Awake finds the three item
 * cells under the Mask child. Init looks up each last equipped id in the equipment config
 * collection and passes that config to its cell. Any equip change in one of these cells makes the
 * detailed panel refresh its marks.
 */
using PBConfig;
using UnityEngine;

namespace SOLVEDEX
{
    public class EquipmentBriefPanelController : MonoBehaviour
    {
        /// <summary>
        /// Connected from Unity editor
        /// </summary>
        [SerializeField]
        private EquipmentDetailedPanelController _equipmentDetailedPanel;

        private EquipmentItemController _commonlyUsedJumpPowerUp;
        private EquipmentItemController _commonlyUsedActionPowerUp;
        private EquipmentItemController _commonlyUsedPassivePowerUp;

        private void Awake()
        {
            Transform root = transform;

            _commonlyUsedJumpPowerUp = root.Find("Mask/CommonlyUsedJumpPowerUp").GetComponent<EquipmentItemController>();
            _commonlyUsedActionPowerUp = root.Find("Mask/CommonlyUsedActionPowerUp").GetComponent<EquipmentItemController>();
            _commonlyUsedPassivePowerUp = root.Find("Mask/CommonlyUsedPassivePowerUp").GetComponent<EquipmentItemController>();
        }

        public void Init(AppController appController)
        {
            var playerGameManager = appController.PlayerGameManager;
            
            var equipmentConfigs = appController.Config.Get<EquipmentItemConfig>();
            // Each id from the player game manager is used directly as a key into the config
            // collection, and the as cast yields null when the found entry is not an
            // EquipmentItemConfig.
            var futureJumpItem = playerGameManager.GetLastEquippedItemId(EquipmentItemType.JumpPowerUp);
            var futureActionItem = playerGameManager.GetLastEquippedItemId(EquipmentItemType.ActionPowerUp);
            var futurePassiveItem = playerGameManager.GetLastEquippedItemId(EquipmentItemType.PassivePowerUp);
            _commonlyUsedJumpPowerUp.Init(appController, equipmentConfigs[futureJumpItem] as EquipmentItemConfig, OnEquipmentChangedCallback);
            _commonlyUsedActionPowerUp.Init(appController, equipmentConfigs[futureActionItem] as EquipmentItemConfig, OnEquipmentChangedCallback);
            _commonlyUsedPassivePowerUp.Init(appController, equipmentConfigs[futurePassiveItem] as EquipmentItemConfig, OnEquipmentChangedCallback);
        }

        /// <summary>
        /// The changed config is ignored; only the detailed panel's equipped marks are redrawn so
        /// they match what these cells changed.
        /// </summary>
        private void OnEquipmentChangedCallback(EquipmentItemConfig itemConfig)
        {
            _equipmentDetailedPanel.RefreshMarks();
        }
    }
}
