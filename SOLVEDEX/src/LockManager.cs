/*
 * Decides whether a target, named by id, target type and level, is locked by LockItemConfig
 * entries from the app config. Init groups the config items into lists under "Type_Id_Level"
 * string keys, and each query builds the same key, evaluates that group's unmet conditions and
 * caches each outcome in unlockStatus. Only conditions cached as unmet are evaluated again, so a
 * condition that has once passed stays passed for the life of the instance. The first unmet item
 * in config order is given as the lock reason.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LockManager : ILockManager
{
	public LockManager(SOLVEDEX.AppController appController)
    {
        _appController = appController;
		configItems = appController.Config.Get<PBConfig.LockItemConfig>();
        // Created here rather than in Init, so a later Init call regroups the items but keeps the
        // cached results.
        unlockStatus = new Dictionary<PBConfig.LockItemConfig, bool>();
        Init();
    }

	public void Init()
    {
        items = new Dictionary<string, List<PBConfig.LockItemConfig>>();


        if (configItems!=null)
        foreach(PBConfig.LockItemConfig lItem in configItems.Values)
        {
            // The stored TargetType is cast to the enum, so a key looks like
            // "<TypeName>_<Target>_<Level>", for example "<TypeName>_shop_2" for target "shop" at
            // level 2.
            string key = GetKeyHash(lItem.Target, (LockTargetType)lItem.TargetType, lItem.TargetLevel);
            if (!items.ContainsKey(key))
            {
                items[key] = new List<PBConfig.LockItemConfig>();
            }
            items[key].Add(lItem);

        }
    }

	public bool IsLocked(string Id, LockTargetType targetType, int Level = 0)
    {
        // A target with no configured items has no key, so it is never locked.
        return ImmediateLockReason(Id, targetType, Level) != null ;
    }

    public PBConfig.LockItemConfig LockedReason(string Uid, LockTargetType targetType, int Level = 0)
    {
        PBConfig.LockItemConfig lockReason = ImmediateLockReason(Uid, targetType, Level);
        return lockReason;
    }

    /// <summary>
    /// Evaluates the group's pending conditions, then returns the first item whose cached status is
    /// not true, or null if all are met. If evaluation throws, for example on a Value_1 that
    /// int.Parse rejects, the catch falls back to the statuses already cached, and any item not yet
    /// evaluated counts as unmet.
    /// </summary>
    private PBConfig.LockItemConfig ImmediateLockReason(string Uid, LockTargetType targetType, int Level = 0)
    {
        try
        {

            string key = GetKeyHash(Uid, targetType, Level);

            if (!items.ContainsKey(key)) { return null; }

            EvaluateLocks(key);

            List<PBConfig.LockItemConfig> value = items[key];

            foreach (PBConfig.LockItemConfig unmeetItem in value)
            {
                bool b;
                // TryGetValue leaves b false for an item never evaluated, which counts as unmet.
                unlockStatus.TryGetValue(unmeetItem, out b);
                if (!b)
                {
                    return unmeetItem;
                }
            }
        }
        catch
        {
            List<PBConfig.LockItemConfig> pending;
            // The key is rebuilt because the one above is scoped to the try block.
            if (items.TryGetValue(GetKeyHash(Uid, targetType, Level), out pending))
            {
                foreach (PBConfig.LockItemConfig pendingItem in pending)
                {
                    bool b;
                    unlockStatus.TryGetValue(pendingItem, out b);
                    if (!b)
                    {
                        return pendingItem;
                    }
                }
            }
        }
        return null;
    }
    
    public string LockedReasonText(string Uid, LockTargetType targetType, int Level = 0)
    {
        PBConfig.LockItemConfig lockItem = this.ImmediateLockReason(Uid, targetType, Level);
        if (lockItem != null)
        {
            return GetReason(lockItem, Uid, Level);
        }
        return string.Empty;
    }

	public string LockedReasonText( PBConfig.LockItemConfig lItem )
	{
		return GetReason( lItem, string.Empty );
	}

    /// <summary>
    /// Looks up the localized template "LOCKTYPE_&lt;TypeName&gt;" and fills {0} with Value_1; for
    /// PlayerLevel with Value_1 "5", the text shows 5. Predicate items instead use Value_2 as their
    /// localization key, since their Value_1 holds the expression. Any other type returns an empty
    /// string.
    /// </summary>
    private string GetReason(PBConfig.LockItemConfig lItem, string Uid,int Level = 0)
    {
        string returner = string.Empty;
        string miscString = string.Empty; 
        LockItemType type = (LockItemType)lItem.LockType;

		miscString = _appController.LocalizationManager.getLocalizedText(string.Format("LOCKTYPE_{0}", type.ToString()));

        switch (type)
        {
            case LockItemType.PlayerLevel:                
				returner = string.Format(miscString, lItem.Value_1);
                break;

            case LockItemType.Predicate:
				returner = _appController.LocalizationManager.getLocalizedText( lItem.Value_2 );
                break;
            case LockItemType.PlayerRank:
                returner = string.Format(miscString, lItem.Value_1);
                break;
        }

        return returner;
    }

    private string GetKeyHash(string Uid, LockTargetType targetType, int Level = 0)
    {
        return GetKeyHash(Uid, targetType, Level.ToString());
    }

    private string GetKeyHash(string Uid, LockTargetType targetType, string Level)
    {
        string type = targetType.ToString();
        // A null or empty level becomes "0", so it matches the key that the int overload builds
        // for level 0.
        if (string.IsNullOrEmpty(Level))
        {

            return string.Format("{0}_{1}_{2}", type, Uid, "0");
        }

        return string.Format("{0}_{1}_{2}", type, Uid, Level);

    }

    /// <summary>
    /// Marks every configured item as met, and because met items are never evaluated again, all
    /// targets stay unlocked from then on.
    /// </summary>
    public void UnlockEverything()
    {
        foreach (KeyValuePair<string, List<PBConfig.LockItemConfig>> kvp in items)
        {
            foreach(PBConfig.LockItemConfig lItem in kvp.Value)
            {
                unlockStatus[lItem] = true;
            }
        }
    }

    /// <summary>
    /// Only evaluates items not already cached as met. PlayerLevel compares the current level,
    /// PlayerRank compares the profile rank, each against int.Parse(Value_1), and Predicate runs
    /// the Lua expression in Value_1. For example, with Value_1 "10", a level of 9 caches false and
    /// is checked again next time, while a level of 10 caches true for good.
    /// </summary>
    private void EvaluateLocks(string key)
    {
        if (!items.ContainsKey(key)) { return;}
        List<PBConfig.LockItemConfig> value = items[key];
        bool isUnlocked = true;
        foreach (PBConfig.LockItemConfig lItem in value)
        {
            bool b;
            unlockStatus.TryGetValue(lItem, out b);
            if (!b)
            {
                switch ((LockItemType)lItem.LockType)
                {
                    case LockItemType.PlayerLevel:
                        b = _appController.PlayerGameManager.GetPlayerGame().CurrentLevel >= int.Parse(lItem.Value_1);
						unlockStatus[lItem] = b;
                        break;
                    case LockItemType.Predicate:
						b = _appController.LuaManager.CachedEvaluateExpression(lItem.Value_1);
						unlockStatus[lItem] = b;
                        break;
                    case LockItemType.PlayerRank:
                        SOLVEDEX.JKOProfile userProfile = _appController.AccountManager.JKOProfile;
                        b = userProfile.rank >= int.Parse(lItem.Value_1);
                        unlockStatus[lItem] = b;
                        break;

                }

            }
            isUnlocked = isUnlocked && b;
        }
    }

    /// <summary>
    /// Config items grouped by their target key, in config enumeration order.
    /// </summary>
    private Dictionary<string, List<PBConfig.LockItemConfig>> items;
    /// <summary>
    /// Cached met or unmet status for each config item object.
    /// </summary>
    private Dictionary<PBConfig.LockItemConfig, bool> unlockStatus;

	private IDictionary configItems;

	private SOLVEDEX.AppController _appController;
    private int MAX_LOCK_CHAIN_ITERATION = 20;
}
