/*
 * Runs the lobby for online matches as a three-state machine: waiting for players, players joined,
 * and bots accepted. Refresh compares the network player count with the count from the previous
 * refresh and fires a transition only when it crosses the one-player boundary. It then has the
 * current state recompute the shared _timer countdown. Update passes each frame's delta to the
 * current state, which counts _timer down and starts either a networked game or an offline game
 * with bots. Init must run before Refresh, Update or TrySpawnBots, because it builds the machine
 * they all use.
 */
namespace SOLVEDEX
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using UnityEngine;

  using Hashtable = ExitGames.Client.Photon.Hashtable;

  public class OnlineLobbyLogic : BaseLobbyLogic
  {
    /// <summary>
    /// Clears the lobby countdown and, when bots are allowed, counts down the configured offer
    /// time; when that runs out it moves the machine to the bots-accepted state.
    /// </summary>
    private class WaitingForPlayersState : FiniteStateMachine.FSMState
    {
      private readonly OnlineLobbyLogic _lobbyLogic;
      private readonly double _botsSpawnTime = 15;
      private double _botsSpawnTimer = -1;

      public WaitingForPlayersState(OnlineLobbyLogic lobbyLogic, AppController appController)
      {
        this._lobbyLogic = lobbyLogic;
        var config = appController.Config;
        var botsConfig = config.GetFromDictionary<PBConfig.BotsConfig>("default");
        this._botsSpawnTime = botsConfig.BotsOfferTime;
      }

      public override void DoBeforeLeaving()
      {
        this._lobbyLogic.AppController.PopupManager.CloseAllPopups();
        this._botsSpawnTimer = -1;
      }

      public override void RefreshState()
      {
        this._lobbyLogic._timer = -1;
        // A negative value turns off the countdown in UpdateState, so the offer only runs with
        // fewer than two players and a game mode that permits bots.
        this._botsSpawnTimer = this.AreBotsPossible()? this._botsSpawnTime : -1;
      }

      public override void UpdateState(float dt)
      {
        if (this._botsSpawnTimer <= 0) return;

        this._botsSpawnTimer -= dt;

        // The timer drops below zero only once, and the early return above then stops further
        // ticks, so SpawnBots is reached once per countdown.
        if (this._botsSpawnTimer < 0)
        {
          this.SpawnBots();
        }
      }

      private bool AreBotsPossible()
      {
        return this._lobbyLogic.NetPlayers.Count < 2 && GameModeConfigHelper.BotsPossibleForGameMode(this._lobbyLogic.GameMode);
      }

      public void SpawnBots()
      {
        // The condition is checked again because TrySpawnBots can call this directly, after more
        // players may have joined.
        if (this.AreBotsPossible())
          this._lobbyLogic._onlineLobbyFsm.PerformTransition(BotsAcceptedTransition);
      }
    }

    /// <summary>
    /// Sets the shared countdown from the number of connected players and starts the networked game
    /// when it runs out.
    /// </summary>
    private class PlayersJoinedState : FiniteStateMachine.FSMState
    {
      private readonly OnlineLobbyLogic _lobbyLogic;

      public PlayersJoinedState(OnlineLobbyLogic lobbyLogic, AppController appController)
      {
        this._lobbyLogic = lobbyLogic;
      }

      public override void RefreshState()
      {
        var playersCount = this._lobbyLogic.NetPlayers.Count;
        // The config helper's result is read at indexes 0 to 2. For example, 4 or 5 players use
        // startTimes[2], while 6 or more always get a fixed 3 seconds.
        var startTimes = GameModeConfigHelper.GetAutoStartTimes(this._lobbyLogic.GameCategoryConfig, this._lobbyLogic.GameCategory);

        if (playersCount < 2)
        {
          this._lobbyLogic._timer = -1;
        }
        else if (playersCount == 2)
        {
          this._lobbyLogic._timer = startTimes[0];
        }
        else if (playersCount == 3)
        {
          this._lobbyLogic._timer = startTimes[1];
        }
        else if (playersCount <= 5)
        {
          this._lobbyLogic._timer = startTimes[2];
        }
        else
        {
          this._lobbyLogic._timer = 3;
        }
      }

      public override void UpdateState(float dt)
      {
        if (this._lobbyLogic._timer <= 0)
          return;
        this._lobbyLogic._timer -= dt;
        if (this._lobbyLogic._timer < 0)
        {
          this._lobbyLogic.NetLogic.StartGame();
        }
      }
    }

    /// <summary>
    /// Adds pre-generated bots one at a time as the elapsed time passes each entry in _botTimes.
    /// Each new bot restarts the shared countdown, and when that countdown expires an offline game
    /// starts with the bots added so far.
    /// </summary>
    private class BotsAcceptedState : FiniteStateMachine.FSMState
    {
      private readonly OnlineLobbyLogic _lobbyLogic;
      private readonly List<NetPlayer> _preGeneratedBots = new List<NetPlayer>();
      private int _botIndex = 0;
      private double _botTimer = 0;
      private readonly double[] _botTimes;

      public BotsAcceptedState(OnlineLobbyLogic lobbyLogic, AppController appController)
      {
        this._lobbyLogic = lobbyLogic;
        var config = appController.Config;
        var botsConfig = config.GetFromDictionary<PBConfig.BotsConfig>("default");
        var maxPlayerCount = GameModeConfigHelper.GetMaxPlayersCount(lobbyLogic.GameCategory);
        // Take(maxPlayerCount - 1) leaves one slot for the local player. If the config has fewer
        // entries than that, fewer bots are offered.
        this._botTimes = botsConfig.BotsLobbyTimes.Take(maxPlayerCount - 1).ToArray();
      }

      public override void DoBeforeEntering()
      {
        // One bot is generated for each kept time entry, so the list length matches _botTimes and
        // the index check in UpdateState covers both.
        var preGeneratedBots = NetHelper.GenerateOfflineBotNetPlayers(this._lobbyLogic.AppController, this._botTimes.Length);
        this._preGeneratedBots.AddRange(preGeneratedBots);
      }

      public override void DoBeforeLeaving()
      {
        this._preGeneratedBots.Clear();
        // Clearing the shared list removes the bots from LobbyActors once real players join.
        this._lobbyLogic.Bots.Clear();
        this._botIndex = 0;
        this._botTimer = 0;
      }

      public override void UpdateState(float dt)
      {
        if (this._botTimer >= 0)
        {
          this._botTimer += dt;
          // _botTimer is never reset while in this state, so the times are cumulative. With times
          // {2, 5}, the first bot joins after 2 seconds and the second after 5 seconds in total.
          if (this._botIndex < this._preGeneratedBots.Count && this._botTimer > this._botTimes[this._botIndex])
          {
            var bot = this._preGeneratedBots[this._botIndex];
            this._lobbyLogic.Bots.Add(bot);
            this._lobbyLogic.NetLogic.DispatchPlayerJoinedEvent(bot);
            var startTimes = GameModeConfigHelper.GetAutoStartTimes(this._lobbyLogic.GameCategoryConfig,
              this._lobbyLogic.GameCategory);
            // The first bot (index 0) gets the same start time as two real players in
            // PlayersJoinedState, the second gets the three-player time, and so on.
            this._lobbyLogic._timer = startTimes[this._botIndex];
            this._botIndex++;
          }
        }
        if (this._lobbyLogic._timer >= 0)
        {
          this._lobbyLogic._timer -= dt;
          if (this._lobbyLogic._timer < 0)
          {
            this._lobbyLogic.NetLogic.StartOfflineGame(this._lobbyLogic.Bots);
          }
        }
      }
    }

    private const string PlayersJoinedTransition = "players_joined";
    private const string PlayersLeftTransition = "players_left";
    private const string BotsAcceptedTransition = "bots_accepted";

    private int _prevRefreshPlayersCount;
    private FiniteStateMachine.FSMSystem _onlineLobbyFsm;
    /// <summary>
    /// Shared countdown in seconds; any negative value means no countdown is running.
    /// </summary>
    private double _timer = -1;

    public OnlineLobbyLogic()
    {
      this.Bots = new List<NetPlayer>();
    }

    public List<NetPlayer> Bots { get; private set; }

		/// <summary>
		/// Current time into game mode
		/// </summary>
    public override int TimerValue
    {
      get
      {
        // The cast truncates toward zero, so 2.7 shows as 2 and -1 shows as -1.
        return (int)this._timer;
      }
    }

		/// <summary>
		/// return the list of players in the lobby
		/// </summary>
    public override List<NetPlayer> LobbyActors
    {
      get
      {
        // Bots are listed before the network players.
        return this.Bots.Concat(this.NetPlayers.Values).ToList();
      }
    }

		/// <summary>
		/// Init the object
		/// </summary>
    protected override void Init(AppController appController, NetLogic netLogic)
    {
      base.Init(appController, netLogic);

      this._onlineLobbyFsm = this.CreateFSM(appController);
    }

		/// <summary>
		/// Create the custom properties of the player
		/// </summary>
    public override Hashtable CreatePlayerCustomProperties()
    {
      return PlayerPropertiesBuilder.Start(this.AppController).AddPowerups().AddCharacterProps().GetResult();
    }

		/// <summary>
		/// Create finite State machine for the lobby in online
		/// </summary>
    private FiniteStateMachine.FSMSystem CreateFSM(AppController appController)
    {
      var fsm = new FiniteStateMachine.FSMSystem();

      var waitingForPlayersState = new WaitingForPlayersState(this, appController);
      var playersJoinedState = new PlayersJoinedState(this, appController);
      var botsAcceptedState = new BotsAcceptedState(this, appController);

      // Bots-accepted can only move on to players-joined. Nothing leads back from it to waiting.
      waitingForPlayersState.AddTransition(PlayersJoinedTransition, playersJoinedState.ID);
      waitingForPlayersState.AddTransition(BotsAcceptedTransition, botsAcceptedState.ID);
      playersJoinedState.AddTransition(PlayersLeftTransition, waitingForPlayersState.ID);
      botsAcceptedState.AddTransition(PlayersJoinedTransition, playersJoinedState.ID);

      fsm.AddState(waitingForPlayersState);
      fsm.AddState(playersJoinedState);
      fsm.AddState(botsAcceptedState);

      return fsm;
    }

		/// <summary>
		/// Try to Spawn the bots
		/// </summary>
    public void TrySpawnBots()
    {
      // Calls are ignored unless the lobby is still waiting for players.
      var state = this._onlineLobbyFsm.CurrentState as WaitingForPlayersState;
      if (state == null)
        return;
      state.SpawnBots();
    }

    public override void Refresh()
    {
      // Going from 1 to 2 players fires the joined transition, and going from 2 to 1 fires the
      // left transition. Going from 2 to 3 fires nothing, but the RefreshState call below still
      // resets the timer for the new count.
      if (this.NetPlayers.Count > 1 && this._prevRefreshPlayersCount <= 1)
      {
        this._onlineLobbyFsm.PerformTransition(PlayersJoinedTransition);
      }
      else if (this.NetPlayers.Count <= 1 && this._prevRefreshPlayersCount > 1)
      {
        this._onlineLobbyFsm.PerformTransition(PlayersLeftTransition);
      }

      this._onlineLobbyFsm.CurrentState.RefreshState();

      // This is stored after the transition checks so that the next refresh compares against this
      // call's count.
      this._prevRefreshPlayersCount = this.NetPlayers.Count;
    }

		/// <summary>
		/// Update the state
		/// </summary>
    public override void Update(float dt)
    {
      // All per-frame work, including countdowns and starting games, happens inside the current
      // state's UpdateState.
      this._onlineLobbyFsm.CurrentState.UpdateState(dt);
    }
  }
}
