/*
 * Configures the rating prompt that the RateManager base class handles. On Awake it keeps its
 * object across scene loads, runs the base Awake, fills its settings fields with fixed values and
 * then calls Initialize. GetSettings packs those fields into a RateSettings, and the condition and
 * version overrides return constants, so nothing in this class turns the prompt off.
 */
using Mit_McServices.Rate;
using Mit_McServices.Rate.Settings;
using System;
using UnityEngine;

public class NorronorGameRate : RateManager
{
    // Local

    #region LOCAL CONSTANTS

    //---------------------------------------------------------
    private const bool LogsAreEnabled = false;
    //---------------------------------------------------------

    #endregion

    #region LOCAL VARIABLES

    //---------------------------------------------------------

    // Settings

    private bool _willUseNativePopup;
    /// <summary>
    /// These text values are handed to RateTexts as they are, with no lookup in this class.
    /// </summary>
    private string _rateTitle;
    private string _rateMsg;
    private string _rateBtnLater;
    private string _rateBtnOk;
    private float _minimumActiveTimePerSession;
    private int _questionLimitPerVersion;

    //---------------------------------------------------------

    #endregion

    #region UNITY METHODS
    //---------------------------------------------------------

    public static NorronorGameRate Instance => (NorronorGameRate)instance;

    protected void Awake()
    {
        DontDestroyOnLoad(gameObject);
        base.Awake();

        // Must run before anything calls GetSettings, which reads these fields; until it runs, the
        // strings are null and the numbers zero.
        SetupTestSettings();

        Initialize();
    }

    //---------------------------------------------------------

    // Init

    private void SetupTestSettings()
    {
        _willUseNativePopup = true;

        _rateTitle = "rate_descr";
        _rateMsg = "rate_invite";
        _rateBtnLater = "rate_later";
        _rateBtnOk = "rate_ok";

        _minimumActiveTimePerSession = 100f;
        _questionLimitPerVersion = 1;
    }

    //---------------------------------------------------------

    // Setup

    public override RateSettings GetSettings()
    {
        var rateTexts = new RateTexts(_rateTitle, _rateMsg, _rateBtnLater, _rateBtnOk);

        return new RateSettings
        {
            WillUseNativePopup = _willUseNativePopup,
            Texts = rateTexts,
            MinimumActiveTimePerSession = _minimumActiveTimePerSession,
            QuestionLimitPerVersion = _questionLimitPerVersion
        };
    }

    protected override void CustomRatePopupBehaviour(System.Action rateBehaviour, System.Action cancelBehaviour)
    {

    }

    //---------------------------------------------------------

    // Conditions

    protected override bool RateIsEnabled()
    {
        // Both condition checks return true with no further test, so whether the prompt shows
        // depends only on the base class and the settings.
        return true;
    }

    protected override bool ConditionsAreMet()
    {
        return true;
    }

    //---------------------------------------------------------

    // Info

    protected override string GetVersionString()
    {
        // This is fixed text, so every build reports the same version string.
        return "versionString";
    }

    //---------------------------------------------------------

    // Popup

    protected override void OnPopupShown()
    {

    }

    protected override void OnPopupDismissed()
    {

    }

    //---------------------------------------------------------
    #endregion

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
