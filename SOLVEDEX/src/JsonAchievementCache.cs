/*
 * Supplies two pieces the manager plugs in. One is a state cache whose hooks do nothing, used as
 * the handler's type argument in AchievementsManager.Create. The other is the currency reward
 * action, which TryGetReward deserializes from JSON and then evaluates to credit the wallet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using MinoVo;
using BWMiniJSON;
using PBConfig;
using PBGame;
using UnityEngine;


/// <summary>
/// Note: manager also has defaults
/// </summary>
public class JsonAchievementCache : IAchievementStateCache
{
    #region Implementation of IAchievementStateCache

    /// <summary>
    /// Both hooks leave the passed state untouched.
    /// </summary>
    public void DeserializeState(AchievementsState state)
    {
    }

    public void SerializeState(AchievementsState state)
    {
    }

    #endregion
}

public class CurrencyRewardAction : IRewardAction
{
    #region Implementation of IRewardAction

    private Price _price;

    /// <summary>
    /// Needs Deserialize first, since it reads _price, and expects the current screen to carry an
    /// AchievementsScreenController. For each currency it sets the wallet animation origin, adds
    /// the amount to the wallet and notifies the current tab; the completion sound plays once after
    /// the loop, even with no currencies.
    /// </summary>
    public void Evaluate(AppController appController, AchievementsConfig config)
    {
        var wallet = appController.PlayerGameManager.GetPlayerGame().Wallet;
        var controller = appController.ScreensManager.GetCurrentScreen().GetComponent<AchievementsScreenController>();

        foreach (var pair in _price.Currencies ?? new Dictionary<string, long>())
        {
            SOLVEDEX.UIWalletController.SetCurrencyAnimationStartFrom(controller.SelectionAnchor());
            wallet.IncEarnedAmount(pair.Key, pair.Value);
            controller.CurrentTab.NotifyRewardQuantity(pair.Key, pair.Value);
        }

        Assets.GameAssets.Scripts.Context.Audio.AchievementsContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.AchievementsContext.SoundType.Complete);
    }

    public void Deserialize(IDictionary<string, object> data)
    {
        // Expects {"Price":{"K":{"gold":50}}}: the first value under Price holds
        // currency-to-amount pairs. Amounts are parsed as unsigned, so a negative one throws
        // OverflowException.
        if (data.Keys.First() != "Price")
            throw new Exception("wrong data");

        _price = new Price
        {
            Currencies = ((data.Values.First() as IDictionary<string, object>)
                                                             .Values.First() as
                          IDictionary<string, object>)
                .ToDictionary(a => a.Key,
                              a => (long) Convert.ToUInt64(a.Value))
        };
    }

    #endregion
}
