/*
 * Claims the social reward that matches the player's current gang friend count. FakeCall asks the
 * social rewards manager for the reward in progress and receives it once the required friend count
 * is reached. It returns the wallet, plus the character uid for a character reward. OnSuccess
 * updates the wallet and adds the character only when a uid came back.
 */
using System;
using Minovo.Core.Systems.RpcCommandManager;
using RPC.Social;
using SOLVEDEX;
using RPC.Command;
using PBGame;
using SOLVEDEX.PlayerGame.Commands;

namespace SOLVEDEX.Rpc.Social
{
    public class ClaimSocialRewardCommand : RpcCommand<ClaimSocialReward>, IRpcCommandFake
    {
        protected override void OnSuccess()
        {
            TriggerMessage(new Wallet.WalletMessage(new Wallet.Commands.UpdateWallet(Dto.UpdatedWallet)));
            if (!string.IsNullOrEmpty(Dto.CharacterReward))
            {
                TriggerMessage(new PlayerGame.PlayerGameMessage(new AddCharacter(Dto.CharacterReward)));
            }
        }

        public void FakeCall(AppController app)
        {
            IPlayerGame playerGame = app.PlayerGameManager.GetPlayerGame();
            IWalletManager wallet = playerGame.Wallet;
            PBGame.Wallet walletDto = wallet.GetDto();
            SocialRewardsManager manager = app.SocialRewardsManager;
            SocialReward reward = manager.GetCurrentRewardInProgress(playerGame.GetGangFriendsCount());
            // Example: a reward that needs 5 friends is received with 5 or more friends. With 4
            // friends, the answer is failure with no wallet and no character.
            if (reward.RequiredFriends <= playerGame.GetGangFriendsCount())
            {
                reward.RecieveReward(app);
                Dto.UpdatedWallet = walletDto;
                if (reward.Type == "character")
                {
                    SocialCharacterReward characterReward = reward as SocialCharacterReward;
                    Dto.CharacterReward = characterReward.CharacterUid;
                }
                Dto.ResponseStatus.Status = ResultType.Success;
            }
            else
            {
                Dto.ResponseStatus.Status = ResultType.Failure;
            }
        }
    }
}
