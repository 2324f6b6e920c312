/*
 * Rents a character. Parse takes the character uid. FakeCall spends the configured rent price and
 * fills the wallet snapshot and character response, or records the rent price on failure.
 * OnSuccess plays the rent sound, updates the wallet, sends a RentCharacter command to the player
 * game manager, and opens the arena selection screen. OnFailure shows a not-enough-money popup
 * built from the rent price.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Wallet;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using RPC.Character;
using Popup = SOLVEDEX.Popup;

namespace SOLVEDEX.Rpc.Character
{
    public class RentCharacterCommand : RpcCommand<RPC.Character.RentCharacter>, IRpcCommandFake
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.CharacterUid = (string) args[0];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 1;
        }

        protected override void OnSuccess()
        {
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Rent);
            TriggerMessage(new WalletMessage(new UpdateWallet(Dto.WalletUpdate)));
            TriggerMessage(new PlayerGameManagerMessage(new SOLVEDEX.PlayerGame.Commands.RentCharacter(Dto.CharacterResponse.CharacterUid)));

            // The screen change is sent after the wallet and rent messages.
            TriggerMessage(new ScreensManagerMessage(new ShowScreen(new ArenaSelectionScreenParams())));
        }
        
        protected override void OnFailure()
        {
            // Sent through AppController rather than the command's own TriggerMessage; RentPrice
            // is filled by FakeCall only when spending fails.
            AppController.TriggerMessage(new Popup.PopupMessage(new ShowNotEnoughMoney(Dto.RentPrice)));
        }

        public void FakeCall(AppController app)
        {
            CharacterConfig characterConfig = app.Config.GetFromDictionary<CharacterConfig>(Dto.CharacterUid);

            PlayerGameManager pgm = app.PlayerGameManager;
            // Set before spending so a response character exists on both paths.
            Dto.CharacterResponse = new PBGame.CharacterState() { CharacterUid = Dto.CharacterUid };
            if (pgm.Spend(characterConfig.RentPrice))
            {
                IPlayerGame playerGame = pgm.GetPlayerGame();
                IWalletManager walletManager = playerGame.Wallet;
                PBGame.Wallet wallet = walletManager.GetDto();
                Dto.WalletUpdate = wallet;
                Dto.CharacterResponse.IsRented = true;
                Dto.CharacterResponse = new PBGame.CharacterState() {CharacterUid = Dto.CharacterUid};
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = RentCharacterError.RentCharacterNoError;
            }
            else
            {
                Dto.Error = RentCharacterError.RentCharacterNotEnoughMoney;
                // Stored so OnFailure can show this price in the popup.
                Dto.RentPrice = characterConfig.RentPrice;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
