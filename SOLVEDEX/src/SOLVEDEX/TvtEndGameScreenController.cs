using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// End of a team match: the winning team on the podium in its colour, the losing team on its own stand.
    /// </summary>
    public class TvtEndGameScreenController : PvpEndGameScreenController
    {
        [SerializeField] private Transform _losingTeamAnchor;

        protected override void Init()
        {
            base.Init();

            GameState gameState = ScreenParams.GameState;
            int winningTeam = gameState.GetWinningTeam();
            foreach (var team in gameState.GetTeams().Where(t => t.Key != winningTeam))
            {
                string teamName = AppController.LocalizationManager.getLocalizedText("TEAM_" + team.Key);
                var stand = CtfEndGameLosingTeamPodiumController.Create(teamName, TeamColors.Load().Get(team.Key), team.Value, AppController);
                stand.transform.SetParent(_losingTeamAnchor, false);
            }
        }

        protected override IEnumerable<Player> GetPodiumPlayers(GameState gameState)
        {
            int winningTeam = gameState.GetWinningTeam();
            return Rank(gameState, gameState.players.Where(p => p.team == winningTeam)).Take(3);
        }
    }
}
