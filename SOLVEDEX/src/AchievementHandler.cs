/*
 * Moves one achievement's state using its injected config. Evaluate does nothing while a
 * referenced achievement is not yet Rewarded. Otherwise it turns a Locked state into Achieved,
 * with a timestamp, when the config's Lua expression holds, and a call with ofAction set can
 * return an already Achieved state to Locked. It also promotes Waiting to Achieved once all
 * dependencies are achieved. A resulting Rewarded state then triggers evaluation of the
 * achievement that references this one. The config must be injected before Evaluate, since every
 * step reads it.
 */
using System.Linq;
using MinoVo;
using SOLVEDEX;
using JetBrains.Annotations;
using PBConfig;
using PBGame;

public class AchievementHandler<TData> : IAchievementHandlerInjector, IAchievementHandler, System.IEquatable<AchievementsConfig> where TData : IAchievementStateCache
{
    [NotNull]
    public AchievementsConfig Config { get; private set; }
    [NotNull]
    AchievementsConfig IAchievementHandlerInjector.AchievementsConfig { set { Config = value; } }

    public bool Equals(AchievementsConfig other)
    {
        // Equality is handed to the injected config's object Equals; a null argument is never
        // equal.
        return !ReferenceEquals(null, other) && Config.Equals((object)other);
    }

    public void Evaluate(AppController appController, bool ofAction)
    {
        if (IsBlockedByReference(appController))
        {
            return;
        }

        var state = appController.AchievementsManager.GetState(Config);

        bool b;
        // Only a Locked state can become accomplished: the config must be unlocked with a
        // non-empty expression, and Lua's Evaluate must return true and set b to true. Achieved or
        // Waiting states are never accomplished here, so their timestamp is kept.
        var accomplished = state.State() == AchievementsManager.State.Locked && !Config.IsLocked
            && !string.IsNullOrEmpty(Config.Expression) && appController.LuaManager.Evaluate(Config.Expression, out b) && b;
        state.StateCode = accomplished ? (int)AchievementsManager.State.Achieved : state.StateCode;
        state.AccomplishedTimeStamp = accomplished ? appController.TimeManager.CurrentTimeStamp() : state.AccomplishedTimeStamp;
        if (!accomplished) // everything updates itself in one iteration and achievements must be accomplished in two, this if is required to keep accomplished state
        {
            // Example: a state left Achieved by an earlier pass falls back to Locked when
            // evaluated again with ofAction true, and stays Achieved with ofAction false.
            state.StateCode = state.StateCode == (int)AchievementsManager.State.Achieved && ofAction ? (int)AchievementsManager.State.Locked : state.StateCode;
        }

        // All over an empty dependency list is true, so a Waiting achievement with no dependencies
        // is promoted at once.
        var requiredWaiting = state.StateCode == (int)AchievementsManager.State.Waiting &&
                              appController.AchievementsManager.GetDependencyFor(state.AchievementUid)
                                  .Select(config => appController.AchievementsManager.GetState(config))
                                  .All(achievementState => achievementState.IsAchieved());
        state.StateCode = requiredWaiting ? (int)AchievementsManager.State.Achieved : state.StateCode;

        EvaluateReferencedAchievement(appController, state.State());

        if (AppDefinesConverter.SolvedexDebug)
        {
            UnityEngine.Debug.Log(string.Format("<color=orange>achievement (calculating separately for debugging purposes only)</color> {0}: [ lock: {1}, state: {2} expression: {3} result: {4} time: {5}]",
                state.AchievementUid, Config.IsLocked ? '+' : '-', state.State(),
                string.IsNullOrEmpty(Config.Expression) ? "null" : Config.Expression, appController.LuaManager.Evaluate(Config.Expression, out b) && b ? '+' : '-', state.AccomplishedTimeStamp));
        }
    }

    private void EvaluateReferencedAchievement(AppController appController, AchievementsManager.State state)
    {
        // Only the first config whose ReferenceUid names this config's Uid is considered.
        var referencedConfig = appController.Config.Get<AchievementsConfig>().Values.Cast<AchievementsConfig>().FirstOrDefault(a =>
            string.Equals(a.ReferenceUid, ((PBConfig.PBConfig)Config).Uid));
        if (referencedConfig != null && state == AchievementsManager.State.Rewarded)
        {
            var stateReferenced = appController.AchievementsManager.GetState(referencedConfig);
            if (stateReferenced.State() == AchievementsManager.State.Locked)
            {
                // Evaluated with ofAction true; its reference check now finds this Rewarded state
                // and does not block.
                appController.AchievementsManager.GetHandler(((PBConfig.PBConfig)referencedConfig).Uid).Evaluate(appController, true);
            }
        }
    }

    private bool IsBlockedByReference(AppController appController)
    {
        // No reference never blocks, and a ReferenceUid naming no existing config does not block
        // either.
        if (string.IsNullOrEmpty(Config.ReferenceUid))
        {
            return false;
        }

        var referenceConfig = appController.Config.Get<AchievementsConfig>().Values.Cast<AchievementsConfig>()
            .FirstOrDefault(a => string.Equals(((PBConfig.PBConfig)a).Uid, Config.ReferenceUid));
        if (referenceConfig != null)
        {
            var state = appController.AchievementsManager.GetState(referenceConfig);
            // Any state other than Rewarded blocks, Achieved included.
            return state.State() != AchievementsManager.State.Rewarded;
        }

        return false;
    }
}
