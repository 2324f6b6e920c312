/*
 * Tracks each player's achievement state and rewards, built on the achievement configs read from
 * the app controller's Config. OnLoadComplete must run first. It makes one handler per unlocked
 * config, chains configs that reference another config into ordered groups per category, and then
 * evaluates every handler. GetHandler, GetGroupFor, GetParentFor and EvaluateObjectives all read
 * the arrays it fills. GetState finds a state record in the player's achievement list, or appends
 * one. TryGetReward runs a config's JSON reward actions and moves an achieved state to Rewarded,
 * while listeners hear of changes through the three events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using MinoVo;
using MinoVo.Core;
using BWMiniJSON;
using PBConfig;
using PBGame;
using UnityEngine;

public class AchievementsManager
{
    /// <summary>
    /// Orders groups by the highest group order among their uids; a config whose group order does
    /// not parse counts as -1. Every uid in a compared group must be a key of the configs passed
    /// in, and a group must not be empty, or the lookup or Max throws.
    /// </summary>
    private class GroupsComparer : IComparer<ICollection<string>>, IComparer
    {
        private readonly IDictionary<string, int> _indexMap;

        public GroupsComparer(IDictionary<string, AchievementsConfig> configs)
        {
            _indexMap = new Dictionary<string, int>();
            foreach (var config in configs ?? new Dictionary<string, AchievementsConfig>(0))
            {
                int order;
                _indexMap.Add(config.Key, config.Value.ParseGroupOrder(out order) ? order : -1);
            }
        }

        public int Compare(ICollection<string> first, ICollection<string> second)
        {
            var order = (first ?? new string[0]).Max(a => _indexMap[a]);
            var otherOrder = (second ?? new string[0]).Max(a => _indexMap[a]);

            return order.CompareTo(otherOrder);
        }

        public int Compare(object first, object second)
        {
            return Compare(first as ICollection<string>, second as ICollection<string>);
        }
    }

    /// <summary>
    /// Keys are type names, matched against the single top-level key of each JSON reward action in
    /// TryGetReward; each entry is one shared instance that every reward reuses.
    /// </summary>
    private readonly IDictionary<string, IRewardAction> _mapRewarding =
        new Dictionary<string, IRewardAction>
        {
            {typeof(CurrencyRewardAction).Name, new CurrencyRewardAction()},
            // Extensible
        };

	public const string ACH_LOCALIZATIONID_CATEGORY_UC_PREFIX_S="ACH_HEAD_CAPTION_";
	public const string ACH_LOCALIZATIONID_BADGE_DESCRIPTION_UC_PREFIX_S="ACH_BADGE_DESCRIPTION_";

	public const string	ACH_HEAD_ICON_PREFIX_S="ach_icon_head_";
	public const string	ACH_DEFAULT_ICON_S="ach_icon_default";
	public const string ACH_LOCKED_ICON_S = "ach_icon_locked";
    public static readonly AchievementsConfig DefaultConfig;
    public static readonly AchievementsState DefaultState;

    private readonly AppController _appController;

    
    private IAchievementHandler[] _handlers;
    private IDictionary<string, IEnumerable<IEnumerable<string>>> _mapGroup;

    /// <summary>
    /// DefaultConfig is locked and shows the locked icon. DefaultState is Hidden and carries the
    /// timestamp of DateTime.MaxValue, the same timestamp GetState gives the states it creates.
    /// </summary>
    static AchievementsManager()
    {
        DefaultConfig = new AchievementsConfig
        {
            Uid = "ach_default",
            CategoryCode = Category.All.ToString(),
            Name = "Default",
            Image = ACH_LOCKED_ICON_S,
            IsLocked = true,
        };
        DefaultState = new AchievementsState
        {
            StateCode = (int) State.Hidden,
            AchievementUid = "hidden",
            AccomplishedTimeStamp = Util.UnixDateTimeToTimeStamp(DateTime.MaxValue),
        };
    }

    public AchievementsManager(AppController appController)
    {
        _appController = appController;
    }
    public IConfig Config
    {
        get { return _appController.Config; }
    }
    public IPlayerGame PlayerGame
    {
        get { return _appController.PlayerGameManager.GetPlayerGame(); }
    }

    /// <summary>
    /// Fires RewardCurrencyNotified once per currency in the config's reward JSON, without
    /// crediting anything or changing state. The JSON must be an array of single-key objects whose
    /// value has "Price" as its first key, e.g.
    /// [{"CurrencyRewardAction":{"Price":{"K":{"gold":50}}}}] raises ("gold", 50). Any parse
    /// failure, including a negative amount that Convert.ToUInt64 rejects, is logged and ends the
    /// remaining actions.
    /// </summary>
    public void DisplayReward(AchievementsConfig config)
    {
        try
        {
            foreach (IDictionary<string, object> actionMap
                in Json.Deserialize(config.RewardAction) as IEnumerable)
            {
                if (((IDictionary<string, object>)actionMap.Values.First()).Keys.First() != "Price")
                    throw new Exception("wrong data");

                var price = new Price
                {
                    Currencies = (((IDictionary<string, object>) ((IDictionary<string, object>) actionMap.Values.First())
                        .Values.First()).Values.First() as IDictionary<string, object>)
                        .ToDictionary(a => a.Key,
                            a => (long) Convert.ToUInt64(a.Value))
                };

                foreach (var pair in price.Currencies ?? new Dictionary<string, long>(0))
                {
                    if (RewardCurrencyNotified != null)
                        RewardCurrencyNotified(pair.Key, pair.Value);
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(string.Format("reward action: {0}\nfailed with:\n{1}",
                config.RewardAction, ex.ToString()));
        }
    }

    public bool TryGetReward(AchievementsConfig config)
    {
        var obj = GetState(config);

        var isAcheived = obj.IsAchieved();
        var isRewarded = obj.IsRewarded();

        // Only a state for which IsAchieved holds and IsRewarded does not goes on; any other state
        // returns false and no action runs.
        if (!isAcheived || isRewarded)
            return false;

        try
        {
            foreach (IDictionary<string, object> actionMap in 
                Json.Deserialize(config.RewardAction) as IEnumerable)
            {
                IRewardAction action;

                // A key absent from _mapRewarding leaves action null, so the call below throws
                // into the catch.
                _mapRewarding.TryGetValue(actionMap.Keys.First(), out action);

                // Deserialize must come before Evaluate on the shared instance, because Evaluate
                // reads the data stored here.
                action.Deserialize(
                    actionMap.Values.First() as IDictionary<string, object>);

                action.Evaluate(_appController, config);
            }

            // Reached only if every action ran without throwing; a throw skips it, is logged, and
            // true is still returned. StateCode changes only when State() is Achieved.
            obj.StateCode = obj.State() == State.Achieved ? (int) State.Rewarded : obj.StateCode;
        }
        catch (Exception ex)
        {
			Debug.LogError(string.Format("reward action: {0}\nfailed with:\n{1}",  config.RewardAction,  ex.ToString()));
        }

        return true;
    }

    public void OnLoadComplete()
    {
        #region Collecting Handlers

        // Locked configs get no handler and null results of Create are dropped, so _handlers can
        // be shorter than the config map.
        _handlers =
            _appController.Config.Get<AchievementsConfig>().Values.Cast<AchievementsConfig>()
                .Where(a => !a.IsLocked)
                .Select(Create)
                .Where(a => !ReferenceEquals(null, a))
                .ToArray();

        #endregion

        #region Building Groups

        // mapping category to objective uids
        var mapCategoryGroup = new Dictionary<string, ICollection<ICollection<string>>>();

        // objectives that reference another objective
        var scratches = new LinkedList<IAchievementHandler>();

        foreach (var handler in _handlers)
        {
            #region ---

            ICollection<ICollection<string>> groups;

            // A category entry is made for every handler, including ones that only reference
            // another uid, so a category can end up with no groups.
            if (!mapCategoryGroup.TryGetValue(handler.Config.CategoryCode, out groups))
            {
                mapCategoryGroup.Add(handler.Config.CategoryCode, groups = new LinkedList<ICollection<string>>());
            }

            // Configs without ReferenceUid start a new group; referencing ones wait in scratches
            // until their referenced uid's group exists.
            if (string.IsNullOrEmpty(handler.Config.ReferenceUid))
            {
                groups.Add(new LinkedList<string>(new[] {handler.Config.Uid}));
            }
            else
            {
                scratches.AddFirst(handler);
            }

            #endregion
        }

        #region ---

        // Repeats passes until one attaches nothing, searching groups of all categories. Example:
        // A is a root, B references A and C references B; scratches holds C then B, so pass one
        // defers C and makes [A,B], pass two makes [A,B,C], and pass three attaches nothing and
        // stops. A uid whose reference never shows up in any group stays in no group.
        for (var simulateCount = -1; simulateCount != 0;)
        {
            simulateCount = 0;

            var newScratches = scratches;
            scratches = new LinkedList<IAchievementHandler>();

            foreach (var handler in newScratches)
            {
                #region ---

                var group =
                    mapCategoryGroup.Values.SelectMany(a => a)
                        .FirstOrDefault(a => a.Contains(handler.Config.ReferenceUid));
                if (ReferenceEquals(null, group))
                {
                    scratches.AddFirst(handler);
                    continue;
                }

                group.Add(handler.Config.Uid);
                ++simulateCount;

                #endregion
            }
        }

        #endregion

        // Orders each category's groups with GroupsComparer over a copied array; Array.Sort is not
        // stable, so groups of equal order can come out in any order.
        var groupComparer = new GroupsComparer(
            _appController.Config.Get<AchievementsConfig>() as IDictionary<string, AchievementsConfig>);

        Func<ICollection<ICollection<string>>, IEnumerable<IEnumerable<string>>> sortGroups =
            groups =>
            {
                var sortedGroups =
                    groups.ToArray();
                Array.Sort(sortedGroups, groupComparer);
                return sortedGroups;
            };

        _mapGroup = new Dictionary<string, IEnumerable<IEnumerable<string>>>();
        foreach (var pair in mapCategoryGroup)
            _mapGroup.Add(pair.Key, sortGroups(pair.Value));

        #endregion

        // Runs every handler once, right after the groups exist.
        EvaluateObjectives();
    }

    

    /// <summary>
    /// Needs _handlers from OnLoadComplete. Evaluates each handler with false, then raises
    /// CurrentTabRedrawn, then AchievementsStatusUpdated with the MyProfile notifier and the count
    /// of Waiting or Achieved states across all categories.
    /// </summary>
    public void EvaluateObjectives()
    {
        Array.ForEach(_handlers, a => a.Evaluate(_appController, false));

        if (CurrentTabRedrawn != null)
            CurrentTabRedrawn();

        if (AchievementsStatusUpdated != null)
            AchievementsStatusUpdated(InGameNotificationCentre.Notifier.MyProfile, CountForCategory(Category.All));
    }

    /// <summary>
    /// Returns null when no handler has this uid, which includes locked configs.
    /// </summary>
    public IAchievementHandler GetHandler(string uid)
    {
        return _handlers.FirstOrDefault(a => string.Equals(uid, a.Config.Uid));
    }

    /// <summary>
    /// Searches the groups of every category and returns the first one holding the id, or an empty
    /// array so callers can enumerate without a null check.
    /// </summary>
    public IEnumerable<string> GetGroupFor(string achievementId)
    {
        return _mapGroup.Values.SelectMany(a => a)
                   .FirstOrDefault(a => a.Contains(achievementId)) ?? new string[0];
    }
    public IEnumerable<string> GetGroupFor(AchievementsConfig config)
    {
        var id = config.Uid;
        return _mapGroup.Values.SelectMany(a => a)
                   .FirstOrDefault(a => a.Contains(id)) ?? new string[0];
    }

    /// <summary>
    /// Returns the referenced config only when its uid sits in the same group, as OnLoadComplete
    /// arranges; root and unplaced configs give null. The indexer throws KeyNotFoundException when
    /// achievementUid is not a config key.
    /// </summary>
    public AchievementsConfig GetParentFor(string achievementUid)
    {
        var config = Config.Get<AchievementsConfig>() as IDictionary<string, AchievementsConfig> ??
                     new Dictionary<string, AchievementsConfig>(0);

        var group = GetGroupFor(achievementUid).ToArray();
        var child = config[achievementUid];

        var uid = group.FirstOrDefault(a => string.Equals(a, child.ReferenceUid));
        AchievementsConfig parent;

        return string.IsNullOrEmpty(uid) || !config.TryGetValue(uid, out parent) ? null : parent;
    }
    /// <summary>
    /// Works like the string overload but takes the config itself, so it need not be a key of the
    /// config map.
    /// </summary>
    public AchievementsConfig GetParentFor(AchievementsConfig config)
    {
        var config1 = Config.Get<AchievementsConfig>() as IDictionary<string, AchievementsConfig> ??
                     new Dictionary<string, AchievementsConfig>(0);

        var group = GetGroupFor(config).ToArray();
        

        var uid = group.FirstOrDefault(a => string.Equals(a, config.ReferenceUid));
        AchievementsConfig parent;

        return string.IsNullOrEmpty(uid) || !config1.TryGetValue(uid, out parent) ? null : parent;
    }


    /// <summary>
    /// Lists the parent first, then each uid in the config's Dependencies resolved to its config. A
    /// dependency uid missing from the config map throws inside the try, which logs it and returns
    /// an empty array; a null id also gives an empty array.
    /// </summary>
    public IEnumerable<AchievementsConfig> GetDependencyFor(string achievementId)
    {
        try
        {
            if (ReferenceEquals(null, achievementId))
                return new AchievementsConfig[0];

            var config = Config.Get<AchievementsConfig>() as IDictionary<string, AchievementsConfig> ??
                         new Dictionary<string, AchievementsConfig>(0);

            var parent = GetParentFor(achievementId);
            AchievementsConfig child;
            config.TryGetValue(achievementId, out child);

            var result =
                (parent != null ? new[] {parent} : new AchievementsConfig[0])
                    .Concat(
                    (child == null || child.Dependencies == null)
                        ? new AchievementsConfig[0]
                              : child.Dependencies.Select(a => config[a]))
                    .ToArray();

            Debug.Log((result as IEnumerable<AchievementsConfig>)
                .ToText("<color=red>collecting dependencies for: </color>" + achievementId));

            return result;
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.ToString());
        }

        return new AchievementsConfig[0];
    }

    /// <summary>
    /// An unknown category gives one empty group rather than no groups.
    /// </summary>
    public IEnumerable<IEnumerable<string>> GetCategoryGroups(string categoryCode)
    {
        IEnumerable<IEnumerable<string>> result;
        return _mapGroup.TryGetValue(categoryCode, out result) ? result : new[] {new string[0]};
    }
    /// <summary>
    /// Looks up by the enum member's name, so it matches only category codes spelled like Category
    /// members.
    /// </summary>
    public IEnumerable<IEnumerable<string>> GetCategoryGroups(Category category)
    {
        IEnumerable<IEnumerable<string>> result;
        return _mapGroup.TryGetValue(category.ToString(), out result) ? result : new[] { new string[0] };
    }

    /// <summary>
    /// Every config gets the same handler type, AchievementHandler over JsonAchievementCache. The
    /// config is injected only if the instance implements IAchievementHandlerInjector, and the
    /// as-cast yields null when it is not an IAchievementHandler.
    /// </summary>
    public IAchievementHandler Create(AchievementsConfig config)
    {
        var instance = Activator.CreateInstance(typeof(AchievementHandler<JsonAchievementCache>));

        if (!(instance is IAchievementHandlerInjector))
            return instance as IAchievementHandler;

        (instance as IAchievementHandlerInjector).AchievementsConfig = config;
        return instance as IAchievementHandler;
    }

    /// <summary>
    /// Counts player states whose code is Waiting or Achieved. All skips the config map; any other
    /// category looks up each state's uid there, which throws for a uid with no config.
    /// </summary>
    public int CountForCategory(Category category)
    {
        if (category == Category.All)
            return PlayerGame.Achievements.Count(
                a => a.StateCode == (int) State.Waiting ||
                     a.StateCode == (int) State.Achieved);

        var configs = _appController.Config.Get<AchievementsConfig>();

        return PlayerGame.Achievements.Count(
            a => (configs[a.AchievementUid] as AchievementsConfig)
                     .Category() == category &&
                 (a.StateCode == (int) State.Achieved || a.StateCode == (int) State.Waiting));
    }


    /// <summary>
    /// A null config or the default uid returns the shared DefaultState. Otherwise returns the
    /// player's existing record, or appends a new Locked one timestamped with DateTime.MaxValue, so
    /// later calls and TryGetReward's StateCode change act on the same object.
    /// </summary>
    public AchievementsState GetState(AchievementsConfig config)
    {
        if (config == null || ReferenceEquals(config, DefaultConfig) ||
            string.Equals(config.Uid, DefaultConfig.Uid))
            return DefaultState;

        var result =
            PlayerGame.Achievements.FirstOrDefault(
                a => string.Equals(config.Uid, a.AchievementUid));

        if (!ReferenceEquals(result, null))
            return result;

        Debug.Log("<color=red>create new state for: </color>" + config.Uid);

        result = new AchievementsState
        {
            StateCode = (int) State.Locked,
            AchievementUid = config.Uid,
            AccomplishedTimeStamp = Util.UnixDateTimeToTimeStamp(DateTime.MaxValue),
        };

        PlayerGame.Achievements.Add(result);

        return result;
    }

    // delegates
    public event Action<InGameNotificationCentre.Notifier, int> AchievementsStatusUpdated;
    public event Action CurrentTabRedrawn;

    public event Action<string, long> RewardCurrencyNotified;

    public enum Type
    {
        Hidden = 0,
        Default = 1,

        Bronze = 2,
        Silver = 3,
        Gold = 4
    }

    /// <summary>
    /// Codes before Unlocked are negative; StateCode keeps them as ints, and CountForCategory
    /// counts Waiting and Achieved.
    /// </summary>
    public enum State
    {
        Hidden = -3,
        Locked = -2,
        Waiting = -1,
        Unlocked = 0,
        Achieved = 1,
        Rewarded = 2,
    }

    /// <summary>
    /// All is -1, so the other members count up from Lifetime at 0; DefaultConfig uses All's name
    /// as its category code.
    /// </summary>
    public enum Category
    {
        All = -1,
        Lifetime,
        Combat,
        Social,
        Kill,
        Collection,
        Special,
    }
}
