/*
 * Start menu that collects physics text, a level file and a control scheme, and raises events for
 * them. Create instantiates the StartGameMenu prefab, and UI buttons call the public handlers.
 * OnStartClick raises GameStartEvent with the physics text and the loaded level, then hides the
 * panel. Choosing a control scheme raises ControlSchemeChangedEvent.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using SOLVEDEX;

public class StartGameMenuController : MonoBehaviour
{
    public delegate void GameStartEventHandler(string config, string selectedLevel);
    public delegate void ControlSchemeChangedEventHandler(TouchControlsController.ControlType controlType);
    public event GameStartEventHandler GameStartEvent;
    public event ControlSchemeChangedEventHandler ControlSchemeChangedEvent;

    [SerializeField] private InputField physicsField;
    [SerializeField] private GameObject panel;
    [SerializeField] private Text levelLabel;
    [SerializeField] private Text controlsLabel;
    [SerializeField] private Transform selectionPanel;
    private string selectedLevel;
    private GameMode selectedMode;

    public static StartGameMenuController Create()
    {
        GameObject menuRoot = (GameObject)GameObject.Instantiate(Resources.Load("StartGameMenu"));
        return menuRoot.GetComponent<StartGameMenuController>();
    }

    public void OnToggleShowClick()
    {
        panel.SetActive(!panel.activeSelf);
    }

    public void OnStartClick()
    {
        if (GameStartEvent != null) {
            GameStartEvent(physicsField.text, selectedLevel);
        }
        panel.SetActive(false);
    }

    public void OnLevelSelectClick()
    {
        // A null config is passed; LevelSelected reads levelPath as a file whatever isFromConfig
        // says.
        LevelSelectPanelController.Create(transform, LevelSelected, GameModeSelected, null, false);
    }

    public void OnControlsSelectClick()
    {
        string[] names = Enum.GetNames(typeof(TouchControlsController.ControlType));
        // The choice index is cast back to the enum, which only matches when the enum values run
        // 0, 1, 2 and onward in order.
        MultipleChoiceController.Create(selectionPanel, OnControlsSelected, names);
    }

    private void GameModeSelected(GameMode mode)
    {
        selectedMode = mode;
    }

    /// <summary>
    /// If the read fails, selectedLevel is null but the label still shows the file name.
    /// </summary>
    private void LevelSelected(string levelPath, bool isFromConfig)
    {
        try
        {
            selectedLevel = File.ReadAllText(levelPath);
        }
        catch (Exception)
        {
            selectedLevel = null;
        }

        levelLabel.text = "Level: " + Path.GetFileName(levelPath);
    }

    private void OnControlsSelected(int selection)
    {
        if (ControlSchemeChangedEvent != null) {
            ControlSchemeChangedEvent((TouchControlsController.ControlType) selection);
        }
    }
}
