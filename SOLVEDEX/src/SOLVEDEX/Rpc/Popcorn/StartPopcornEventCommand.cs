/*
 * Starts a popcorn event, which offers a list of currency prizes until an end time. On success the
 * step rewards and end time go to the popcorn system as a StartEvent message, and on failure the
 * error code goes to FailureHandler. FakeCall decides locally whether a new event may start. If
 * so, it resets the stored popcorn state and draws each prize amount at random within its
 * configured range. It then writes the same rewards and end time into both the saved state and the
 * response.
 */
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core;
using MinoVo.Core.Popcorn;
using MinoVo.Core.Popcorn.Commands;
using PBConfig;
using PBGame;
using RPC.Command;
using RPC.Popcorn;
using UnityEngine;

namespace SOLVEDEX.Rpc.Popcorn
{
    public class StartPopcornEventCommand : RpcCommand<StartPopcornEvent>, IRpcCommandFake
    {
        protected override void OnSuccess()
        {
            TriggerMessage(new PopcornMessage(new StartEvent(Dto.StepsReward, Dto.EndTime)));
        }

        protected override void OnFailure()
        {
            base.OnFailure();
            FailureHandler.Handle(Dto.Error, Messenger, this);
        }

        protected override void OnException()
        {
        }

        public override bool ShouldShowLoadingModal()
        {
            return false;
        }

        public void FakeCall(AppController app)
        {
            IPlayerGame playerGame = app.PlayerGameManager.GetPlayerGame();
            PBPopcorn popcorn = app.PlayerGameManager.GetPlayerGame().Popcorn;

            TimeManager timeManager = app.TimeManager;
            TimersConfig timersConfig = app.Config.GetFromDictionary<TimersConfig>("TIMER_POPCORN") ?? new TimersConfig();
            double currentTimestamp = timeManager.CurrentTimeStamp();

            System.DateTime now = MinoVo.Util.UnixTimeStampToDateTime(currentTimestamp);
            // Subtracting the duration from the stored end time gives the start of the last event.
            // Example: end 100000, duration 3600, now 190000. The start is 96400 and the
            // difference is 93600 seconds, which is over one day, so a new event is created.
            System.DateTime endTime = MinoVo.Util.UnixTimeStampToDateTime(popcorn.EndTime - timersConfig.DurationTimeInSeconds);
            System.TimeSpan diff = now - endTime;

            bool createNewEvent = diff.TotalDays > 1;

            // Handle taking payer configuration into account
            if (createNewEvent && !popcorn.FirstEventStarted)
            {
                popcorn.PayerPriorToFirstEvent = playerGame.TotalIAPPrice > 0;

                // If the user made a payment prior to event, don't start event
                if (popcorn.PayerPriorToFirstEvent)
                {
                    createNewEvent = false;
                }
                else
                {
                    popcorn.FirstEventStarted = true;
                }
            }

            if (createNewEvent)
            {
                popcorn.NumStepsCompleted = 0;
                popcorn.IsActive = true;
                popcorn.Ended = false;
                popcorn.StepsReward = new List<PBGame.PBPopcornPrize>();

                PopcornConfig popcornConfig = app.Config.GetFromDictionary<PopcornConfig>("default");
                // One prize is created per configured prize, in config order, so prize positions
                // match the configured list.
                foreach (PopcornPrize prize in popcornConfig.Prizes)
                {
                    popcorn.StepsReward.Add(new PBPopcornPrize
                    {
                        Currency = prize.Currency,
                        Amount = Random.Range(prize.Range[0], prize.Range[1])
                    });
                }

                popcorn.EndTime = timeManager.GetEndTime(timersConfig);
                Dto.EndTime = timeManager.GetEndTime(timersConfig);

                Dto.StepsReward = popcorn.StepsReward;
                Dto.Error = StartPopcornEventError.StartPopcornNoError;
                Dto.ResponseStatus.Status = ResultType.Success;
            }
            else
            {
                // Any call within a day of the last start, or any call blocked by the payer check,
                // answers AlreadyStarted with failure.
                Dto.Error = StartPopcornEventError.StartPopcornAlreadyStarted;
                Dto.ResponseStatus.Status = ResultType.Failure;
            }
        }

        /// <summary>
        /// Handle walks Executors in order and runs only the first one whose ShouldExecute accepts
        /// the code. If none accepts it, the failure leads to nothing more.
        /// </summary>
        static class FailureHandler
        {
            static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor>();

            public static void Handle(StartPopcornEventError code, IGameMessenger messenger, IRpcCommand command)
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
            /// Execute and ShouldExecute forward to the abstract Run and CanExecute, so a subclass
            /// supplies only the check and the action.
            /// </summary>
            abstract class EquatableExecutor : IEquatableExecutor<StartPopcornEventError>
            {
                protected abstract void Run(IGameMessenger messenger, IRpcCommand command);
                protected abstract bool CanExecute(StartPopcornEventError code);

                public void Execute(IGameMessenger messenger, IRpcCommand command)
                {
                    Run(messenger, command);
                }

                public bool ShouldExecute(StartPopcornEventError code)
                {
                    return CanExecute(code);
                }
            }
        }
    }
}
