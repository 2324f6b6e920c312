using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// A small finite state machine: states joined by named transitions (OnlineLobbyLogic).
    /// </summary>
    public static class FiniteStateMachine
    {
        public abstract class FSMState
        {
            private static int _nextId;

            private readonly Dictionary<string, int> _transitions = new Dictionary<string, int>();

            protected FSMState()
            {
                ID = ++_nextId;
            }

            public int ID { get; private set; }

            public void AddTransition(string transition, int stateId)
            {
                _transitions[transition] = stateId;
            }

            public bool TryGetOutputState(string transition, out int stateId)
            {
                return _transitions.TryGetValue(transition, out stateId);
            }

            public virtual void DoBeforeEntering()
            {
            }

            public virtual void DoBeforeLeaving()
            {
            }

            public virtual void RefreshState()
            {
            }

            public abstract void UpdateState(float dt);
        }

        public class FSMSystem
        {
            private readonly Dictionary<int, FSMState> _states = new Dictionary<int, FSMState>();

            /// <summary>
            /// The first state added is where the machine starts.
            /// </summary>
            public FSMState CurrentState { get; private set; }

            public void AddState(FSMState state)
            {
                _states[state.ID] = state;
                if (CurrentState == null)
                    CurrentState = state;
            }

            /// <summary>
            /// Leaves the current state for the one its transition names; a transition the current
            /// state doesn't have is ignored.
            /// </summary>
            public void PerformTransition(string transition)
            {
                int id;
                FSMState next;
                if (CurrentState == null || !CurrentState.TryGetOutputState(transition, out id) || !_states.TryGetValue(id, out next))
                {
                    Debug.LogWarning("FSM: no transition " + transition + " from " + (CurrentState == null ? "null" : CurrentState.GetType().Name));
                    return;
                }

                CurrentState.DoBeforeLeaving();
                CurrentState = next;
                CurrentState.DoBeforeEntering();
            }
        }
    }
}
