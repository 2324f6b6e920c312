/*
 * Runs a timed, step-based reward event whose state lives in the player's PBPopcorn record, which
 * most members read or write. Init must run first: it loads config, keeps the services and, when
 * no event is running, tries to start one. A start goes out as an RPC command whose success raises
 * OnEventStarted. StartEvent fills the record with prizes and an end time, and PopcornMessage
 * commands reach the manager through OnMessage. Step progress raises OnStepReached, and ending and
 * completing raise their own events.
 */
using System.Collections.Generic;
using MinoVo.Core.Popcorn;
using Minovo.Core.Systems;
using MinoVo;
using MinoVo.Core;
using Minovo.Core.Systems.Gamemessenger;
using RSG;
using UnityEngine;

public class PopcornManager : IGameMessageListener
{
    public delegate void StepReached(int stepIndex);
    /// <summary>
    /// These events are static, so a listener receives them from every PopcornManager instance, and
    /// nothing here unsubscribes it.
    /// </summary>
    public static event StepReached OnStepReached;
    public delegate void EventStarted();
    public static event EventStarted OnEventStarted;
    public delegate void EventEnded();
    public static event EventStarted OnEventEnded;
    public delegate void EventCompleted();
    public static event EventCompleted OnEventCompleted;

    PBConfig.AdsConfig  _adsConfig;
    PBConfig.PopcornConfig _popcornConfig;
    PBConfig.TimersConfig _popcornTimer;
    IPlayerGame         _player;
    TimeManager         _timeManager;
    LuaManager          _luaManager;
    INotificationManager _localNotificationManager;
    ILocalizationManager _localizationManager;
    PBGame.PBPopcorn  _popcorn;

    float _accumulator;
    bool _wasAvailable;
    const string POPCORNTIMERNAME = "TIMER_POPCORN";

    public void Init(IConfig config,
        IPlayerGame player,
        TimeManager timeManager,
        LuaManager luaManager,
        INotificationManager localNotificationManager,
        ILocalizationManager localizationManager)
    {
        _popcornConfig = config.GetFromDictionary<PBConfig.PopcornConfig>("default");
        // Timer config starts from the "default" entry, or an empty one if there is none. It is
        // then replaced by any entry whose Uid is TIMER_POPCORN; if several match, the last one
        // wins.
        _popcornTimer = config.GetFromDictionary<PBConfig.TimersConfig>("default") ?? new PBConfig.TimersConfig();
        foreach (PBConfig.TimersConfig id in config.Get<PBConfig.TimersConfig>().Values)
        {
            if (id.Uid == POPCORNTIMERNAME)
            {
                _popcornTimer = id;
            }
        }
        _adsConfig = config.GetFromDictionary<PBConfig.AdsConfig>("default");
        _player = player;
        _popcorn = player.Popcorn;
        _timeManager = timeManager;
        _luaManager = luaManager;
        _localNotificationManager = localNotificationManager;
        _localizationManager = localizationManager;
        _accumulator = 0;

        // Not available means the event has ended or its end time has passed. In that case Init
        // tries to start a new event, subject to the checks in StartPopcornEvent.
        if (!isAvailable)
        {
            StartPopcornEvent();
        }
    }

    public int numStepsCompleted
    {
        get {
            return _popcorn.NumStepsCompleted;
        }
    }

    public int totalSteps
    {
        get {
            return _popcorn.StepsReward.Count;
        }
    }

    public float timeLeft
    {
        get {
            // The value is clamped at zero. With EndTime 1000 and a current time of 1300, the raw
            // value is -300, so timeLeft reads 0.
            return Mathf.Max((float)(_popcorn.EndTime - _timeManager.CurrentTimeStamp()), 0f);
        }
    }

    public bool isAvailable
    {
        get {
            return !_popcorn.Ended && timeLeft > 0;
        }
    }

    public bool isEventComplete
    {
        get {
            return _popcorn.NumStepsCompleted >= totalSteps;
        }
    }

    public bool CanStartPopcornEvent()
    {
        // Uses the unclamped GetTimeLeft, so this is true only once the end time has strictly
        // passed; at exactly the end time it is false.
        return GetTimeLeft() < 0;

    }

    public double GetTimeLeft()
    {
        double timeLeft = _popcorn.EndTime - _timeManager.CurrentTimeStamp();
        return timeLeft;
    }

    bool _waitingStartEvent;
    Promise<bool> _startEventPromise;


    public IPromise<bool> CheckStartEvent()
    {
        // While a start request is in flight, later callers share its promise instead of sending a
        // second command.
        if (_waitingStartEvent)
        {
            return _startEventPromise;
        }
        _waitingStartEvent = true;
        _startEventPromise = new Promise<bool>();

        // A new event is requested only after the current end time has passed. Otherwise the
        // promise is resolved with false before it is returned.
        if (GetTimeLeft() < 0)
        {
            Minovo.Core.Systems.RpcCommandManager.RpcCommands.Send<SOLVEDEX.Rpc.Popcorn.StartPopcornEventCommand>().Then((cmd) =>
            {
                if (cmd.IsSuccess())
                {
                    // OnEventStarted fires before the promise resolves, so event listeners hear of
                    // the start before callers of CheckStartEvent do.
                    TriggerEventStarted();
                }
                _startEventPromise.Resolve(cmd.IsSuccess());

                _waitingStartEvent = false;
            }, ex =>
            {
                // A rejected command also clears the in-flight flag and resolves with false, so
                // the next call can try again.
                _waitingStartEvent = false;
                _startEventPromise.Resolve(false);
            });
        }
        else
        {
            _waitingStartEvent = false;
            _startEventPromise.Resolve(false);
        }
        return _startEventPromise;
    }
    public void StartPopcornEvent(bool force = false)
    {
        // Passing force skips all three gates. Without it, nothing starts if ads are off, if a Lua
        // predicate is set and evaluates false, or if the player paid before the first event.
        if (!force)
        {
            if (!_player.AdsEnabled
                || (!string.IsNullOrEmpty(_popcornConfig.Predicate) && !_luaManager.CachedEvaluateExpression(_popcornConfig.Predicate))
                || _popcorn.PayerPriorToFirstEvent)
            {
                return;
            }
        }

        CheckStartEvent();
    }

    public void SchedulePopcornNotifications()
    {
        if (isAvailable && _localizationManager != null && _localNotificationManager != null)
        {
            int intTimeLeft = (int) timeLeft;
            // The reminder lands six hours before the end. With ten hours left it is scheduled
            // four hours from now; with five hours left the value is negative and nothing is
            // scheduled.
            int timeToRemind = intTimeLeft - (MinoVo.Util.SECONDS_IN_AN_HOUR * 6); // remind 6 hours before the end of event

            if (timeToRemind < intTimeLeft && timeToRemind > 0)
            {
                string title = _localizationManager.getLocalizedText("POPCORN_NOTIFICATION_TITLE");
                string message = _localizationManager.getLocalizedText("POPCORN_NOTIFICATION_MESSAGE");
                _localNotificationManager.ScheduleNotification("POPCORN_REMAINDER", title, message, timeToRemind);
            }
        }
    }

    public void EndPopcornEvent()
    {
        _popcorn.Ended = true;
        TriggerEventEnded();
    }

    public void CompletePopcornEvent()
    {
        // Completed fires before Ended, and EndPopcornEvent sets Ended, so isAvailable turns
        // false.
        TriggerEventCompleted();
        EndPopcornEvent();
    }

    public PBGame.PBPopcornPrize GetStepReward(int step)
    {
        return _popcorn.StepsReward[step];
    }

    public PBGame.PBPopcornPrize GetNextReward()
    {
        // The index is the completed count, so once every step is done it is out of range.
        return _popcorn.StepsReward[numStepsCompleted];
    }

    public void CollectPrize()
    {
        // Credits each completed step's prize with its currency name lowercased and its amount
        // cast to long. With two steps done, prizes 0 and 1 are added. The count is not reset, so
        // calling again credits the same prizes again.
        for (int i=0; i < numStepsCompleted; i++)
        {
            var step_prize = GetStepReward(i);

            _player.Wallet.IncEarnedAmount(step_prize.Currency.ToLower(), (long) step_prize.Amount);
        }
    }

    public void CompleteCurrentStep() {
        _popcorn.NumStepsCompleted++;

        // With three steps, going from 1 to 2 fires OnStepReached(2), while going from 2 to 3
        // raises no event.
        if (_popcorn.NumStepsCompleted >= totalSteps)
        {
            // user has completed the game, but still needs to collect the gifts
        }
        else
        {
            TriggerStepReached(_popcorn.NumStepsCompleted);
        }
    }

    void TriggerStepReached(int stepIndex)
    {
        if (OnStepReached != null)
        {
            OnStepReached(stepIndex);
        }
    }

    void TriggerEventStarted()
    {
        if (OnEventStarted != null)
        {
            OnEventStarted();
        }
    }

    void TriggerEventEnded()
    {
        if (OnEventEnded != null)
        {
            OnEventEnded();
        }
    }

    void TriggerEventCompleted()
    {
        if (OnEventCompleted != null)
        {
            OnEventCompleted();
        }
    }

    /// <summary>
    /// Replaces the backing record. Every property reads through _popcorn, so they reflect the new
    /// object at once.
    /// </summary>
    public void SetProtobuf(PBGame.PBPopcorn popcorn)
    {
        _popcorn = popcorn;
    }

    public void StartEvent(List<PBGame.PBPopcornPrize> stepPrizes, double endtime)
    {
        // The current record is overwritten in place, so progress restarts at zero even if an
        // earlier event was unfinished.
        _popcorn.NumStepsCompleted = 0;
        _popcorn.IsActive = true;
        _popcorn.Ended = false;
        _popcorn.StepsReward = stepPrizes;
        _popcorn.EndTime = endtime;
    }

    public void OnMessage(IGameMessage message)
    {
        // Messages of any other type are ignored.
        var msg = message as PopcornMessage;
        if (msg != null)
        {
            msg.Apply(this);
        }
    }
    public void UpdateCurrentSteps(int numSteps)
    {
        var oldValue = _popcorn.NumStepsCompleted;
        _popcorn.NumStepsCompleted = numSteps;
        // A forward jump fires once, with the new count: going from 0 to 2 of 3 steps raises
        // OnStepReached(2). Lowering the count or reaching the total raises nothing.
        if (numSteps > oldValue && _popcorn.NumStepsCompleted < totalSteps)
        {
            TriggerStepReached(_popcorn.NumStepsCompleted);
        }
    }
}
