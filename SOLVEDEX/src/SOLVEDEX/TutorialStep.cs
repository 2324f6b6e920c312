/*
 * Describes one tutorial step and runs its waits as Unity coroutines. Setters return the same
 * instance so a step can be configured in one chained call. WaitForEnterCondition polls the enter
 * check once per frame and then fires the enter callback. WaitForTaskDone polls the player task
 * per frame, by default also waiting until the player is on the ground, and then fires the exit
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SOLVEDEX
{
    public class TutorialStep
    {
        public enum HighlightPostion : byte
        {
            None,
            RightButton,
            LeftButton,
            JumpButton
        }

        public enum HighlightPulse : byte
        {
            Standart,
            Double
        }
        
        /// <summary>
        /// This field is never read by the waits below.
        /// </summary>
        private Func<bool> enterCondition;
        private Func<bool> exitCondition;
        private Func<Player, bool> task;

        private Action enterCallback;
        private Action exitCallback;
        

        /// <summary>
        /// The done flag is never reset, so running the task wait a second time on the same step
        /// finishes without calling the task again.
        /// </summary>
        private bool taskDone;
        private Player player;
        private bool landingNeeded;

        public TutorialStep(string stepName, string stepDescription, int stepNumber)
        {
            StepNumber = stepNumber;
            StepName = stepName;
            StepDescription = stepDescription;
            // The only default besides zeros: highlight pulses last half a second per fade unless
            // SetHighlightDuration changes it.
            TipHighlightDuration = 0.5f;
        }

        public int StepNumber { get; private set; }

        public string StepName { get; private set; }


        public string StepDescription { get; private set; }

        public float WaitBeforeExitSeconds { get; private set; }
        public float WaitAfterEnterSeconds { get; private set; }
        public HighlightPostion TipHighlightPostion { get; private set; }

        public HighlightPulse TipHighlightPulse { get; private set; }
        
        public float TipHighlightDuration { get; private set; }

        public TutorialStep SetHighlight(HighlightPostion highlightPosition)
        {
            TipHighlightPostion = highlightPosition;
            return this;
        }

        public TutorialStep SetHighlightPulse(HighlightPulse highlightPulse)
        {
            TipHighlightPulse = highlightPulse;
            return this;
        }

        public TutorialStep SetHighlightDuration(float duration)
        {
            TipHighlightDuration = duration;
            return this;
        }

        public TutorialStep WaitAfterEnter(float waitAfterEnterSeconds)
        {
            WaitAfterEnterSeconds = waitAfterEnterSeconds;
            return this;
        }
        
        public TutorialStep WaitBeforeExit(float waitBeforeExitSeconds)
        {
            WaitBeforeExitSeconds = waitBeforeExitSeconds;
            return this;
        }

        public TutorialStep EnterCondition(Func<bool> enterCondition)
        {
            this.enterCondition = enterCondition;
            return this;
        }

        /// <summary>
        /// landingNeeded defaults to true, which sends WaitForTaskDone through the grounded check.
        /// That check reads player.flags, so the player must be non-null whenever a task is set.
        /// </summary>
        public TutorialStep TaskFor(Player player, Func<Player, bool> task, bool landingNeeded = true)
        {
            this.player = player;
            this.task = task;
            this.landingNeeded = landingNeeded;
            return this;
        }

        public TutorialStep OnStepEnter(Action enterCallback)
        {
            this.enterCallback = enterCallback;
            return this;
        }
        
        public TutorialStep OnStepExit(Action exitCallback)
        {
            this.exitCallback = exitCallback;
            return this;
        }
        
        public IEnumerator WaitForEnterCondition()
        {
            if (enterCondition != null)
            {
                // A null condition skips waiting, and the enter callback runs in the same frame.
                while (!enterCondition())
                {
                    yield return null;
                }
            }

            if (enterCallback != null)
            {
                enterCallback();
            }
        }
        
        public IEnumerator WaitForTaskDone()
        {
            if (landingNeeded) //exitCondition is not supported
            {
                yield return WaitForTaskDoneAndLanded();
            }
            else
            {
                if (task != null)
                {
                    // The task is checked before the yield, so even a task that is already true
                    // costs one frame before the exit callback.
                    while (!taskDone)
                    {
                        taskDone = task(player);
                        yield return null;
                    }
                }
                
                if (exitCallback != null)
                {
                    exitCallback();
                }
            }
        }

        public IEnumerator WaitForTaskDoneAndLanded()
        {
            if (task != null)
            {
                // Once the task returns true it is not called again. The loop then keeps only
                // until the player is on the ground. With no task set, the ground check is skipped
                // entirely.
                while (!taskDone ||
                       !player.flags.onGround) //Wait for player to land
                {
                    if (!taskDone)
                    {
                        taskDone = task(player);
                    }
                    yield return null;
                }
            }

            if (exitCallback != null)
            {
                exitCallback();
            }
        }
    }
}
