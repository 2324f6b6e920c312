/*
 * Shows one friend's avatar and name from a UserPublicProfile. Awake hides the avatar and blanks
 * the name until Init stores the config and profile, shows the avatar and calls RefreshFriendData.
 * RefreshFriendData can be called again later to redraw from the same profile.
 */
using SOLVEDEX;
using MinoVo.Social;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InvitedFriend : MonoBehaviour
{
    [SerializeField]
    private AvatarImage avatarImage;

    [SerializeField]
    private TextMeshProUGUI nameText;

    private UserPublicProfile profile;

    private Config _config;

    private void Awake()
    {
        avatarImage.gameObject.SetActive(false);
        nameText.text = string.Empty;
    }

    public void Init(Config config, UserPublicProfile profile)
    {
        _config = config;
        this.profile = profile;

        avatarImage.gameObject.SetActive(true);

        RefreshFriendData();
    }

    public void RefreshFriendData()
    {
        // Does nothing before Init has set a profile, or when a serialized reference is missing.
        if (profile != null && avatarImage != null && nameText != null)
        {
            // The profile's Skin value is the key for the character config that the avatar image
            // uses.
            var characterConfig = _config.GetFromDictionary<PBConfig.CharacterConfig>(profile.Skin);
            avatarImage.Setup(profile.Avatar, characterConfig);
            nameText.text = profile.Name;
        }
    }
}
