/*
 * Sets up the news feed that the NewsfeedManager base class handles. Awake keeps the object across
 * scene loads before the base Awake runs. Game_GetSettings builds the settings from the app
 * identifier, the device id and whether the build is a development one. The board and count
 * callbacks are left empty, and one helper reports whether there are unread urgent messages that
 * the board may show.
 */
using Mit_McServices.Newsfeed;
using Mit_McServices.Newsfeed.Settings;
using System;
using UnityEngine;

public class NorronorNewsFeed : NewsfeedManager
{
    #region LOCAL CONSTANTS

    //---------------------------------------------------------
    private const bool LOGS_ARE_ENABLED = false;
    //---------------------------------------------------------

    #endregion

    #region UNITY METHODS
    //---------------------------------------------------------

    public static NorronorNewsFeed Instance => (NorronorNewsFeed)instance;

    protected void Awake()
    {
        DontDestroyOnLoad(gameObject);
        base.Awake();
    }

    //---------------------------------------------------------
    #endregion

    #region GAME SETTINGS

    //---------------------------------------------------------

    public override NewsfeedSettings Game_GetSettings()
    {
        // A development build makes the feed use its sandbox; the badge is off and the minimum
        // session duration is 60.
        return new NewsfeedSettings
        {
            ApplicationId = PlatformUtil.GetAppIdentifier(),
            DeviceId = MultiDevice.GetDeviceId(),
            IsSandbox = Mit_ServicesUtils.PluginsUtils.IsDevelopmentBuild(),
            HasToShowBadge = false,
            MinimumSessionDuration = 60
        };
    }

    /// <summary>
    /// These hooks do nothing, so the base class can call them without this class reacting.
    /// </summary>
    public override void Game_OnBoardWillAppear() { }
    public override void Game_OnBoardDidAppear() { }
    public override void Game_OnBoardWillDisappear() { }
    public override void Game_OnBoardDidDisappear() { }
    public override void Game_OnAvailabilityChanged(uint availability) { }
    public override void Game_OnUnreadMessagesCountChanged(uint currentUnreadMessagesCount) { }

    //---------------------------------------------------------
    #endregion




    public bool AreThereShowableUrgents() => GetUnreadUrgentMessagesCount() > 0 && CanShowUrgentBoard();




    #region LOGS

    //---------------------------------------------------------
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    [System.Diagnostics.Conditional("MC_DEBUG")]
    private static void Log(string logStr)
    {
    }
    //---------------------------------------------------------

    #endregion
}
