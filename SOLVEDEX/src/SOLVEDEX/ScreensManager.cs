/*
 * Manages screen navigation. It owns the single live screen object and a history of params for
 * back navigation. ShowScreen pushes the current params, if they are tracked, and starts a
 * transition. ShowPreviousScreen pops params and runs the same transition without pushing
 * anything. Each transition shows a curtain, loads the prefab asynchronously, destroys the old
 * screen, instantiates and sets up the new one, and then hides the curtain. _previousScreenParams
 * is updated only once an existing screen is torn down. Messages from the game messenger of type
 * ScreensManagerMessage are applied to this manager.
 */
namespace SOLVEDEX
{
    using Assets.GameAssets.Scripts.Context.Audio.Generic;
    using Minovo.Core.Components;
    using Minovo.Core.Systems.Gamemessenger;
    using System;
    using System.Collections;
    using UnityEngine;

    public class ScreensManager : MonoBehaviour, IGameMessageListener
    {
        [SerializeField]
        private Camera _uiCamera;

        [SerializeField]
        private AnimatorShowable _curtain;

        /// <summary>
        /// _currentScreen and _currentScreenParams are both null from teardown of the old screen
        /// until the new one is instantiated. The getters below that dereference them assume a
        /// screen is live.
        /// </summary>
        IScreenController _currentScreen;
        ScreenParamsBase _previousScreenParams;
        ScreenParamsBase _currentScreenParams;
        AppController _appController;
        /// <summary>
        /// The history holds params, not screen objects. Going back rebuilds the screen from its
        /// params.
        /// </summary>
        readonly MatchFilteredStack<ScreenParamsBase> _screenHistroy = new MatchFilteredStack<ScreenParamsBase>(6);
        readonly MinoVo.LogStopwatch _stopWatch = new MinoVo.LogStopwatch();

        public ScreenType GetPreviousScreenType()
        {
            // Returns None until the first screen has been replaced.
            return _previousScreenParams == null ? ScreenType.None : _previousScreenParams.ScreenType;
        }

        public ScreenType GetCurrentScreenType()
        {
            return _currentScreenParams == null ? ScreenType.None : _currentScreenParams.ScreenType;
        }

        public GameObject GetCurrentScreen()
        {
            return _currentScreen.GameObject;
        }

        public bool IsEmptyHistory()
        {
            return _screenHistroy.Count == 0;
        }

        public bool IsCurrentScreenType(ScreenType screenType)
        {
            return _currentScreenParams.ScreenType.Equals(screenType);
        }

        /// <summary>
        /// Init must run before any params are built that read ScreenParamsBase's static
        /// AppController.
        /// </summary>
        public void Init(AppController controller)
        {
            _appController = controller;
            ScreenParamsBase.Setup(controller);
        }

        public void ShowScreen(ScreenParamsBase screenParams)
        {
            // The current params are pushed here, synchronously. If the new screen clears history
            // on open, the clear happens later in the routine, after setup, and that also discards
            // this push.
            if (_currentScreenParams != null && _currentScreenParams.IsTrackedInHistory)
            {
                this._screenHistroy.Push(_currentScreenParams);
            }
            StartCoroutine(ShowScreenRoutine(screenParams));
        }

        public void ShowPreviousScreen()
        {
            if (this._screenHistroy.Count > 0)
            {
                var previousScreenParams = this._screenHistroy.Pop();
                StartCoroutine(ShowScreenRoutine(previousScreenParams));
            }
        }

        IEnumerator ShowScreenRoutine(ScreenParamsBase screenParams)
        {
            // StartShow runs before the old screen is torn down, so its hooks see the manager's
            // current and previous params still unchanged.
            screenParams.StartShow();

            GenericContext.SendPlayMessage(GenericContext.SoundType.Curtain);
            this._curtain.Show(false);

            // Loading waits until the curtain is fully visible, so the swap of screens is hidden
            // from the player.
            while (!this._curtain.IsVisible())
            {
                yield return null;
            }

            this._stopWatch.Start();

            // The path comes from ScreenPrefabName, so a screen type with no matching prefab under
            // Resources/Screens yields no asset here.
            ResourceRequest screenRequest = Resources.LoadAsync<GameObject>(screenParams.ScreenPrefabName);
            yield return screenRequest;
            this._stopWatch.StopLogRestart("Screen prefab loading finished");

            // The old screen is torn down only after the new prefab has loaded. Uninit runs before
            // Destroy, so controllers can still reach their objects during cleanup.
            if (this._currentScreen != null)
            {
                _previousScreenParams = _currentScreenParams;

                this._currentScreen.Uninit();
                Destroy(this._currentScreen.GameObject);
                _currentScreen = null;
                _currentScreenParams = null;
            }

            this._stopWatch.StopLogRestart("Previous screen object destroyed");

            // Game screens turn the UI camera off, and every other screen turns it back on.
            this._uiCamera.gameObject.SetActive(!screenParams.IsGameScreen);
            var go = Instantiate(screenRequest.asset) as GameObject;
            this._stopWatch.StopLogRestart("Screen object instantiated");

            var screenController = go.GetComponent<IScreenController>();
            this._currentScreen = screenController;
            this._currentScreenParams = screenParams;
            // Current screen and params are recorded before Setup, so code running in Init already
            // sees this screen as current.
            screenController.Setup(this._appController, screenParams);
            this._stopWatch.StopLog("Screen initialized");

            // The clear runs after setup, so it also removes the entry pushed by ShowScreen,
            // leaving no way back from this screen.
            if (screenParams.ClearScreenHistoryOnOpen)
            {
                this._screenHistroy.Clear();
            }

            if (screenParams.UnloadUnusedResourcesOnOpen)
            {
                this._stopWatch.Start();
                yield return Resources.UnloadUnusedAssets();
                this._stopWatch.StopLog("Unused assets unload");
            }

            // One extra frame passes after setup before the curtain starts hiding.
            yield return null;
            this._curtain.Hide(false);
            while (this._curtain.IsVisible())
            {
                yield return null;
            }

            // OnCurtainHidden fires only after the curtain has finished hiding.
            if ( this._currentScreen != null )
            {
                this._currentScreen.OnCurtainHidden();
            }
        }

        public void OnMessage(IGameMessage message)
        {
            // Messages of any other type are ignored.
            var command = message as ScreensManagerMessage;
            if (command != null)
            {
                command.Apply(this);
            }
        }
    }

    public abstract class ScreensManagerCommand
    {
        public abstract void Execute(ScreensManager instance);
    }
}
