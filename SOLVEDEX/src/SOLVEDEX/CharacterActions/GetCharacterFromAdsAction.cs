/*
 * Offers unlocking a character by watching ads. The constructor prepares one ad placement tagged
 * with the character's watched count and preloads it. Execute shows the ad and, after a completed
 * view, sends the ads purchase RPC for the character. If that RPC succeeds and the character has
 * now watched every required ad, the reward is logged to analytics, a select sound plays and the
 * character becomes the profile skin. After every completed view the placement is re-tagged and
 * preloaded for the next one, and Name switches between the watch and wait texts according to
 * CanWatch.
 */
using SOLVEDEX.Rpc.Character;
using MinoVo;
using RSG;
using MinoVo.Core;
using Minovo.Core.Systems.RpcCommandManager;
using Assets.GameAssets.Scripts.Context.Audio;
using MinoVo.Core.Ads;
using System.Collections.Generic;

namespace SOLVEDEX.CharacterActions
{
    public class GetCharacterFromAdsAction : CharacterActionBase
    {
        private readonly IAdsPlacement _placement;
        public GetCharacterFromAdsAction(AppController appController, Character character)
        {
            IsInvitingAction = true;
            AppController = appController;
            Character = character;
            Name = appController.LocalizationManager.getLocalizedText(CanWatch() ? "GET_ADS_DESC" : "GET_ADS_WAIT");
            Description = string.Empty;
            _placement = AppController.AdsManager.CreatePlacement("character", string.Empty);
            _placement.SetAnalyticsInfo("character", (int) AdsType.FullScreen, Character.AdsAlreadyWatched);
            _placement.Preload();

        }

        public override IPromise Execute()
        {
            // Nothing is shown while the character is fully unlocked or still on cooldown; the
            // promise resolves with no effect.
            if (!CanWatch()) return Promise.Resolved();
            return _placement.ShowAsync().Then(a =>
            {
                // A skipped or failed ad resolves without contacting the server and leaves the
                // placement as it was.
                if (!a.Success) return Promise.Resolved();
                return RpcCommands.Send<BuyCharacterByAdsCommand>(Character.Uid).Then(rpc =>
                {
                    if (rpc.IsSuccess() && Character.HasWatchedAllAds())
                    {
                        var info = _placement.GetAnalyticsInfo();
                        var dataDict = new Dictionary<string, object>
                        {
                            {"video_rank", info.VideoRank},
                            {"placement", info.Placement},
                            {"reward_type", Character.Uid},
                            {"reward_amount", info.RewardAmount},
                            {"video_step", "get_reward"},
                        };
                        MinoVo.Core.Analytics.LogEvent("video_ads", dataDict);

                        CharacterContext.SendPlayMessage(CharacterContext.SoundType.Select);
                        var accountManager = AppController.AccountManager;
                        // The profile is rewritten only when the skin actually changes, which
                        // avoids a redundant profile update.
                        if (accountManager.JKOProfile.skin != Character.Uid)
                        {
                            accountManager.JKOProfile.skin = Character.Uid;
                            accountManager.ProfileManager.UpdateLocalUserProfileIfNeeded();
                        }
                    }
                    _placement.SetAnalyticsInfo("character", (int)AdsType.FullScreen, Character.AdsAlreadyWatched);
                    _placement.Preload();

                    Name = AppController.LocalizationManager.getLocalizedText(CanWatch() ? "GET_ADS_DESC" : "GET_ADS_WAIT");
                    return Promise.Resolved();
                });
            });
        }

        public override void Refresh()
        {
            Name = AppController.LocalizationManager.getLocalizedText(CanWatch() ? "GET_ADS_DESC" : "GET_ADS_WAIT");
        }

        private bool CanWatch()
        {
            // The comparison is strict: with NextTimeAdAvailable 100, a timestamp of 100 cannot
            // watch and 101 can.
            return !Character.HasWatchedAllAds() && AppController.TimeManager.CurrentTimeStamp() > Character.NextTimeAdAvailable;
        }
    }
}
