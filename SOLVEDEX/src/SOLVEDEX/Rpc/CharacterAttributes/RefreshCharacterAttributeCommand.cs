/*
 * Asks whether a running character attribute upgrade has finished; if the answer is yes, it stops
 * the matching timeline process. The process key is the attribute's process type and the character
 * uid joined by a space. That is the same key the start-upgrade command uses when it creates the
 * process. Failure codes go through a handler whose executor list is empty, so failures do nothing
 * beyond the base behaviour. FakeCall decides completion locally by comparing the current time
 * stamp with the process end time.
 */
using System;
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Timeline;
using RPC.Character.Attributes;

namespace SOLVEDEX.Rpc.CharacterAttributes {
    public class RefreshCharacterAttributeCommand : RpcCommand<RefreshCharacterAttribute>, IRpcCommandFake {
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
            // Only an upgraded attribute stops the process. Otherwise nothing is sent and the
            // timeline keeps running.
            if (Dto.HasAttributeUpgraded) {
                // The key is built the same way as in FakeCall and in the start command, so it
                // matches the process those created.
                string processUID = CharacterAttributeTypeExtensions.GetProcessType(Dto.AttributeType) + " " + Dto.CharacterUid;
                TriggerMessage(new TimelineMessage(new Timeline.Commands.StopProcess(processUID)));
            }
        }

        protected override void OnFailure() {
            base.OnFailure();
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        protected override void OnException() {
        }

        /// <summary>
        /// No loading modal is shown for this check.
        /// </summary>
        public override bool ShouldShowLoadingModal() => false;

        // This exection is done if the commnad failed to execute and we need to obtein the result of  the execution locally.
        public void FakeCall(AppController app) {
            PlayerGameManager playerGameManager = app.PlayerGameManager; 
            CharactersManager charactersManager = app.CharactersManager;
            SOLVEDEX.Character character = charactersManager.GetCharacter(Dto.CharacterUid);
            TimelineProcessManager timelineProcessManager = app.TimelineProcessManager;
            MinoVo.Core.TimeManager timeManager = app.TimeManager;
            string processUID = CharacterAttributeTypeExtensions.GetProcessType(Dto.AttributeType) + " " + character.Uid;
            double currentTimeStamp = timeManager.CurrentTimeStamp();
            // A null result from GetProcess would throw on the EndTime read below.
            TimelineProcess process = timelineProcessManager.GetProcess(processUID);

            // The comparison is strict. With EndTime 100, a current time of 100 leaves
            // HasAttributeUpgraded false, while 100.5 sets it true.
            if (currentTimeStamp > process.EndTime) {
                Dto.HasAttributeUpgraded = true;
            }
            // Status is Success in both cases; only HasAttributeUpgraded carries the answer.
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
        }

        private static class FailureHandler {
            /// <summary>
            /// The list is empty, so Handle loops zero times for any code.
            /// </summary>
            private static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor>();

            public static void Handle(
                RefreshCharacterAttributeError code,
                IGameMessenger messenger,
                IRpcCommand command
            ) {
                for (int i = 0; i < Executors.Count; i++) {
                    if (!Executors[i].ShouldExecute(code)) continue;
                    Executors[i].Execute(messenger, command);
                    break;
                }
            }

            private abstract class EquatableExecutor : IEquatableExecutor<RefreshCharacterAttributeError> {
                public void Execute(IGameMessenger messenger, IRpcCommand command) => Run(messenger, command);

                public bool ShouldExecute(RefreshCharacterAttributeError code) => CanExecute(code);
                protected abstract void Run(IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(RefreshCharacterAttributeError code);
            }
        }
    }
}
