/*
 * Builds one ticker message from the player's profile. It combines total wins, total losses, the
 * localized current rank and the localized next rank, each passed into its own localized template.
 * References to the profile, rank manager and localization manager are taken once in the
 * constructor, while Consume reads their current values on every call.
 */
using SOLVEDEX;

public class TickerMessageProvider {
    string _initial;

    AppController _controller;

    readonly JKOProfile _profile;
    readonly RankManager _rankManager;
    readonly ILocalizationManager _localizationManager;

    public TickerMessageProvider(AppController controller, string initialString) {
        _initial = initialString;
        _controller = controller;
        _profile = controller.AccountManager.JKOProfile;
        _rankManager = controller.RankManager;
        _localizationManager = controller.LocalizationManager;
    }

    public string Consume() {
        var currentRankText = _rankManager.GetLocalizedRankText(_profile.rank);
        // When rank + 1 has no localized text, the current rank is shown as the next rank too.
        var nextRankText = _rankManager.GetLocalizedRankText(_profile.rank + 1) ?? currentRankText;

        string winsMessage = _localizationManager.getLocalizedTextWithArgs("TICKER_WINS", _profile.WinsTotal);
        string losesMessage = _localizationManager.getLocalizedTextWithArgs("TICKER_LOSES", _profile.LosesTotal);
        string currentRankMessage = _localizationManager.getLocalizedTextWithArgs("TICKER_CURRENT_RANK", currentRankText);
        string nextRankMessage = _localizationManager.getLocalizedTextWithArgs("TICKER_NEXT_RANK", nextRankText);

        // The four parts are joined with two spaces, and two trailing spaces separate the last
        // part from whatever follows.
        var message = string.Format(winsMessage + "  " + losesMessage + "  " + currentRankMessage + "  " + nextRankMessage + "  ");

        return message;
    }
}
