/*
 * Claims a character's completion reward. Parse takes the character uid. FakeCall echoes that uid
 * as the response uid and looks up the character. When the character reports IsRetired, FakeCall
 * adds each currency from its grade's CompleteReward to the wallet's earned amounts and returns
 * the wallet snapshot. OnSuccess then updates the wallet and marks the character's completion as
 * rewarded.
 */
using System.Collections.Generic;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using RPC.Character;

namespace SOLVEDEX.Rpc.Character
{
    public class RewardCompleteCharacterCommand : RpcCommand<RPC.Character.GetRewardCompleteCharacter>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.RequestCharacterUid = (string) args[0];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 1;
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new SOLVEDEX.Wallet.WalletMessage(new UpdateWallet(Dto.WalletUpdate)));
            TriggerMessage(new PlayerGameMessage(new SetCharacterCompletionRewarded(Dto.ResponseCharacterUid)));
        }

        public void FakeCall(AppController app)
        {
            // Copied before the check so the response uid is set on the failure path too.
            Dto.ResponseCharacterUid = Dto.RequestCharacterUid;
            var character = app.CharactersManager.GetCharacter(Dto.RequestCharacterUid);
            if (app.CharactersManager.GetCharacter(Dto.RequestCharacterUid).IsRetired)
            {
                IWalletManager wallet = app.PlayerGameManager.GetPlayerGame().Wallet;
                // The grade config is keyed by the grade's lower-cased text; a grade printing as
                // Gold would look up gold.
                var characterGradeConfig = app.Config.GetFromDictionary<CharacterGradeConfig>(character.Grade.ToString().ToLower());
                Dictionary<string, long> rewardCurrencies = characterGradeConfig.CompleteReward.Currencies;
                // A null currency map grants nothing yet still reports success; each entry adds
                // its long amount, so coins mapped to 100 raises earned coins by 100.
                if (rewardCurrencies != null)
                    foreach (var currencyUid in rewardCurrencies.Keys)
                        wallet.IncEarnedAmount(currencyUid, rewardCurrencies[currencyUid]);
                Dto.WalletUpdate = wallet.GetDto();

                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = GetRewardCompleteCharacterError.GetRewardCompleteCharacterNoError;
            }
            else
            {
                Dto.Error = GetRewardCompleteCharacterError.GetRewardCompleteCharacterUndefinedError;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
