/*
 * Tracks the player's balance for eight fixed currencies, each kept as earned, bought and spent
 * totals in a Wallet object. The available amount also subtracts a frozen reserve, which is built
 * from named purchases held until PurchaseFlush either turns it into spending or discards it. Most
 * changes raise the static OnWalletChanged event. Game messages that carry a wallet command are
 * applied to this manager through OnMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX.Wallet;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using UnityEngine;

/*
 *  WalletManager
 *  Wallet with all currency types
 */
public class WalletManager : IWalletManager, IGameMessageListener
{
    #region Generic currency types

    public const string REGULAR_CURRENCY = "regular";
    public const string PREMIUM_CURRENCY = "premium";

    #endregion

    #region Specified currency types

    public const string BRONZE_MEDALS_CURRENCY = "bronze_medals";
    public const string SILVER_MEDALS_CURRENCY = "silver_medals";
    public const string GOLD_MEDALS_CURRENCY = "gold_medals";

    public const string BRONZE_TICKETS_CURRENCY = "bronze_tickets";
    public const string SILVER_TICKETS_CURRENCY = "silver_tickets";
    public const string GOLD_TICKETS_CURRENCY = "gold_tickets";

    #endregion

    private Wallet _wallet;

    /// <summary>
    /// Each pending purchase by name; its price is counted once in _frozen.
    /// </summary>
    private readonly IDictionary<string, Price> _namedPurchases = new Dictionary<string, Price>();

    /// <summary>
    /// Per-currency amounts reserved by pending purchases and deducted from GetAmount; its
    /// dictionary holds exactly the eight keys.
    /// </summary>
    private readonly Price _frozen = new Price();

    public delegate void WalletChanged();

    /// <summary>
    /// Static, so one subscription hears changes from every manager instance.
    /// </summary>
    public static event WalletChanged OnWalletChanged;

    public WalletManager(Wallet wallet)
    {
        UpdateProtobuf(wallet);

        ResetFrozen();
    }

    /// <summary>
    /// Same eight keys, in the same order as the CurrencyTypes enum values.
    /// </summary>
    public static IEnumerable<string> GetAllCurrencyKeys
    {
        get
        {
            yield return REGULAR_CURRENCY;
            yield return PREMIUM_CURRENCY;

            yield return BRONZE_MEDALS_CURRENCY;
            yield return SILVER_MEDALS_CURRENCY;
            yield return GOLD_MEDALS_CURRENCY;

            yield return BRONZE_TICKETS_CURRENCY;
            yield return SILVER_TICKETS_CURRENCY;
            yield return GOLD_TICKETS_CURRENCY;
        }
    }

    public void UpdateProtobuf(Wallet wallet)
    {
        // A null wallet is replaced by an empty one, and every key is then stored back with the
        // result of GetOrCreate so later indexer reads of the eight keys find an entry.
        _wallet = wallet ?? new Wallet();

        _wallet[REGULAR_CURRENCY] = _wallet.GetOrCreate(REGULAR_CURRENCY);
        _wallet[PREMIUM_CURRENCY] = _wallet.GetOrCreate(PREMIUM_CURRENCY);

        _wallet[BRONZE_MEDALS_CURRENCY] = _wallet.GetOrCreate(BRONZE_MEDALS_CURRENCY);
        _wallet[SILVER_MEDALS_CURRENCY] = _wallet.GetOrCreate(SILVER_MEDALS_CURRENCY);
        _wallet[GOLD_MEDALS_CURRENCY] = _wallet.GetOrCreate(GOLD_MEDALS_CURRENCY);

        _wallet[BRONZE_TICKETS_CURRENCY] = _wallet.GetOrCreate(BRONZE_TICKETS_CURRENCY);
        _wallet[SILVER_TICKETS_CURRENCY] = _wallet.GetOrCreate(SILVER_TICKETS_CURRENCY);
        _wallet[GOLD_TICKETS_CURRENCY] = _wallet.GetOrCreate(GOLD_TICKETS_CURRENCY);

        WalletUpdated();
    }

    public Wallet GetDto()
    {
        return _wallet;
    }

    private void ResetFrozen()
    {
        _frozen.Currencies = new Dictionary<string, long>
        {
            { REGULAR_CURRENCY, 0 },
            { PREMIUM_CURRENCY, 0 },
            { BRONZE_MEDALS_CURRENCY, 0 },
            { SILVER_MEDALS_CURRENCY, 0 },
            { GOLD_MEDALS_CURRENCY, 0 },
            { BRONZE_TICKETS_CURRENCY, 0 },
            { SILVER_TICKETS_CURRENCY, 0 },
            { GOLD_TICKETS_CURRENCY, 0 }
        };
    }

    /// <summary>
    /// Exact, case-sensitive match against the eight constants.
    /// </summary>
    public bool IsWalletCurrency(string currencyType)
    {
        return REGULAR_CURRENCY.Equals(currencyType) || PREMIUM_CURRENCY.Equals(currencyType) || BRONZE_MEDALS_CURRENCY.Equals(currencyType) ||
               SILVER_MEDALS_CURRENCY.Equals(currencyType) || GOLD_MEDALS_CURRENCY.Equals(currencyType) || BRONZE_TICKETS_CURRENCY.Equals(currencyType) ||
               SILVER_TICKETS_CURRENCY.Equals(currencyType) || GOLD_TICKETS_CURRENCY.Equals(currencyType);
    }

    public long GetAmount(string currencyType)
    {
        var currencyWallet = _wallet[currencyType];

        // Available = earned + bought − spent − frozen; for example, 100 + 50 − 30 − 20 gives 100.
        // A key outside the eight throws when _frozen's dictionary is read.
        return currencyWallet.Earned + currencyWallet.Bought - currencyWallet.Spent - _frozen.Currencies[currencyType];
    }

    public long GetAmount(string currencyType, Wallet externalWallet)
    {
        var currencyWallet = externalWallet.GetOrCreate(currencyType);

        // Deducts this manager's frozen reserve even though the totals come from the other wallet.
        return currencyWallet.Earned + currencyWallet.Bought - currencyWallet.Spent - _frozen.Currencies[currencyType];
    }

    public long GetAmountBought(string currencyType)
    {
        var currencyWallet = _wallet[currencyType];

        return currencyWallet.Bought;
    }

    public long GetAmountEarned(string currencyType)
    {
        var currencyWallet = _wallet[currencyType];

        return currencyWallet.Earned;
    }

    public long GetAmountSpent(string currencyType)
    {
        var currencyWallet = _wallet[currencyType];

        return currencyWallet.Spent;
    }

    public long GetBoughtAndEarned(string currencyType)
    {
        var currencyWallet = _wallet[currencyType];

        return currencyWallet.Earned + currencyWallet.Bought;
    }

    /// <summary>
    /// Passing false lets a batch, like PurchaseFlush, skip the change event for each currency.
    /// </summary>
    public void IncSpentAmount(string currencyType, long amount, bool updateWallet = true)
    {
        var currencyWallet = _wallet[currencyType];
        currencyWallet.Spent += amount;

        if (updateWallet)
        {
            WalletUpdated();
        }
    }

    public void IncEarnedAmount(Dictionary<string, long> reward)
    {
        if (reward == null)
        {
            return;
        }

        foreach (var kvp in reward)
        {
            // Keys that are not wallet currencies are skipped here, unlike in the Price overload
            // below.
            if (IsWalletCurrency(kvp.Key))
            {
                var value = kvp.Value;
                var currencyWallet = _wallet[kvp.Key];
                currencyWallet.Earned += value;
            }
        }

        WalletUpdated();
    }

    public void IncEarnedAmount(string currencyType, long amount)
    {
        var currencyWallet = _wallet[currencyType];
        currencyWallet.Earned += amount;

        WalletUpdated();
    }

    public void IncEarnedAmount(Price price)
    {
        if (price == null || price.Currencies == null)
        {
            return;
        }

        foreach (var currency in price.Currencies)
        {
            var currencyWallet = _wallet[currency.Key];
            currencyWallet.Earned += currency.Value;
        }

        WalletUpdated();
    }

    public void IncBoughtAmount(string currencyType, long amount)
    {
        var currencyWallet = _wallet[currencyType];
        currencyWallet.Bought += amount;

        WalletUpdated();
    }

    public void SetBoughtAmount(string currencyType, long amount)
    {
        var currencyWallet = _wallet[currencyType];
        currencyWallet.Bought = amount;

        WalletUpdated();
    }

    public void SetEarnedAmount(string currencyType, long amount)
    {
        var currencyWallet = _wallet[currencyType];
        currencyWallet.Earned = amount;

        WalletUpdated();
    }

    public bool CanSpend(Price price)
    {
        // A null price, null currencies or all amounts at or below 0 count as free.
        if (price.IsFree())
        {
            return true;
        }

        var canSpend = true;

        foreach (var currencyType in price.Currencies.Keys)
        {
            // Each currency is checked; for example, {premium: 5} with 3 available gives false.
            canSpend &= GetAmount(currencyType) >= price.Currencies[currencyType];
        }

        return canSpend;
    }

    public bool NamedPurchaseAdd(Price price, string name)
    {
        // Affordability is checked before the duplicate name, so a duplicate that is now
        // unaffordable returns false.
        var canSpend = CanSpend(price);

        if (!canSpend)
        {
            return false;
        }

        if (_namedPurchases.ContainsKey(name))
        {
            Debug.LogWarningFormat("Trying to add existing named purchase {0}", name);
            // A duplicate name reports success but reserves nothing more.
            return true;
        }

        _namedPurchases.Add(name, price);

        foreach (var currency in price.Currencies)
        {
            // Reserving lowers GetAmount at once, so the same coins cannot back two purchases.
            _frozen.Currencies[currency.Key] += currency.Value;
        }

        Debug.Log("-- pushing price: [" + price.ToText() + "] frozen now: [" + _frozen.ToText() + "]");

        WalletUpdated();

        return true;
    }

    public void NamedPurchaseRemove(string name)
    {
        if (!_namedPurchases.ContainsKey(name))
        {
            return;
        }

        if (_namedPurchases.Count > 0)
        {
            var price = _namedPurchases[name];
            foreach (var currency in price.Currencies)
            {
                // Releases the reservation, so GetAmount rises again by this price.
                _frozen.Currencies[currency.Key] -= currency.Value;
            }

            _namedPurchases.Remove(name);

            Debug.Log("-- pop price: [" + price.ToText() + "] frozen now: [" + _frozen.ToText() + "]");

            WalletUpdated();
        }
    }

    /// <summary>
    /// Releases every pending reservation and clears the names, then raises one change event.
    /// </summary>
    public void RemoveAllNamedPurchases()
    {
        foreach (var purchase in _namedPurchases)
        {
            var price = purchase.Value;

            foreach (var currency in price.Currencies)
            {
                _frozen.Currencies[currency.Key] -= currency.Value;
            }

            Debug.LogFormat("Removing {0} purchase", purchase.Key);
        }

        _namedPurchases.Clear();

        WalletUpdated();
    }

    /// <summary>
    /// When applying, the frozen amounts move into Spent, so the available amount stays the same:
    /// spent goes up by f while frozen falls by f. Without applying, the reserve is dropped and
    /// amounts rise back. Either way OnWalletChanged is not raised here.
    /// </summary>
    public void PurchaseFlush(bool applying = false)
    {
        if (applying)
        {
            Debug.Log("-- applying [" + _frozen.ToText() + "]");

            foreach (var currency in _frozen.Currencies)
            {
                IncSpentAmount(currency.Key, currency.Value, false);
            }
        }

        ResetFrozen();
        _namedPurchases.Clear();
    }

    private void WalletUpdated()
    {
        if (OnWalletChanged != null)
        {
            OnWalletChanged();
        }
    }


    public static Sprite LoadCurrencySprite(string currencyType)
    {
        // Loads "Currencies/<key>" from Resources and falls back to "Currencies/not_found",
        // logging an error.
        var icon = Resources.Load<Sprite>("Currencies/" + currencyType);
        if (icon == null)
        {
            Debug.LogError("Failed to load currency image by key : " + currencyType);
            icon = Resources.Load<Sprite>("Currencies/not_found");
        }

        return icon;
    }


    public void OnMessage(IGameMessage message)
    {

        // Messages of any other type are ignored.
        WalletMessage command = message as WalletMessage;
        if (command != null)
        {
            command.Apply(this);
        }
    }
}

namespace SOLVEDEX.Wallet
{
    public class WalletMessage : IGameMessage
    {
        private readonly Commands.WalletCommand _command;

        public WalletMessage(UpdateWallet command)
        {
            _command = command;
        }

        public void Apply(WalletManager instance)
        {
            _command.Execute(instance);
        }

        /// <summary>
        /// False when the message was built with a null command.
        /// </summary>
        public bool IsValid()
        {
            return _command != null;
        }
    }

}
