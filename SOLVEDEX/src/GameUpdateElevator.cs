/*
 * Decides whether the running app must or may update, from the game-update config entries whose
 * Uid matches the current platform, and then shows a popup that opens the update URL. Evaluate
 * picks the entry with the highest LastVersion as the target and stores which popup routine to
 * run. ShowUpdateDialog is meant to follow a true result from Evaluate. It saves a finalizer that
 * either popup calls after its button is pressed. A forced update wins when the app version is
 * below the MinRequiredVersion of the highest-version entry that has one.
 */
using SOLVEDEX;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Object = System.Object;

public class GameUpdateElevator
{
    private readonly AppController _controller;

    private PBConfig.GameUpdateConfig _target;
    private Action _method;
    private Action _finalizer;

    public GameUpdateElevator(AppController controller)
    {
        _controller = controller;
    }

    public bool Evaluate()
    {
        // The platform string is used as a case-insensitive regex pattern, so any Uid that
        // contains it anywhere matches.
        var platform = new Regex(PlatformUtil.GetPlatform(), RegexOptions.IgnoreCase);
        var items = _controller.Config.Get<PBConfig.GameUpdateConfig>();
        if (items == null)
        {
            return false;
        }

        // Entries are sorted by their parsed LastVersion, so the last element is the newest one. A
        // version that failed to parse is null and sorts first.
        var lines = items
            .Values
            .OfType<PBConfig.GameUpdateConfig>()
            .Where(a => platform.IsMatch(a.Uid))
            .Select(a => new AppVersion
            {
                Current = ParseVersion(a.LastVersion),
                Required = ParseVersion(a.MinRequiredVersion),
                Config = a
            })
            .OrderBy(a => a.Current)
            .ToArray();

        UnityEngine.Debug.Log(lines.ToText(
            "<color=green>[GameUpdateElevator]</color>:> config",
            a => a.Current.ToString()));

        var appVersion = ParseVersion(PlatformUtil.GetAppVersion());

        // With no matching entries, an empty AppVersion leaves the target null, and Current null
        // compares below any app version.
        var lastConfigVersion = lines.Length > 0
            ? lines[lines.Length - 1]
            : new AppVersion();

        var forceLoading = lines.LastOrDefault(a =>
            !Object.ReferenceEquals(a.Required, null));

        _target = lastConfigVersion.Config;
        _method = ForceUpdateLoading;

        // Version.CompareTo gives -1 when the app is older. For example, app 1.2 against required
        // 1.3 selects the forced popup.
        if (forceLoading != null && appVersion.CompareTo(forceLoading.Required) == -1)
        {
            return _target != null;
        }

        _method = RequestUpdateLoading;
        // If the app is not below the newest LastVersion (for example app 2.0 against 1.9), no
        // popup routine is kept.
        if (appVersion.CompareTo(lastConfigVersion.Current) == -1)
        {
            return _target != null;
        }

        _method = null;
        return false;
    }

    public void ShowUpdateDialog(Action finalizer)
    {
        _finalizer = finalizer;
        _method.SafeInvoke();
    }

    public void UpdateApp()
    {
        if (_target == null)
        {
            UnityEngine.Debug.LogError("no config was selected for update, bypassing..");
            return;
        }

        UnityEngine.Application.OpenURL(_target.UpdateURL);
    }

    private void RequestUpdateLoading()
    {
        UnityEngine.Debug.Log("<color=green>[GameUpdateElevator]</color>:> version: " + _target.LastVersion);

        _controller.PopupManager.ShowDualButtonPopup("GENERIC_UPDATE_TITLE",
            _target.SimpleUpdateMessage,
            "GENERIC_UPDATE_BUTTON",
            "GENERIC_UPDATE_BUTTON_LATER",
            index =>
            {
                (index == 0 ? new Action(UpdateApp) : () => { })();
                _finalizer.SafeInvoke();
            });
    }

    private void ForceUpdateLoading()
    {
        UnityEngine.Debug.Log("<color=green>[GameUpdateElevator]</color>:> version: " + _target.LastVersion);

        _controller.PopupManager.ShowSingleButtonPopup("GENERIC_UPDATE_TITLE",
            _target.ForceUpdateMessage,
            "GENERIC_UPDATE_BUTTON",
            index =>
            {
                // The single button always leads to the update URL before the finalizer runs.
                UpdateApp();
                _finalizer.SafeInvoke();
            });
    }

    /// <summary>
    /// Takes the first run of two to four dot-separated numbers, so "v1.4.2-beta" becomes 1.4.2.
    /// When Match or the Version constructor throws, the warning is logged and the default (null
    /// unless one is given) is returned.
    /// </summary>
    private Version ParseVersion(string source, Version @default = null)
    {
        try
        {
            return new Version(new Regex(@"[0-9]+\.[0-9]+(\.[0-9]+)?(\.[0-9]+)?", RegexOptions.Multiline)
                .Match(source).Value);
        }
        catch
        {
            UnityEngine.Debug.LogWarning("can't find app version, using default");
            return @default;
        }
    }

    /// <summary>
    /// Pairs one config entry with its parsed current and minimum-required versions for sorting and
    /// comparison.
    /// </summary>
    private class AppVersion
    {
        public Version Current;
        public Version Required;
        public PBConfig.GameUpdateConfig Config;
    }
}
