/*
 * Command holding a skin family and skin id; executing it adds that skin for the family on the
 * given player game.
 */
using UnityEngine;

namespace SOLVEDEX.PlayerGame.Commands
{
	public class AddSkinForFamily : PlayerGameCommand
	{
		private readonly string _family;
		private readonly string _id;

		public AddSkinForFamily(string family, string id)
		{
			_family = family;
			_id = id;
		}

		public override void Execute(PlayerGameImpl instance)
		{
			instance.AddSkinForFamily(_family, _id);
		}
	}
}
