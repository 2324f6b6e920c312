using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using PBConfig;
using PBGame;

/// <summary>
/// The player's currencies (implemented by WalletManager); listens for WalletMessages.
/// </summary>
public interface IWalletManager : IGameMessageListener
{
    Wallet GetDto();
    bool IsWalletCurrency(string currencyType);
    long GetAmount(string currencyType);
    long GetAmountBought(string currencyType);
    long GetAmountEarned(string currencyType);
    long GetAmountSpent(string currencyType);
    bool CanSpend(Price price);
    void IncSpentAmount(string currencyType, long amount, bool updateWallet = true);
    void IncEarnedAmount(string currencyType, long amount);
    void IncEarnedAmount(Dictionary<string, long> reward);
    void IncBoughtAmount(string currencyType, long amount);
    void SetBoughtAmount(string currencyType, long amount);
    void SetEarnedAmount(string currencyType, long amount);
    void RemoveAllNamedPurchases();
}
