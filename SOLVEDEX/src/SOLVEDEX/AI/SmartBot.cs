/*
 * An AI-driven player that, each tick, picks the navigation graph and jump database by bomb state,
 * ticks a behaviour tree and watches for getting stuck, resetting tree and path when it does. The
 * constructor takes the shared graph and database from AiManager, creates its Player, and in
 * deathmatch reacts to score changes with a random dialog message. Pathfinding writes into the
 * path stack and target exposed through Path and PathTarget. CopyForPrediction mirrors this state
 * onto prediction instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SOLVEDEX.BT;
using System;
using Object = System.Object;

namespace SOLVEDEX.AI
{
    /// <summary>
    /// A null Tag builds the normal behaviour tree for GameMode; "FROZEN" gives an empty root and
    /// no difficulty config.
    /// </summary>
    public class SmartBotParams
    {
        public GameMode GameMode;
        public AiManager AiManager;
        public NetPlayer NetPlayer;
        public string Tag;
    }

    public class SmartBot : IPrediction<SmartBot>
    {
        private NavNode _pathTarget;
        private Stack<NavNode> _path = new Stack<NavNode>();
        private BT.Behaviour _rootBehaviour;
        /// <summary>
        /// Time spent in the same tile column while giving input, in dt units; it drives Confused
        /// and the stuck reset.
        /// </summary>
        private double _oneTileMovementTimer;
        private double _stuckNearWallTimer;
        /// <summary>
        /// -1 means not timing; it is set to 0 on a diagonal spring and counted until the bot
        /// lands.
        /// </summary>
        private double _afterSpringInAirTimer = -1;
        private int _prevTileX;
        private bool _prevDead;

        /// <summary>
        /// Leaves Player, Flags, AiManager and the behaviour tree null, so Update cannot run until
        /// CopyForPrediction fills them.
        /// </summary>
        public SmartBot()
        {
        }

        public SmartBot(SmartBotParams smartBotParams)
        {
            Flags = new SmartBotFlags();
            AiManager = smartBotParams.AiManager;


            ActiveJumpDatabase = AiManager.CommonJumpDatabase;
            ActiveNavGraph = AiManager.CommonNavGraph;

            Player = new Player(smartBotParams.NetPlayer, false);
            if (smartBotParams.GameMode == GameMode.Deathmatch)
            {
                Player.OnScoreChangedEvent += OnScoreChanged;
            }

            InitBrains(smartBotParams);
        }


        public Stack<NavNode> Path
        {
            get { return _path; }
        }

        public NavNode PathTarget
        {
            get { return _pathTarget; }
        }

        /// <summary>
        /// True after 30 units without a column change, half of the 60 at which CheckIfStuck resets
        /// the bot.
        /// </summary>
        public bool Confused
        {
            get { return _oneTileMovementTimer > 30; }
        }

        public PBConfig.BotDifficultyConfig DifficultyConfig { get; private set; }

        public JumpDatabase ActiveJumpDatabase { get; private set; }

        public NavGraph ActiveNavGraph { get; private set; }

        public AiManager AiManager { get; private set; }

        public Player Player { get; private set; }

        public Player TargetEnemy { get; set; }

        public SmartBot TargetBot { get; private set; }

        public SmartBotFlags Flags { get; private set; }

        /// <summary>
        /// Any tag other than null or "FROZEN" leaves both the difficulty config and the behaviour
        /// tree unset.
        /// </summary>
        private void InitBrains(SmartBotParams smartBotParams)
        {
            if (smartBotParams.Tag == null)
            {
                DifficultyConfig = AiManager.GetDifficultyConfig(Player.Rank, smartBotParams.GameMode);
                _rootBehaviour = AiManager.BuildBehaviourTree(this, smartBotParams.GameMode);
            }
            else
                switch (smartBotParams.Tag)
                {
                    case "FROZEN":
                        DifficultyConfig = null;
                        _rootBehaviour = new BT.RootComposite();
                    break;
                }
        }

        ~SmartBot()
        {
            if (Player != null)
            {
                Player.OnScoreChangedEvent -= OnScoreChanged;
            }
        }

        public void Update(GameState gameState, double dt)
        {
            if (gameState.IsInInitialPause())
            {
                return;
            }

            // no update if dead, but reset if was not previously dead
            if (Player.IsDead())
            {
                // _prevDead makes the reset happen once per death rather than on every tick while
                // dead.
                if (!_prevDead)
                {
                    ResetBrains();
                    _prevDead = true;
                }

                return;
            }

            // Chosen before the tree ticks so that any path it plans uses the graph matching the
            // current bomb state.
            UpdateGraphChoice();

            _rootBehaviour.Tick(this, gameState, dt);
            CheckIfStuck(gameState, dt);
            // Re-resolved each tick so that TargetBot follows whatever TargetEnemy is now.
            TargetBot = AIHelper.FindBotByPlayer(TargetEnemy, gameState);
            _prevDead = Player.IsDead();
        }


        private void UpdateGraphChoice()
        {
            if (Player.flags.hasBomb)
            {
                ActiveNavGraph = AiManager.BombNavGraph;
                ActiveJumpDatabase = AiManager.BombJumpDatabase;
            }
            else
            {
                ActiveNavGraph = AiManager.CommonNavGraph;
                ActiveJumpDatabase = AiManager.CommonJumpDatabase;
            }
        }

        private void CheckIfStuck(GameState gameState, double dt)
        {
            // The casts truncate toward zero, so a position x of 3.7 is tile column 3.
            int tileX =(int) Player.pos.x;
            int tileY = (int)Player.pos.y;
            if (Player.input != 0)
            {
                // 8 when direction is positive, else 4; InputState must report this code for the
                // wall check to count.
                int input = Player.direction > 0 ? 8 : 4;
                TileMap.TileBehaviorTypeProperties propsInFrontOf = gameState.tilemap.GetTileProps(tileX + Player.direction,tileY);
                // A missing tile ahead counts as no wall.
                bool facedAgainstWall = propsInFrontOf != null && propsInFrontOf.solid
                            && Player.InputState(input)
                            && Player.spd.x == 0;
                // Only the column is compared, so moving up or down inside one column still counts
                // as not moving.
                if (_prevTileX == tileX)
                {
                    // didn't move, accumulate time
                    _oneTileMovementTimer += dt;
                }
                else
                {
                    // moved, reset counter
                    _oneTileMovementTimer = 0;
                }

                if (facedAgainstWall)
                {
                    _stuckNearWallTimer += dt;
                }
                else
                {
                    _stuckNearWallTimer = 0;
                }
            }
            else
            {
                _oneTileMovementTimer = 0;
                _stuckNearWallTimer = 0;
            }


            // Pushing into a wall resets once its timer passes 10, well before the 60 allowed for
            // staying in one column.
            if (_stuckNearWallTimer > 10 || _oneTileMovementTimer > 60)
            {
                ResetBrains();
            }

            _prevTileX = tileX;

            // in case flight passes through the floor, reset if bot stays in air for too long
            if (Player.flags.onDiagonalSpring && _afterSpringInAirTimer < 0)
            {
                // just flown through spring
                _afterSpringInAirTimer = 0;
            }

            if (_afterSpringInAirTimer >= 0)
            {
                _afterSpringInAirTimer += dt;
            }

            if (Player.flags.onGround)
            {
                _afterSpringInAirTimer = -1;
            }

            // Reaching here means more than 60 units have passed since the spring without touching
            // ground; the timer returns to -1 so the next spring starts a fresh count.
            if (_afterSpringInAirTimer > 60)
            {
                _afterSpringInAirTimer = -1;
                ResetBrains();
            }

        }

        private void OnScoreChanged(Player player)
        {
            // Range with int bounds excludes the upper bound, so this picks 0 or 1 with equal
            // chance; the player argument is ignored.
            switch (UnityEngine.Random.Range(0, 2))
            {
                case 0:
                    Player.DispatchMessage(Player.Message.TriggerJumpDialog);
                    break;
                case 1:
                    Player.DispatchMessage(Player.Message.TriggerShootDialog);
                    break;
            }
        }

        /// <summary>
        /// Clears input, tree state, path and the column timer; the wall and spring timers are left
        /// as they are.
        /// </summary>
        private void ResetBrains()
        {
            Player.input = 0;
            _rootBehaviour.Reset();
            Path.Clear();
            _oneTileMovementTimer = 0;
        }


        #region Pathfinding

        /// <summary>
        /// Fills _path and _pathTarget in place and returns the search's result.
        /// </summary>
        public bool FindPathToLocation(Vec2 position)
        {
            return ActiveNavGraph.AStarSearch(Player.pos, position, ref _path, out _pathTarget);
        }

        #endregion

        #region Prediction

        public SmartBot GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(SmartBot src)
        {
            DifficultyConfig = src.DifficultyConfig;
            ActiveJumpDatabase = src.ActiveJumpDatabase;
            ActiveNavGraph = src.ActiveNavGraph;
            AiManager = src.AiManager;
            _pathTarget = src._pathTarget;
            // References to other predicted objects are swapped for their prediction instances,
            // with null staying null, while timers and the dead flag copy by value.
            Player = src.Player == null ? null : src.Player.GetPredictionInstance();
            TargetEnemy = src.TargetEnemy == null ? null : src.TargetEnemy.GetPredictionInstance();
            TargetBot = src.TargetBot == null ? null : src.TargetBot.GetPredictionInstance();
            Flags = src.Flags == null ? null : src.Flags.GetPredictionInstance();

            PredictionExtensions.CopyReferencesForPrediction(_path, src._path);

            _rootBehaviour = src._rootBehaviour == null ? null : src._rootBehaviour.GetBehaviourPredictionInstance();
            _oneTileMovementTimer = src._oneTileMovementTimer;
            _stuckNearWallTimer = src._stuckNearWallTimer;
            _afterSpringInAirTimer = src._afterSpringInAirTimer;
            _prevTileX = src._prevTileX;
            _prevDead = src._prevDead;
        }

        private PredictionData<SmartBot> prediction;
        #endregion
    }
}
