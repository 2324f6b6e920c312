/*
 * Base for commands that are polled: Execute is called repeatedly, and while CurrentStatus is
 * Running the base adds Time.deltaTime and sets Failure after more than five seconds. Overrides
 * that don't call base.Execute, such as the batch and sequence, get no timeout.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MinoVo
{
    public abstract class CommandBase
    {
        private const float _maxExecutionTime = 5f;
        private float _executionTime;

        public CommandStatus CurrentStatus { get; protected set; }

        public float TimeDelay { get; set; }

        protected CommandBase() { }

        public virtual void Execute(IAppController appController)
        {
            if (CurrentStatus == CommandStatus.Running)
            {
                _executionTime += Time.deltaTime;
                if (_executionTime > _maxExecutionTime)
                {
                    CurrentStatus = CommandStatus.Failure;
                    Debug.LogErrorFormat("Command {0} failed to execute by timer", GetType().Name);
                }
            }
        }

        public virtual void Deserialize(Dictionary<string, object> data) {}
    }
}
