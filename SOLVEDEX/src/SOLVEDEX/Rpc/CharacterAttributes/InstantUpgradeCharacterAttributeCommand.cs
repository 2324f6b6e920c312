/*
 * Sends a request to instantly finish one character attribute upgrade and applies the reply. The
 * request is identified by character uid and attribute type. On success the returned wallet goes
 * to the wallet system, and the character manager is told to apply the instant upgrade. On
 * failure, Dto.Error goes through a private handler table, which can open a not-enough-money popup
 * priced through GetPrice. FakeCall fills the same Dto fields locally from the player's wallet and
 * the attribute's instant-upgrade price, so those handlers read the same fields with or without
 * the server.
 */
using System;
using System.Collections.Generic;
using Minovo.Core.Systems.RpcCommandManager;
using RPC.Character.Attributes;

namespace SOLVEDEX.Rpc.CharacterAttributes {
    public class InstantUpgradeCharacterAttributeCommand : RpcCommand<InstantUpgradeCharacterAttribute>, IRpcCommandFake, IRpcPurchaseCommand {
        /// <summary>
        /// Expects exactly two arguments, as GetExpectedArgumentsCount says. args[0] must be the
        /// character uid string and args[1] the attribute type enum; a value of another type at
        /// either index makes its cast throw.
        /// </summary>
        protected override void Parse(object[] args) {
            base.Parse(args);
            Dto.CharacterUid = (string)args[0];
            Dto.AttributeType = (RPC.Character.CharacterAttributeType)args[1];
        }

        protected override int GetExpectedArgumentsCount() => 2;

        protected override void Validate(object[] arg) {
        }

        protected override Exception GetException() =>
            new Exception("PurchaseCharacterCommand executed with exception");

        protected override void OnSuccess() {
            base.OnSuccess();
            // The wallet message is sent before the character message. Both read Dto fields filled
            // by the reply or by FakeCall.
            TriggerMessage(new Wallet.WalletMessage(new Wallet.Commands.UpdateWallet(Dto.WalletUpdate)));
            TriggerMessage(new CharacterSystem.CharacterManagerMessage(
                new CharacterSystem.Commands.InstantUpgradeCharAttr(Dto.CharacterUid, Dto.AttributeType)));
        }

        protected override void OnFailure() {
            base.OnFailure();
            // Dto.Error picks the executor. Only the not-enough-money code has one here, so any
            // other code does nothing beyond base.OnFailure.
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        protected override void OnException() {
        }

        /// <summary>
        /// Read by the NotEnoughMoney executor through IRpcPurchaseCommand. FakeCall sets Dto.Price
        /// only on its failure path.
        /// </summary>
        public PBConfig.Price GetPrice() => Dto.Price;


        // This exection is done if the commnad failed to execute and we need to obtein the result of  the execution locally.
        public void FakeCall(AppController app) {
            PlayerGameManager playerGameManager = app.PlayerGameManager; 
            CharactersManager charactersManager = app.CharactersManager;
            SOLVEDEX.Character character = charactersManager.GetCharacter(Dto.CharacterUid);
            CharacterAttributeProgressInfo attributeInfo = character.GetAttributeInfo(Dto.AttributeType);
            TimelineProcessManager timelineProcessManager = app.TimelineProcessManager;
            MinoVo.Core.TimeManager timeManager = app.TimeManager;
            string processUID = CharacterAttributeTypeExtensions.GetProcessType(Dto.AttributeType) + " " + character.Uid;

            PBConfig.Price price = attributeInfo.InstantUpgradePrice;
            // The boolean from Spend picks the branch. The wallet snapshot below is taken after
            // this call, so it holds whatever Spend changed.
            bool playerHasEnoughMoney = playerGameManager.Spend(price);
            if (playerHasEnoughMoney) {
                IPlayerGame playerGame = playerGameManager.GetPlayerGame();
                IWalletManager wallet = playerGame.Wallet;
                PBGame.Wallet walletDto = wallet.GetDto();
                double currentTimeStamp = timeManager.CurrentTimeStamp();
                
                Dto.WalletUpdate = walletDto;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
            } else {
                // The error code and the price are set together, so OnFailure's handler can name
                // the missing currency.
                Dto.Error = InstantUpgradeAttributeError.InstantUpgradeAttrCharacterNotEnoughMoney;
                Dto.Price = attributeInfo.InstantUpgradePrice;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
        
        /// <summary>
        /// Maps an error code to at most one executor. The list is scanned in order, the first
        /// executor whose CanExecute matches runs, and then the loop stops; with no match nothing
        /// happens.
        /// </summary>
        private static class FailureHandler {
            private static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor> {
                new NotEnoughMoney(),
            };

            public static void Handle(
                InstantUpgradeAttributeError code,
                Minovo.Core.Systems.Gamemessenger.IGameMessenger messenger,
                IRpcCommand command
                ) {
                for (int i = 0; i < Executors.Count; i++) {
                    if (!Executors[i].ShouldExecute(code)) continue;
                    Executors[i].Execute(messenger, command);
                    break;

                }
            }
            
            /// <summary>
            /// Public Execute and ShouldExecute forward to the protected Run and CanExecute that
            /// each concrete executor overrides.
            /// </summary>
            private abstract class EquatableExecutor : IEquatableExecutor<InstantUpgradeAttributeError> {
                public void Execute(Minovo.Core.Systems.Gamemessenger.IGameMessenger messenger, IRpcCommand command) =>
                    Run(messenger, command);

                public bool ShouldExecute(InstantUpgradeAttributeError code) => CanExecute(code);
                protected abstract void Run(Minovo.Core.Systems.Gamemessenger.IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(InstantUpgradeAttributeError code);
            }
            
            private class NotEnoughMoney : EquatableExecutor {
                protected override void Run(Minovo.Core.Systems.Gamemessenger.IGameMessenger messenger, IRpcCommand command) {
                    // A command that is not a purchase command shows nothing. Handle is given this
                    // command, which implements IRpcPurchaseCommand, so the popup path is taken.
                    if (command is IRpcPurchaseCommand rpcPurchaseCommand) {
                        PBConfig.Price price = rpcPurchaseCommand.GetPrice();
                        // The popup receives only the price's highest-priority currency type, not
                        // an amount.
                        messenger.TriggerMessage(new Popup.PopupMessage(
                            new Popup.Commands.ShowNotEnoughMoney(price.GetHighestPriorityCurrencyType())
                        ));
                    }
                }

                protected override bool CanExecute(InstantUpgradeAttributeError code) =>
                    code == InstantUpgradeAttributeError.InstantUpgradeAttrCharacterNotEnoughMoney;
            }
        }
    }
}
