/*
 * Shows a between-rounds scoreboard for the round's winner and up to three other players ranked by
 * score. Awake finds the three row components and hides the panel. Init must then be called with a
 * game state to subscribe to its round events, except in team capture-the-flag mode. When a round
 * transition names a winner whose score is still below the score needed to win, the panel is
 * filled with that winner's colours, character and score and shown one second later. Round end
 * hides it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

public class HUDLmsPartialScoreboard : MonoBehaviour
{
    /// <summary>
    /// Score needed to win, copied from the game state in Init; a winner at or above it gets no
    /// partial scoreboard.
    /// </summary>
    private int maxScore;
    [SerializeField]
    private GameObject scores;
    [SerializeField]
    private Image crownImage;
    [SerializeField]
    private CharacterImage winnerImage;
    [SerializeField]
    private TMPro.TextMeshProUGUI winnerName;
    [SerializeField]
    private TMPro.TextMeshProUGUI winnerScoreText;
    [SerializeField]
    private TMPro.TextMeshProUGUI winnerText;
    private Outline winnerNameOutline;
    private Outline winTextOutline;
    private Outline scoreTextOutline;
    private GameState cachedGameState;
    /// <summary>
    /// Rows are found in Awake by the child names TopPlayer0 to TopPlayer2 under scores, so those
    /// children must exist before Awake runs.
    /// </summary>
    private readonly HUDLmsPartialScoreboardPlayer[] topPlayers = new HUDLmsPartialScoreboardPlayer[3];
    private IDictionary charConfig;
    /// <summary>
    /// Reused scratch list, filled and cleared within each SetupTop call.
    /// </summary>
    private readonly List<Player> _tempTopPlayers = new List<Player>();
    private AppController _appController;

    private void Awake()
    {
        for (int i = 0; i < topPlayers.Length; i++)
        {
            topPlayers[i] = scores.transform.Find("TopPlayer" + i).GetComponent<HUDLmsPartialScoreboardPlayer>();
        }

        winnerNameOutline = winnerName.GetComponent<Outline>();
        winTextOutline = winnerText.GetComponent<Outline>();
        scoreTextOutline = winnerScoreText.GetComponent<Outline>();

        // Starts hidden; it becomes active only through ShowPartialScoreBoard.
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        UnsubscribeIfNeeded();
    }

    private void UnsubscribeIfNeeded()
    {
        if (cachedGameState != null)
        {
            // Detaches from the previous game state so repeated Init calls or destruction leave no
            // handler bound to it.
            cachedGameState.OnRoundTransitionStartEvent -= OnRoundTransitionStart;
            cachedGameState.OnRoundEndEvent -= OnRoundEnd;
            cachedGameState = null;
        }
    }

    public void Init(AppController appController, GameState gameState)
    {
        _appController = appController;
        charConfig = appController.Config.Get<CharacterConfig>();
        // Runs before cachedGameState is replaced, so handlers from an earlier Init are removed
        // before new ones are added.
        UnsubscribeIfNeeded();
        cachedGameState = gameState;

        maxScore = cachedGameState.scoresToWin;

        if (cachedGameState.tilemap.gameMode != GameMode.TeamCaptureTheFlag)
        {
            cachedGameState.OnRoundTransitionStartEvent += OnRoundTransitionStart;
            cachedGameState.OnRoundEndEvent += OnRoundEnd;
        }
    }

    private void OnRoundEnd(int roundCounter)
    {
        gameObject.SetActive(false);
    }

    private void OnRoundTransitionStart(int winnerId)
    {
        Player winner = null;
        // Scans every player without stopping early, so if several share winnerId the last one is
        // used.
        foreach (var player in cachedGameState.players)
        {
            if (player.OwnerId == winnerId)
            {
                winner = player;
            }
        }

        if (winner == null)
        {
            Debug.LogError("Winner player was not found by partial scoreboard");
            return;
        }
        
        int winnerScore = winner.PlayerStats.score;
        // With scoresToWin of 5, a winner at 5 gets no board, while a winner at 4 does.
        if (winnerScore >= maxScore)
        {
            return;
        }

        crownImage.color = _appController.AppSettings.GetPlayerCrownColor(winner.coloridx);
        var winTextOutlineeffectColor = _appController.AppSettings.GetPlayerOutlineColor(winner.coloridx);
        winTextOutline.effectColor = winTextOutlineeffectColor;
        winnerNameOutline.effectColor = winTextOutlineeffectColor;
        scoreTextOutline.effectColor = winTextOutlineeffectColor;
        winnerImage.Setup(winner.CharacterUid, CharacterPrefabType.UISkin, false, winner.Tier);
        winnerImage.SetAnimation(CharacterAnimation.Victory);
        winnerImage.PlaySound("Victory");
        winnerName.text = winner.Name;
        winnerScoreText.text = winnerScore.ToString();
        SetupTop(winner);
        // Unity's Invoke finds the method by its name string, so renaming ShowPartialScoreBoard
        // would break this call without a compile error.
        Invoke("ShowPartialScoreBoard", 1f);
    }

    private void ShowPartialScoreBoard()
    {
        gameObject.SetActive(true);
    }

    private void SetupTop(Player winner)
    {
        // Rows list only other players; the winner is excluded by owner id.
        _tempTopPlayers.AddRange(cachedGameState.players.Where(player => player.OwnerId != winner.OwnerId));
        _tempTopPlayers.Sort(delegate(Player x, Player y)
        {
            var currentPlayerStats = x.PlayerStats;
            // Negating the comparison sorts by descending score, so scores 3, 7, 5 become 7, 5, 3.
            return -currentPlayerStats.score.CompareTo(y.PlayerStats.score);
        });
        var maximumTopPlayerIndex = _tempTopPlayers.Count - 1;
        for (int index = 0; index < topPlayers.Length; index++)
        {
            // With two other players, maximumTopPlayerIndex is 1, so row 2 is hidden and rows 0
            // and 1 are filled.
            if (index > maximumTopPlayerIndex)
            {
                topPlayers[index].SetVisible(false);
            }
            else
            {
                // Each row receives the winner's tier name, not the tier of that row's player.
                var winnerTierName = _appController.CharactersManager.GetCharacter(winner.CharacterUid).TierName;
                topPlayers[index].Setup(_appController, charConfig, _tempTopPlayers[index], winnerTierName);
                topPlayers[index].SetVisible(true);
            }
        }
        // Cleared so the next call starts from an empty list.
        _tempTopPlayers.Clear();
    }
}
