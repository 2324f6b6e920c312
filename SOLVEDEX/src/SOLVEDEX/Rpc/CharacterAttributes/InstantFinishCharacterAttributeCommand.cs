/*
 * Requests the instant completion of a running character attribute process and sends the character
 * uid and attribute type. On success it applies the returned wallet and stops the matching
 * timeline process. The process key has the form "{processType} {uid}". On failure a nested
 * handler runs the first executor that matches the error code. For a lack of money it shows a
 * popup for the currency of the price in Dto.Price. For a process the server does not have it
 * removes the process on the client and logs an error. FakeCall simulates the server by charging a
 * price interpolated from the process's current progress.
 */
using System;
using SOLVEDEX.CharacterSystem;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.Wallet;
using PBGame;
using SOLVEDEX.Wallet.Commands;
using PBConfig;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Timeline;
using SOLVEDEX.Timeline.Commands;
using RPC.Character.Attributes;
using UnityEngine;
using PopupManager = SOLVEDEX.PopupManager;
using System.Collections.Generic;
using System.Linq;

namespace SOLVEDEX.Rpc.CharacterAttributes
{
    public class InstantFinishCharacterAttributeCommand :
        RpcCommand<RPC.Character.Attributes.InstantFinishCharacterAttribute>,
        IRpcCommandFake,
        IRpcPurchaseCommand
    {
        protected override void Parse(object[] args)
        {
            base.Parse(args);
            Dto.CharacterUid = (string) args[0];
            // The second argument must already be a CharacterAttributeType value, because the cast
            // does not convert other types.
            Dto.AttributeType = (RPC.Character.CharacterAttributeType) args[1];
        }

        protected override int GetExpectedArgumentsCount()
        {
            return 2;
        }


        /// <summary>
        /// This override is empty and does not call base, so no argument checks run for this
        /// command.
        /// </summary>
        protected override void Validate(object[] arg)
        {
        }

        protected override Exception GetException()
        {
            return new Exception("PurchaseCharacterCommand executed with exception");
        }

        protected override void OnSuccess()
        {
            base.OnSuccess();
            // FakeCall and ProcessNotInProgress build this same key format, and all three must
            // stay identical so that each one refers to the same timeline process.
            string progessKey = $"{Dto.AttributeType.GetProcessType()} {Dto.CharacterUid}";

            // The wallet update and the process stop are sent as two separate messages, and the
            // wallet comes first.
            TriggerMessage(new Wallet.WalletMessage(new UpdateWallet(Dto.WalletUpdate)));
            TriggerMessage(new TimelineMessage(new StopProcess(progessKey)));
        }

        protected override void OnFailure()
        {
            base.OnFailure();
            // An error code that no executor matches, such as no error, is ignored without any
            // message.
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        protected override void OnException()
        {
        }

        private static class FailureHandler
        {
            /// <summary>
            /// The list is static and shared by every instance. Handle stops at the first executor
            /// whose CanExecute accepts the code, so order decides which executor wins.
            /// </summary>
            private static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor>
            {
                new NotEnoughMoney(),
                new ProcessNotInProgress()
            };

            public static void Handle(InstantFinishCharacterAttributeError code, IGameMessenger messenger,
                IRpcCommand command)
            {
                int count = Executors.Count;

                for (int i = 0; i < count; i++)
                    if (Executors[i].ShouldExecute(code))
                    {
                        Executors[i].Execute(messenger, command);
                        return;
                    }
            }

            /// <summary>
            /// The public Execute and ShouldExecute methods only forward to the abstract Run and
            /// CanExecute, which each subclass implements.
            /// </summary>
            private abstract class EquatableExecutor : IEquatableExecutor<InstantFinishCharacterAttributeError>
            {
                protected abstract void Run(IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(InstantFinishCharacterAttributeError code);

                public void Execute(IGameMessenger messenger, IRpcCommand command)
                {
                    Run(messenger, command);
                }

                public bool ShouldExecute(InstantFinishCharacterAttributeError code)
                {
                    return CanExecute(code);
                }
            }

            private class NotEnoughMoney : EquatableExecutor
            {
                protected override void Run(IGameMessenger messenger, IRpcCommand command)
                {
                    // Any command that does not implement IRpcPurchaseCommand gets no popup.
                    var purchaseCommand = command as IRpcPurchaseCommand;
                    if (purchaseCommand != null)
                    {
                        // For this command GetPrice returns Dto.Price, which FakeCall fills with
                        // the interpolated price when the spend fails.
                        Price price = purchaseCommand.GetPrice();
                        messenger.TriggerMessage(
                            new PopupMessage(new ShowNotEnoughMoney(price.GetHighestPriorityCurrencyType()))
                        );
                    }
                }

                protected override bool CanExecute(InstantFinishCharacterAttributeError code)
                {
                    return code == InstantFinishCharacterAttributeError.InstantFinishAttrNotEnoughMoney;
                }
            }

            private class ProcessNotInProgress : EquatableExecutor
            {
                protected override void Run(IGameMessenger messenger, IRpcCommand command)
                {
                    // Any other command type is ignored here, because the key can only be rebuilt
                    // from this command's request fields.
                    var cmdInstance = (command as InstantFinishCharacterAttributeCommand);
                    if (cmdInstance != null)
                    {
                        var response = cmdInstance.Dto;
                        string progessKey = $"{response.AttributeType.GetProcessType()} {response.CharacterUid}";
                        messenger.TriggerMessage(new TimelineMessage(new StopProcess(progessKey)));
                        // The local process is removed before the error is logged, so the client
                        // stops tracking a process the server no longer has.
                        UnityEngine.Debug.LogErrorFormat("Process {0} is not in progress on server, so removed from the client", progessKey);
                    }
                }

                protected override bool CanExecute(InstantFinishCharacterAttributeError code)
                {
                    return code == InstantFinishCharacterAttributeError.InstantFinishAttrNotInProgress;
                }
            }
        }
        
        public Price GetPrice()
        {
            return Dto.Price;
        }

        public void FakeCall(AppController app)
        {
            var pgm = app.PlayerGameManager;
            var charactersManager = app.CharactersManager;
            var character = charactersManager.GetCharacter(Dto.CharacterUid);
            // The attribute info supplies the price curve that is used below.
            var characterAttributeProgressInfo = character.GetAttributeInfo(Dto.AttributeType);
            var timelineProcessManager = app.TimelineProcessManager;
            var timeManager = app.TimeManager;
            double nowValue = timeManager.CurrentTimeStamp();
            string progessKey = $"{Dto.AttributeType.GetProcessType()} {character.Uid}";
            var process = timelineProcessManager.GetProcess(progessKey);
            // The progress is sampled at the current timestamp, so the price depends on how far
            // the process has run when the call is made.
            var progressValue = process.GetProgressValue(nowValue);
            var interpolatedPrice = characterAttributeProgressInfo.GetInterporatedInstantFinishPrice(progressValue);

            // Spend reports whether the player could pay. When it returns false, the failure
            // branch stores the price so the NotEnoughMoney executor can pick the popup currency.
            if (pgm.Spend(interpolatedPrice))
            {
                var playerGame = pgm.GetPlayerGame();
                IWalletManager walletManager = playerGame.Wallet;
                PBGame.Wallet wallet = walletManager.GetDto();

                var nowValue2 = timeManager.CurrentTimeStamp();
                // The wallet is returned after the spend, and OnSuccess applies it through
                // UpdateWallet.
                Dto.WalletUpdate = wallet;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
            }
            else
            {
                Dto.Error = InstantFinishCharacterAttributeError.InstantFinishAttrNotEnoughMoney;
                Dto.Price = interpolatedPrice;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }
    }
}
