/*
 * Error codes for gacha commands. Zero is success in each, and WatchGachaVideoError defines only
 * that value.
 */
using ProtoBuf;
using RPC.Command;
using PBConfig;
using PBGame;

namespace RPC.Gacha
{
    #region Errors

    /// <summary>
    /// Members follow zero in order, so AdsUnavaiable is 1 and TimeoutNotFinished is 2.
    /// </summary>
    public enum ClaimFreeRollsError
    {
        ClaimFreeRollsNoError = 0,
        ClaimFreeRollsAdsUnavaiable,
        ClaimFreeRollsTimeoutNotFinished,
    }

    public enum RollGachaError
    {
        RollGachaNoError = 0,
        RollGachaNotEnoughMoney,
        RollGachaAdsFreerollUnavaiable,
    }

    public enum StartGachaEventError
    {
        StartGachaEventNoError = 0,
        StartGachaEventAlreadyStarted,
    }

    public enum WatchGachaVideoError
    {
        WatchGachaNoError = 0,
    }
    #endregion
}
