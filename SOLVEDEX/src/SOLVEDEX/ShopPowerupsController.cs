/*
 * Runs the power-up tab. Init stores the app controller that each PowerupCellController reads from
 * its parent, sizes the looping scroll to the number of power-ups, preloads cells, centres on
 * index 1 and applies the all-types filter. OnTypeClick filters the cells and highlights the
 * matching type button.
 */
using Rpc = SOLVEDEX.Rpc;
using UnityEngine;
using UnityEngine.UI;
using MinoVo.Core;
using PBConfig;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

namespace SOLVEDEX
{
    public class ShopPowerupsController : MonoBehaviour
    {
        [HideInInspector]
        public AppController app;

        [SerializeField]
        private LoopHorizontalScrollRectSnap scroll;
        [SerializeField]
        private Image[] types;

        public void Init(AppController appController)
        {
            app = appController;

            scroll.OnSelectionChanged += OnSelectionChanged;
            scroll.totalCount = app.ShopManager.GetPowerups().Count;
            scroll.OnScrollStarted += ()=>
            {
            };

            scroll.PreloadCells();
            scroll.CenterOnItemWithIndex(1);
            OnTypeClick((int)EquipmentType.EquipmentTypeCount);

        }

        public void OnSelectionChanged(int from, int to)
        {

        }

        public void OnTypeClick(int idx)
        {
            foreach (Transform item in scroll.content)
            {
                item.GetComponent<PowerupCellController>().SetActiveByType(idx);
            }

            foreach (var item in types)
            {
                item.enabled = false;
            }
            // idx indexes types directly, so the array needs an image at position
            // EquipmentTypeCount for the all filter that Init applies.
            types[idx].enabled = true;
        }
    }
}
