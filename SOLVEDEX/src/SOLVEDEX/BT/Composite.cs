/*
 * Adds an ordered child list to Behaviour. Resets and aborts are passed down to every child, and
 * each added child gets this node as its parent.
 */
using SOLVEDEX.AI;
using System.Collections.Generic;

namespace SOLVEDEX.BT {
    public abstract class Composite : Behaviour {
        protected List<Behaviour> Children = new List<Behaviour>();

        protected Composite() {
        }

        public virtual void AddChild(Behaviour child) {
            Children.Add(child);
            child.Parent = this;
        }

        public override void Reset() {
            base.Reset();
            for (int i = 0; i < Children.Count; i++) {
                var child = Children[i];
                child.Reset();
            }
        }

        public override void Abort(SmartBot bot) {
            // The node's own OnTerminate runs first, then every child is aborted, whatever status
            // that child has.
            base.Abort(bot);
            for (int i = 0; i < Children.Count; i++) {
                Children[i].Abort(bot);
            }
        }
    }
}
