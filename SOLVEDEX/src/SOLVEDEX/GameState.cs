/*
 * Owns one match simulation: players, objects, bots, tilemap, the seeded rng and the active game
 * mode. AdvanceTime collects real seconds and runs fixed 1/60 s steps, each calling the private
 * Update with dt measured in frames. Update drives the game mode, AI blackboard, awards tracker,
 * bots, players and objects, then pairwise player collisions, the spawn manager and the round
 * transition countdown. Init needs the tilemap already set, since the mode, spawn tiles and
 * blackboard all come from it. The remaining methods answer score, team and winner queries, and
 * CopyForPrediction clones the state into a prediction instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX.AI;
using UnityEngine;

namespace SOLVEDEX
{

    public class GameState : IPrediction<GameState>
    {
        #region --- events ---
        /// <summary>
        /// Raised from AddSmartBotPlayer for each bot it creates.
        /// </summary>
        public event Action<Player> OnPlayerAddedEvent;
        /// <summary>
        /// Raised by StartEndRoundTransition with the winner id it was given.
        /// </summary>
        public event Action<int> OnRoundTransitionStartEvent;
        /// <summary>
        /// Raised by EndGame with its time argument converted to float.
        /// </summary>
        public event Action<float> OnGameEndTransitionStartEvent;

        /// <summary>
        /// Raised by EndRound with the round number after it has been incremented.
        /// </summary>
        public event Action<int> OnRoundEndEvent;
        public SpawnManager SpawnManager { get; private set; }
        #endregion

        /// <summary>
        /// DispatchEvent stores events here, stamped with MainStateTimer. While the list is null
        /// they are dropped, and AdvanceTime sets it to null around its interpolation step.
        /// </summary>
        public List<BaseGameStateEvent> eventList;
        
        public List<Player> players = new List<Player>();
        public List<BaseObject> objects = new List<BaseObject>();
        public List<SmartBot> smartBots = new List<SmartBot>();
        public TileMap tilemap;
        /// <summary>
        /// The constructor seed holds only until Init reseeds it.
        /// </summary>
        public Rng rng = new Rng(0x1337);
        public BaseGameMode gameMode;
        public GameModeBattleAwardsTracker BattleAwardsTracker { get; protected set; }
        
        /// <summary>
        /// Next free object id; game modes take ids with state.idCounter++.
        /// </summary>
        public int idCounter;
        /// <summary>
        /// Set by EndGame and read by IsWinner(Player): it holds a team number for team players and
        /// an OwnerId otherwise. It stays -1 until the game ends.
        /// </summary>
        private int _winnerId = -1;
        public int scoresToWin = 3; //score to reach in order to win a game (3-5 rounds usually)

        public bool GameEnded { get; private set; }
        /// <summary>
        /// Measured in frames: it grows by each Update's dt, which is one per fixed step at the
        /// default time scale.
        /// </summary>
        public double MainStateTimer { get; private set; } //in how many frames state advanced (after each Update() invocation)
        public int RoundNumber { get; private set; }
        /// <summary>
        /// Frames left in a round transition; Update counts it down and calls EndRound when it
        /// reaches zero or below.
        /// </summary>
        public double TimeLeftForTransition { get; private set; }
        public IAiBlackboard AiBlackboard { get; private set; }

        private bool _allowPlayerCollision = true;

        /// <summary>
        /// When true, Update still runs the game mode, blackboard, awards tracker and spawn
        /// manager, but skips bots, players, objects and collisions.
        /// </summary>
        public bool pauseLogic; //prediction

        // AdvanceTime() differentiator
        private double frameTime;
        /// <summary>
        /// frameTime holds the seconds AdvanceTime has collected that a fixed step of this length
        /// has not yet used.
        /// </summary>
        public const double frameLength = 1.0/60.0;

        /// <summary>
        /// Passed as dt to every fixed step, so 1.0 means one frame of simulation per 1/60 s of
        /// real time.
        /// </summary>
        private static double _timeScale = 1.0;

        public Player.Constants playerConstants = new Player.Constants();
        public PowerUpConstants powerUpConstants = new PowerUpConstants();
        public TileConstants tileConstants = new TileConstants();


        /// <summary>
        /// Latches the end of the initial pause so that OnInitialPauseEnd runs only once.
        /// </summary>
        private bool _inInitialPause = true;
        public double Duration { get; private set; }
        private double _startTime;
        private double _endTime;
        /// <summary>
        /// Both lengths are in frames. SetInitialPauseLength takes raw frames, and Init replaces
        /// the transition length from config when a config is present.
        /// </summary>
        private double _initialPauseLength = 6.0 * Constants.Fps.FramesPerSecond;
        private double _timeForRoundTransition = 4.0 * Constants.Fps.FramesPerSecond;

        private int _localPlayerId;

        private PredictionData<GameState> prediction;

        public void DispatchEvent(BaseGameStateEvent ev)
        {
            if (eventList == null)
            {
                return;
            }
            ev.time = MainStateTimer;
            eventList.Add(ev);
        }

        public void SetInitialPauseLength(int length)
        {
            _initialPauseLength = length;
        }

        public void SetMainStateTimer(double time)
        {
            MainStateTimer = time;
        }

        /// <summary>
        /// Order matters: the mode is chosen from tilemap.gameMode, the tilemap initializes before
        /// its spawn tiles are read, gameMode.Init runs with the spawn manager in place, and the
        /// blackboard comes after the mode has assigned teams.
        /// </summary>
        public void Init(uint seed, IConfig config, int localPlayerId, bool offlineGame = false)
        {
            rng.Seed(seed);

            _localPlayerId = localPlayerId;

            // Without a default config the transition keeps its 4.0 * FramesPerSecond frames, and
            // only a warning is logged.
            var gameModeConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
            if (gameModeConfig != null)
            {
                _timeForRoundTransition = (gameModeConfig.ModeToModeTransitionTime * Constants.Fps.FramesPerSecond);
            }
            else
            {
                Debug.LogWarning("Game mode config is null");
            }

            // A tilemap mode not matched in InitializeGameMode leaves gameMode as it was.
            InitializeGameMode();

            SpawnManager = new SpawnManager();
            tilemap.Init(this);
            SpawnManager.ReadSpawnTiles(tilemap);

            gameMode.Init(this, config, offlineGame);
            InitializeAiBlackboard(); // after the mode has put the players into teams

            BattleAwardsTracker = new GameModeBattleAwardsTracker(config, gameMode.GetGameMode());

            // Real time, not frames; EndGame subtracts it to get Duration.
            _startTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Swaps the map mid-match: every object is dropped, spawn tiles are read from the new map
        /// and each player respawns. The game mode is not reinitialized.
        /// </summary>
        public void ChangeTilemap(TileMap tileMap)
        {
            SpawnManager = new SpawnManager();
            tilemap = tileMap;

            objects.Clear();

            tilemap.Init(this);
            SpawnManager.ReadSpawnTiles(tilemap);

            foreach (var player in players)
            {
                player.Respawn(this);
            }
        }

        /// <summary>
        /// winnerId is a team number or an OwnerId, matching how IsWinner(Player) reads it; time is
        /// only forwarded to OnGameEndTransitionStartEvent.
        /// </summary>
        public void EndGame(int winnerId, double time = 7.0)
        {
            _winnerId = winnerId;
            GameEnded = true;
            _endTime = Time.realtimeSinceStartup;
            Duration = _endTime - _startTime;

            if (OnGameEndTransitionStartEvent != null)
            {
                OnGameEndTransitionStartEvent((float) time);
            }
        }

        public void InitializeGameMode()
        {
            // Each case maps one GameMode value to a new mode instance; other values leave
            // gameMode unchanged.
            switch (tilemap.gameMode)
            {
                case GameMode.LastManStanding:
                {
                    gameMode = new LastManStanding();
                    break;
                }
                case GameMode.HotPotato:
                {
                    gameMode = new HotPotato();
                    break;
                }
                case GameMode.Deathmatch:
                {
                    gameMode = new Deathmatch();
                    break;
                }
                case GameMode.TeamCaptureTheFlag:
                {
                    gameMode = new TeamCaptureTheFlag();
                    break;
                }
                case GameMode.TeamFootball:
                {
                    gameMode = new TeamFootball();
                    break;
                }
                case GameMode.Tutorial:
                {
                    gameMode = new TutorialGameMode();
                    break;
                }
                case GameMode.CollectItems:
                {
                    gameMode = new CollectItems();
                    break;
                }
            }
        }

        public void InitializeAiBlackboard()
        {
            // Only TeamCaptureTheFlag gets a blackboard. It registers the bots that exist now, and
            // AddSmartBotPlayer registers any added later.
            switch (tilemap.gameMode)
            {
                case GameMode.TeamCaptureTheFlag:
                {
                    AiBlackboard = new CtfBlackboard();

                    foreach (var smartBot in smartBots)
                    {
                        AiBlackboard.Register(smartBot);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Creates new SmartBot and adds it to players collection.
        /// </summary>
        public Player AddSmartBotPlayer(SmartBotParams smartBotParams)
        {
            // Concatenating Int32.MinValue keeps Max from throwing on an empty list. With OwnerIds
            // 0, 1 and 4, the default bot net player gets id 5.
            int playerIdMax = players.Select(p => p.OwnerId).Concat(new[]{Int32.MinValue}).Max();

            // A NetPlayer supplied by the caller is kept; one is created only when it is missing.
            if (smartBotParams.NetPlayer == null)
            {
                smartBotParams.NetPlayer = NetHelper.DefaultBotNetPlayer(playerIdMax + 1);                
            }

            var smartBot = new SmartBot(smartBotParams);

            var player = smartBot.Player;

            players.Add(player);
            smartBots.Add(smartBot);

            if (AiBlackboard != null)
            {
                AiBlackboard.Register(smartBot);
            }

            if (OnPlayerAddedEvent != null)
            {
                OnPlayerAddedEvent(player);
            }

            return player;
        }

        /// <summary>
        /// Example: with 0.04 s passed and nothing accumulated, two steps run (0.0333 s) and about
        /// 0.0067 s stays in frameTime for the next call.
        /// </summary>
        public void AdvanceTime(double dt, bool interpolate = false)
        {
            frameTime += dt;

            while (frameTime >= GameState.frameLength)
            {
                // Update all game stuff with our fixed timestep
                Update(_timeScale);

                // Subtract it from accumulator, leaving the remainder in frameTime after loop stops
                frameTime -= GameState.frameLength;
            }

            // Interpolation for smooth display, useful for slow update times
            if (interpolate && frameTime > 0.001)
            {
                // The fractional step runs Update with dt below one frame, about 0.4 for a 0.0067
                // s remainder. eventList is detached during the step, so nothing it dispatches is
                // recorded.
                var evl = eventList;
                eventList = null;
                Update(frameTime / GameState.frameLength);
                eventList = evl;
            }
        }

        public void OfflineAdvanceTime(double dt)
        {
            // Runs one variable step instead of fixed ones. dt is turned into frames and capped at
            // 6, so at 60 frames per second a 0.5 s stall (30 frames) advances only 6.
            var frames = dt * Constants.Fps.FramesPerSecond;
            if (frames > 6)
            {
                frames = 6;
            }
            Update(frames);
        }

        /**
         * Is still in initial game pause
         */
        public bool IsInInitialPause()
        {
            // Judged from MainStateTimer rather than the latch flag, so it reflects
            // SetMainStateTimer at once.
            return MainStateTimer < _initialPauseLength;
        }

        /**
         * Time left for initial pause in seconds
         */
        public double RemainingPauseTime()
        {
            if (MainStateTimer < _initialPauseLength)
            {
                // Frames are turned back into seconds: a 360-frame pause with the timer at 300
                // gives 1 second at 60 frames per second.
                return (_initialPauseLength - MainStateTimer) / Constants.Fps.FramesPerSecond;
            }
            return 0;
        }

        /*
         * @param dt Time passed in seconds * Constants.Fps.FramesPerSecond
         */
        private void Update(double dt)
        {
            // dt is in frames, so every timer fed by it, MainStateTimer included, counts frames.
            MainStateTimer += dt;

            if (_inInitialPause && MainStateTimer >= _initialPauseLength)
            {
                _inInitialPause = false;
                // Runs once, on the first step that reaches the pause length, and resets every
                // player's invulnerability.
                OnInitialPauseEnd();
            }

            // The mode, blackboard and tracker update even after the game ends or while logic is
            // paused; TeamFootball and TutorialGameMode check GameEnded themselves.
            gameMode.Update(this);

            if (AiBlackboard != null)
            {
                AiBlackboard.Update(this, smartBots, dt);
            }

            if (BattleAwardsTracker != null)
            {
                BattleAwardsTracker.Update(this, dt);
            }

            if (!GameEnded && !pauseLogic)
            {
                foreach (var smartBot in smartBots)
                {
                    smartBot.Update(this, dt);
                }

                foreach (var player in players)
                {
                    player.Update(this, dt);
                }

                // The count is read once, so objects added during this loop are not updated until
                // the next step.
                for (int i = 0, oc = objects.Count; i < oc; i++)
                {
                    var obj = objects[i];
                    obj.Update(this, dt);
                }

                // Destroyed objects are removed only after the loop, which keeps indices stable
                // while it runs.
                objects.RemoveAll(obj => obj.destroy);

                if (_allowPlayerCollision)
                {
                    // Each unordered pair is visited once (j < k), and pairs with a dead player
                    // are skipped.
                    for (int i = players.Count, j = 0; j < i; j++)
                    {
                        for (var k = j + 1; k < i; k++)
                        {
                            var player1 = players[j];
                            var player2 = players[k];
                            if (player1.IsDead() || player2.IsDead())
                            {
                                continue;
                            }
                            Player.ProcessPlayerCollision(this, player1, player2);
                        }
                    }
                }
            }

            // Runs even after the game has ended or while logic is paused.
            SpawnManager.Update(this);

            if (TimeLeftForTransition > 0)
            {
                TimeLeftForTransition -= dt;
                // Fires once, because EndRound sets the countdown back to zero.
                if (TimeLeftForTransition <= 0)
                {
                    EndRound();
                }
            }
        }

        private void OnInitialPauseEnd()
        {
            foreach (var player in players)
            {
                player.ResetInvulnerability(this);
            }
        }

        //
        // Get id of player that is closes to provided pos vector.
        //
        public int GetIdOfPlayerClosestTo(Vec2 pos)
        {
            // Returns -1 when there are no players; on equal distances the earlier player in the
            // list wins.
            double min = Double.MaxValue;
            int minId = -1;

            for (int i = 0; i < players.Count; i++)
            {
                var p = players[i];
                var sqrDist = (p.pos - pos).LengthSquared();
                if (sqrDist < min)
                {
                    min = sqrDist;
                    minId = p.OwnerId;
                }
            }

            return minId;
        }

        //
        // Returns first carried weapon by player, null if player doesn't carry any weapon
        //
        public Weapon FindCarriedWeapon(Player player)
        {
            // Matches by OwnerId rather than by reference and returns the first such weapon in
            // object order.
            for (var i = 0; i < objects.Count; i++)
            {
                var weapon = objects[i] as Weapon;
                if (weapon != null && weapon.carrier != null && weapon.carrier.OwnerId == player.OwnerId)
                {
                    return weapon;
                }
            }
            return null;
        }

        public int GetTeamScore(int team)
        {
            // A team's score is the sum of its players' own scores.
            int score = 0;
            for (int i = 0, pc = players.Count; i < pc; i++)
            {
                var player = players[i];
                if (player.team == team)
                {
                    score += player.PlayerStats.score;
                }
            }
            return score;
        }

        public Dictionary<int, List<Player>> GetTeams()
        {
            // Players without a team are grouped under whatever team value they hold, such as -1.
            var dict = new Dictionary<int, List<Player>>();
            foreach (var player in players)
            {
                if (!dict.ContainsKey(player.team))
                {
                    dict[player.team] = new List<Player>();
                }
                dict[player.team].Add(player);
            }
            return dict;
        }

        public bool IsWinner(int playerId)
        {
            // Throws through GetPlayerById for an unknown id. It reads current stats rather than
            // the winner id that EndGame stores for IsWinner(Player).
            var player = GetPlayerById(playerId);
            if (player.team != -1)
            {
                // A team of -1 marks a player who is outside any team.
                return GetWinningTeam().Equals(player.team);
            }

            return GetBestPlayerOfTheMatch().OwnerId.Equals(playerId);
        }

        public bool IsTie()
        {
            // True only when every player matches the local player's score, deaths and kills;
            // throws if the local player is missing.
            var localPlayerStats = GetLocalPlayer().PlayerStats;
            return players.All(p =>
                p.PlayerStats.score == localPlayerStats.score &&
                p.PlayerStats.deaths == localPlayerStats.deaths &&
                p.PlayerStats.kills == localPlayerStats.kills
            );
        }

        public int GetWinningTeam()
        {
            // The strict comparison keeps the team enumerated first when scores are equal; returns
            // -1 when there are no players.
            int winTeam = -1;
            int winScore = -1;
            var teams = GetTeams();
            foreach (var teamData in teams)
            {
                var score = GetTeamScore(teamData.Key);
                if (score  > winScore)
                {
                    winTeam = teamData.Key;
                    winScore = score;
                }
            }
            return winTeam;
        }

        public Player GetLocalPlayer()
        {
            return GetPlayerById(_localPlayerId);
        }

        public Player GetMostValuablePlayerOnTeam(int team)
        {
            // Stays null when no player belongs to this team.
            Player best = null;
            foreach (var player in players)
            {
                if (player.team == team)
                {
                    if (best != null)
                    {
                        // A higher score wins, an equal score falls back to more kills, and a full
                        // tie keeps the earlier player. For example, score 2 with 3 kills replaces
                        // score 2 with 1 kill.
                        if (player.PlayerStats.score <= best.PlayerStats.score)
                        {
                            if (best.PlayerStats.score != player.PlayerStats.score)
                            {
                                continue;
                            }
                            if (best.PlayerStats.kills >= player.PlayerStats.kills)
                            {
                                continue;
                            }
                        }
                    }
                    best = player;
                }
            }
            return best;
        }

        public Player GetBestPlayerOfTheMatch()
        {
            Player best = null;
            foreach (var player in players)
            {
                if (best != null)
                {
                    // Same ranking as the team version but across all players: higher score, then
                    // more kills, with a full tie keeping the earlier player.
                    if (best.PlayerStats.score >= player.PlayerStats.score)
                    {
                        if (best.PlayerStats.score != player.PlayerStats.score)
                        {
                            continue;
                        }
                        if (best.PlayerStats.kills >= player.PlayerStats.kills)
                        {
                            continue;
                        }
                    }
                }
                best = player;
            }
            return best;
        }

        public int GetPlayerScoresSum()
        {
            var sum = 0;
            foreach (var player in players)
            {
                sum += player.PlayerStats.score;
            }
            return sum;
        }

        /// <summary>
        /// Uses the winner that EndGame stores, so before the game ends it compares against -1.
        /// </summary>
        public bool IsWinner(Player player)
        {
            if (player.team != -1)
            {
                return player.team == _winnerId;
            }
            return player.OwnerId == _winnerId;
        }

        public Player GetWorstPlayerOfTheMatch()
        {
            Player worst = null;
            foreach (var player in players)
            {
                if (worst != null)
                {
                    // Mirror image of the best-player rule: lower score wins, then fewer kills,
                    // and a full tie keeps the earlier player. Returns null when there are no
                    // players.
                    if (worst.PlayerStats.score <= player.PlayerStats.score)
                    {
                        if (worst.PlayerStats.score != player.PlayerStats.score)
                        {
                            continue;
                        }
                        if (worst.PlayerStats.kills <= player.PlayerStats.kills)
                        {
                            continue;
                        }
                    }
                }
                worst = player;
            }
            return worst;
        }

        public int GetNumberOfConnectedPlayers()
        {
            var connected = 0;
            for (int i = 0; i < players.Count; i++)
            {
                var player = players[i];
                // Counts players without the disconnected flag; dead players still count.
                if (!player.flags.disconnected)
                {
                    connected++;
                }
            }
            return connected;
        }

        public int GetNumberOfAlivePlayers()
        {
            var alive = 0;
            for (int i = 0; i < players.Count; i++)
            {
                var player = players[i];
                // Counts players who are not dead, whether they are connected or not.
                if (!player.IsDead())
                {
                    alive++;
                }
            }
            return alive;
        }

        public Player GetFirstConnectedPlayer()
        {
            for (int i = 0; i < players.Count; i++)
            {
                var player = players[i];
                if (!player.flags.disconnected)
                {
                    return player;
                }
            }
            return null;
        }

        public Player GetPlayerById(int id)
        {
            // Throws ArgumentException when the player is absent, unlike GetTeamForPlayerId, which
            // logs and returns -1.
            var player = players.FirstOrDefault(p => p.OwnerId == id);
            if (player == null)
            {
                throw new ArgumentException(String.Format("Player not found for id {0}", id));
            }

            return player;
        }

        public int GetTeamForPlayerId(int id)
        {
            var player = players.Find(p => p.OwnerId == id);
            if (player != null)
            {
                return player.team;
            }

            Debug.LogError("[GameState::GetTeamForPlayerId] Player with id " + id + " not found");
            return -1;
        }

        public Vec2 GetRandomNormalizedVec()
        {
            // Each component is -1 plus rng.MaxD(2) before normalizing, drawn from the match rng.
            return new Vec2(-1.0 + rng.MaxD(2), -1.0 + rng.MaxD(2)).Normalized();
        }

        /// <summary>
        /// Returns object from collection. Null if not found. Searches from
        /// the end of the list towards the front. Faster since new objects are added to the end of the list.
        /// </summary>
        public T GetObjectOfTypeAtCell<T>(IVec2 integerPos) where T : BaseObject
        {
            // Iterates from the end and returns the first object that is a T and whose pos
            // converts to the given cell.
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                var baseObject = objects[i];

                var t = baseObject as T;
                if (t == null)
                {
                    continue;
                }

                if (((IVec2)t.pos).Equals(integerPos))
                {
                    return t;
                }
            }
            return null;
        }

        public GameState GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(GameState state)
        {
            // Copies match timers, counters and flags. The events, eventList, start and end times
            // and Duration are not copied.
            GameEnded = state.GameEnded;
            MainStateTimer = state.MainStateTimer;
            idCounter = state.idCounter;
            _winnerId = state._winnerId;
            scoresToWin = state.scoresToWin;
            RoundNumber = state.RoundNumber;
            _allowPlayerCollision = state._allowPlayerCollision;
            pauseLogic = state.pauseLogic;
            frameTime = state.frameTime;
            TimeLeftForTransition = state.TimeLeftForTransition;
            _inInitialPause = state._inInitialPause;
            _initialPauseLength = state._initialPauseLength;
            _timeForRoundTransition = state._timeForRoundTransition;

            playerConstants = state.playerConstants;
            powerUpConstants = state.powerUpConstants;
            tileConstants = state.tileConstants;

            // Owned sub-objects are replaced by their own prediction instances, and the rng copies
            // the source's state into this one's.
            tilemap = state.tilemap == null ? null : state.tilemap.GetPredictionInstance();
            SpawnManager = state.SpawnManager == null ? null : state.SpawnManager.GetPredictionInstance();
            rng.Copy(state.rng);
            players.CopyInstancesForPrediction(state.players);
            objects.CopyObjectsForPrediction(state.objects);

            // Shallow copy because SmartBot should be stateless.
            smartBots = state.smartBots;

            // Careful, there are circular references at this point: the game mode has a reference back to the state
            gameMode = state.gameMode == null ? null : state.gameMode.GetGameModePredictionInstance();

            AiBlackboard = state.AiBlackboard == null ? null : state.AiBlackboard.GetBlackboardPredictionInstance();
            BattleAwardsTracker = state.BattleAwardsTracker == null ? null : state.BattleAwardsTracker.GetPredictionInstance();

            _localPlayerId = state._localPlayerId;
        }

        public void StartEndRoundTransition(int winnerId)
        {
            // The round ends later, once Update has counted this many frames down.
            TimeLeftForTransition = _timeForRoundTransition;
            if (OnRoundTransitionStartEvent != null)
            {
                OnRoundTransitionStartEvent(winnerId);
            }
        }

        public void EndRound()
        {
            // Zeroing the countdown keeps Update from ending the same round again; TeamFootball
            // calls this directly when a goal is scored.
            TimeLeftForTransition = 0.0;
            RoundNumber++;

            if (OnRoundEndEvent != null)
            {
                OnRoundEndEvent(RoundNumber);
            }
        }
    }
}
