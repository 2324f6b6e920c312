/*
 * Command holding a character id; executing it adds that character to the given player game.
 */
using UnityEngine;

namespace SOLVEDEX.PlayerGame.Commands {
	public class AddCharacter : PlayerGameCommand
	{
		private readonly string _characterId;

		public AddCharacter(string characterId)
		{
			_characterId = characterId;
		}

		public override void Execute(PlayerGameImpl instance)
		{
			instance.AddCharacter(_characterId);
		}
	}
}
