/*
 * Promotion action that opens the gacha screen for a GachaType read from the "type" parameter,
 * given as a name or a number; rollback does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BWMiniJSON;
using System;
using System.Linq;
using System.Text;

// ReSharper disable once CheckNamespace
namespace SOLVEDEX
{
	public class ShowGachaPromotionAction : IPromotionAction
	{
		private GachaType _type;

		public ShowGachaPromotionAction()
		{
		}

		public void Deserialize(string json)
		{
			Debug.Log(string.Format("parsing parameters (parameters should be {{ \"type\": \"one of: [{0}]\" or number }}): {1}",
				Enum.GetNames(typeof(GachaType)).Aggregate(new StringBuilder(), (builder, name) => builder.Append(name).Append(", ")).ToString().TrimEnd(", ".ToCharArray()), json));
			// A string is parsed as an enum name ignoring case, and an int or long is cast
			// directly, even to values GachaType does not define. Any other value leaves _type at
			// its default.
			var value = (Json.Deserialize(json) as IDictionary)["type"];
			if(value is string){
				_type = (GachaType) Enum.Parse(typeof(GachaType), value as string, true);
			}
			if(value is int || value is long){
				_type = (GachaType) Convert.ToInt32(value);
			}
		}

		public void Execute(AppController controller, IActionWrapper wrapper)
		{
			controller.ScreensManager.ShowScreen(new GachaScreenParams(_type));
		}

		public void RollBack(AppController controller, IActionWrapper wrapper)
		{
		}
	}
}
