/*
 * Runs the character selection carousel. Init creates a wallet and two level images, initializes
 * the action and skill buttons, picks a starting character, and subscribes to the scroller's
 * selection and scroll-start events. Starting a scroll or dragging hides the character UI: the
 * tweeners move forth and the skills button is disabled. A new selection brings the UI back and
 * refreshes every widget through SetupCharacter. ChangeGrade switches to another grade within the
 * same family, and Uninit stops coroutines and removes the event handlers.
 */
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CharacterSelectionScreenController : ScreenControllerBase<CharacterSelectionScreenParams>
    {
        [Header("Lights")]
        [SerializeField] private GenericLightController _genericLightController;

        [Header("Scroller")]
        [SerializeField] private CharacterScroller _characterScroll;

        [Header("Texts")]
        [SerializeField] private TMPro.TextMeshProUGUI _characterFamilyFullNameText;
        [SerializeField] private GradesPanel _gradesPanel;


        [Header("Buttons")]
        [SerializeField] private CharacterActionButtonsController _btnActions;
        [SerializeField] private CharacterSkillsButtonController _btnSkills;


        [Header("Levels")]
        [SerializeField] private Transform _lvlAnchor;
        [SerializeField] private Transform _lvlAnchorMax;

        [Header("Tweeners")]
        [SerializeField] private List<UITargetRectTweener> _tweeners;
        [SerializeField] private UIPeriodicShowHide _infoBubbleShowHide;

        /// <summary>
        /// The first image shows the character's current level and the second its maximum level.
        /// </summary>
        private CharacterLevelImage _characterLevelImage;
        private CharacterLevelImage _characterLevelImageMax;
        private UIWalletController _uiWallet;
        private Character _character;


        protected override void Init()
        {
                var canvas = GetComponentInChildren<Canvas>();
                _uiWallet = UIWalletController.Instantiate(canvas.transform);
                _uiWallet.Init(AppController);

                _characterLevelImage = CharacterLevelImage.Instantiate(_lvlAnchor);
                _characterLevelImageMax = CharacterLevelImage.Instantiate(_lvlAnchorMax);

                _btnActions.Init(AppController);
                _btnSkills.Init(AppController);

                var availableCharacters = AppController.CharactersManager.GetCharactersOfHighPriority();
                var activeCharacter = AppController.CharactersManager.ActiveCharacter;
                // First throws InvalidOperationException if the list is empty, or if no listed
                // character shares the active character's FamilyId. The starting character comes
                // from the active character's family, or is the first listed when there is no
                // active character.
                var startingCharacter = activeCharacter == null ? availableCharacters.First() : availableCharacters.First(a=>a.FamilyId.Equals(activeCharacter.FamilyId));

                _characterScroll.Init(AppController, availableCharacters, startingCharacter);
                // Both handlers are removed in Uninit.
                _characterScroll.Scroll.OnSelectionChanged += OnSelectionChangedHandler;
                _characterScroll.Scroll.OnScrollStarted += OnScrollStartedHandler;

                _gradesPanel.Init(this);
                SetupCharacter(startingCharacter);
        }

        public override void OnCurtainHidden()
        {
            // Reads the "default" GenericUiConfig entry and passes its tip frequency to the info
            // bubble.
            var frequency = AppController.Config.GetFromDictionary<PBConfig.GenericUiConfig>("default").ShowCharacterTipFrequency;
            _infoBubbleShowHide.TryShow(frequency);
        }

        private void OnScrollStartedHandler()
        {
            ShowCharacterUI(false);
        }

        public override void Uninit()
        {
            StopAllCoroutines();
            _characterScroll.Scroll.OnSelectionChanged -= OnSelectionChangedHandler;
            _characterScroll.Scroll.OnScrollStarted -= OnScrollStartedHandler;
        }
        /// <summary>
        /// true moves the tweeners back and enables the skills button, and false moves them forth
        /// and disables it.
        /// </summary>
        private void ShowCharacterUI(bool value)
        {
            _btnSkills.SetInteractable(value);
            if (value)
            {
                _tweeners.ForEach(a => a.MoveBack());
            }
            else
            {
                _tweeners.ForEach(a => a.MoveForth());
            }
        }

        private void OnSelectionChangedHandler(int prevIndex, int newIndex)
        {
            ShowCharacterUI(true);
            Character selectedCharacter = _characterScroll.GetCharacterByIndex(newIndex);
            SetupCharacter(selectedCharacter);
        }

        private void Update()
        {
            // While a drag lasts, this hides the UI on every frame. Only OnSelectionChangedHandler
            // shows it again.
            if(_characterScroll.Scroll.IsDragging)
                ShowCharacterUI(false);
        }

        private void SetupCharacter(Character character)
        {
            // Stored so ChangeGrade can find the current character's family.
            _character = character;
            _btnActions.RefreshForCharacter(character);
            _btnSkills.RefreshForCharacter(character);
            _gradesPanel.RefreshForCharacter(character);
            _characterFamilyFullNameText.text =  character.LocalizedFullFamilyName;
            _characterLevelImage.Setup(character.Level);
            _characterLevelImageMax.Setup(character.MaxLevel);
        }


        public void ChangeGrade(CharacterGrade grade)
        {
            // Fetches the same family's character at the requested grade, refreshes the widgets,
            // and then tells the scroller the grade changed.
            var character = _character.CharacterFamily.GetCharacter(grade);
            SetupCharacter(character);
            _characterScroll.InvokeGradeChanged(grade);
        }

        protected override void OnBackButton()
        {
            // With BackToMainMenu set, back goes straight to the main screen instead of the base
            // behaviour.
            if (ScreenParams.BackToMainMenu)
                AppController.ScreensManager.ShowScreen(new MainScreenParams());
            else
                base.OnBackButton();
        }
    }
}
