/*
 * Holds the character families shown in a looping horizontal scroll and reports the family a
 * thumbnail selects to the screen controller. Init fetches the families once, sizes the scroll to
 * them and centers it on the first one. SelectItem then drives the screen setup.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using Minovo.Core.Extensions.Unity;
using MinoVo.Core;
using RPC.Character;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CharacterFamilySelectionPanel : MonoBehaviour
    {
        [SerializeField]
        LoopHorizontalScrollRectSnap _horizontalScrollRect;

        [SerializeField]
        Transform _contentTransform;

        public List<CharacterFamily> CachedCharacterFamilies { get; private set; }

        public CharacterFamily SelectedFamily { get; private set; }
        
        CharacterManagementScreenController _screenController;

        public void Init(CharacterManagementScreenController screenController, AppController appController)
        {
            _screenController = screenController;

            CharactersManager charactersManager = appController.CharactersManager;
            // Copied into a list once, and the scroll's item count is taken from this snapshot.
            CachedCharacterFamilies = charactersManager.GetCharacterFamilies().ToList();

            _horizontalScrollRect.totalCount = CachedCharacterFamilies.Count;
            _horizontalScrollRect.CenterOnItemWithIndex(0);
        }

        public void SelectItem(CharFamilyThumbnailItem item)
        {
            // Selecting the current family again returns early, so the screen is not set up again.
            if (SelectedFamily == item.Family)
            {
                return;
            }
            
            SelectedFamily = item.Family;

            CharFamilyThumbnailItem[] characterFamilies = _contentTransform.GetComponentsInChildren<CharFamilyThumbnailItem>();

            // Frames are cleared on every thumbnail under the content transform, the selected one
            // included.
            foreach (CharFamilyThumbnailItem characterFamily in characterFamilies)
            {
                characterFamily.DisableFrame();
            }
            
            _screenController.SetupFamily(SelectedFamily);
        }
    }
}
