/*
 * Defines the base node of the behaviour tree. Tick wraps each subclass's Update with start and
 * end hooks and records the current and previous status. Reset and Abort let parents stop or
 * restart a node from outside Tick.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public abstract class Behaviour {
        public Composite Parent { get; set; }
        public BehaviourStatus Status { get; protected set; }
        public BehaviourStatus PreviousStatus { get; protected set; }

        protected Behaviour() {
        }

        protected virtual void OnInitialize(SmartBot bot, GameState state) {
        }

        protected abstract BehaviourStatus Update(SmartBot bot, GameState state, double dt);
        protected virtual void OnTerminate(BehaviourStatus terminateStatus, SmartBot bot) {
        }

        public BehaviourStatus Tick(SmartBot bot, GameState state, double dt) {
            // Any status other than Running, including one left by an earlier finish or abort,
            // makes the next tick start over with OnInitialize.
            if (Status != BehaviourStatus.Running) {
                OnInitialize(bot, state);
            }

            PreviousStatus = Status;
            Status = Update(bot, state, dt);

            if (Status != BehaviourStatus.Running) {
                OnTerminate(Status, bot);
            }

            return Status;
        }

        public virtual void Reset() {
            Status = BehaviourStatus.Invalid;
        }

        public virtual void Abort(SmartBot bot) {
            // OnTerminate runs before Status changes, so the hook still sees the status the node
            // had before the abort.
            OnTerminate(BehaviourStatus.Aborted, bot);
            Status = BehaviourStatus.Aborted;
        }

        /// <summary>
        /// Aborted and Invalid do not count as terminated, so a node that checks this method will
        /// tick such children again.
        /// </summary>
        public bool IsTerminated() {
            return Status == BehaviourStatus.Success || Status == BehaviourStatus.Failure;
        }

        public bool IsRunning() {
            return Status == BehaviourStatus.Running;
        }

        public abstract Behaviour GetBehaviourPredictionInstance();
    }
}
