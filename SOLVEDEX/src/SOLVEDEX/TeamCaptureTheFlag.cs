/*
 * Runs a two-team capture the flag match. Players alternate teams by list position. Each team gets
 * a base, found from a marker tile in the map or else from a spawn point, with a flag placed on
 * it. Each Update runs the match timer, then every flag: flags in an invalid position or held by
 * their own team go back to base. A flag carried onto the other base, while that team's flag is at
 * home, scores for the carrier's team, and players touching a free flag pick it up. Respawns run
 * last.
 */
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class TeamCaptureTheFlag : BaseGameMode, IPrediction<TeamCaptureTheFlag>
    {
        public override int RespawnFramesCount => respawnTime;
        /// <summary>
        /// Divides ticks by 60, e.g. the default 10800 reads as 180.
        /// </summary>
        public double MatchRemainingTime => _matchRemainingTime / 60.0;

        /// <summary>
        /// These settings are static, so values from Init are shared by every instance and stay set
        /// for later matches.
        /// </summary>
        private static double matchTimeLimit = 10800;
        private static int scoreToWin = 3;
        private static int respawnTime = 180;
        private double _matchRemainingTime;
        /// <summary>
        /// Index equals team number, because Init adds team 0 before team 1 to both lists.
        /// </summary>
        public List<Flag> flags = new List<Flag>(2);
        public List<FlagBase> bases = new List<FlagBase>(2);

        /// <summary>
        /// Map tile values that mark the base positions for teams 0 and 1.
        /// </summary>
        const byte Base0_Tile = 254;
        const byte Base1_Tile = 255;

        public override void Init(GameState state, IConfig config, bool offlineGame)
        {
            // initiate settings
            var gameConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
            if (gameConfig != null && gameConfig.CaptureTheFlag != null)
            {
                matchTimeLimit = 60 * gameConfig.CaptureTheFlag.MatchTimeLimit;
                scoreToWin = gameConfig.CaptureTheFlag.ScoreToWin;
                respawnTime = 60 * gameConfig.CaptureTheFlag.RespawnTime;
            }

            // initial spawn
            for (int i = 0, count = state.players.Count; i < count; i++)
            {
                Player p = state.players[i];
                // Players alternate teams by list position: 0,1,0,1.
                p.team = i % 2;
            }
            foreach (Player p in state.players)
            {
                p.InitialSpawn(state);
            }

            // initiate flags and bases
            for (int i = 0; i < 2; i++)
            {
                // Each flag starts on its own base, so it begins in base.
                FlagBase flagbase = new FlagBase
                {
                    team = i,
                    pos = GetBasePosition(i, state)
                };
                bases.Add(flagbase);
                state.objects.Add(flagbase);

                Flag flag = new Flag
                {
                    team = i,
                    pos = flagbase.pos
                };
                flags.Add(flag);
                state.objects.Add(flag);
            }

            _matchRemainingTime = matchTimeLimit;
        }

        /// <summary>
        /// Relies on Init having filled bases; team must be 0 or 1.
        /// </summary>
        public override Vec2 GetFlagSpawnPosition(int team)
        {
            return bases[team].pos;
        }

        /// <summary>
        /// Scans column by column and uses the first matching tile. If the map has no marker tile,
        /// the team's spawn point is used instead.
        /// </summary>
        Vec2 GetBasePosition(int team, GameState state)
        {
            TileMap map = state.tilemap;
            byte tile = (team == 0) ? Base0_Tile : Base1_Tile;

            for (int x = 0, w = map.width; x < w; x++)
            {
                for (int y = 0, h = map.height; y < h; y++)
                {
                    byte t = map.GetTile(x, y);
                    if (t == tile)
                    {
                        return map.GetTileCenterPos(x, y);
                    }
                }
            }

            // revert to spawn points
            return state.SpawnManager.GetSpawnPointPos(state, team);
        }

        public override void Update(GameState state)
        {
            if (state.GameEnded || state.TimeLeftForTransition > 0)
            {
                return;
            }

            // count down match remaining time
            if (_matchRemainingTime > 0)
            {
                _matchRemainingTime--;
                if (_matchRemainingTime <= 0)
                {
                    // When time runs out, the winner is the team state.GetWinningTeam reports.
                    int team = state.GetWinningTeam();
                    state.EndGame(team, 7);
                }
            }

            // process flags logic
            for (int i = 0; i < flags.Count; i++)
            {
                Flag f = flags[i];

                // return flags left in invalid position
                if (f.IsInInvalidPosition(state))
                {
                    // A flag in an invalid position is reset to its base before the other checks
                    // this tick.
                    ReturnFlag(f, state);
                }

                // check if is inside base
                f.isInBase = (f.pos - bases[f.team].pos).LengthSquared() < 1;

                // A flag counts as in base while it is within one unit of its base, since the
                // squared length is below 1.
                Player carrier = f.Carrier;
                if (carrier != null)
                {
                    // if someone is holding a flag of their own team
                    // return it to base automatically
                    if (carrier.team == f.team)
                    {
                        // A player carrying their own flag gets a save credit, and the flag is
                        // returned to base.
                        carrier.IncrementSaves();
                        carrier.FlagReturned();
                        ReturnFlag(f, state); // post force that flag should be returned to be safe
                    }

                    int otherTeam = (f.team == 0) ? 1 : 0;
                    FlagBase otherteambase = bases[otherTeam];
                    Flag otherteamflag = flags[otherTeam];

                    // check if that flag is captured
                    if ((otherteambase.pos - f.pos).LengthSquared() < 1 && otherteamflag.isInBase)
                    {
                        // A capture needs the carried flag at the other base and that team's own
                        // flag at home. The score goes through the scoring team's flag, then the
                        // round ends.
                        otherteamflag.IncrementScore();
                        carrier.FlagCaptured();
                        state.EndRound();
                        state.DispatchEvent(new EffectEvent
                        {
                            effectType = "FlagScored",
                            playerId = carrier.OwnerId,
                            position = otherteambase.pos
                        });

                        // check if team won
                        if (state.GetTeamScore(otherTeam) >= scoreToWin)
                        {
                            // The game ends when the scoring team's total reaches scoreToWin.
                            state.EndGame(otherTeam, 7);
                        }

                        // return flag back
                        ReturnFlag(f, state);
                    }
                }
                else
                {
                    // check if some player is picking up the flag
                    for (int j = 0; j < state.players.Count; j++)
                    {
                        // Dead players never pick up flags.
                        Player p = state.players[j];
                        if (p.IsDead())
                        {
                            continue;
                        }

                        // players cannot pick up flag of their own team when it's in the base
                        if (p.team == f.team && f.isInBase)
                        {
                            continue;
                        }

                        // The first eligible player in list order takes the flag, and the break
                        // stops others taking it on the same tick. FlagTaken fires only when the
                        // flag was taken from its base.
                        if (p.GetRect().Intersects(f.GetRect()))
                        {
                            if (f.isInBase)
                            {
                                state.DispatchEvent(new EffectEvent
                                {
                                    effectType = "FlagTaken",
                                    playerId = p.OwnerId,
                                    position = bases[f.team].pos
                                });
                            }
                            f.AttachCarrier(p, state);
                            break;
                        }
                    }
                }
            } // end process flags logic

            // Process respawning logic
            foreach (Player p in state.players)
            {
                // Respawns run after the flag logic, so a player respawned here cannot grab a flag
                // until the next tick.
                if (p.timeSinceDead > RespawnFramesCount)
                {
                    p.Respawn(state);
                }
            }
        } // end Update()

        public override string GetDescription()
        {
            return "START_TEXT_CTF";
        }

        public override GameMode GetGameMode()
        {
            return GameMode.TeamCaptureTheFlag;
        }

        /// <summary>
        /// Stomps between teammates do nothing; only an enemy stomp kills.
        /// </summary>
        public override void PlayerStomp(GameState state, Player stomper, Player stomped)
        {
            if (!stomped.IsInvulnerable())
            {
                if (stomped.team != stomper.team)
                {
                    stomped.Kill(state, stomper, false);
                }
            }
        }

        /// <summary>
        /// Resets position, in-base state and velocity before detaching the carrier, so the flag is
        /// at rest on its base afterwards.
        /// </summary>
        void ReturnFlag(Flag flag, GameState state)
        {
            flag.pos = bases[flag.team].pos;
            flag.isInBase = true;
            flag.velocity = new Vec2(0, 0);

            flag.DetatchCarrier(state);
        }

        PredictionData<TeamCaptureTheFlag> prediction = new PredictionData<TeamCaptureTheFlag>();
        public TeamCaptureTheFlag GetPredictionInstance() => prediction.GetInstance(this);
        public override BaseGameMode GetGameModePredictionInstance() => prediction.GetInstance(this);

        /// <summary>
        /// Copies the flag and base lists and the match timer; the static settings are shared and
        /// need no copy.
        /// </summary>
        public void CopyForPrediction(TeamCaptureTheFlag src)
        {
            this.flags.CopyInstancesForPrediction(src.flags);
            this.bases.CopyInstancesForPrediction(src.bases);
            this._matchRemainingTime = src._matchRemainingTime;
        }
    }
}
