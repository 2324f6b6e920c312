/*
 * Shows one quote of a pack and forwards taps to the profile screen, which decides whether the
 * quote may be picked.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using UnityEngine;
namespace SOLVEDEX
{
    public class QuoteCellController : MonoBehaviour
    {
        [SerializeField] private LocalizedTextPro quote;
        [SerializeField] private GameObject buyButton;
        [SerializeField] private GameObject grayedButton;
        [SerializeField] private GameObject pickedButton;
        
        private MyProfileScreenController _screen;
        private PBConfig.QuotePackConfig _cfg;
        private int _idx;

        /// <summary>
        /// owned is true for owned or free packs; the picked marker shows only when the pack counts
        /// as owned and the profile's quote id equals this quote.
        /// </summary>
        public void Init(PBConfig.QuotePackConfig cfg, int idx, MyProfileScreenController scr, bool owned)
        {
            _screen = scr;
            _cfg = cfg;
            _idx = idx;
            quote.SetTextId(cfg.Quotes[idx]);
            buyButton.SetActive(owned);
            grayedButton.SetActive(!owned);
            pickedButton.SetActive(owned && _screen.AppController.AccountManager.JKOProfile.quoteId == _cfg.Quotes[idx]);
        }

        public void OnSelect()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.ArrowButtonClick);
            _screen.OnQuoteSelected(_cfg, _idx);
        }
    }
}
