/*
 * Fills one leaderboard row from a Score: place, name, country flag, rank badge and text, trophies
 * and avatar. It highlights the row when its index equals the controller's LocalPlayerIndex. The
 * row finds its LeaderboardScreenController up the hierarchy and reads ScoreInfos, RankManager and
 * Config from it. ScrollCellIndex maps a list index to a row, and Init is also called directly for
 * the pinned local-player cell.
 */
using SOLVEDEX;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardScrollItemController : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI placeText = default;
    [SerializeField] private AvatarImage avatar = default;
    [SerializeField] private TextMeshProUGUI playerNickname = default;
    [SerializeField] private CountryPicture countryPicture = default;
    [SerializeField] private RankBadgeController rankBadge = default;
    [SerializeField] private TextMeshProUGUI rankText = default;
    [SerializeField] private TextMeshProUGUI trophiesCountText = default;

    public int ItemIndex { get; private set; }

    /// <summary>
    /// The Image on this same object, cached in Awake and toggled to mark the local player's row.
    /// </summary>
    private Image highlightImage;
    private LeaderboardScreenController leaderboardScreenController;

    private void Awake()
    {
        highlightImage = GetComponent<Image>();
    }

    /// <summary>
    /// An index past the last row, such as 5 with five rows (last index 4), logs a warning and
    /// leaves the cell showing its old content.
    /// </summary>
    private void ScrollCellIndex(int idx)
    {
        if (leaderboardScreenController == null)
        {
            leaderboardScreenController = GetComponentInParent<LeaderboardScreenController>();
        }
        ItemIndex = idx;
        var safeIndex = idx;
        var lastIndex = leaderboardScreenController.ScoreInfos.Count - 1;
        if (safeIndex > lastIndex)
        {
            Debug.LogWarningFormat("Scroll cell index {0} is higher then last index of score infos {1}", idx, lastIndex);
            return;
        }

        LeaderboardsManager.Score scoreInfo = leaderboardScreenController.ScoreInfos[safeIndex];
        Init(safeIndex, scoreInfo);
    }

    public void Init(int scoreIndex, LeaderboardsManager.Score scoreInfo)
    {
        if (leaderboardScreenController == null)
        {
            leaderboardScreenController = GetComponentInParent<LeaderboardScreenController>();
        }
        highlightImage.enabled = (scoreIndex == leaderboardScreenController.LocalPlayerIndex);

        placeText.text = scoreInfo.position.ToString();
        playerNickname.text = scoreInfo.name;

        countryPicture.RefreshForCountry(scoreInfo.country);
        rankBadge.RefreshForRank(scoreInfo.rank);
        rankText.text = leaderboardScreenController.RankManager.GetRankId(scoreInfo.rank);
        trophiesCountText.text = scoreInfo.trophies.ToString();

        // The active character is used only when the local player's row has no skin; any row with
        // a skin, the local player's included, looks up that skin in Config.
        bool isLocalPlayer = (scoreInfo.uid == leaderboardScreenController.GetCurrentUserUID()) && string.IsNullOrEmpty(scoreInfo.skin);
        CharacterConfig characterConfig = isLocalPlayer ? leaderboardScreenController.GetCurrentUserCharacter() : leaderboardScreenController.Config.GetFromDictionary<CharacterConfig>(scoreInfo.skin);
        avatar.Setup(scoreInfo.avatar, characterConfig);
    }
}
