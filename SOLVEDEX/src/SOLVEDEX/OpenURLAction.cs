/*
 * Promotion action that opens a URL read from its JSON parameters and can record that the player
 * liked the app. Deserialize stores the "url" and "action" strings. Execute opens the URL, then
 * sets IsAppLikeFB when action is exactly "FacebookLike", logging the flag before and after.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BWMiniJSON;
using SOLVEDEX;

/// <summary>
/// PromoAction<OpenURLAction> => action: "open_url"
/// </summary>
/// 

namespace SOLVEDEX
{
	public class OpenURLAction : IPromotionAction
	{
		private string _url;
		private string _action;

		public OpenURLAction()
		{
		}

		public void Deserialize(string json)
		{
			Debug.Log("parsing parameter to url (parameter should be { \"url\": \"http(s)://facebook.com/<url>\" }):" + json);
			_url = (Json.Deserialize(json) as IDictionary)["url"] as string;
			_action = (Json.Deserialize(json) as IDictionary)["action"] as string;
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			Application.OpenURL(_url);
			Debug.Log("FacebookLike " + controller.PlayerGameManager.GetPlayerGame().PlayerValues.IsAppLikeFB);
			// The |= keeps an earlier true value, so an execution with any other action never
			// clears the flag.
			controller.PlayerGameManager.GetPlayerGame().PlayerValues.IsAppLikeFB |= "FacebookLike".Equals(_action);
			Debug.Log("FacebookLike " + controller.PlayerGameManager.GetPlayerGame().PlayerValues.IsAppLikeFB);

		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
