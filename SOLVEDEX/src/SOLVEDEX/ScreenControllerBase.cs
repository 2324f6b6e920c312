/*
 * Provides the base MonoBehaviour for every screen, typed by its params class. ScreensManager
 * calls Setup once after instantiating the prefab. Setup stores the app controller and the typed
 * params, binds the back button, then calls the subclass's Init. The back button and the Escape
 * key both go through OnBackButton, which returns to the previous history entry. Uninit is the
 * teardown hook that the manager calls before destroying the screen.
 */
namespace SOLVEDEX
{
    using Assets.GameAssets.Scripts.Context.Audio.Generic;
    using Minovo.Core.Extensions.Unity;
    using UnityEngine;
    using UnityEngine.UI;

    public abstract class ScreenControllerBase<T> : MonoBehaviour, IScreenController where T : ScreenParamsBase
    {
        /// <summary>
        /// This field is optional. When left unassigned, only Escape triggers back navigation.
        /// </summary>
        [SerializeField]
        protected Button BackButton;

        public GameObject GameObject
        {
            get
            {
                return gameObject;
            }
        }

        protected AppController AppController { get; private set; }
        protected T ScreenParams { get; private set; }

        public void Setup(AppController appController, ScreenParamsBase screenParams)
        {
            this.AppController = appController;
            // The cast uses 'as', so params of a different type leave ScreenParams null instead of
            // throwing.
            ScreenParams = screenParams as T;
            if (this.BackButton != null)
            {
                this.BackButton.ReplaceOnClick(this.OnBackButton);
            }
            Debug.LogFormat("<color=green>Initializing {0}</color>", GetType().Name);
            // Init runs last, so subclasses can rely on AppController and ScreenParams already
            // being set.
            Init();
        }

        protected abstract void Init();

        protected virtual void OnBackButton()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.RegularContentTap);
            // This does nothing when the history is empty, for example right after a screen that
            // clears history on open.
            AppController.ScreensManager.ShowPreviousScreen();
        }

        public virtual void OnCurtainHidden()
        {
        }

        public virtual void Uninit() { }

        /// <summary>
        /// Any floating text the PopupManager is showing is destroyed whenever the screen object is
        /// disabled, which includes its destruction.
        /// </summary>
        void OnDisable()
        {
            this.AppController.PopupManager.DestroyFloatingText();
        }

        /// <summary>
        /// Uninit runs before Init so that the subclass can release state from the previous Init
        /// before setting it up again.
        /// </summary>
        protected void Reinit()
        {
            Uninit();
            Init();
        }

        void OnGUI()
        {
            var e = Event.current;
            // Escape is handled in OnGUI, and the event is consumed so that other OnGUI handlers
            // do not react to the same key press.
            if (e.isKey && e.type == EventType.KeyDown && e.keyCode == KeyCode.Escape)
            {
                OnBackButton();
                e.Use();
            }
        }
    }
}
