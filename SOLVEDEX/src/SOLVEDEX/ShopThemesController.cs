/*
 * Runs the theme tab: Init stores the app controller that each ThemeCellShopController reads from
 * its parent, takes the list of unique theme names, sizes the looping scroll to their count, then
 * refills and centres it from the first cell.
 */
using System.Collections.Generic;
using MinoVo.Core;
using Rpc = SOLVEDEX.Rpc;
using UnityEngine;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

namespace SOLVEDEX
{
    public class ShopThemesController : MonoBehaviour
    {
        [SerializeField]
        private LoopHorizontalScrollRectSnap scroll;
        [HideInInspector]
        public AppController app;

        private List<string> _themeNames;

        public void Init(AppController appController)
        {
            app = appController;
            _themeNames = app.VisualThemeManager.UniqueThemeNames();

            scroll.OnSelectionChanged += OnSelectionChanged;
            scroll.totalCount = _themeNames.Count;
            scroll.RefillCells(0);
            scroll.CenterOnItemWithIndex(0);
            scroll.OnScrollStarted += () =>
            {
            };


        }

        public void OnSelectionChanged(int from, int to)
        {

        }
    }
}
