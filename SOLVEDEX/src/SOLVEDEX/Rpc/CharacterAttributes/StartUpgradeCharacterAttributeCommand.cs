/*
 * Starts a timed upgrade of one character attribute. The request carries the character uid and the
 * attribute type; the reply carries the updated wallet and the upgrade's start and end times. On
 * success it refreshes the wallet and starts a timeline process keyed by process type and
 * character uid, which the refresh command later stops. On failure the error code goes through a
 * handler table whose only executor shows a not-enough-money popup, priced through GetPrice.
 * FakeCall spends the upgrade price locally, starts the process itself and fills the same Dto
 * fields.
 */
using System;
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Timeline;
using RPC.Character.Attributes;

namespace SOLVEDEX.Rpc.CharacterAttributes {
    public class StartUpgradeCharacterAttributeCommand : RpcCommand<StartUpgradeCharacterAttribute>, IRpcCommandFake, IRpcPurchaseCommand {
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
            // The process type and the key come from the same mapping. The key is the process
            // type's text, a space, then the character uid, matching the refresh command's key.
            TimelineProcessType processType = CharacterAttributeTypeExtensions.GetProcessType(Dto.AttributeType);
            string processUID = CharacterAttributeTypeExtensions.GetProcessType(Dto.AttributeType) + " " + Dto.CharacterUid;
            
            // The wallet update is sent before the start-process message.
            TriggerMessage(new Wallet.WalletMessage(new Wallet.Commands.UpdateWallet(Dto.WalletUpdate)));
            // StartTime and EndTime are taken from the Dto, so the client timer follows the times
            // in the reply rather than the local clock.
            TriggerMessage(new TimelineMessage(new Timeline.Commands.StartTimelineProcess(processUID, processType, Dto.CharacterUid,
                Dto.StartTime, Dto.EndTime)));
        }

        protected override void OnFailure() {
            base.OnFailure();
            // Only the not-enough-money code has an executor; any other code does nothing beyond
            // base.OnFailure.
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        protected override void OnException() {
        }

        /// <summary>
        /// Read by the NotEnoughMoney executor. FakeCall sets Dto.Price only when the player cannot
        /// pay.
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

            // The boolean from Spend picks the branch. The wallet snapshot below is taken after
            // this call.
            bool playerHasEnoughMoney = playerGameManager.Spend(attributeInfo.UpgradePrice);
            if (playerHasEnoughMoney) {
                // Starting process
                string processUID = CharacterAttributeTypeExtensions.GetProcessType(Dto.AttributeType) + " " + character.Uid;
                IPlayerGame playerGame = playerGameManager.GetPlayerGame();
                IWalletManager wallet = playerGame.Wallet;
                PBGame.Wallet walletDto = wallet.GetDto();
                TimelineProcessType processType = CharacterAttributeTypeExtensions.GetProcessType(Dto.AttributeType);
                // Starts the local process with the attribute's upgrade duration under the same
                // key format OnSuccess uses.
                timelineProcessManager.StartProcess(processUID, processType, Dto.CharacterUid, attributeInfo.UpgradeTime);

                double currentTimeStamp = timeManager.CurrentTimeStamp();
                
                Dto.WalletUpdate = walletDto;
                Dto.StartTime = currentTimeStamp;
                // EndTime is the start plus the duration in the time manager's units. For example,
                // a start of 1000 with UpgradeTime 60 gives 1060.
                Dto.EndTime = currentTimeStamp + attributeInfo.UpgradeTime;
                
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
            } else {
                // The failure carries the regular upgrade price, not the instant price, so the
                // popup names that price's currency.
                Dto.Error = StartUpgradeAttributeError.UpgradeAttrCharacterNotEnoughMoney;
                Dto.Price = attributeInfo.UpgradePrice;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
        
        /// <summary>
        /// The first executor whose CanExecute matches the code runs, then the loop stops; an
        /// unmatched code does nothing.
        /// </summary>
        private static class FailureHandler {
            private static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor> {
                new NotEnoughMoney(),
            };

            public static void Handle(
                StartUpgradeAttributeError code,
                IGameMessenger messenger,
                IRpcCommand command
            ) {
                for (int i = 0; i < Executors.Count; i++) {
                    if (!Executors[i].ShouldExecute(code)) continue;
                    Executors[i].Execute(messenger, command);
                    break;

                }
            }
            
            /// <summary>
            /// Public Execute and ShouldExecute forward to the protected Run and CanExecute
            /// overrides.
            /// </summary>
            private abstract class EquatableExecutor : IEquatableExecutor<StartUpgradeAttributeError> {
                public void Execute(IGameMessenger messenger, IRpcCommand command) =>
                    Run(messenger, command);

                public bool ShouldExecute(StartUpgradeAttributeError code) => CanExecute(code);
                protected abstract void Run(IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(StartUpgradeAttributeError code);
            }
            
            private class NotEnoughMoney : EquatableExecutor {
                protected override void Run(IGameMessenger messenger, IRpcCommand command) {
                    // Handle receives this command, which implements IRpcPurchaseCommand, so the
                    // price is read from Dto.Price.
                    if (command is IRpcPurchaseCommand rpcPurchaseCommand) {
                        PBConfig.Price price = rpcPurchaseCommand.GetPrice();
                        messenger.TriggerMessage(new Popup.PopupMessage(
                            new Popup.Commands.ShowNotEnoughMoney(price.GetHighestPriorityCurrencyType())
                        ));
                    }
                }

                protected override bool CanExecute(StartUpgradeAttributeError code) =>
                    code == StartUpgradeAttributeError.UpgradeAttrCharacterNotEnoughMoney;
            }
        }
    }
}
