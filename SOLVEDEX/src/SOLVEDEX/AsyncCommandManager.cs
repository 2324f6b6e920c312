/*
 * Runs queued commands one at a time on a coroutine and pauses while a gameplay screen is shown.
 * Each command stays at the head of the queue and is executed once per frame until it leaves the
 * Running and NotStarted states. Commands pushed during a run therefore wait their turn behind it.
 * Init must be called before the loop can read the current screen.
 */
using MinoVo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class AsyncCommandManager : MonoBehaviour, IAsyncCommandManger
    {
        private AppController _appController;

        private readonly Queue<CommandBase> _pendingCommands = new Queue<CommandBase>();
        private readonly List<ICommandProvider> _providers = new List<ICommandProvider>();

        public void Init(IAppController appController)
        {
            _appController = appController as AppController;
            StartCoroutine(CheckCommands());
        }

        public void PushCmd(CommandBase cmd)
        {
            _pendingCommands.Enqueue(cmd);
        }


        public void AddProvider(ICommandProvider provider)
        {
            provider.SetCommandManager(this);
            _providers.Add(provider);
        }

        public void Stop()
        {
            StopAllCoroutines();
        }

        public void Resume()
        {
            // Stopping first keeps a single CheckCommands loop alive. A command interrupted by
            // Stop is still at the head of the queue, so it resumes from its current status and
            // waits its TimeDelay again.
            Stop();
            StartCoroutine(CheckCommands());
        }

        private IEnumerator CheckCommands()
        {
            while (true)
            {
                if (_appController.ScreensManager.GetCurrentScreenType().IsGameplayScreen())
                {
                    yield return null;
                    continue;
                }

                if (_pendingCommands.Count > 0)
                {
                    // Peek rather than Dequeue, so the command is removed only after it finishes.
                    // The gameplay check is not repeated during its delay or its execution.
                    CommandBase cmd = _pendingCommands.Peek();
                    // Wait for the command's own delay before running it
                    if (cmd.TimeDelay > 0.0f)
                    {
                        yield return new WaitForSeconds(cmd.TimeDelay);
                    }

                    while (cmd.CurrentStatus == CommandStatus.Running || cmd.CurrentStatus == CommandStatus.NotStarted)
                    {
                        cmd.Execute(_appController);
                        yield return null;
                    }

                    _pendingCommands.Dequeue();
                }
                yield return null;
            }
        }
    }
}
