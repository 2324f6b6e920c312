/*
 * Per-team map from a bot's player owner id to its role. Register balances roles, RegisterAs sets
 * one directly, and GetRoleFor throws for ids that were never registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace SOLVEDEX.AI
{
    public class CtfTeamBlackboard : IPrediction<CtfTeamBlackboard>
    {
        private PredictionData<CtfTeamBlackboard> _prediction;
        private Dictionary<int, CtfBotRole> _idToRoleMap = new Dictionary<int, CtfBotRole>();

        /// <summary>
        /// Counts by scanning every entry, so the cost grows with team size.
        /// </summary>
        public int CountOf(CtfBotRole botRole)
        {
            return _idToRoleMap.Values.Count(role => role == botRole);
        }

        public CtfBotRole Register(SmartBot bot)
        {
            int countOfAttackers = CountOf(CtfBotRole.Attacker);
            int countOfDefenders = CountOf(CtfBotRole.Defender);
            // Ties go to attacker: on an empty team the first bot gets Attacker, the next
            // Defender, then Attacker again. Re-registering a bot counts its old role first and
            // then overwrites it.
            CtfBotRole role = countOfAttackers > countOfDefenders ? CtfBotRole.Defender : CtfBotRole.Attacker;
            _idToRoleMap[bot.Player.OwnerId] = role;
            return role;
        }

        public void RegisterAs(SmartBot bot, CtfBotRole role)
        {
            _idToRoleMap[bot.Player.OwnerId] = role;
        }

        public CtfBotRole GetRoleFor(SmartBot bot)
        {
            int id = bot.Player.OwnerId;
            if (_idToRoleMap.ContainsKey(id))
            {
                return _idToRoleMap[id];
            }
            throw new KeyNotFoundException("Bot with this id is not registered");
        }

        #region Prediction

        public void CopyForPrediction(CtfTeamBlackboard src)
        {
            PredictionExtensions.CopyValuesForPrediction(_idToRoleMap, src._idToRoleMap);
        }

        public CtfTeamBlackboard GetPredictionInstance()
        {
            return _prediction.GetInstance(this);
        }
        #endregion
    }
}
