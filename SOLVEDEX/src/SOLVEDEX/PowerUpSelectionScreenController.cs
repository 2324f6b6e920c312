/*
 * Shows the power-up selection screen for one character. Init places the top-bar prefab under the
 * first child Canvas, initializes its wallet and the equipment panel, and then shows the character
 * from the screen params or else the active one. It toggles between the select buttons and the
 * upgrade buttons using IsUpgradable. The public button handlers play a select sound where shown
 * and open the shop's power-ups tab, character selection or character management. OnGUI maps the
 * Escape key to the back action.
 */
using UnityEngine;
using PBConfig;
using TMPro;

namespace SOLVEDEX
{
    public class PowerUpSelectionScreenController : ScreenControllerBase<PowerUpSelectionScreensParams>
    {
        [SerializeField] private GameObject _topBarPrefab;

        [Header("Buttons")]
        [SerializeField] private GameObject b_select;
        [SerializeField] private GameObject b_selectBig;
        [SerializeField] private GameObject b_upgrade;
        [SerializeField] private GameObject b_upgradeBig;

        [Header("Character")]
        [SerializeField] private TextMeshProUGUI _characterNameText;
        [SerializeField] private StarsPanel _starsPanel;
        [SerializeField] private CharacterImage _characterImage;
        [SerializeField] private EquipmentDetailedPanelController _equipmentDetailedPanel;


        protected override void Init()
        {

            // The prefab has to carry a UIWalletController component, because its Init is called
            // right away.
            var ui = Instantiate(_topBarPrefab, GetComponentInChildren<Canvas>().transform);
            ui.GetComponent<UIWalletController>().Init(AppController);
            _equipmentDetailedPanel.Init(AppController);


            var character = ScreenParams.selectedChar ?? AppController.CharactersManager.ActiveCharacter;

            _starsPanel.Setup(character); 

            // Exactly one pair is active: the select buttons when the character cannot be
            // upgraded, and the upgrade buttons when it can.
            b_select.SetActive(!character.IsUpgradable);
            b_selectBig.SetActive(!character.IsUpgradable);
            b_upgrade.SetActive(character.IsUpgradable);
            b_upgradeBig.SetActive(character.IsUpgradable);

            _characterImage.Setup(character.Uid, CharacterPrefabType.UISkin);
            _characterNameText.text = character.LocalizedFullName;
        }

       
        public void OnShopButton()
        {
            ShopScreenParams shopScreenParams = new ShopScreenParams(ShopTab.Powerups);
                AppController.ScreensManager.ShowScreen(shopScreenParams);
        }
        
        public void OnChangeButton()
        {
			 Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.Select);
            AppController.ScreensManager.ShowScreen(new CharacterSelectionScreenParams());
        }
        
        public void OnUpgradeButton()
        {
			 Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.Select);

            AppController.ScreensManager.ShowScreen(new CharacterManagementScreenParams());
        }

        private void OnGUI()
        {
            var current = Event.current;
            // Only an Escape key-down triggers back, and Use marks the event consumed.
            if(current.isKey && current.type == EventType.KeyDown && current.keyCode == KeyCode.Escape)
            {
                OnBackButton();
                current.Use();
            }
        }

    }
}
