/*
 * Debug panel for unlinking social accounts. OnInit subscribes to the account linker's
 * unlink-success event and OnClose removes it, so the two must be called in pairs. A button press
 * maps a lowercase platform name to an account type and unlinks it only if the local user is
 * linked. On success the app restarts, with a Facebook logout first for that type.
 */
using System.Collections.Generic;
using MinoVo;
using MinoVo.Social;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
	public class DebugAccountPanelController : DebugPanelController
	{
		public Text linkUnlinkFacebookButtonText;
		public Text linkUnlinkGoogleButtonText;
		public Text linkUnlinkGameCenterButtonText;
		public Text linkUnlinkLineButtonText;
		public Button recoverGameCenterButton;
		AccountType _lastAccountTypeToUnlink;

		public override void OnInit()
		{
			base.OnInit();
			AccountLinker linker = this.DebugScreenController.AppController.AccountManager.AccountLinker;
			linker.OnUnlinkSuccess += OnUnlinkSuccessHandler;
			RefreshButtons();
		}

		public override void OnClose()
		{
			AccountLinker linker = this.DebugScreenController.AppController.AccountManager.AccountLinker;
			linker.OnUnlinkSuccess -= OnUnlinkSuccessHandler;
		}

		/// <summary>
		/// The Facebook logout runs before the restart.
		/// </summary>
		void OnUnlinkSuccessHandler(AccountType type)
		{
			FacebookManager facebookMan = this.DebugScreenController.AppController.AccountManager.FacebookManager;
			if (type == AccountType.Facebook)
				facebookMan.Logout();
			this.DebugScreenController.AppController.Restart();
			RefreshButtons();
		}

		void RefreshButtons()
		{
			LocalUser localUser = this.DebugScreenController.AppController.AccountManager.LocalUser;

			// The labels are always set to "Unlink", whatever the link state.
			linkUnlinkFacebookButtonText.text = "Unlink Facebook";
			linkUnlinkGoogleButtonText.text = "Unlink Google";
			linkUnlinkGameCenterButtonText.text = "Unlink GameCenter";
			linkUnlinkLineButtonText.text = "Unlink Line";
			// On Android the GameCenter button, found as the label's parent, and the recover
			// button are hidden.
			if (Application.platform == RuntimePlatform.Android)
			{
				linkUnlinkGameCenterButtonText.transform.parent.gameObject.SetActive(false);
				recoverGameCenterButton.gameObject.SetActive(false);
			}
		}

		public void OnLinkUnlinkPressed(string platform)
		{
			AccountType type = GetAccountType(platform);
			LocalUser localUser = this.DebugScreenController.AppController.AccountManager.LocalUser;
			AccountLinker linker = this.DebugScreenController.AppController.AccountManager.AccountLinker;
			if (localUser.IsLinkedWith(type))
			{
				// This field is written here but not read anywhere in this class.
				_lastAccountTypeToUnlink = type;
				linker.UnlinkAccount(type);
			}
			else
			{
				Debug.LogWarningFormat("Link failed, account is not linked to {0}", platform);
			}
		}

		public void OnDeletePlayerPrefs()
		{
			PlayerPrefs.DeleteAll();
		}

		AccountType GetAccountType(string platform)
		{
			Dictionary<string, AccountType> dic =
				new Dictionary<string, AccountType>() {
				{ "facebook", AccountType.Facebook },
				{ "google", AccountType.Google },
				{ "gamecenter", AccountType.GameCenter },
				{ "line", AccountType.Line },
			};
			// Keys are lowercase. Any other string, such as "Facebook", makes the dictionary
			// indexer throw KeyNotFoundException.
			return dic[platform];
		}

	}
}
