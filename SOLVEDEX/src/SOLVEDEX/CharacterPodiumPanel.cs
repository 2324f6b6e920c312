/*
 * Shows a character family as a carousel around a podium. Setup builds a looping deque from the
 * given character. Refresh draws images and stars for as many deque entries as there are image
 * slots and clears the unused slots. It then fills the title, lock, level bar and main action
 * button from the front character and passes that character to the screen controller. The left and
 * right buttons roll the deque and redraw, and a press of the main action button also redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Minovo.Core.Components;
using Minovo.Core.Extensions.Unity;
using MinoVo.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts;

namespace SOLVEDEX
{
    public class CharacterPodiumPanel : MonoBehaviour
    {
        [SerializeField]
        CharacterManagementLevelProgressBar _levelProgressBar;

        [SerializeField]
        GameObject _locker;

        [Header("Text")]
        [SerializeField]
        TextMeshProUGUI _gradeTitle;

        [SerializeField]
        TextMeshProUGUI _mainActionButtonDescText;
        
        [Header("Buttons")]
        [SerializeField]
        Button _leftButton;

        [SerializeField]
        Button _rightButton;

        [SerializeField]
        CharacterActionButton _mainActionButton;

        [Header("Character Images")]
        [SerializeField]
        List<CharacterImage> _characterImages;

        [SerializeField]
        List<CharacterAnimation> _characterAnimations;

        [Header("Star Panels")]
        [SerializeField]
        List<StarsPanel> _starPanels;

        CharacterManagementScreenController _screenController;
        CharactersManager _charactersManager;

        LoopDeque<Character> _cachedLoopDeque;

        public void Init(CharacterManagementScreenController screenController, AppController appController)
        {
            _screenController = screenController;
            _charactersManager = appController.CharactersManager;

            _leftButton.ReplaceOnClick(OnButtonLeft);
            _rightButton.ReplaceOnClick(OnButtonRight);
            // Subscribed here and removed in OnDestroy, so the button stops calling Refresh once
            // this panel is destroyed.
            _mainActionButton.OnPressed += Refresh;

            // The ads unlock overlay is optional and is initialized only when present.
            var unlockOverlay = _mainActionButton.AdsUnlockOverlay;
            if (unlockOverlay != null)
            {
                unlockOverlay.Init(appController);
            }
        }

        void OnDestroy()
        {
            _mainActionButton.OnPressed -= Refresh;
        }

        public void Setup(Character character)
        {
            CharacterFamily characterFamily = character.CharacterFamily;
            _cachedLoopDeque = characterFamily.GetCharacterLoopDeque(character);
            
            Refresh();
        }

        void Refresh()
        {
            // Counts the filled slots. _starPanels is indexed in step with _characterImages, so it
            // needs at least as many entries.
            int index = 0;
            foreach (Character c in _cachedLoopDeque)
            {
                if (index >= _characterImages.Count)
                {
                    break;
                }

                _characterImages[index].Clear();
                _characterImages[index].Setup(c.Uid, CharacterPrefabType.UISkin, false, c.TierNumber);

                CharacterGrade grade = c.Grade;
                // The grade's enum value is used as an index into the animation list, so the list
                // needs an entry at every grade value in use.
                _characterImages[index].SetAnimation(_characterAnimations[(int)grade]);

                _starPanels[index].Setup(c);

                ++index;
            }

            // Slots past the deque's length are cleared. For example, with 3 image slots and 2
            // characters, slot 2 is emptied.
            for (int i = index; i < _characterImages.Count; i++)
            {
                _characterImages[i].Clear();
                _starPanels[i].Clear();
            }

            // The front of the deque is the selected character that the rest of the panel
            // describes.
            Character peek = _cachedLoopDeque.Peek();

            _gradeTitle.text = peek.LocalizedGradeName;
            _locker.SetActive(peek.IsLocked);
            _levelProgressBar.Setup(peek);
            _mainActionButtonDescText.gameObject.SetActive(!peek.IsAvailableToPlay);
            _mainActionButton.Setup(_charactersManager.GetMainAction(peek));
            _screenController.SetupCharacter(peek);
        }

        void OnButtonRight()
        {
            // Rolling changes the front character, and the following Refresh redraws every slot
            // and reselects the character on the screen controller.
            _cachedLoopDeque.RollClockwise();
            Refresh();
        }

        void OnButtonLeft()
        {
            _cachedLoopDeque.RollCounterClockwise();
            Refresh();
        }
    }
}
