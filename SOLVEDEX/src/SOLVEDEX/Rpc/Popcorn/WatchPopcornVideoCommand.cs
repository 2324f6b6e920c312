/*
 * Records that a popcorn video was watched. On success it reports the new completed step count to
 * the popcorn system. When that count finishes the event, it sends a CompletedEvent afterwards.
 * Failures go through FailureHandler by error code. FakeCall answers locally from the popcorn
 * manager's state and does not change the stored popcorn data.
 */
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core.Popcorn;
using MinoVo.Core.Popcorn.Commands;
using PBGame;
using RPC.Popcorn;
using UnityEngine;

namespace SOLVEDEX.Rpc.Popcorn
{
    public class WatchPopcornVideoCommand : RpcCommand<WatchPopcornVideo>, IRpcCommandFake
    {
        protected override void OnSuccess()
        {
            TriggerMessage(new PopcornMessage(new VideoWatched(Dto.NumStepsCompleted)));

            if (Dto.Completed)
            {
                TriggerMessage(new PopcornMessage(new CompletedEvent()));
            }
        }

        protected override void OnFailure()
        {
            base.OnFailure();
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        protected override void OnException()
        {
        }

        public override float GetWaitingTimeBeforeModal()
        {
            return 0;
        }

        public void FakeCall(AppController app)
        {
            PopcornManager popcornManager = app.PopcornManager;
            PBPopcorn popcorn = app.PlayerGameManager.GetPlayerGame().Popcorn;

            // Only an available event that is not yet complete can advance. Otherwise the answer
            // is NotStarted with failure, even when the event is already complete.
            if (popcornManager.isAvailable && !popcornManager.isEventComplete)
            {
                // Example: with 4 steps done and 5 in total, this gives 5 steps and Completed
                // true. At 3 of 5 it gives 4 and false.
                Dto.NumStepsCompleted = popcorn.NumStepsCompleted + 1;
                Dto.Error = WatchPopcornVideoError.WatchPopcornNoError;
                Dto.Completed = Dto.NumStepsCompleted >= popcornManager.totalSteps;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Success;
            }
            else
            {
                Dto.Error = WatchPopcornVideoError.WatchPopcornNotStarted;
                Dto.ResponseStatus.Status = RPC.Command.ResultType.Failure;
            }
        }

        /// <summary>
        /// Runs only the first executor whose check accepts the code, in list order. When none
        /// accepts it, nothing further happens.
        /// </summary>
        static class FailureHandler
        {
            static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor>();

            public static void Handle(WatchPopcornVideoError code, IGameMessenger messenger, IRpcCommand command)
            {
                for (int i = 0; i < Executors.Count; i++)
                {
                    if (Executors[i].ShouldExecute(code))
                    {
                        Executors[i].Execute(messenger, command);
                        return;
                    }
                }
            }

            /// <summary>
            /// Subclasses implement Run and CanExecute, and the public methods only forward to
            /// them.
            /// </summary>
            abstract class EquatableExecutor : IEquatableExecutor<WatchPopcornVideoError>
            {
                protected abstract void Run(IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(WatchPopcornVideoError code);

                public void Execute(IGameMessenger messenger, IRpcCommand command)
                {
                    Run(messenger, command);
                }

                public bool ShouldExecute(WatchPopcornVideoError code)
                {
                    return CanExecute(code);
                }
            }
        }
    }
}
