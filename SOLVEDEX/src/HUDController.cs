/*
 * Builds and drives the in-battle HUD. Awake caches the sibling components. InitHUD then
 * initialises the optional game-mode display and awards controllers, loads mode-specific info and
 * message panels from Resources, and adds the exit button. Render forwards each game state to
 * those two optional controllers. Message choices and disconnect confirmations are re-raised
 * through the public OnSendMessage and OnDisconnectClicked delegates, and Escape opens the same
 * disconnect popup as the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SOLVEDEX;

public class HUDController : MonoBehaviour
{
    /// <summary>
    /// Raised with the index chosen in the messages panel. It may be null, which the forwarding
    /// lambda checks.
    /// </summary>
    public System.Action<int> OnSendMessage;
    public System.Action OnDisconnectClicked;

    [SerializeField]
    private Transform _exitButtonAnchor;

    private Button _exitButton;
    private GameModeDisplayHUD _gameModeDisplayHud;
    private BattleAwardsHUDController _battleAwardsHudController;
    private AppController _appController;
    private CameraController _cameraController;
    private InGameMessagesHelper _messageHelper;
    private RectTransform _cachedTransform;

    public HUDBasePlayersInfoPanel PlayersInfoPanel { get; private set; }

    private void Awake()
    {
        // Both controllers are optional, so InitHUD and Render check them for null.
        _gameModeDisplayHud = GetComponent<GameModeDisplayHUD>();
        _battleAwardsHudController = GetComponent<BattleAwardsHUDController>();
        _cachedTransform = GetComponent<RectTransform>();
    }

    public void InitHUD(AppController appController, CameraController cameraController, GameState gameState, InGameMessagesHelper messageHelper)
    {
        _appController = appController;
        _cameraController = cameraController;
        _messageHelper = messageHelper;

        if (_gameModeDisplayHud != null)
        {
            _gameModeDisplayHud.Init(appController, gameState);
        }

        if (_battleAwardsHudController != null)
        {
            _battleAwardsHudController.Init(appController, gameState);
        }
        else
        {
            Debug.LogWarning("Awards hud controller not found");
        }

        // The panels are created after the fields above are assigned because they are initialised
        // with the stored controllers and message helper.
        CreateInfoPanel(gameState);
        CreateMessagePanel(gameState);

        CreateExitButton();
    }

    private void CreateMessagePanel(GameState gameState)
    {
        // Modes not listed here, such as Tutorial, leave the name null and get no messages panel.
        string prefabName = null;
        switch (gameState.tilemap.gameMode)
        {
            case GameMode.TeamFootball:
                prefabName = "CTFHUDMessagesPanel";
                break;
            case GameMode.TeamCaptureTheFlag:
                prefabName = "CTFHUDMessagesPanel";
                break;
            case GameMode.LastManStanding:
            case GameMode.CollectItems:
                prefabName = "PvpHUDMessagesPanel";
                break;
            case GameMode.HotPotato:
            case GameMode.Deathmatch:
                prefabName = "PvpHUDMessagesPanel";
                break;
        }
        if (prefabName != null)
        {
            GameObject infoPanelPrefab = Instantiate(Resources.Load<GameObject>(prefabName));
            infoPanelPrefab.transform.SetParent(_cachedTransform, false);
            var messagesPanel = infoPanelPrefab.GetComponent<InGameMessagesPanel>();
            messagesPanel.Init(_appController, gameState.tilemap.gameMode, _messageHelper);
            // The lambda reads OnSendMessage when it fires, so handlers attached to the delegate
            // later are still reached.
            messagesPanel.OnSendMessage = (idx) =>
            {
                if (OnSendMessage != null) OnSendMessage(idx);
            };
        }
    }

    /// <summary>
    /// The panel is rebuilt only when one already exists. CreateInfoPanel picks the prefab again
    /// from the state's current game mode.
    /// </summary>
    public void ReinitInfoPanel(GameState gameState)
    {
        if (PlayersInfoPanel != null)
        {
            Destroy(PlayersInfoPanel.gameObject);
            CreateInfoPanel(gameState);
        }
    }
    private void CreateInfoPanel(GameState gameState)
    {
        // Any mode not listed leaves the name null, so no panel is created and PlayersInfoPanel
        // keeps its previous value.
        string prefabName = null;
        switch (gameState.tilemap.gameMode)
        {
            case GameMode.TeamFootball:
                prefabName = "FootballHUDInfoPanel";
                break;
            case GameMode.TeamCaptureTheFlag:
                prefabName = "CTFHUDInfoPanel";
                break;
            case GameMode.LastManStanding:
            case GameMode.CollectItems:
                prefabName = "LMSHUDInfoPanel";
                break;
            case GameMode.HotPotato:
            case GameMode.Deathmatch:
            case GameMode.Tutorial:
                prefabName = "DMHUDInfoPanel";
                break;
        }
        if (prefabName != null)
        {
            GameObject infoPanelPrefab = Instantiate(Resources.Load<GameObject>(prefabName));
            infoPanelPrefab.transform.SetParent(_cachedTransform, false);
            // The prefab root is expected to carry a HUDBasePlayersInfoPanel subclass, whose Init
            // receives the controllers stored by InitHUD.
            PlayersInfoPanel = infoPanelPrefab.GetComponent<HUDBasePlayersInfoPanel>();

            PlayersInfoPanel.Init(_appController, _cameraController, gameState, _messageHelper);
        }
    }

    private void CreateExitButton()
    {
        GameObject exitButtonPrefab = Instantiate(Resources.Load<GameObject>("ExitBtn"));
        exitButtonPrefab.transform.SetParent(_exitButtonAnchor, false);

        // The clickable Button sits on a child named Btn, not on the prefab root.
        _exitButton = exitButtonPrefab.transform.Find("Btn").GetComponent<Button>();
        _exitButton.onClick.AddListener(ClickExitBtn);
    }

    public void Render(GameState gameState)
    {
        if (_gameModeDisplayHud != null)
        {
            _gameModeDisplayHud.Render(gameState);
        }

        if (_battleAwardsHudController != null)
        {
            _battleAwardsHudController.Render(gameState);
        }
    }

    /// <summary>
    /// Viewport coordinates run from 0 to 1, so subtracting 0.5 centres them and scaling by
    /// sizeDelta gives an offset in HUD units. For a 1920x1080 HUD, viewport point (0.75, 0.5) maps
    /// to (480, 0).
    /// </summary>
    public Vector2 WorldPosToHudCanvasPos(Vec2 pos)
    {
        Vector3 vecPos = _cameraController.OwnerCamera.WorldToViewportPoint(pos.ToUnityVector());
        float x = (vecPos.x - 0.5f) * _cachedTransform.sizeDelta.x;
        float y = (vecPos.y - 0.5f) * _cachedTransform.sizeDelta.y;

        return new Vector2(x, y);
    }

    public void SetInfoPanelActive(bool value)
    {
        // The panel is null when the game mode had no matching prefab.
        if (PlayersInfoPanel == null)
        {
            return;
        }
        PlayersInfoPanel.gameObject.SetActive(value);
    }

    public void TurnOffExitButton()
    {
        // The button exists only after InitHUD has run CreateExitButton.
        _exitButton.interactable = false;
    }
    
    private void ClickExitBtn()
    {

        // Audio is stopped and OnDisconnectClicked is raised only when the popup invokes this
        // callback.
        _appController.PopupManager.ShowDisconnectPopup(() =>
            {
                AppController.StopAudioAll(true);
                if (OnDisconnectClicked != null) OnDisconnectClicked();
            }         
        );
    }

    private void OnGUI()
    {
        Event e = Event.current;
        // Ignore anything that isn't a KeyDown.
        if (e.isKey && e.type == EventType.KeyDown && e.keyCode == KeyCode.Escape)
        {
            ClickExitBtn();
            // Marking the event as used keeps later GUI code in this pass from handling the same
            // Escape press.
            e.Use();
        }
    }
}
