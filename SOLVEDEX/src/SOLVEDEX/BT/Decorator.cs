/*
 * Base for composites that wrap one child, set through SetChild; Reset also resets that child when
 * one is set.
 */
using SOLVEDEX.AI;

namespace SOLVEDEX.BT {
    public abstract class Decorator : Composite {
        protected Behaviour Child;

        protected Decorator() {
        }

        public void SetChild(Behaviour child) {
            Child = child;
        }

        public override void Reset() {
            base.Reset();

            if (Child != null) {
                Child.Reset();
            }
        }
    }
}
