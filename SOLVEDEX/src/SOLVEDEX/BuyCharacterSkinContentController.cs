/*
 * Fills a skin-picker popup for one hero: a preview of the character above a grid with a first
 * unskinned cell followed by one cell per skin the hero owns. Create loads and instantiates the
 * prefab, and Init must run before anything else because it wires every cell's select and show
 * events back into this controller. Those callbacks redraw the preview and move the marks on all
 * cells, using the shared _hero and _cells.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class BuyCharacterSkinContentController : GenericPopupContentController
    {
        private AppController _app;
        private GenericPopupController _popup;
        [SerializeField]
        private CharacterImage _currentCharacter;
        [SerializeField]
        private GameObject _skinCellPrefab;
        [SerializeField]
        private GridLayoutGroup _grid;
        [SerializeField]
        private LocalizedTextPro _emptySkins;
        List<SkinCellController> _cells;
        Character _hero;

        public static BuyCharacterSkinContentController Create()
        {
            var instantiatedPopupView = GameObject.Instantiate(Resources.Load<GameObject>("BuyCharSkinContent_P"));
            return instantiatedPopupView.GetComponent<BuyCharacterSkinContentController>();
        }

        public void Init(AppController appController, Character hero)
        {
            _app = appController;
            // The popup is looked up among the parents, so the content must already sit under a
            // GenericPopupController when Init runs.
            _popup = transform.GetComponentInParent<GenericPopupController>();
            _hero = hero;

            _cells = new List<SkinCellController>();

            _currentCharacter.Setup(hero.Uid, CharacterPrefabType.UISkin);

            // With no owned skins only the empty label is shown, no cells are built, and _cells
            // stays an empty list.
            if (hero.OwnedSkins().Keys.Count == 0)
            {
                _emptySkins.gameObject.SetActive(true);
                return;
            }

            _emptySkins.gameObject.SetActive(false);
            var baseCell = GameObject.Instantiate(_skinCellPrefab, _grid.transform).GetComponent<SkinCellController>();
            // This first cell gets a null skin, so it stands apart from the owned-skin cells built
            // in the loop below.
            baseCell.Init(_app, hero, null, true);
            baseCell.AddSelectSkinEvent(RefreshCharCell);
            baseCell.AddShowSkinEvent(RefreshCharCellForSkin);
            _cells.Add(baseCell);

            foreach(var ownedSkinUid in hero.OwnedSkins().Keys)
            {
                var cell = GameObject.Instantiate(_skinCellPrefab, _grid.transform);
                var controller = cell.GetComponent<SkinCellController>();
                controller.Init(_app, hero, hero.SkinById(ownedSkinUid), hero.OwnedSkins()[ownedSkinUid]);
                controller.AddSelectSkinEvent(RefreshCharCell);
                controller.AddShowSkinEvent(RefreshCharCellForSkin);
                _cells.Add(controller);
            }
        }

        /// <summary>
        /// Previews a skin without changing the selection: the preview is rebuilt with an override
        /// skin, and only the "shown" marks move.
        /// </summary>
        private void RefreshCharCellForSkin(string shownSkinUid)
        {
            _currentCharacter.Clear();
            _currentCharacter.SetupOverrideUiSkin(_hero.Uid, shownSkinUid);
            foreach (SkinCellController cell in _cells)
            {
                cell.RefreshShowSkinMark(shownSkinUid);
            }
        }

        /// <summary>
        /// After a selection, Setup reloads the hero's own current skin rather than an override,
        /// and both the selection and the shown marks move to the chosen uid.
        /// </summary>
        private void RefreshCharCell(string selectedSkinUid)
        {
            _currentCharacter.Clear();
            _currentCharacter.Setup(_hero.Uid, CharacterPrefabType.UISkin);
            foreach (SkinCellController cell in _cells)
            {
                cell.RefreshSelection(selectedSkinUid);
                cell.RefreshShowSkinMark(selectedSkinUid);
            }
        }

        private void BuySkin(int idx)
        {
            _popup.GetWindowButtonCallback().SafeInvoke(0);
        }
    }
}
