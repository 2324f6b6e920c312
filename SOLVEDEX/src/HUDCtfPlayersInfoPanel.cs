/*
 * Capture-the-flag version of the players info panel. Init binds the two flag widgets, fills up to
 * three player rows per side by team, hides unused rows, and listens for flag captures on every
 * player. When a capture brings a team to scoresToWin, the panel points the camera at the scorer,
 * slows time and shows a KO title that a delayed call hides. Update reveals the remaining-time
 * counter once 30 or fewer seconds remain.
 */
using System;
using SOLVEDEX;
using TMPro;
using UnityEngine;

public class HUDCtfPlayersInfoPanel : HUDBasePlayersInfoPanel
{
    private TextMeshProUGUI matchRemainingTime;
    private FlagImage leftFlagImage;
    private FlagImage rightFlagImage;

    /// <summary>
    /// Init fills these arrays using a running per-team count, so each side holds at most three
    /// players.
    /// </summary>
    private readonly HUDCtfPlayerInfo[] leftPlayerInfos = new HUDCtfPlayerInfo[3];
    private readonly HUDCtfPlayerInfo[] rightPlayerInfos = new HUDCtfPlayerInfo[3];

    private GameState _cachedGameState;
    private TeamCaptureTheFlag cachedCtfGameMode;
    private GameObject _koTitle;
    private CameraController _cameraController;
    private AppController _appController;

    private void Awake()
    {
        var rootTransform = transform;

        matchRemainingTime = rootTransform.Find("MatchRemainingTime/MatchRemainingTimeText").GetComponent<TextMeshProUGUI>();
        leftFlagImage = rootTransform.Find("LeftTeam/FlagImage").GetComponent<FlagImage>();
        rightFlagImage = rootTransform.Find("RightTeam/FlagImage").GetComponent<FlagImage>();
        for (int i = 0; i < leftPlayerInfos.Length; i++)
        {
            leftPlayerInfos[i] = rootTransform.Find("LeftTeam/VerLayout/CTFPlayerInfo" + i)
                .GetComponent<HUDCtfPlayerInfo>();
        }
        for (int i = 0; i < rightPlayerInfos.Length; i++)
        {
            rightPlayerInfos[i] = rootTransform.Find("RightTeam/VerLayout/CTFPlayerInfo" + i)
                .GetComponent<HUDCtfPlayerInfo>();
        }

        _koTitle = rootTransform.Find("KOTitle").gameObject;
    }

    private void UnsubscribeIfNeeded()
    {
        if (_cachedGameState != null)
        {
            foreach (var player in _cachedGameState.players)
            {
                player.OnFlagCapturedEvent -= OnFlagCaptured;
            }
            _cachedGameState = null;
        }
    }
    
    public override void Init(AppController appController, CameraController cameraController, GameState gameState, InGameMessagesHelper messageHelper)
    {
        _appController = appController;
        _cameraController = cameraController;
        // Detaching from the previous state's players first keeps a repeated Init from leaving
        // capture handlers on old players.
        UnsubscribeIfNeeded();
        _cachedGameState = gameState;
        cachedCtfGameMode = (TeamCaptureTheFlag)gameState.gameMode;
        // The left side shows flags[1] and the right side shows flags[0], matching the loop below,
        // which places team 1 on the left.
        leftFlagImage.Setup(cachedCtfGameMode.flags[1]);
        rightFlagImage.Setup(cachedCtfGameMode.flags[0]);
        // This is set before any row's Setup so every countdown uses this mode's respawn length.
        HUDCtfPlayerInfo.SetRespawnFramesCount(cachedCtfGameMode.RespawnFramesCount);

        int leftTeamCount = 0;
        int rightTeamCount = 0;
        var charConfig = appController.Config.Get<PBConfig.CharacterConfig>();
        for (int i = 0; i < gameState.players.Count; ++i)
        {
            Player player = gameState.players[i];
            // Team 1 goes on the left. Every other team value, including 0, goes on the right.
            if (player.team == 1)
            {
                leftPlayerInfos[leftTeamCount].Setup(charConfig, cameraController, player, gameState);
                leftTeamCount++;
            }
            else
            {
                rightPlayerInfos[rightTeamCount].Setup(charConfig, cameraController, player, gameState);
                rightTeamCount++;
            }
            player.OnFlagCapturedEvent += OnFlagCaptured;
        }

        // Rows beyond each team's count are hidden. For example, with two players on the left, row
        // 2 is disabled.
        for (int i = leftTeamCount; i < 3; ++i)
        {
            leftPlayerInfos[i].gameObject.SetActive(false);
        }
        for (int i = rightTeamCount; i < 3; ++i)
        {
            rightPlayerInfos[i].gameObject.SetActive(false);
        }
    }

    private void OnFlagCaptured(Player player)
    {
        int teamScore = _cachedGameState.GetTeamScore(player.team);
        // The team score is read at capture time, and the KO sequence runs only once it reaches
        // scoresToWin.
        if (teamScore >= _cachedGameState.scoresToWin)
        {
            // The camera target is set 0.3 world units above the scoring player.
            _cameraController.OverrideCameraTarget = (player.pos + new Vec2(0, 0.3)).ToUnityVector();
            LaunchKO(player);
        }
    }

    private void LaunchKO(Player player)
    {
        // Invoke runs in scaled time, so at a time scale of 0.3 the two-second delay lasts about
        // 2/0.3 ≈ 6.7 real seconds before HideKOTitle restores normal speed.
        Time.timeScale = 0.3f;
        Assets.GameAssets.Scripts.Context.Audio.LevelProcessContext.PlayKo(player);

        _cameraController.ZoomIn();
        _koTitle.SetActive(true);

        // Invoke finds the method by its name string, so renaming HideKOTitle requires changing
        // this string as well.
        Invoke("HideKOTitle", 2);
    }

    private void HideKOTitle()
    {
        Time.timeScale = 1.0f;
        _koTitle.SetActive(false);
    }

    private void Update()
    {
        // Update reads cachedCtfGameMode, which is set only in Init.
        if(cachedCtfGameMode.MatchRemainingTime <= 30)
        {
            if (!matchRemainingTime.transform.parent.gameObject.activeSelf)
            {
                matchRemainingTime.transform.parent.gameObject.SetActive(true);
            }
            // Convert.ToInt32 rounds to the nearest integer, so adding 0.5 first makes partial
            // seconds round up. For example, 12.3 remaining shows 13.
            matchRemainingTime.text = Convert.ToInt32(cachedCtfGameMode.MatchRemainingTime + 0.5).ToString();
        }
    }
}
