/*
 * Promotion action that reads the "regular" and "premium" amounts from its JSON parameters and
 * credits them to the player's wallet. Deserialize stores each non-null amount as a string.
 * Execute parses each one to long, so {"regular": 100} adds 100 earned regular currency.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BWMiniJSON;

/// <summary>
/// PromoAction<RewardAction> => action: "reward"
/// </summary>

public class RewardAction : SOLVEDEX.IPromotionAction
{
	string[] currencies = new string[] { "regular", "premium" };
	Dictionary<string, string> reward = new Dictionary<string, string>();

	public RewardAction()
	{
	}
	public void Deserialize(string json)
	{
		foreach (var currency in currencies)
		{
			object val = (Json.Deserialize(json) as IDictionary)[currency];

			if (val != null)
				reward.Add(currency, val.ToString()); 
		}
	}

	public void Execute(SOLVEDEX.AppController controller, SOLVEDEX.IActionWrapper wrapper)
	{
		long i;
		foreach (var item in reward)
		{
			// A value that does not parse, such as "abc", is logged and skipped, and the other
			// currency is still credited.
			if (long.TryParse(item.Value, out i))
			{
				controller.PlayerGameManager.GetPlayerGame().Wallet.IncEarnedAmount(item.Key, i);
			}
			else
			{
				Debug.Log("Can`t parse " + item.Key + " reward " + item.Value);
			}
		}
	}

	public void RollBack(SOLVEDEX.AppController controller, SOLVEDEX.IActionWrapper wrapper)
	{
	}


	public Dictionary<string, string> GetRewardData()
	{
		return reward;
	}

}
