namespace SOLVEDEX
{
	/// <summary>
	/// Matchmaking lobby of a team-vs-team room: the slots alternate between the two teams' colours.
	/// </summary>
	public class TvtLobbyScreenController : PvpLobbyScreenController
	{
		protected override void UpdatePlayerList()
		{
			base.UpdatePlayerList();
			if (NetLogic == null)
			{
				return;
			}

			TeamColors teamColors = TeamColors.Load();
			int players = NetLogic.LobbyLogic.LobbyActors.Count;
			for (int i = 0; i < players && i < _characterImages.Length; i++)
			{
				_characterImages[i].TintCharacterSkin(teamColors.Get(i % 2));
			}
		}
	}
}
