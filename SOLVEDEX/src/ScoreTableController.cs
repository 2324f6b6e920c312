using System.Linq;
using System.Text;
using SOLVEDEX;
using TMPro;
using UnityEngine;

/// <summary>
/// In-game score table (shown while Tab is held): one line per player, best score first, with
/// kills and deaths. Refreshed by GameRenderer every frame; skipped while hidden.
/// </summary>
public class ScoreTableController : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _table;

    private readonly StringBuilder _text = new StringBuilder();

    public void UpdateData(GameState state)
    {
        if (!gameObject.activeInHierarchy)
            return;

        _text.Length = 0;
        foreach (var player in state.players.OrderByDescending(p => p.PlayerStats.score))
        {
            var stats = player.PlayerStats;
            _text.AppendFormat("{0}  {1}  {2}/{3}{4}\n", player.Name, stats.score, stats.kills, stats.deaths,
                player.IsDisconnected() ? "  (left)" : "");
        }

        _table.text = _text.ToString();
    }
}
