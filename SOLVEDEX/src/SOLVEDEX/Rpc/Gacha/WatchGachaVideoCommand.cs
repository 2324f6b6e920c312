/*
 * Reports that the player watched a gacha video ad. The request has no arguments and OnSuccess
 * does nothing. Failures go through a handler whose executor list is empty, so no failure code has
 * any effect beyond base.OnFailure. FakeCall answers locally with one more free roll than the
 * player has earned, and with the current time as the last ad watch.
 */
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using RPC.Gacha;

namespace SOLVEDEX.Rpc.Gacha {
    public class WatchGachaVideoCommand : RpcCommand<WatchGachaVideo>, IRpcCommandFake {

        protected override void OnSuccess() {
        }

        protected override void OnFailure() {
            base.OnFailure();
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        protected override void OnException() {
        }

        /// <summary>
        /// The waiting time before the loading modal is zero.
        /// </summary>
        public override float GetWaitingTimeBeforeModal() => 0;
        // This exection is done if the commnad failed to execute and we need to obtein the result of  the execution locally.
        public void FakeCall(AppController app) {
            PBGame.PBGacha gachaCurrentProfile = app.PlayerGameManager.GetPlayerGame().Gacha;
            // The reply reports the earned count plus one, so 2 earned gives 3. The stored gacha
            // profile itself is not changed here.
            Dto.FreeRollsEarnedByAds = gachaCurrentProfile.FreeRollsEarned + 1;
            Dto.LastTimeAdsWatched = app.TimeManager.CurrentTimeStamp();
            Dto.Error = WatchGachaVideoError.WatchGachaNoError;
            Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
        }

        private static class FailureHandler {
            /// <summary>
            /// The list is empty, so Handle loops zero times for any code.
            /// </summary>
            private static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor>();

            public static void Handle(
                WatchGachaVideoError code,
                IGameMessenger messenger,
                IRpcCommand command
            ) {
                // The first matching executor runs, then the loop stops.
                for (int i = 0; i < Executors.Count; i++) {
                    if (!Executors[i].ShouldExecute(code)) {
                        continue;
                    }

                    Executors[i].Execute(messenger, command);
                    break;
                }
            }

            private abstract class EquatableExecutor : IEquatableExecutor<WatchGachaVideoError> {
                public void Execute(IGameMessenger messenger, IRpcCommand command) => Run(messenger, command);
                public bool ShouldExecute(WatchGachaVideoError code) => CanExecute(code);
                protected abstract void Run(IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(WatchGachaVideoError code);
            }
        }
    }
}
