namespace SOLVEDEX
{
    using TMPro;
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// A cell of the character carousel (CharacterScroller): shows the family's character the scroller
    /// holds at the cell's index; tapped, it scrolls to the centre and so becomes the selection.
    /// </summary>
    public class CharacterScrollCell : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private CharacterImage _characterImage;
        [SerializeField] private TextMeshProUGUI _nameText;

        private void ScrollCellIndex(int idx)
        {
            var character = GetComponentInParent<CharacterScroller>().GetCharacterByIndex(idx);
            name = character.FamilyId;
            _nameText.text = character.LocalizedFamilyName;
            _characterImage.Setup(character.Uid, CharacterPrefabType.UISkin);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            GetComponentInParent<LoopHorizontalScrollRectSnap>().CenterOnItem(transform);
        }
    }
}
