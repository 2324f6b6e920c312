/*
 * Fills one looping-scroll cell with a pack's title, its price button state and one
 * QuoteCellController per quote. It finds the screen through GetComponentInParent and indexes the
 * screen's quotePacks directly, so Refresh must have sized the scroll from that same list.
 * Purchase clicks go back to the screen with the stored pack config.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class QuotePackCellController : MonoBehaviour
    {
        [SerializeField] private LocalizedTextPro packTitle;
        [SerializeField] private Button btnPrice;

        [SerializeField] private Image buyIcon;
        [SerializeField] private TextMeshProUGUI buyPriceText;
        [SerializeField] private LocalizedTextPro buyNameText;
        [SerializeField] private GameObject quoteCellPrefab;
        [SerializeField] private GameObject quoteCellHolder;
        [SerializeField] private GameObject lockGo;

        private MyProfileScreenController _screen;
        private PBConfig.QuotePackConfig cfg;
        private int _idx;

        private readonly string MYPROFILE_QUOTEPACK_BUTTON_OWNED = "MYPROFILE_QUOTEPACK_BUTTON_OWNED";
        private readonly string MYPROFILE_QUOTEPACK_BUTTON_FREE = "MYPROFILE_QUOTEPACK_BUTTON_FREE";

        private void ScrollCellIndex(int idx)
        {
            _screen = GetComponentInParent<MyProfileScreenController>();
            cfg = _screen.quotePacks[idx];
            packTitle.SetTextId(cfg.PackTitle);

            // Free and owned packs hide the price icon and text and show a label instead; the free
            // label takes priority over the owned one.
            var notAForSale = cfg.PurchasePrice.IsFree();
            var owned = _screen.AppController.PlayerGameManager.GetPlayerGame().IsQuotePackGotByPlayer(cfg.Uid);

            buyIcon.enabled = !(notAForSale || owned);
            buyPriceText.enabled = !(notAForSale || owned);

            btnPrice.gameObject.SetActive(true);

            // A premium price is shown in preference to a regular one; if neither key exists, the
            // icon and text keep their previous values.
            if (cfg.PurchasePrice.Currencies.ContainsKey("premium"))
            {
                buyIcon.sprite = WalletManager.LoadCurrencySprite("premium");
                buyPriceText.text = cfg.PurchasePrice.Currencies["premium"].ToString();
            }
            else if (cfg.PurchasePrice.Currencies.ContainsKey("regular"))
            {
                buyIcon.sprite = WalletManager.LoadCurrencySprite("regular");
                buyPriceText.text = cfg.PurchasePrice.Currencies["regular"].ToString();
            }

            lockGo.SetActive(false);

            buyNameText.gameObject.SetActive(notAForSale || owned);


            if (notAForSale)
            {
                buyNameText.SetTextId(MYPROFILE_QUOTEPACK_BUTTON_FREE);
            }
            else if (owned)
            {
                buyNameText.SetTextId(MYPROFILE_QUOTEPACK_BUTTON_OWNED);
            }

            // Destroy is deferred to the end of the frame, so destroying children does not disturb
            // this loop, and the old cells disappear after the new ones are created.
            foreach (Transform child in quoteCellHolder.transform)
            {
                GameObject.Destroy(child.gameObject);
            }

            // Each quote cell receives notAForSale || owned as its owned flag, so quotes in free
            // packs are selectable like owned ones.
            for (int i = 0; i < cfg.Quotes.Count; i++)
            {
                var newGo = Instantiate(quoteCellPrefab, quoteCellHolder.transform);
                newGo.GetComponent<QuoteCellController>().Init(cfg, i, _screen, notAForSale || owned);
            }
        }

        public void OnPurchaseClick()
        {
            _screen.OnQuotePackPurchase(cfg);
        }
    }
}
