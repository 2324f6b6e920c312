/*
 * Command holding a room id; executing it adds that room to the given player game.
 */
using UnityEngine;

namespace SOLVEDEX.PlayerGame.Commands
{
	public class AddRoom : PlayerGameCommand
	{
		private readonly string _roomId;

		public AddRoom(string roomId)
		{
			_roomId = roomId;
		}

		public override void Execute(PlayerGameImpl instance)
		{
			instance.AddRoom(_roomId);
		}
	}
}
