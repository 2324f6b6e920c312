/*
 * A reused row in the friends scroll list that shows a friend's avatar and name, with Facebook,
 * WhatsApp and SMS invite buttons. When the row is given an index, ScrollCellIndex finds the
 * AppController through the parent FriendsListPanel on first use, subscribes to account-link
 * success, sets up the Facebook button and fills the row from GetFriendProfile(idx).
 * ScrollCellReturn removes that subscription. The Facebook button starts a login or sends a match
 * invite depending on login and link state, and a Facebook link success re-evaluates it. Every
 * invite path gets its data from MakeMatchInviteData and stops when that returns null. Each path
 * disables its button while a request is pending.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Minovo.Core.Extensions.Unity;
using MinoVo;
using MinoVo.Messaging;
using MinoVo.Social;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SOLVEDEX
{
	public class FriendCellController : MonoBehaviour
	{
		[Header("Images")]
		[SerializeField] private AvatarImage _avatarImage;

		[Header("Text")]
		[SerializeField] private TextMeshProUGUI _name;

		[Header("Button")]
		[SerializeField] private Button _fbButton;
		[SerializeField] private Button _whatsappButton;
		[SerializeField] private Button _smsButton;

		private AppController _appController;
		private UserPublicProfile _userPublicProfile;

		#region MonoBehaviour
		private void Awake()
		{
			// The WhatsApp and SMS handlers are fixed, so they are set once here. The Facebook
			// handler depends on login state and is set in RefreshFacebookButton.
			_whatsappButton.ReplaceOnClick(OpenWhatsAppMatchInvite);
			_smsButton.ReplaceOnClick(OpenSmsMatchInvite);
		}
		#endregion
		#region Init
		private void ScrollCellIndex(int idx)
		{
			if (_appController == null)
			{
				// This needs a FriendsListPanel ancestor whose Init has already run, otherwise its
				// AppController is still null.
				var parentPanel = GetComponentInParent<FriendsListPanel>();
				_appController = parentPanel.AppController;
			}

			var linker = _appController.AccountManager.AccountLinker;
			// Each call adds one subscription, so each ScrollCellIndex must be paired with a
			// ScrollCellReturn, or the handler is added more than once.
			linker.OnLinkSuccess += OnLinkSuccessHandler;

			RefreshFacebookButton();

			var friendProfile = _appController.SocialContactsManager.GetFriendProfile(idx);
			Init(friendProfile);
		}

		private void ScrollCellReturn()
		{
			if (_appController != null)
			{
				var linker = _appController.AccountManager.AccountLinker;
				linker.OnLinkSuccess -= OnLinkSuccessHandler;
			}
		}

		private void OnLinkSuccessHandler(AccountType accountType)
		{
			// Link events for other account types are ignored.
			if (accountType != AccountType.Facebook)
				return;

			RefreshFacebookButton();
		}

		private void Init(UserPublicProfile profile)
		{
			_userPublicProfile = profile;
			_name.text = profile.Name;

			// The Facebook button appears only for friends linked with Facebook. The WhatsApp and
			// SMS buttons follow whether the device supports them.
			_fbButton.gameObject.SetActive(profile.IsLinkedWith(AccountType.Facebook));
			_whatsappButton.gameObject.SetActive(Whatsapp.instance.isAvailable);
			_smsButton.gameObject.SetActive(SMS.instance.isAvailable);

			var characterConfig = _appController.Config.GetFromDictionary<CharacterConfig>(profile.Skin);
			_avatarImage.Setup(profile.Avatar, characterConfig);
		}

		private void RefreshFacebookButton()
		{
			FacebookManager facebook = _appController.AccountManager.FacebookManager;
			LocalUser localUser = _appController.AccountManager.LocalUser;

			// Both a Facebook session and a Facebook link on the local account are needed. Without
			// both, the button starts a login instead.
			bool fbLoggedInAndSynced = facebook.IsLoggedIn && localUser.IsLinkedWith(AccountType.Facebook);
			if (fbLoggedInAndSynced)
			{
				_fbButton.ReplaceOnClick(OnFacebookMatchInviteButton);
			}
			else
			{
				_fbButton.ReplaceOnClick(OnFacebookLoginButton);
			}

			// Re-enables the button that OnFacebookLoginButton disabled. After a successful link,
			// OnLinkSuccessHandler brings control back here.
			_fbButton.interactable = true;
		}
		#endregion
		#region FacebookButton
		private void OnFacebookLoginButton()
		{
			GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
			var facebook = _appController.AccountManager.FacebookManager;
			facebook.Login();

			// The button stays disabled until a Facebook link success or the next ScrollCellIndex
			// calls RefreshFacebookButton.
			_fbButton.interactable = false;
		}

		private void OnFacebookMatchInviteButton()
		{
			GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
			var facebook = _appController.AccountManager.FacebookManager;

			var title = "Play with me!";
			var description = "Play with me!";
			var data = MakeMatchInviteData();
			
			// Returning here, before the button is disabled, leaves it usable.
			if (data == null)
				return;

			_fbButton.interactable = false;
			// The callback re-enables the button whether or not the invite succeeded.
			facebook.InviteFacebookFriendToMatch(description, title, data, _userPublicProfile.FacebookId, success =>
			{
				_fbButton.interactable = true;
			});
		}
		#endregion
		#region WatsAppButton
		private void OpenWhatsAppMatchInvite()
		{
			GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

			// The popup takes localization keys for its title, description and button.
			if (!Whatsapp.instance.isAvailable)
			{
				_appController.PopupManager.ShowSingleButtonPopup("NOT_INSTALLED_TITLE", "WHATSAPP_NOT_INSTALLED_DESC", "BUTTON_OK");
				return;
			}

			var data = MakeMatchInviteData();
			if (data == null)
				return;

			_whatsappButton.interactable = false;
			// The button stays disabled until the link callback returns. A null or empty url sends
			// no message.
			_appController.BranchManager.GetPlayMatchLink(data, url =>
			{
				_whatsappButton.interactable = true;
				if (!string.IsNullOrEmpty(url))
				{
					Whatsapp.instance.sendMessage(MakeMessage(url));
				}
			});
		}
		#endregion
		#region SmsButton
		private void OpenSmsMatchInvite()
		{
			GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

			if (!SMS.instance.isAvailable)
			{
				// Unlike WhatsApp, a missing SMS option only logs a warning and shows nothing to
				// the user.
				Debug.LogWarning("Sms is not available");
				return;
			}

			var data = MakeMatchInviteData();
			if (data == null)
				return;

			_smsButton.interactable = false;
			_appController.BranchManager.GetPlayMatchLink(data, url =>
			{
				_smsButton.interactable = true;
				if (!string.IsNullOrEmpty(url))
				{
					SMS.instance.sendMessage(MakeMessage(url));
				}
			});
		}
		#endregion
		private MatchInviteData MakeMatchInviteData()
		{
			Debug.LogError("Match invites are not finished yet! Will be finished after room selection");
			return null;
		}

		private string MakeMessage(string url)
		{
			// For a url U, the message is "Play with me! U". It is logged before being returned.
			var message = $"Play with me! {url}";
			Debug.Log(message);
			return message;
		}

	}
}
