/*
 * Fills one expanded leaderboard row from the score list held by the screen controller passed to
 * Init, so Init must run before Refresh. Refresh reads the entry at the given index, writes place,
 * name, country flag and trophy count, hides the quote box when the quote is empty, and picks
 * which character the avatar shows.
 */
using SOLVEDEX;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardExpandedItemController : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI placeText;

    [SerializeField]
    private TextMeshProUGUI nickname;

    [SerializeField]
    private CountryPicture countryPicture;

    [SerializeField]
    private TextMeshProUGUI trophiesTextCount;

    [SerializeField]
    private GameObject quoteGo;

    [SerializeField]
    private TextMeshProUGUI quote;

    [SerializeField]
    private AvatarImage _avatarImage;

    private LeaderboardScreenController _screenController;

    public void Init(LeaderboardScreenController screenController)
    {
        _screenController = screenController;
    }

    public void Refresh(int idx)
    {
        // idx must be a valid index into the screen controller's ScoreInfos for the current list.
        var info = _screenController.ScoreInfos[idx];

        placeText.text = info.position.ToString();
        nickname.text = info.name;
        countryPicture.RefreshForCountry(info.country);
        trophiesTextCount.text = info.trophies.ToString();

        if (string.IsNullOrEmpty(info.quote))
            quoteGo.SetActive(false);
        else
        {
            quoteGo.SetActive(true);
            quote.text = info.quote;
        }

        // The current user's own character is used only when the entry's uid matches and the entry
        // has no skin; an entry with a skin, even the user's own, looks that skin key up in the
        // CharacterConfig dictionary.
        var isSelf = info.uid == _screenController.GetCurrentUserUID() && string.IsNullOrEmpty(info.skin);
        var character = isSelf ?
             _screenController.GetCurrentUserCharacter() :
             _screenController.Config.GetFromDictionary<CharacterConfig>(info.skin);
        
        _avatarImage.Setup(info.avatar, character);
    }
}
