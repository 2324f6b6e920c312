using System.Collections;
using BWMiniJSON;
using UnityEngine;

/// <summary>
/// PromoAction<AppRateAction> => action: "app_rate", parameters { "url": "<store page>" }
/// </summary>

namespace SOLVEDEX
{
	public class AppRateAction : IPromotionAction
	{
		private string _url;

		public void Deserialize(string json)
		{
			var parameters = Json.Deserialize(json) as IDictionary;
			_url = parameters != null ? parameters["url"] as string : null;
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			if (string.IsNullOrEmpty(_url))
			{
				Debug.LogWarning("AppRateAction: no store url in the promotion parameters");
				return;
			}
			Application.OpenURL(_url);
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
