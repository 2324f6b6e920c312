/*
 * Collects start-game settings: physics text, a level and a game mode. Awake wires the buttons,
 * and Init must supply the config before a level is picked from it. Both buttons open the level
 * select panel with the same callbacks; the last flag differs and selects mode selection. The
 * callbacks store the choice and update the labels, and the getters expose it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using SOLVEDEX;

public class StartGameConfigController : MonoBehaviour
{
    
    [SerializeField] private InputField physicsField;
    [SerializeField] private Text levelLabel;
    [SerializeField] private Text gamemodeLabel;
    [SerializeField] private Button levelBtn;
    [SerializeField] private Button modeBtn;
    [SerializeField] private GameObject levelSelectPrefab;
    private string selectedLevel;
    private GameMode selectedGameMode;
    private IConfig config;

    public string GetSelectedLevel() {
        return selectedLevel;
    }

    public string GetPhysicsConfig() {
        return physicsField.text;
    }

    public GameMode GetGameMode() {
        return selectedGameMode;
    }

    void Awake() {
        levelBtn.onClick.AddListener(LevelSelectClick);
        // The mode button is optional in the prefab.
        if(modeBtn != null) {
            modeBtn.onClick.AddListener(ModeSelectClick);
        }
    }

    public void Init(IConfig config) {
        this.config = config;
    }

    private void LevelSelectClick() {
        LevelSelectPanelController.Create(levelSelectPrefab, transform, LevelSelected, GameModeSelected, config, false);
    }

    private void ModeSelectClick()
    {
        LevelSelectPanelController.Create(levelSelectPrefab, transform, LevelSelected, GameModeSelected, config, true);
    }

    private void GameModeSelected(GameMode mode)
    {
        selectedGameMode = mode;
        gamemodeLabel.text = selectedGameMode.ToString();
    }

    /// <summary>
    /// Loads level text either from a config entry, by inflating its base64 OnlineData, or from a
    /// file at levelPath. Any exception, such as an unreadable file, leaves selectedLevel null. For
    /// a config entry, the label shows its Uid even if inflating failed. "Default" appears only
    /// when no entry was found or, for files, nothing was read.
    /// </summary>
    private void LevelSelected(string levelPath, bool isFromConfig)
    {
        PBConfig.LevelConfig level = null;
        try
        {
            if (isFromConfig)
            {
                level = config.GetFromDictionary<PBConfig.LevelConfig>(levelPath);
                if (level != null) {
                    selectedLevel = StringCompressor.InflateBase64String(level.OnlineData);
                }
                else {
                    selectedLevel = null;
                }
            }
            else {
                selectedLevel = File.ReadAllText(levelPath);
            }
        }
        catch (Exception) {
            selectedLevel = null;
        }

        if (!isFromConfig) {
            levelLabel.text = "Level: " + (selectedLevel == null ? "Default" : Path.GetFileName(levelPath));
        }
        else {
            levelLabel.text = "Level: " + (level == null ? "Default" : level.Uid);
        }
    }
}
