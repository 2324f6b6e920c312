/*
 * Command that asks PopupManager for the not-enough-currency popup, with the currency given
 * directly or taken as a price's highest-priority type.
 */
using System;

namespace SOLVEDEX.Popup.Commands {
    public class ShowNotEnoughMoney : PopupCommand {
        private readonly CurrencyTypes _currency;
        private readonly Action _onClosed;
        private static readonly Action Empty = () => { };

        /// <summary>
        /// Here onClosed defaults to null and is passed on unchanged. The Price overload without a
        /// callback substitutes the shared no-op Empty instead.
        /// </summary>
        public ShowNotEnoughMoney(CurrencyTypes currency, Action onClosed = null) {
            _currency = currency;
            _onClosed = onClosed;
        }

        public ShowNotEnoughMoney(PBConfig.Price currency, Action onClosed) : this(currency.GetHighestPriorityCurrencyType(), onClosed) { }
        public ShowNotEnoughMoney(PBConfig.Price currency) : this(currency, Empty) { }

        public override void Execute(PopupManager instance) {
            instance.ShowNotEnoughCurrencyPopup(_currency, _onClosed);
        }
    }
}
