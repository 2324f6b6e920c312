/*
 * Store cell for ticket products: after the base setup it shows the ticket amount from the reward
 * config.
 */
using PBConfig;
using TMPro;
using UnityEngine;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Popup;


namespace SOLVEDEX
{
    public class TicketCellController : SpecialsCellController
    {
        [SerializeField]
        private TextMeshProUGUI _amount;

        public override void Init(UnityEngine.Purchasing.Product product, IAPConfig conf, System.Action<string, Transform, IAPConfig> onPurchase)
        {
            base.Init(product, conf, onPurchase);

            _amount.text = string.Empty;
            int amount;
            // The label stays empty unless an entry parses to a positive amount; with several such
            // entries the last one enumerated wins.
            foreach (var ticket in conf.Reward.Tickets)
            {
                if(int.TryParse(ticket.Value, out amount) && amount > 0)
                {
                    _amount.text = amount.ToCurrency();
                }
            }
        }
    }
}
