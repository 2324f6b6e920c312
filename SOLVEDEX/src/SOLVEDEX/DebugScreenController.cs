using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// The debug screen: child panels shown one at a time, each known by its GameObject's name.
    /// The first panel in the hierarchy is the main one; Back returns to it, and from it leaves the screen.
    /// </summary>
    public class DebugScreenController : ScreenControllerBase<DebugScreenParams>
    {
        private DebugPanelController[] _panels;
        private DebugPanelController _current;

        public new AppController AppController
        {
            get { return base.AppController; }
        }

        protected override void Init()
        {
            _panels = GetComponentsInChildren<DebugPanelController>(true);
            foreach (var panel in _panels)
            {
                panel.DebugScreenController = this;
                panel.gameObject.SetActive(false);
            }
            if (_panels.Length > 0)
            {
                Show(_panels[0]);
            }
        }

        public void ShowPanel(string panelId)
        {
            foreach (var panel in _panels)
            {
                if (panel.name == panelId)
                {
                    Show(panel);
                    return;
                }
            }
            Debug.LogWarningFormat("No debug panel named {0}", panelId);
        }

        protected override void OnBackButton()
        {
            if (_current != null && _current != _panels[0])
            {
                Show(_panels[0]);
                return;
            }
            ClosePanel();
            base.OnBackButton();
        }

        public override void Uninit()
        {
            ClosePanel();
        }

        private void Show(DebugPanelController panel)
        {
            ClosePanel();
            _current = panel;
            panel.gameObject.SetActive(true);
            panel.OnInit();
        }

        private void ClosePanel()
        {
            if (_current == null)
            {
                return;
            }
            _current.OnClose();
            _current.gameObject.SetActive(false);
            _current = null;
        }
    }
}
