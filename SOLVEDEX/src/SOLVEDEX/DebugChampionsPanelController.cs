/*
 * Debug panel listing characters grouped by grade. On init it fetches the common, rare and
 * legendary characters from the characters manager, instantiates one cell per non-null character
 * under the scroller, and shows how many cells each grade produced. All of this runs only when the
 * SolvedexDebug define is on; otherwise the panel stays empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
    public class DebugChampionsPanelController : DebugPanelController {
        [SerializeField] private GameObject cellPrefab;
        [SerializeField] private Transform scroller;

        [SerializeField] private Text _common;
        [SerializeField] private Text _rare;
        [SerializeField] private Text _legendary;

        private List<Character> _commonChars;
        private List<Character> _rareChars;
        private List<Character> _legendaryChars;

        public override void OnInit() {
            // Nothing is built unless the debug define is set, and in that case the count labels
            // keep their prefab text.
            if (MinoVo.AppDefinesConverter.SolvedexDebug) {
                _commonChars = appController.CharactersManager.GetCharactersByGrade(CharacterGrade.Common).ToList();
                _rareChars = appController.CharactersManager.GetCharactersByGrade(CharacterGrade.Rare).ToList();
                _legendaryChars = appController.CharactersManager.GetCharactersByGrade(CharacterGrade.Legendary).ToList();

                int common = 0;
                int rare = 0;
                int legendary = 0;

                // Null entries are skipped and not counted, so a grade list of three entries with
                // one null shows 2.
                foreach (var c in _commonChars) {
                    if (c != null) {
                        // Cells are appended under the scroller in grade order, common first, then
                        // rare, then legendary.
                        var g = Instantiate(cellPrefab, scroller);
                        var ctrl = g.GetComponent<DebugCharacterCellController>();
                        ctrl.Init(c, appController);
                        common++;
                    }
                }   

                foreach (var c in _rareChars) {
                    if (c != null) {
                        var g = Instantiate(cellPrefab, scroller);
                        var ctrl = g.GetComponent<DebugCharacterCellController>();
                        ctrl.Init(c, appController);
                        rare++;
                    }
                }      

                foreach (var c in _legendaryChars) {
                    if (c != null) {
                        var g = Instantiate(cellPrefab, scroller);
                        var ctrl = g.GetComponent<DebugCharacterCellController>();
                        ctrl.Init(c, appController);
                        legendary++;
                    }
                }   

                _common.text = common.ToString();
                _rare.text = rare.ToString();
                _legendary.text = legendary.ToString();
            }
        }

        public override void OnClose() {
        }
    }
}
