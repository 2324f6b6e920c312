/*
 * A list cell that shows either one invitable friend (avatar and first name) or an "invite N
 * friends" entry, and hands its button clicks back to the owning FriendsInviteList. Each Init
 * overload sets which child objects are visible, picks a colour scheme through DesignButton, and
 * adds a click listener that calls the inviter. The colour schemes come from the serialized
 * _buttonTypes array, which is copied into a dictionary keyed by button type on the first lookup.
 * Init should run once per instance after Instantiate, because each call adds one more listener to
 * the same button.
 */
using MinoVo.Social;
using SOLVEDEX;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FriendForInvitation : MonoBehaviour
{
	[System.Serializable]
	public struct InviteButtonColorSet
	{
		public InviteButtonType Type;
		public Color RoofColour;
		public Color BodyColour;
		public Color IndiseColour;
	}

	public enum InviteButtonType
	{
		SingleFriendInvite,
		MultipleFriendsInvite,
	}

	[SerializeField] private GameObject _avatar;
	[SerializeField] private Button _button;
	[SerializeField] private TextMeshProUGUI _friendName;
	[SerializeField] private LocalizedTextPro _inviteNFriendsText;
	[SerializeField] private LocalizedTextPro _inviteText;
	[SerializeField] private LocalizedTextPro _inviteNFriendsButtonText;
	[SerializeField] private Image _charactersImage;
	[SerializeField] private AsyncImage _friendAvatar;
	[SerializeField]
	private Image _buttonRoof,
				  _buttonBody,
				  _buttonInside;
	[SerializeField]
	private InviteButtonColorSet[] _buttonTypes;
	/// <summary>
	/// Built on first use by InitButtonTypes. If _buttonTypes holds two entries with the same Type,
	/// Dictionary.Add throws.
	/// </summary>
	private System.Collections.Generic.Dictionary<InviteButtonType, InviteButtonColorSet> _buttonsDesignInfo;
	private readonly string INVITE_N_FRIENDS = "INVITE_N_FRIENDS";

	public string FBID { get; private set; }
	public bool ToList { get; private set; }

	public FriendForInvitation Init(FriendsInviteList inviter, InvitableFriend friend)
	{
		FBID = friend.FBID;

		_inviteText.gameObject.SetActive(true);
		_inviteNFriendsText.gameObject.SetActive(false);
		_inviteNFriendsButtonText.gameObject.SetActive(false);

		_friendAvatar.Load(friend.Avatar);
		_friendName.text = friend.FirstName;

		DesignButton(InviteButtonType.SingleFriendInvite);

		// The lambda captures this friend, so a click invites only this FBID through InviteFriend.
		_button.onClick.AddListener(() => inviter.InviteFriend(friend.FBID));

		return this;
	}

	public FriendForInvitation Init(FriendsInviteList inviter)
	{
		_avatar.gameObject.SetActive(false);
		_friendName.gameObject.SetActive(false);
		_inviteText.gameObject.SetActive(false);
		_charactersImage.gameObject.SetActive(true);
		_inviteNFriendsText.gameObject.SetActive(true);
		_inviteNFriendsButtonText.gameObject.SetActive(true);

		_inviteText.Text.color = Color.white;

		// The count is read once, when Init runs, and passed as the format argument of the
		// INVITE_N_FRIENDS text. The label does not change if the list grows later.
		_inviteNFriendsText.SetTextId(INVITE_N_FRIENDS, inviter.GetInvitableFriendsCount());

		DesignButton(InviteButtonType.MultipleFriendsInvite);

		_button.onClick.AddListener(() => inviter.InviteAll());

		return this;
	}
	private void DesignButton(InviteButtonType type)
	{
		var buttonInfo = GetButtonDesignInfo(type);
		// GetButtonDesignInfo returns new InviteButtonColorSet() when the type has no entry.
		// Colours are applied only when IsDefault() is false, so otherwise the prefab's own
		// colours stay.
		if (!buttonInfo.IsDefault())
		{
			_buttonRoof.color = buttonInfo.RoofColour;
			_buttonBody.color = buttonInfo.BodyColour;
			_buttonInside.color = buttonInfo.IndiseColour;
		}
	}

	private void InitButtonTypes()
	{
		// Makes sure the dictionary is built from _buttonTypes only once.
		if (_buttonsDesignInfo != null)
		{
			return;
		}
		_buttonsDesignInfo = new System.Collections.Generic.Dictionary<InviteButtonType, InviteButtonColorSet>();

		foreach (var info in _buttonTypes)
		{
			_buttonsDesignInfo.Add(info.Type, info);
		}
	}

	private InviteButtonColorSet GetButtonDesignInfo(InviteButtonType type)
	{
		if (_buttonsDesignInfo == null)
		{
			InitButtonTypes();
		}

		// A type with no entry gives an all-default struct: Type is SingleFriendInvite and every
		// colour is (0,0,0,0).
		return !_buttonsDesignInfo.ContainsKey(type)
			? new InviteButtonColorSet()
			: _buttonsDesignInfo[type];
	}
}
