/*
 * Settings panel with six toggles, each mirroring one notification flag on a shared UserSettings
 * object. Init copies the flags into the toggles and then subscribes one handler per toggle. Each
 * handler writes the toggle's new state straight back to its flag. Free roll maps to gacha
 * notifications and break time to popcorn notifications.
 */
using SOLVEDEX;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class NotificationsSettingsMenu : MonoBehaviour
{
    [SerializeField]
    Toggle _freeRoll;

    [SerializeField]
    Toggle _breakTime;

    [SerializeField]
    Toggle _rankChange;

    [SerializeField]
    Toggle _championsReady;

    [SerializeField]
    Toggle _friendsOnline;

    [SerializeField]
    Toggle _others;

    UserSettings _userSettigns;

    public void Init(UserSettings userSettings)
    {
        _userSettigns = userSettings;
        _freeRoll.isOn = _userSettigns.GachaNotifications;
        _breakTime.isOn = _userSettigns.PopcornNotifications;
        _rankChange.isOn = _userSettigns.RankChangeNotifications;
        _championsReady.isOn = _userSettigns.ChampionsReadyNotifications;
        _friendsOnline.isOn = _userSettigns.FriendsOnlineNotifications;
        _others.isOn = _userSettigns.OtherNotifications;

        // Listeners are attached only after all initial values are set, so filling the toggles
        // does not write the same values back into the settings.
        _freeRoll.onValueChanged.AddListener(OnFreeRollToggleChange);
        _breakTime.onValueChanged.AddListener(OnBreakTimeToggleChange);
        _rankChange.onValueChanged.AddListener(OnRankChangeToggleChange);
        _championsReady.onValueChanged.AddListener(OnChampionsReadyToggleChange);
        _friendsOnline.onValueChanged.AddListener(OnFriendsOnlineToggleChange);
        _others.onValueChanged.AddListener(OnOthersToggleChange);
    }

    /// <summary>
    /// Each handler changes only its own flag. The bool is the toggle's new state as passed by
    /// onValueChanged, and each handler also prints "+" to the log.
    /// </summary>
    public void OnFreeRollToggleChange(bool value)
    {
        print("+");
        _userSettigns.GachaNotifications = value;
    }

    public void OnBreakTimeToggleChange(bool value)
    {
        print("+");
        _userSettigns.PopcornNotifications = value;
    }

    public void OnRankChangeToggleChange(bool value)
    {
        print("+");
        _userSettigns.RankChangeNotifications = value;
    }

    public void OnChampionsReadyToggleChange(bool value)
    {
        print("+");
        _userSettigns.ChampionsReadyNotifications = value;
    }

    public void OnFriendsOnlineToggleChange(bool value)
    {
        print("+");
        _userSettigns.FriendsOnlineNotifications = value;
    }

    public void OnOthersToggleChange(bool value)
    {
        print("+");
        _userSettigns.OtherNotifications = value;
    }
}
