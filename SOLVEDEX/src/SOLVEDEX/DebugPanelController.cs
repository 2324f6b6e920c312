using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// One panel of the debug screen; OnInit runs each time it is shown, OnClose each time it is hidden.
    /// </summary>
    public abstract class DebugPanelController : MonoBehaviour
    {
        public DebugScreenController DebugScreenController { get; internal set; }

        protected AppController appController
        {
            get { return DebugScreenController.AppController; }
        }

        public virtual void OnInit()
        {
        }

        public virtual void OnClose()
        {
        }
    }
}
