/*
 * Fills one leaderboard row from a score: the name, the rank text localized through the
 * RankManager instance, the trophy count and the country.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
  public class DebugLeaderboardPanelRankScoreController : MonoBehaviour {
    public Text userIdText;
    public Text rankText;
    public Text trophiesText;
    public Text countryText;

    public void Prepare(LeaderboardsManager.Score score) {
      // The user id label shows the score's name field.
      this.userIdText.text = score.name;
      this.rankText.text = RankManager.instance.GetLocalizedRankText(score.rank);
      this.trophiesText.text = score.trophies.ToString();
      this.countryText.text = score.country;
    }
  }
}
