/*
 * Provides the base for the data object that describes which screen to open and how.
 * ScreensManager reads the flags (history clearing, history tracking, unloading, game screen) and
 * the prefab path derived from ScreenType. It calls StartShow at the start of a transition. The
 * static AppController is shared by all instances and must be set through Setup before any
 * subclass constructor that uses it runs.
 */
namespace SOLVEDEX
{
    public abstract class ScreenParamsBase
    {
        protected static AppController AppController;
        protected bool isTrackedInHistory = true;

        public bool ClearScreenHistoryOnOpen { get; protected set; }
        public bool UnloadUnusedResourcesOnOpen { get; protected set; }
        public bool IsGameScreen { get; protected set; }
        public ScreenType ScreenType { get; protected set; }
        /// <summary>
        /// The enum name forms the Resources path; for example, ScreenType.MainScreen gives
        /// "Screens/MainScreen".
        /// </summary>
        public string ScreenPrefabName { get { return $"Screens/{ScreenType}"; } }
        public bool IsTrackedInHistory { get { return isTrackedInHistory; } }

        /// <summary>
        /// ScreensManager.Init calls this, so the static reference is in place from that point on.
        /// </summary>
        public static void Setup(AppController appController)
        {
            AppController = appController;
        }

        public void StartShow()
        {
            // Audio is stopped first, with IsRemoveMusic deciding whether music stops too. Only
            // then does OnStartShowing run, so any sound a hook starts is not cut off.
            AppController.StopAudioAll(IsRemoveMusic());
            OnStartShowing();
        }

        protected virtual bool IsRemoveMusic()
        {
            return false;
        }

        public virtual void OnStartShowing() { }

        /// <summary>
        /// Equality and hashing use only ScreenType. Two params for the same screen compare equal
        /// even when they carry different data.
        /// </summary>
        public override int GetHashCode()
        {
            return ScreenType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is ScreenParamsBase && Equals((ScreenParamsBase) obj);
        }

        private bool Equals(ScreenParamsBase other)
        {
            return ScreenType.Equals(other.ScreenType);
        }
    }
}
