using System;
using UnityEngine;

namespace Core
{
    /// <summary>
    /// Hands Unity's application events (start, pause, quit) to plain C# objects such as the analytics session.
    /// Creates its own hidden object on first use.
    /// </summary>
    public class UnityEventForwarder : MonoBehaviour
    {
        private static UnityEventForwarder _instance;

        public event Action StartEvent;
        public event Action<bool> OnApplicationPauseEvent;
        public event Action OnApplicationQuitEvent;

        public static UnityEventForwarder Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("UnityEventForwarder");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<UnityEventForwarder>();
                }
                return _instance;
            }
        }

        private void Start()
        {
            if (StartEvent != null)
            {
                StartEvent();
            }
        }

        private void OnApplicationPause(bool paused)
        {
            if (OnApplicationPauseEvent != null)
            {
                OnApplicationPauseEvent(paused);
            }
        }

        private void OnApplicationQuit()
        {
            if (OnApplicationQuitEvent != null)
            {
                OnApplicationQuitEvent();
            }
        }
    }
}
