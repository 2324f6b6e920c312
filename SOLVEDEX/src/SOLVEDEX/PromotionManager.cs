/*
 * Selects promotion configs and runs the actions they name. Configs from the app config are
 * matched by tag or by uid and filtered by IsPassFilter (time range, cooldown, Lua show
 * condition), and the lowest Order wins. ExecuteAction looks up the config's Action in a
 * name-to-factory table, builds the handler from ActionParams and executes it, and rolls back
 * built handlers if anything throws. Per-promotion counters live in the player game's Promotions
 * dictionary, and GetPromotionInfo creates an entry on first access.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using SOLVEDEX;
using PBConfig;
using System.Linq;
using PBGame;
using MinoVo;

namespace SOLVEDEX
{
	public class PromotionManager
	{
		public interface IHandlerFactory
		{
			string ActionName { get; }
			IPromotionAction Get(string @params);
		}

		public enum Tags
		{
			MainMenu,
			PlayAgain,
			BackToMainMenu
		}

		private readonly AppController _appController;
		/// <summary>
		/// Maps config Action strings to handler types. Lookup uses FindAll with case-sensitive
		/// Equals, so "Reward" matches nothing; each name appears once here, so at most one handler
		/// runs per config.
		/// </summary>
		private readonly IHandlerFactory[] _map = new IHandlerFactory[]
			{
				new Pair<DefaultPromotionAction>
				{	ActionName = "default"	},
				new Pair<ShowArenaSelectBoardPromotionAction>
				{	ActionName = "show_arena_select"	},
				new Pair<ShowGachaPromotionAction>
				{	ActionName = "show_gacha"	},
				new Pair<ShowInAppPromotionAction>
				{	ActionName = "show_inapp"	},
				new Pair<ShowLeaderBoardPromotionAction>
				{	ActionName = "show_leaderboard"	},
				new Pair<ShowSocialPromotionAction>
				{	ActionName = "show_social"	},
				new Pair<SettingsPromotionAction>
				{	ActionName = "show_settings"	},
				new Pair<PopcornPromotionAction>
				{	ActionName = "show_popcorn"	},
				new Pair<AchievementsPromotionAction>
				{	ActionName = "show_achievements"	},
				new Pair<InvitePromotionAction>
				{	ActionName = "show_invite"	},
				new Pair<TutorialPromotionAction>
				{	ActionName = "show_tutorial"	},
				new Pair<AppRateAction>
				{	ActionName = "app_rate"	},
				new Pair<OpenURLAction>
				{	ActionName = "open_url"	},
				new Pair<BuyCharacterAction>
				{	ActionName = "show_buy_character"	},
				new Pair<UpgradeCharacterAction>
				{	ActionName = "show_upgrade_character"	},
				new Pair<BuyRoomAction>
				{	ActionName = "show_buy_room"	},
				new Pair<BuyIAPAction>
				{	ActionName = "buy_iap"	},
				new Pair<ShowRankScreenAction>
				{	ActionName = "show_rankscreen"	},
				new Pair<RewardAction>
				{	ActionName = "reward"	},
				new Pair<ShowPromotionAction>
				{	ActionName = "show_promotion"	}
			};

		public PromotionManager(AppController controller)
		{
			_appController = controller;
		}

		public IHandlerFactory[] GetActionsMap()
		{
			return _map;
		}

		/// <summary>
		/// Skips configs whose Tags are IsDefault() or contain no entry equal to tag, ignoring
		/// case. It keeps those that pass IsPassFilter and returns the one with the smallest Order,
		/// or null when none qualify; on equal Order, the first in enumeration order wins.
		/// </summary>
		public PromotionConfig GetPromoModalConfigByTag(string tag)
		{				
			var acceptedConfigs = new List<PromotionConfig>();

			foreach (PromotionConfig config in _appController.Config.Get<PBConfig.PromotionConfig>().Values) {
				if(config.Tags.IsDefault() || config.Tags.All(a => !string.Equals(a, tag, StringComparison.OrdinalIgnoreCase)))
					continue;
				
				if (IsPassFilter(config)) {
					acceptedConfigs.Add (config);
				}

			}

			return acceptedConfigs.OrderBy(a => a.Order).FirstOrDefault();
		}

		/// <summary>
		/// Same selection as GetPromoModalConfigByTag, but Uid must equal name exactly; the first
		/// loop only logs every Uid.
		/// </summary>
		public PromotionConfig GetPromoModalConfigByName(string name)
		{	

			UnityEngine.Debug.Log (name+" name  GetPromoModalConfigByName");

			foreach (PromotionConfig config in _appController.Config.Get<PBConfig.PromotionConfig>().Values) {
				UnityEngine.Debug.Log ("config.action "+config.Uid);
			}

			var acceptedConfigs = new List<PromotionConfig>();

			foreach (PromotionConfig config in _appController.Config.Get<PBConfig.PromotionConfig>().Values) {
				if (config.Uid.IsDefault() || config.Uid != name)
					continue;

				if (IsPassFilter (config)) {
					acceptedConfigs.Add (config);
				}

			}

			return acceptedConfigs.OrderBy(a => a.Order).FirstOrDefault();	

		}

		/// <summary>
		/// When the entry is missing or null, creates one whose Start is the current timestamp. The
		/// info is always written back, so later calls and counters share one object.
		/// </summary>
		public PBPromotionInfo GetPromotionInfo(string promotionUid)
		{
			PBPromotionInfo info;
			IDictionary<string, PBPromotionInfo> pb_promotionInfo = _appController.PlayerGameManager.GetPlayerGame().Promotions;
			if (!(pb_promotionInfo.TryGetValue(promotionUid, out info) && info != null))
				info = new PBPromotionInfo {Start = _appController.TimeManager.CurrentTimeStamp()};
			pb_promotionInfo[promotionUid] = info;
			return info;
		}

		/// <summary>
		/// A config passes when it is non-null, the current time is inside its TimeRange if one is
		/// set, and its ShowCondition, if any, evaluates true through the Lua manager. When no
		/// TimeRange is set but DurationTime is, AssertCoolDownExpires must also return true.
		/// </summary>
		public bool IsPassFilter(PromotionConfig config)
		{
			if (ReferenceEquals(null, config))
				return false;
			
			if (!config.TimeRange.IsDefault() && !config.TimeRange.IsInRange(_appController.TimeManager.CurrentTimeStamp()))
				return false;
		
			double remainder;
			if (config.TimeRange.IsDefault() && !config.DurationTime.IsDefault() && !AssertCoolDownExpires(config, out remainder))
				return false;

			if (!config.ShowCondition.IsDefault() && !_appController.LuaManager.CachedEvaluateExpression(config.ShowCondition))
				return false;	

			return true;
		}

		/// <summary>
		/// Counts one more showing. New entries already get Start from GetPromotionInfo, so the
		/// zero check only fills Start for stored entries that lack one.
		/// </summary>
		public void UpdatePromotionData(PromotionConfig config)
		{		
			PBPromotionInfo promoInfo;
			promoInfo = GetPromotionInfo(config.Uid);
			if (promoInfo.Start == 0)
				promoInfo.Start = _appController.TimeManager.CurrentTimeStamp();
			promoInfo.Count++;

		}

		public void ExecuteAction(PromotionConfig config)
		{
			IHandlerFactory[] selector = null;
			IPromotionAction[] actionArray = null;
			try{			
				// With no matching name the selector is empty, so nothing executes, yet
				// ActionCounter is still incremented.
				selector = Array.FindAll(_map, a => a.ActionName.Equals(config.Action)).ToArray();
				actionArray = new IPromotionAction[selector.Length];
				if (AppDefinesConverter.SolvedexDebug)
				{
					UnityEngine.Debug.Log(string.Format("<color=blue>[Promotion Manager]: executing promotion: {0}</color>", config.Uid));
				}
				// Handlers fill the array from the end. Each one executes right after it is built,
				// so if a call throws, later slots stay null and only handlers already built,
				// including one whose Execute threw, get rolled back.
				for(int i = 0, revIndex = selector.Length -1; i < selector.Length; ++i, --revIndex)
				{
					actionArray[revIndex] = selector[i].Get(config.ActionParams);
					actionArray[revIndex].Execute(_appController, null);
				}
		
				PBPromotionInfo info = GetPromotionInfo(config.Uid);
				info.ActionCounter++;
			}
			catch(Exception e){
				if(actionArray != null){
					Array.ForEach(actionArray, a => { if(a != null) a.RollBack(_appController, null);});
				}
				UnityEngine.Debug.LogError(
						string.Format(
								"while executing Promotion config {0} with handlers:\n{1}\nexception:\n{2}",
								config.ContentType,
								selector.ToText(string.Empty, a => a.GetType().GetGenericArguments().First().Name),
								e.ToString()
						)
				);
			}
		}


		/// <summary>
		/// Builds and deserializes the handler for config.Action without executing it and casts it
		/// to T. If nothing matches, or building or the cast throws, it returns default(T) and
		/// rolls back any built handler.
		/// </summary>
		public T GetAction<T>(PromotionConfig config) where T : IPromotionAction
		{
			IHandlerFactory[] selector = null;
			IPromotionAction[] actionArray = null;
			T action = default(T);

			try{		
				UnityEngine.Debug.Log(string.Format("<color=blue>[Promotion Manager]: geting promotion: {0}</color>", config.Uid));
				selector = Array.FindAll(_map, a => a.ActionName.Equals(config.Action)).ToArray();
				actionArray = new IPromotionAction[selector.Length];
				for(int i = 0, revIndex = selector.Length -1; i < selector.Length; ++i, --revIndex)
				{
					actionArray[revIndex] = selector[i].Get(config.ActionParams);
					action = (T)actionArray[revIndex];
				}
				return action;
			}
			catch(Exception e){
				if(actionArray != null){
					Array.ForEach(actionArray, a => { if(a != null) a.RollBack(_appController, null);});
				}
				UnityEngine.Debug.LogError(
						string.Format(
								"while geting Promotion config {0} with handlers:\n{1}\nexception:\n{2}",
								config.ContentType,
								selector.ToText(string.Empty, a => a.GetType().GetGenericArguments().First().Name),
								e.ToString()
						)
				);

				return action;


			}
		}

        /// <summary>
        /// If a TimeRange has started, the result is true and remainder is End minus now.
        /// Otherwise, with a nonzero DurationTime, it is true when no info is stored or Start +
        /// DurationTime is at or after now, and remainder is that gap: Start 1000, DurationTime 300
        /// and now 1200 give true and remainder 100.
        /// </summary>
        public bool AssertCoolDownExpires(PromotionConfig config, out double remainder)
		{

            bool isCanShow = true;
            remainder = 0;

            if (config.TimeRange != null && config.TimeRange.Start < _appController.TimeManager.CurrentTimeStamp())
            {
                remainder = config.TimeRange.End - _appController.TimeManager.CurrentTimeStamp();

            } else if (config.DurationTime != 0)
            {
                PBPromotionInfo info;
                isCanShow = !_appController.PlayerGameManager.GetPlayerGame().Promotions.TryGetValue(config.Uid, out info) || info.Start + config.DurationTime >= _appController.TimeManager.CurrentTimeStamp();
                remainder = isCanShow && info != null ? config.DurationTime + info.Start - _appController.TimeManager.CurrentTimeStamp() : 0;
            }

            return isCanShow;

        }


		/// <summary>
		/// Each Get creates a new T and deserializes the params into it, so separate executions
		/// share no action state.
		/// </summary>
		private class Pair<T> : IHandlerFactory where T : IPromotionAction, new ()
		{
			public string ActionName { get; set; }

			public IPromotionAction Get(string @params)
			{
				var action = new T();
				action.Deserialize(@params);
				return action;
			}
		}
	}
}
