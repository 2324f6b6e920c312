using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// End of a free-for-all match: the best three players on the podium (the winner first) and what the
    /// server granted the local player.
    /// </summary>
    public class PvpEndGameScreenController : EndGameScreenController
    {
        [SerializeField] private EndGame3PlayersPodiumController _podium;
        [SerializeField] private Canvas _canvas;
        [SerializeField] private string _winnerFxPrefabName;
        [SerializeField] private TextMeshProUGUI _trophiesText;
        [SerializeField] private TextMeshProUGUI _coinsText;
        [SerializeField] private TextMeshProUGUI _xpText;

        protected override void Init()
        {
            base.Init();

            GameState gameState = ScreenParams.GameState;
            bool isTie = gameState.IsTie();
            TeamColors teamColors = TeamColors.Load();
            var podiumPlayers = GetPodiumPlayers(gameState)
                .Select(p => new EndGame3PlayersPodiumController.PlayerData
                {
                    playerName = p.Name,
                    playerCharacterUid = p.CharacterUid,
                    playerSkinOverride = p.SkinOveride,
                    playerTier = p.Tier,
                    baseTintColor = teamColors.Get(p.team),
                    isLocal = p.IsLocal
                })
                .ToArray();
            _podium.Init(podiumPlayers, isTie ? null : _winnerFxPrefabName, AppController, _canvas, isTie);

            var own = ScreenParams.MatchResult.PlayerResults.FirstOrDefault(r => r.Uid == AppController.AccountManager.JKOProfile.uid);
            if (own != null)
            {
                var localization = AppController.LocalizationManager;
                _trophiesText.text = string.Format(localization.getLocalizedText("FINALSCORE_TROPHIES_" + (own.TrophiesChangeDelta >= 0 ? "ADD" : "SUB")), Mathf.Abs(own.TrophiesChangeDelta));
                _coinsText.text = "+" + own.CoinsChangeDelta;
                _xpText.text = "+" + own.XpChangeDelta + " " + localization.getLocalizedText("XP");
            }
        }

        /// <summary>Best first: winners, then by score, kills and fewest deaths.</summary>
        protected static IEnumerable<Player> Rank(GameState gameState, IEnumerable<Player> players)
        {
            return players
                .OrderByDescending(p => gameState.IsWinner(p))
                .ThenByDescending(p => p.PlayerStats.score)
                .ThenByDescending(p => p.PlayerStats.kills)
                .ThenBy(p => p.PlayerStats.deaths);
        }

        protected virtual IEnumerable<Player> GetPodiumPlayers(GameState gameState)
        {
            return Rank(gameState, gameState.players).Take(3);
        }
    }
}
