/*
 * Shared capture-the-flag blackboard that tracks an attacker or defender role for each bot, with
 * one team board per team id 0 and 1. Register asks the bot's team board for a balanced role.
 * Update then swaps roles each tick from positions: a defender becomes an attacker when it is the
 * player nearest the enemy flag, and an attacker becomes a defender when it is nearest its own
 * base. Every bot passed to Update must have been registered first, because GetRoleFor throws for
 * unknown bots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX.AI
{
    public class CtfBlackboard : IAiBlackboard, IPrediction<CtfBlackboard> {

        private PredictionData<CtfBlackboard> _prediction;
        /// <summary>
        /// Indexed by team id, so only ids 0 and 1 are valid; a larger id makes the list lookup
        /// throw.
        /// </summary>
        private readonly List<CtfTeamBlackboard> _teamBlackboards = new List<CtfTeamBlackboard>();


        public CtfBlackboard()
        {
            _teamBlackboards.Add(new CtfTeamBlackboard());
            _teamBlackboards.Add(new CtfTeamBlackboard());
        }

        /// <summary>
        /// Overwrites the role without the balancing that Register does; Update uses it to swap
        /// roles.
        /// </summary>
        private void RegisterAs(SmartBot bot, CtfBotRole role)
        {
            int teamId = bot.Player.team;
            if (teamId < 0)
            {
                throw new InvalidOperationException(string.Format("Team id is negative for {0}", bot.Player.Name));
            }
            var teamBoard = _teamBlackboards[teamId];
            teamBoard.RegisterAs(bot, role);
            Debug.LogFormat("Bot {0} of team {1}, registered as {2}",bot.Player.Name, bot.Player.team, role.ToString());
        }

        public void Register(SmartBot bot)
        {
            int teamId = bot.Player.team;
            if (teamId < 0)
            {
                throw new InvalidOperationException(string.Format("Team id is negative for {0}", bot.Player.Name));
            }
            CtfBotRole role = _teamBlackboards[teamId].Register(bot);
            Debug.LogFormat("Bot {0} of team {1}, registered as {2}", bot.Player.Name, bot.Player.team,
                role.ToString());
        }

        public void Update(GameState state, IEnumerable<SmartBot> smartBots, double dt)
        {
            // Only valid in capture-the-flag: for any other mode the as-cast gives null and the
            // base lookup throws.
            var ctfGameMode = state.gameMode as TeamCaptureTheFlag;
            foreach (SmartBot bot in smartBots)
            {
                Player player = bot.Player;
                int playerTeamId = player.team;
                FlagBase playerBase = ctfGameMode.bases[playerTeamId];
                // 1 - team picks the other team, so team 0 targets flags[1] and team 1 targets
                // flags[0].
                Flag enemyFlag = ctfGameMode.flags[1 - playerTeamId];
                var role = GetRoleFor(bot);
                // The flag check runs first, so a bot that is nearest both the enemy flag and its
                // own base ends up attacking.
                if (player.OwnerId == state.GetIdOfPlayerClosestTo(enemyFlag.pos))
                {
                    if (role == CtfBotRole.Defender)
                    {
                        RegisterAs(bot, CtfBotRole.Attacker);
                    }
                }
                else if (player.OwnerId == state.GetIdOfPlayerClosestTo(playerBase.pos))
                {
                    if (role == CtfBotRole.Attacker)
                    {
                        RegisterAs(bot, CtfBotRole.Defender);
                    }
                }
            }
        }


        public CtfBotRole GetRoleFor(SmartBot bot)
        {
            int teamId = bot.Player.team;
            if (teamId < 0)
            {
                throw new InvalidOperationException(string.Format("Team id is negative for {0}", bot.Player.Name));
            }
            CtfTeamBlackboard teamBoard = _teamBlackboards[teamId];
            return teamBoard.GetRoleFor(bot);
        }

        #region Prediction

        public void CopyForPrediction(CtfBlackboard src)
        {
            PredictionExtensions.CopyInstancesForPrediction(_teamBlackboards, src._teamBlackboards);
        }


        public CtfBlackboard GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }

        public IAiBlackboard GetBlackboardPredictionInstance() {
            return GetPredictionInstance();
        }
        #endregion
    }
}
