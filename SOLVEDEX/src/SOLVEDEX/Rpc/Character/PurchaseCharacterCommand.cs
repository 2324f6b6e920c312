/*
 * Buys a character by uid. Parse takes the uid from the single argument. On success the reply's
 * wallet snapshot and character uid are broadcast as UpdateWallet and AddCharacter messages. On
 * failure the error code goes through FailureHandler, which runs the first matching executor. Its
 * only executor, NotEnoughMoney, shows a not-enough-money popup for the currency picked from the
 * command's price. FakeCall computes the reply locally by spending the configured price through
 * the player game manager.
 */
using System;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Wallet;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using PBGame;
using RPC.Character;
using RPC.Equipment;

namespace SOLVEDEX.Rpc.Character
{
    public class PurchaseCharacterCommand : RpcCommand<RPC.Character.PurchaseCharacter>, IRpcCommandFake, IRpcPurchaseCommand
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

        protected override Exception GetException()
        {
            // Supplies a fixed exception message for this command.
            return new Exception("PurchaseCharacterCommand executed with exception");
        }

        protected override void OnSuccess()
        {
            TriggerMessage(new WalletMessage(new UpdateWallet(Dto.WalletUpdate)));
            TriggerMessage(new PlayerGameMessage(new AddCharacter(Dto.CharacterResponse.CharacterUid)));
        }

        protected override void OnFailure()
        {
            base.OnFailure();
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        /// <summary>
        /// Empty override, so the exception path sends no messages from this class.
        /// </summary>
        protected override void OnException()
        {
        }

        private static class FailureHandler
        {
            /// <summary>
            /// Checked in list order; the first executor whose ShouldExecute returns true handles
            /// the code and no later one runs.
            /// </summary>
            private static readonly System.Collections.Generic.List<EquatableExecutor> Executors = new System.Collections.Generic.List<EquatableExecutor>()
            {
                new NotEnoughMoney()
            };

            /// <summary>
            /// A code that no executor matches, including the no-error code, falls through and
            /// nothing is done.
            /// </summary>
            public static void Handle(PurchaseCharacterError code, IGameMessenger messenger, IRpcCommand command)
            {
                int count = Executors.Count;
                for (int i = 0; i < count; i++)
                {
                    if (Executors[i].ShouldExecute(code))
                    {
                        Executors[i].Execute(messenger, command);
                        return;
                    }
                }
            }

            /// <summary>
            /// Routes the public Execute and ShouldExecute calls to the abstract Run and CanExecute
            /// that each subclass supplies.
            /// </summary>
            private abstract class EquatableExecutor : IEquatableExecutor<PurchaseCharacterError>
            {
                protected abstract void Run(IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(PurchaseCharacterError code);

                public void Execute(IGameMessenger messenger, IRpcCommand command)
                {
                    Run(messenger, command);
                }

                public bool ShouldExecute(PurchaseCharacterError code)
                {
                    return CanExecute(code);
                }
            }

            private class NotEnoughMoney : EquatableExecutor
            {
                protected override void Run(IGameMessenger messenger, IRpcCommand command)
                {
                    // The command is read through IRpcPurchaseCommand to get its price; for any
                    // other command type no popup is shown.
                    IRpcPurchaseCommand purchaseCommand = command as IRpcPurchaseCommand;
                    if (purchaseCommand != null)
                    {
                        Price price = purchaseCommand.GetPrice();
                        messenger.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(price.GetHighestPriorityCurrencyType())));
                    }
                }

                protected override bool CanExecute(PurchaseCharacterError code)
                {
                    return code== PurchaseCharacterError.PurchaseCharacterNotEnoughMoney;
                }
            }
        }

        /// <summary>
        /// Returns the Dto's Price, which FakeCall fills only on the not-enough-money path.
        /// </summary>
        public Price GetPrice()
        {
            return Dto.Price;
        }

        public void FakeCall(AppController app)
        {
            CharacterConfig characterConfig = app.Config.GetFromDictionary<CharacterConfig>(Dto.CharacterUid);

            PlayerGameManager pgm = app.PlayerGameManager;
            Price price = characterConfig.Price;
            // When Spend returns false, the wallet snapshot and character response stay unset and
            // the price is recorded so the popup can choose a currency.
            if (pgm.Spend(price))
            {
                IPlayerGame playerGame = pgm.GetPlayerGame();
                IWalletManager walletManager = playerGame.Wallet;
                PBGame.Wallet wallet = walletManager.GetDto();
                Dto.WalletUpdate = wallet;
                // Only the uid is filled; the other CharacterState fields keep their defaults.
                Dto.CharacterResponse = new PBGame.CharacterState() {CharacterUid = Dto.CharacterUid};
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
                Dto.Error = PurchaseCharacterError.PurchaseCharacterNoError;
            }
            else
            {
                Dto.Error = PurchaseCharacterError.PurchaseCharacterNotEnoughMoney;
                Dto.Price = price;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
