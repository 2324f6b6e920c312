/*
 * Buys a skin for a character family and applies it to one character. Parse takes the character
 * uid, skin uid and family in that order. FakeCall spends the skin's configured price and, on
 * success, echoes the skin and family as the bought values along with a wallet snapshot. OnSuccess
 * then updates the wallet, adds the skin to the family, and sets it as the character's override
 * skin.
 */
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Wallet;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using RPC.Character;

namespace SOLVEDEX.Rpc.Character
{
    public class PurchaseSkinCommand : RpcCommand<RPC.Character.PurchaseSkin>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.CharacterUid = (string) args[0];
            Dto.SkinUid = (string) args[1];
            // All three arguments must be strings in this order, matching an expected count of 3.
            Dto.CharacterFamily = (string) args[2];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 3;
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new WalletMessage(new UpdateWallet(Dto.WalletUpdate)));
            // The family receives the skin before it is set as the character's override.
            TriggerMessage(new PlayerGameMessage(new AddSkinForFamily(Dto.BoughtCharacterFamily, Dto.BoughtSkinUid)));
            TriggerMessage(new PlayerGameMessage(new SetOverrideSkinForCharacter(Dto.CharacterUid, Dto.BoughtSkinUid)));
        }

        public void FakeCall(AppController app)
        {
            CharacterSkinConfig config = app.Config.GetFromDictionary<CharacterSkinConfig>(Dto.SkinUid);

            PlayerGameManager pgm = app.PlayerGameManager;
            Price price = config.Price;
            if (pgm.Spend(price))
            {
                IPlayerGame playerGame = pgm.GetPlayerGame();
                IWalletManager walletManager = playerGame.Wallet;
                PBGame.Wallet wallet = walletManager.GetDto();
                Dto.WalletUpdate = wallet;
                Dto.BoughtSkinUid = Dto.SkinUid;
                Dto.BoughtCharacterFamily = Dto.CharacterFamily;
                Dto.Error = PurchaseSkinError.PurchaseSkinNoError;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
            }
            else
            {
                // On failure no wallet or bought fields are written, only the status and the
                // not-enough-money error.
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
                Dto.Error = PurchaseSkinError.PurchaseSkinNotEnoughMoney;
            }

        }
    }
}
