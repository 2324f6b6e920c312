/*
 * Builds a picker panel that lists either playable levels or game modes as buttons and reports the
 * choice through a callback. Create instantiates the panel prefab, stores the callbacks, config
 * and mode flag, and parents it. Start then fills the container from that flag. Both lists reuse
 * the same button prefab, and any click invokes the matching callback and destroys the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using System.Linq;
using System.IO;
using PBConfig;

public class LevelSelectPanelController : MonoBehaviour
{
    [SerializeField] private GameObject levelButtonPrefab;
    [SerializeField] private Transform levelButtonsContainer;

    /// <summary>
    /// Receives a config uid or a file path, and whether it came from config; an empty string means
    /// the Default entry.
    /// </summary>
    private Action<string, bool> callback;

    private Action<SOLVEDEX.GameMode> modeCallback;

    private bool isMode;

    private IConfig config;
    public static LevelSelectPanelController Create(Transform parent, Action<string, bool> callback, Action<SOLVEDEX.GameMode> mcallback, IConfig config, bool isMode)
    {
        return Create(Resources.Load<GameObject>("LevelSelectPanel"), parent, callback, mcallback, config, isMode);
    }
    /// <summary>
    /// Fields are set here before Start runs, so Start sees the chosen mode and config.
    /// </summary>
    public static LevelSelectPanelController Create(GameObject prefab, Transform parent, Action<string, bool> callback, Action<SOLVEDEX.GameMode> mcallback, IConfig config, bool isMode)
    {
        var go = Instantiate(prefab);
        var panel = go.GetComponent<LevelSelectPanelController>();
        panel.callback = callback;
        panel.modeCallback = mcallback;
        panel.config = config;
        panel.isMode = isMode;

        go.transform.SetParent(parent, false);

        return panel;
    }

    private void Start()
    {
        if (!isMode)
        {
            RefreshLevelList();
        }
        else
        {
            RefreshGameModesList();
        }
        
    }

    public void ClearLevelList()
    {
        foreach (Transform t in levelButtonsContainer)
        {
            // Destroy takes effect at the end of the frame, so the old buttons remain until then.
            Destroy(t.gameObject);
        }
    }

    public void RefreshGameModesList()
    {
        ClearLevelList();

        // Получаем все возможные значения перечисления GameMode
        string[] enumValues = Enum.GetNames(typeof(SOLVEDEX.GameMode));

        // One button per name Enum.GetNames returns for GameMode.
        foreach (string value in enumValues)
        {
            Debug.Log(value);
            SOLVEDEX.GameMode mode = SOLVEDEX.GameMode.None;
            SOLVEDEX.StringExtensions.StringExtensions.TryParseEnum(value, out mode, SOLVEDEX.GameMode.LastManStanding);
            CreateGameModeButton(mode);
        }
    }

    public void RefreshLevelList()
    {
        ClearLevelList();
        
        try
        {
            var levelsConfig = config.Get<LevelConfig>();
            
            if (levelsConfig != null)
            {
                // Config levels pass their Uid with the config flag set, so the button looks the
                // entry up again for its label.
                foreach (LevelConfig cfg in levelsConfig.Values)
                {
                    CreateLevelButton(cfg.Uid, true);
                }
            }
            
            // Only .lvl files directly in the streaming assets folder are listed, each passed as
            // its full path.
            var fileLevels =
                Directory.GetFiles(Application.streamingAssetsPath, "*.lvl");
            
            foreach (var lvl in fileLevels)
            {
                CreateLevelButton(lvl);    
            }
        }
        catch (Exception exception)
        {
            // An exception is logged and the buttons created before it stay in the list.
            Debug.LogException(exception);
        }

        // The Default entry is always appended, even after a failure, with an empty path and the
        // config flag off.
        CreateLevelButton(string.Empty);
    }
    private void CreateGameModeButton(SOLVEDEX.GameMode mode)
    {   
        var go = Instantiate(levelButtonPrefab);

        var textComponent = go.GetComponentInChildren<TextMeshProUGUI>();
        var button = go.GetComponent<Button>();

        textComponent.text = mode.ToString();

        go.transform.SetParent(levelButtonsContainer, false);
        button.onClick.AddListener(() => GameModeSelected(mode));
    }
    private void CreateLevelButton(string levelPath, bool isFromConfig = false)
    {   
        var go = Instantiate(levelButtonPrefab);

        var textComponent = go.GetComponentInChildren<TextMeshProUGUI>();
        var button = go.GetComponent<Button>();

        if (isFromConfig)
        {
            // A uid missing from the dictionary falls back to the Default label.
            var cfg = config.GetFromDictionary<LevelConfig>(levelPath);
            textComponent.text = cfg == null ? "Default" : cfg.Uid + " (from config)";
        }
        else
        {
            textComponent.text = string.IsNullOrEmpty(levelPath) ? "Default" : Path.GetFileName(levelPath) + " (local file)";
        }

        go.transform.SetParent(levelButtonsContainer, false);
        // The lambda captures this button's own path and flag, so each button reports its own
        // level.
        button.onClick.AddListener(() => LevelSelected(levelPath, isFromConfig));
    }

    private void LevelSelected(string level, bool isFromConfig)
    {
        if (callback != null)
        {
            callback(level, isFromConfig);
        }

        // The panel removes itself after a pick, so at most one selection is reported.
        Destroy(gameObject);
    }

    private void GameModeSelected(SOLVEDEX.GameMode mode)
    {
        if (modeCallback != null)
        {
            modeCallback(mode);
        }

        Destroy(gameObject);
    }
}
