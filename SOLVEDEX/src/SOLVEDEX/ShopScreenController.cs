/*
 * Sets up the shop screen. Init adds a wallet bar to the child canvas, selects arena 0,
 * initialises the power-up tab at Tabs[1], the theme tab at Tabs[2] and the specials controller,
 * then opens the tab given in the screen parameters. SetActiveTab keeps Tabs and imgTabs in step
 * by index, highlighting one image and showing one tab.
 */
using Rpc = SOLVEDEX.Rpc;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

namespace SOLVEDEX
{
    public class ShopScreenController : ScreenControllerBase<ShopScreenParams>
    {
        [SerializeField]
        private ShopSpecialsController _specials;
        [SerializeField]
        private GameObject[] Tabs;

        [SerializeField]
        private Image[] imgTabs;

        UIWalletController _topBar;
        private ShopPowerupsController powerups;
        private ShopThemesController themes;

        protected override void Init()
        {
            Canvas ca = GetComponentInChildren<Canvas>();
            _topBar = UIWalletController.Instantiate(ca.transform);
            _topBar.Init(AppController);
            AppController.ArenaManager.SelectedArenaConfig = AppController.ArenaManager.GetArena(0);
            powerups = Tabs[1].GetComponent<ShopPowerupsController>();
            powerups.Init(AppController);
            themes = Tabs[2].GetComponent<ShopThemesController>();
            themes.Init(AppController);

            _specials.Init(AppController);

            // The ShopTab value becomes an index into both Tabs and imgTabs, so both arrays need
            // an entry for every value passed here.
            SetActiveTab((int)ScreenParams.ShopTab);
        }

        public void SetActiveTab(int index)
        {
            foreach (var tab in imgTabs)
            {
                tab.enabled = false;
            }

            imgTabs[index].enabled = true;

            InAppContext.SendPlayMessage(InAppContext.SoundType.Select, false);
            foreach (var tab in Tabs)
            {
                tab.SetActive(false);
            }
            Tabs[index].SetActive(true);
        }
    }
}
