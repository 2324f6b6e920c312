/*
 * Two-team football mode: players alternate between teams, each team gets a goal base found on the
 * tilemap, and one ball is parked high above the map until its respawn timer runs out. Update,
 * called once per simulation step, counts the match clock, respawns dead players and the ball, and
 * scores when the ball touches a base, ending the round or the game. Stomps and teammate
 * collisions move the ball between carriers, with a short cooldown on passes. CopyForPrediction
 * copies the per-match state, while the config-driven statics are shared.
 */
using System.Collections.Generic;
using static SOLVEDEX.Constants.Fps;

namespace SOLVEDEX
{
    public class TeamFootball : BaseGameMode, IPrediction<TeamFootball>
    {
        /// <summary>
        /// Static and overwritten by Init from config, so every instance shares the most recently
        /// loaded values.
        /// </summary>
        private static int ballRespawnTime = Frames(3f);
        private static double matchTimeLimit = Frames(180f);
        private static int scoreToWin = 3;
        private FootballBall ball;
        /// <summary>
        /// Both timers count Update calls, dropping by one on each call.
        /// </summary>
        private int ballGivingTimer;
        private int ballRespawnTimer;

        private readonly List<GoalBase> bases = new List<GoalBase>(2);
        /// <summary>
        /// In frames; MatchRemainingTime converts it to seconds.
        /// </summary>
        private double _matchRemainingTime;
        private const byte Spawn0_Tile = 252;
        private const byte Spawn1_Tile = 253;
        /// <summary>
        /// Tile values that mark the goal bases of team 0 and team 1.
        /// </summary>
        private const byte Base0_Tile = 254;
        private const byte Base1_Tile = 255;

        private PredictionData<TeamFootball> prediction;

        public TeamFootball()
        {
        }

        public override int RespawnFramesCount => ballRespawnTime;

        public FootballBall Ball => ball;

        public List<GoalBase> Bases => bases;

        public double MatchRemainingTime => _matchRemainingTime / Constants.Fps.FramesPerSecond;

        public override void Init(GameState state, IConfig config, bool offlineGame)
        {
            var gameModeConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
            if (gameModeConfig?.Football != null)
            {
                // Config times are in seconds and are multiplied into frames here.
                matchTimeLimit = Constants.Fps.FramesPerSecond * gameModeConfig.Football.MatchTimeLimit ;
                scoreToWin = gameModeConfig.Football.ScoreToWin;
                ballRespawnTime = Constants.Fps.FramesPerSecond * gameModeConfig.Football.BallRespawnTime;
            }

            //Team assignment
            for(int i = 0, pc = state.players.Count; i < pc; i++)
            {
                var player = state.players[i];
                // Even list indices go to team 0 and odd ones to team 1, so players 0, 1 and 2
                // become teams 0, 1 and 0.
                player.team = i & 1; //quick modulo 2
            }

            //Spawn players
            foreach (var player in state.players)
            {
                player.InitialSpawn(state);
            }

            //find bases
            for(int team = 0; team < 2; team++)
            {
                // Bases are added in team order, so bases[i] belongs to team i.
                var pos = GetBasePosition(team, state);
                var newBase = new GoalBase(state.idCounter++, team, pos);
                bases.Add(newBase);
                state.objects.Add(newBase); 
            }

            //spawn ball
            //top mid of map
            ball = new FootballBall
            {
                id = state.idCounter++,
                pos = new Vec2(0, 1000)
            };
            state.objects.Add(ball);

            // The ball waits out the initial pause: the remaining pause seconds are turned back
            // into frames and truncated.
            ballRespawnTimer = (int)(state.RemainingPauseTime() * Constants.Fps.FramesPerSecond);
            _matchRemainingTime = matchTimeLimit;
        }

        private Vec2 GetBasePosition(int team, GameState state)
        {
            var map = state.tilemap;
            var goalBaseTile = team == 0 ? Base0_Tile : Base1_Tile;
            // Scans column by column and takes the first matching tile; if none matches, the
            // team's spawn point is used.
            for(int x = 0, wid = map.width; x < wid; x++)
            {
                for(int y = 0, heg = map.height; y < heg; y++)
                {
                    var tile = map.GetTile(x, y); 
                    if(tile == goalBaseTile)
                    {
                        return map.GetTileCenterPos(x, y);
                    }
                }
            }

            //fallback
            return state.SpawnManager.GetSpawnPointPos(state, team);
        }

        public void StartBallSpawning(GameState state)
        {
            ball.DetatchCarrier(state);
            // The ball is parked at the same spot as in Init until ball.Spawn runs.
            ball.pos = new Vec2(0, 1000);
            ballRespawnTimer = ballRespawnTime;
        }

        /// <summary>
        /// Nothing advances, the match clock included, during a round transition or after the game
        /// has ended.
        /// </summary>
        public override void Update(GameState state)
        {

            //don't work when game ended, or in transition
            if (state.GameEnded || (state.TimeLeftForTransition > 0))
                return;

            //count for time limit
            if (_matchRemainingTime > 0)
            {
                _matchRemainingTime--;
                if (_matchRemainingTime <= 0)
                {
                    // At time-up the winner is decided by summed player scores through
                    // GetWinningTeam, not by the goal-base scores.
                    var winningTeam = state.GetWinningTeam();
                    state.EndGame(winningTeam);
                }
            }

            //respawn players
            foreach (Player p in state.players)
            {
                // Dead players respawn after the same delay as the ball.
                if (p.timeSinceDead > RespawnFramesCount)
                {
                    p.Respawn(state);
                }
            }

            //respawn ball or skip whole logic
            if (ballRespawnTimer > 0)
            {
                // While the ball is waiting, the goal and fall-off checks are skipped. On the call
                // that reaches zero the ball spawns and the checks run.
                ballRespawnTimer--;
                if (ballRespawnTimer <= 0)
                {
                    ball.Spawn(state);
                }
                else
                    return;
            }

            //countdown to next giving
            if (ballGivingTimer > 0)
                ballGivingTimer--;

            //check colision with bases
            var redidx = -1;
            var ballRect = ball.GetRect();
            for(int i = 0; i < bases.Count; ++i)
            {
                if (bases[i].GetRect().Intersects(ballRect))
                {
                    // A ball inside base i scores for the other team: a ball in base 0 gives goal
                    // = bases[1], a point for team 1.
                    redidx = 1 - i; //base is its own index, we score for the original owner
                    break;
                }
            }

            //goal score!
            if (redidx > -1)
            {
                var goal = bases[redidx];
                goal.IncrementScore();

                //last to carry giets point
                if (ball.Carrier != null)
                {
                    // Only a carrier from the scoring team gets a personal point.
                    if (ball.Carrier.team == goal.Team)
                    {
                        ball.Carrier.IncrementScore();
                    }
                }
                else
                {
                    //if someone messed up giving, goal will give point to latest carrier
                    for (int i = 0; i < state.players.Count; i++)
                    {
                        // With no carrier, the player whose OwnerId matches lastCarrierId gets the
                        // point if they are on the scoring team.
                        if (state.players[i].OwnerId == ball.lastCarrierId)
                        {
                            if (state.players[i].team == goal.Team)
                            {
                                state.players[i].IncrementScore();
                            }
                            break;
                        }
                    }
                }

                // Every goal ends a round, whether or not it also ends the game.
                state.EndRound();

                // With scoreToWin at 3, a team's third goal ends the game; earlier goals send the
                // ball back to respawn.
                if (goal.Score >= scoreToWin)
                {
                    state.EndGame(goal.Team);
                }
                else
                {
                    StartBallSpawning(state);
                }
            }

            //ball fell off
            if (ball.pos.y < -20)
            {
                // A ball below y = -20 is treated as lost and respawned.
                StartBallSpawning(state);
            }
        }

        public override string GetDescription()
        {
            return "Goal the ball to win";
        }

        public override GameMode GetGameMode()
        {
            return GameMode.TeamFootball;
        }

        public override void PlayerStomp(GameState state, Player stomper, Player stomped)
        {
            // A stomp on a vulnerable target always stuns it. If the target was an opponent
            // carrying the ball, the ball moves to the stomper.
            if(!stomped.IsInvulnerable())
            {
                //if stomping carrier pass the ball 
                if (ball.Carrier != null && stomped.OwnerId == ball.Carrier.OwnerId && stomped.team != stomper.team)
                {
                    ball.DetatchCarrier(state);
                    ball.AttachCarrier(stomper, state);
                }
                stomped.StunFor(Frames(0.75f));
            }
        }

        public override void PlayerHorizontalCollision(GameState state, Player player1, Player player2)
        {
            // Only teammates pass, and only when one of them carries the ball.
            if (player1.team == player2.team && ball.Carrier != null)
            {
                if (player1.OwnerId == ball.Carrier.OwnerId)
                {
                    PassBallFromTo(state, player1, player2);
                }
                else if (player2.OwnerId == ball.Carrier.OwnerId)
                {
                    PassBallFromTo(state, player2, player1);
                }
            }
        }

        private void PassBallFromTo(GameState state, Player giver, Player given)
        {
            // After a pass, ballGivingTimer blocks the next one for Frames(0.5), so two touching
            // teammates do not trade the ball every step.
            if(ballGivingTimer > 0)
            {
                return;
            }

            ballGivingTimer = Frames(0.5f);
            ball.DetatchCarrier(state);
            ball.AttachCarrier(given, state);
        }


        #region --- IPrediction ---

        public TeamFootball GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseGameMode GetGameModePredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(TeamFootball src)
        {
            // The ball is remapped to its prediction instance; the static config values are not
            // copied.
            ball = src.ball == null ? null : src.ball.GetPredictionInstance();
            bases.CopyInstancesForPrediction(src.bases);
            _matchRemainingTime = src._matchRemainingTime;
            ballGivingTimer = src.ballGivingTimer;
            ballRespawnTimer = src.ballRespawnTimer;
        }

        #endregion
    }
}
