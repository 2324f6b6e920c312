/*
 * Feeds the async command queue. Init must be given the app controller first; it then pushes one
 * batch that loads friends and Facebook profile and friend data. It also starts a loop that queues
 * a batch fetching events and Facebook requests every 30 seconds.
 */
using MinoVo;
using System.Collections;
using UnityEngine;

namespace SOLVEDEX
{
    public class AsyncCommandGenerator : MonoBehaviour
    {
        private AppController _appController;

        public void Init(AppController appController)
        {
            _appController = appController;
            GenerateInitialBatch();
            StartCoroutine(GenerateCommandsRoutine());
        }

        private void GenerateInitialBatch()
        {
            var batch = new CommandsBatch();
            batch.AddCommand(new GetFriendsCommand());
            batch.AddCommand(new LoadFacebookProfileInfoCommand());
            batch.AddCommand(new LoadAndSaveFacebookFriendsCommand());
            _appController.AsyncCommandManager.PushCmd(batch);
        }

        private IEnumerator GenerateCommandsRoutine()
        {
            while (true)
            {
                // The wait comes before the check, so the first periodic batch is queued 30
                // seconds after Init. Ticks that land on a gameplay screen are skipped, not
                // deferred.
                yield return new WaitForSeconds(30f);

                if (!_appController.ScreensManager.GetCurrentScreenType().IsGameplayScreen())
                {
                    var batch = new CommandsBatch();
                    batch.AddCommand(new GetAllEventsCommand());
                    batch.AddCommand(new GetFacebookRequestsCommand());
                    _appController.AsyncCommandManager.PushCmd(batch);
                }
            }
        }
    }
}
