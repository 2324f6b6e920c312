using System.Collections;
using System.Linq;
using PBConfig;

namespace SOLVEDEX
{
	/// <summary>
	/// The main screen's promotion button: picks the first active PromotionButtonConfig (by Order, time range
	/// and show condition) and runs its action. Reads the config only when asked, since it is built before login.
	/// </summary>
	public class PromotionButtonManager
	{
		private readonly AppController _appController;

		public PromotionButtonManager(AppController appController)
		{
			_appController = appController;
		}

		public bool HasPendingPromotion()
		{
			return GetPendingPromotion() != null;
		}

		public void ExecuteAction()
		{
			PromotionButtonConfig config = GetPendingPromotion();
			if (config == null)
			{
				return;
			}

			foreach (PromotionManager.IHandlerFactory factory in _appController.PromotionManager.GetActionsMap())
			{
				if (factory.ActionName.Equals(config.Action))
				{
					factory.Get(config.ActionParams).Execute(_appController, null);
				}
			}
		}

		private PromotionButtonConfig GetPendingPromotion()
		{
			IDictionary configs = _appController.Config == null ? null : _appController.Config.Get<PromotionButtonConfig>();
			if (configs == null)
			{
				return null;
			}

			return configs.Values.Cast<PromotionButtonConfig>()
				.Where(IsActive)
				.OrderBy(config => config.Order)
				.FirstOrDefault();
		}

		private bool IsActive(PromotionButtonConfig config)
		{
			if (!config.TimeRange.IsDefault() && !config.TimeRange.IsInRange(_appController.TimeManager.CurrentTimeStamp()))
			{
				return false;
			}

			return config.ShowCondition.IsDefault() || _appController.LuaManager.CachedEvaluateExpression(config.ShowCondition);
		}
	}
}
