/*
 * Thumbnail for one character family in a scrolling selection list. ScrollCellIndex looks up the
 * family at the given index in the parent panel's cached list and shows that family's common-grade
 * character. Pressing the button tells the panel to select this item and lights its frame.
 */
namespace SOLVEDEX
{
	using Assets.GameAssets.Scripts.Context.Audio;
	using Assets.GameAssets.Scripts.Context.Audio.Generic;
	using Minovo.Core.Extensions.Unity;
	using UnityEngine;
	using UnityEngine.UI;


    public class CharFamilyThumbnailItem : MonoBehaviour
	{
		[SerializeField] private Image _selectionFrame;
		[SerializeField] private CharacterImage _characterImage;
		[SerializeField] private Button _button;

		public CharacterFamily Family { get; private set; }

		private CharacterFamilySelectionPanel _panelController;

		void ScrollCellIndex(int idx)
		{
			// The parent panel is looked up once and cached for later calls.
			if (_panelController == null)
			{
				_panelController = GetComponentInParent<CharacterFamilySelectionPanel>();
			}

			var f = _panelController.CachedCharacterFamilies[idx];

			this.Init(f);
		}

		void ScrollCellReturn()
		{
			// Clears the frame when the cell is returned.
			_selectionFrame.gameObject.SetActive(false);
		}

		private void Init(CharacterFamily characterFamily)
		{
			this.Family = characterFamily;

			// The frame shows only when this family is the panel's current selection, so a cell
			// given a new index is highlighted only for the selected family.
			this._selectionFrame.gameObject.SetActive(this.Family == this._panelController.SelectedFamily);

			var commonChar = characterFamily.GetCharacter(CharacterGrade.Common);
			this._characterImage.Setup(commonChar.Uid, CharacterPrefabType.UICards, false, -1);

			_button.ReplaceOnClick(this.OnButtonPressed);
		}

		private void OnButtonPressed()
		{
			CharacterContext.SendPlayMessage(CharacterContext.SoundType.Select);

			this._panelController.SelectItem(this);
			this._selectionFrame.gameObject.SetActive(true);
		}

		public void DisableFrame()
		{
			this._selectionFrame.gameObject.SetActive(false);
		}
	}
}
