/*
 * Debug panel that loads leaderboard scores with a general, country or rank filter and rebuilds
 * its scroll list from the result. Each filter button asks the leaderboards manager for scores,
 * and OnLeaderboardsLoaded replaces the list contents with one cell per score.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
  public class DebugLeaderboardPanelController : DebugPanelController
  {
    public ScrollRect leaderboardScrollRect;
    public GameObject leaderboardScoreCellPrefab;

    public void OnFilterGeneral() {
      appController.LeaderboardsManager.GetScores(LeaderboardsManager.Filter.General, OnLeaderboardsLoaded);
    }

    public void OnFilterByCountry() {
      appController.LeaderboardsManager.GetScores(LeaderboardsManager.Filter.Country, OnLeaderboardsLoaded);
    }

    public void OnFilterByRank() {
      appController.LeaderboardsManager.GetScores(LeaderboardsManager.Filter.Rank, OnLeaderboardsLoaded);
    }

    private void OnLeaderboardsLoaded(LeaderboardsManager.Filter filter, List<LeaderboardsManager.Score> scores, Dictionary<string, int> userPosition) {
      // clean items markets
      foreach (Transform child in leaderboardScrollRect.content.transform) {
          // Old cells are removed first, so a null result leaves the list empty rather than
          // showing the previous filter's scores.
          Destroy(child.gameObject);
      }

      if (scores == null) return;
      foreach (var score in scores) {
        var leaderboardCell = Instantiate(leaderboardScoreCellPrefab);
        var leaderboardController = leaderboardCell.GetComponentInChildren<DebugLeaderboardPanelRankScoreController>();
        leaderboardController.Prepare(score);
        // Passing false keeps the cell's local layout under the content transform.
        leaderboardCell.transform.SetParent(leaderboardScrollRect.content.transform, false);
      }
    }
  }
}
