/*
 * Switches between two children, brave at index 0 and scared at index 1, after a random roll. The
 * accumulated dt is checked against a time from the difficulty config. When it passes, one switch
 * attempt is made and the active child is ticked as before. A successful switch updates the bot's
 * Scared flag and dispatches a message from the player.
 */
using SOLVEDEX.AI;
using System;
using System.Collections.Generic;

namespace SOLVEDEX.BT {
    public class BraveScaredRandomSwitch : Composite, IPrediction<BraveScaredRandomSwitch> {

#pragma warning disable 0649 // PredictionData is filled by code generator
        private PredictionData<BraveScaredRandomSwitch> _prediction;
#pragma warning restore 0649

        /// <summary>
        /// The first entry holds the chance of getting brave and the second the chance of getting
        /// scared. They follow the child order and are filled the first time a switch is tried.
        /// </summary>
        private readonly List<double> _switchChanceWeights = new List<double>();
        private readonly List<Func<SmartBot, bool>> _switchPredicates = new List<Func<SmartBot, bool>>();

        private double _timer;
        private int _activeChildIndex;

        public BraveScaredRandomSwitch() {
            _switchPredicates.Add(BravePredicate);
            _switchPredicates.Add(ScaredPredicate);
        }

        private bool BravePredicate(SmartBot smartBot) {
            return true;
        }

        /// <summary>
        /// Allows getting scared only at close range, when there is no target enemy or its y is
        /// above the player's, and when any target bot is not already scared.
        /// </summary>
        private bool ScaredPredicate(SmartBot smartBot) {
            return smartBot.Flags.IsInCloseRange
                && (smartBot.TargetEnemy == null || smartBot.TargetEnemy.pos.y > smartBot.Player.pos.y)
                && (smartBot.TargetBot == null || !smartBot.TargetBot.Flags.Scared);
        }

        public override void Reset() {
            _timer = 0;
            _activeChildIndex = 0;
            base.Reset();
        }

        protected override BehaviourStatus Update(SmartBot bot, GameState state, double dt) {
            _timer += dt;

            // The timer goes back to zero after a check instead of having the threshold
            // subtracted, so time past the threshold is dropped.
            if (_timer > bot.DifficultyConfig.ScaredBraveCheckTime * 60) {
                TryToSwitch(bot, state.rng);
                _timer = 0;
            }

            return Children[_activeChildIndex].Tick(bot, state, dt);
        }

        private void TryToSwitch(SmartBot bot, Rng rng) {
            if (_switchChanceWeights.Count == 0) {
                _switchChanceWeights.Add(bot.DifficultyConfig.ChanceToGetBrave);
                _switchChanceWeights.Add(bot.DifficultyConfig.ChanceToGetScared);
            }
            // The index moves to the candidate first, so both the weight and the predicate are
            // looked up for the child being switched to.
            var p = rng.MaxD(1);
            IncrementActiveChildIndex();
            // Example: with child 0 active, the index moves to 1. If p is below ChanceToGetScared
            // and ScaredPredicate holds, Scared becomes true. Otherwise the index goes back to 0.
            // BravePredicate always returns true, so a switch to brave depends only on the roll.
            if (p < _switchChanceWeights[_activeChildIndex] && _switchPredicates[_activeChildIndex](bot)) {
                bot.Flags.Scared = _activeChildIndex == 1;
                bot.Player.DispatchMessage(bot.Flags.Scared ? 1 : 2);
            }
            else {
                DecrementActiveChildIndex();
            }
        }

        private void IncrementActiveChildIndex() {
            _activeChildIndex++;
            // Wraps at the weight count rather than Children.Count. With two entries, the two
            // index helpers just toggle between 0 and 1.
            if (_activeChildIndex == _switchChanceWeights.Count) {
                _activeChildIndex = 0;
            }
        }
        
        private void DecrementActiveChildIndex() {
            _activeChildIndex--;
            if (_activeChildIndex < 0) {
                _activeChildIndex = _switchChanceWeights.Count - 1;
            }
        }
        
        public override Behaviour GetBehaviourPredictionInstance() {
            return GetPredictionInstance();
        }

        public BraveScaredRandomSwitch GetPredictionInstance() {
            return _prediction.GetInstance(this);
        }

        public void CopyForPrediction(BraveScaredRandomSwitch src) {
            Parent = src.Parent == null ? null : (Composite)src.Parent.GetBehaviourPredictionInstance();
            Status = src.Status;
            PreviousStatus = src.PreviousStatus;
            Children.CopyBehavioursForPrediction(src.Children);
            // Parent is mapped to its prediction counterpart, and the weights, timer and index are
            // copied, so the prediction copy rolls from the same state.
            _switchChanceWeights.CopyValuesForPrediction(src._switchChanceWeights);
            _switchPredicates.CopyReferencesForPrediction(_switchPredicates);
            _timer = src._timer;
            _activeChildIndex = src._activeChildIndex;
        }
    }
}
