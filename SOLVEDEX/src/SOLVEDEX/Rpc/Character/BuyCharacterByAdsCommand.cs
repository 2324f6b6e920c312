/*
 * Asks the server to count one watched ad toward unlocking a character, sending only the character
 * uid. On success it plays the rent sound and passes the returned character state to the character
 * manager. It adds the character to the player's game only when the server reports the unlock as
 * bought. FakeCall answers locally instead of the server: it raises the ad count while the count
 * is below the configured threshold, and it fails with an already-bought error once the threshold
 * has been reached.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.CharacterSystem;
using SOLVEDEX.CharacterSystem.Commands;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Timeline;
using SOLVEDEX.Timeline.Commands;
using SOLVEDEX.Wallet;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using RPC.Character;
using RPC.Character.Attributes;
using RPC.Equipment;
using UnityEngine;
using GetRewardCompleteCharacter = RPC.Character.GetRewardCompleteCharacter;
using GetRewardCompleteCharacterError = RPC.Character.GetRewardCompleteCharacterError;
using GetRewardRetireCharacter = RPC.Character.GetRewardRetireCharacter;
using GetRewardRetireCharacterError = RPC.Character.GetRewardRetireCharacterError;
using SelectSkin = RPC.Character.SelectSkin;

namespace SOLVEDEX.Rpc.Character
{
    public class BuyCharacterByAdsCommand : RpcCommand<RPC.Character.BuyCharacterByAds>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            // Parse reads the single argument that GetExpectedArgumentsCount declares.
            Dto.CharacterUid = (string) args[0];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 1;
        }

        protected override void OnSuccess()
        {
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Rent);
            TriggerMessage(new CharacterManagerMessage(new WatchedAdsForCharacter(Dto.CharacterResponse)));
            // Ads before the last one only update the watch count, and the character joins the
            // roster only on the ad that completes the unlock.
            if (Dto.Bought)
                TriggerMessage(new PlayerGameMessage(new SOLVEDEX.PlayerGame.Commands.AddCharacter(Dto.CharacterResponse.CharacterUid)));
        }

        public override float GetWaitingTimeBeforeModal()
        {
            return 0;
        }

        public void FakeCall(AppController app)
        {
            CharacterState characterState = app.PlayerGameManager.GetPlayerGame().GetCharacterState(Dto.CharacterUid);
            CharacterConfig characterConfig = app.Config.GetFromDictionary<CharacterConfig>(Dto.CharacterUid);
            // Example: with AdsWatchToUnlock 3 and AdsWatched 2, the count rises to 3, so IsRented
            // and Bought both become true; a later call sees 3 < 3 as false and takes the else
            // branch.
            if (characterState.AdsWatched < characterConfig.AdsWatchToUnlock)
            {
                characterState.AdsWatched++;
                // IsRented and Bought are both true only when this increment lands exactly on the
                // threshold.
                Dto.CharacterResponse = new PBGame.CharacterState()
                {
                    CharacterUid = Dto.CharacterUid,
                    AdsWatched = characterState.AdsWatched,
                    IsRented = characterState.AdsWatched == characterConfig.AdsWatchToUnlock
                };
                Dto.CharacterResponse.CharacterUid = characterConfig.Uid;
                Dto.Bought = characterState.AdsWatched == characterConfig.AdsWatchToUnlock;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = BuyCharacterByAdsError.BuyCharacterByAdsNoError;
            }
            else
            {
                // Any call made after the count has reached the threshold ends here.
                Dto.Error = BuyCharacterByAdsError.BuyCharacterByAdsAlreadyBought;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
