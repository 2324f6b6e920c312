/*
 * Command holding a quote pack id; executing it adds that pack to the given player game.
 */
using UnityEngine;

namespace SOLVEDEX.PlayerGame.Commands
{
	public class AddQuotePack : PlayerGameCommand
	{
		private readonly string _quotePackId;

		public AddQuotePack(string quotePackId)
		{
			_quotePackId = quotePackId;
		}

		public override void Execute(PlayerGameImpl instance)
		{
			instance.AddQuotePack(_quotePackId);
		}
	}
}
