/*
 * Links and unlinks external social accounts for the local user over RPC and reports the results
 * through events. TryLinkAccount allows one link request at a time. The response either confirms
 * the link or names another user id. A matching id counts as success; any other id is raised as a
 * merge, unless the user forbade it. Forbidden ids are loaded from and saved to PlayerPrefs as a
 * comma-joined list. ResolveConflict either adds an id to that list or switches the device to the
 * other user.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace MinoVo
{
	public class AccountLinker
	{
		private const string FORBIDDEN_MERGES_KEY = "merge/conflicts";
		private readonly IAccountManager _accountManager;
		private readonly IRPCService _rpcService;
		/// <summary>
		/// Holds the uids the user chose never to merge with. The constructor loads them and
		/// SaveConflictsInfo persists them.
		/// </summary>
		private readonly List<string> _forbiddenConflits = new List<string>();

		/// <summary>
		/// Stays None when idle. Any other value blocks further TryLinkAccount calls until
		/// OnLinkResponse runs.
		/// </summary>
		private Social.AccountType _linkingAccountTypeInProgress;
		private Social.AccountType _unlinkingAccountTypeInProgress;

		public event Action<string, bool, Social.AccountType> OnMerge;

		public event Action<Social.AccountType> OnLinkSuccess;

		public event Action<Social.AccountType> OnLinkFailed;

		public event Action<Social.AccountType> OnUnlinkSuccess;

		public AccountLinker(IAccountManager accountManager, IRPCService rpcService)
		{
			_accountManager = accountManager;
			_rpcService = rpcService;

			// Reverses SaveConflictsInfo: "a,b" becomes the entries a and b, and a missing or
			// empty key leaves the list empty.
			string forbiddenIds = PlayerPrefs.GetString(FORBIDDEN_MERGES_KEY, string.Empty);
			if (!string.IsNullOrEmpty(forbiddenIds))
			{
				string[] tmp = forbiddenIds.Split(new[] {','});
				foreach (string s in tmp)
				{
					_forbiddenConflits.Add(s);
				}
			}
		}

		public void TryLinkAccount(Social.AccountType type, string account_id)
		{
			Debug.LogFormat("Trying to link account of type {0} id {1}", type, account_id);
			if (type == Social.AccountType.None)
			{
				Debug.LogError("Account type is not specified");
				return;
			}
			if (string.IsNullOrEmpty(account_id))
			{
				Debug.LogError("Account id is not specified");
				return;
			}
			if(_linkingAccountTypeInProgress != Social.AccountType.None)
			{
				Debug.LogErrorFormat("{0} linking operation is already in progress", _linkingAccountTypeInProgress);
				return;
			}

			_linkingAccountTypeInProgress = type;
			_rpcService.AddRequest(RPCFactory.LinkAccount((int)type, account_id, OnLinkResponse));
			_rpcService.ExecuteRequests();
		}

		public void UnlinkAccount(Social.AccountType type)
		{
			if (type == Social.AccountType.None)
			{
				Debug.LogError("Account type is not specified");
				return;
			}
			_unlinkingAccountTypeInProgress = type;
			RPCRequest request = RPCFactory.UnlinkAccount((int) type, OnUnlinkResponse);
			_rpcService.AddRequest(request);
			_rpcService.ExecuteRequests();
		}

		private void OnLinkResponse(RPCResponse response)
		{
			Debug.Log("ONLINKRESPONSE ENTER");
			// The type is cleared before the result is read, so a new link can start even if
			// parsing below throws.
			Social.AccountType triedLinkTo = _linkingAccountTypeInProgress; 
			_linkingAccountTypeInProgress = Social.AccountType.None;
			var parsedResult = (Dictionary<string, object>)response.Result;
			// When success is false, data carries the uid that already owns the linked account.
			if (!(bool)parsedResult["success"])
			{
				//link to another account
				Debug.Log("ONLINKRESPONSE !(bool)parsedResult[success]");
				var data = parsedResult["data"] as Dictionary<string, object>;
				string new_uid = data["uid"].ToString();
				bool is_active = (bool) data["is_active"];
				// The account is already bound to this same user, so the attempt counts as a
				// success.
				if (_accountManager.LocalUser.Uid == new_uid)
				{
					Debug.Log("ONLINKRESPONSE _accountManager.LocalUser.Uid == newUid");
					//already linked
					Debug.Log("<color=green>Already linked to the same user, link success!</color>");
					OnLinkSuccess.SafeInvoke(triedLinkTo);
				}
				else
				{
					Debug.Log("<color=red>Link conflict!</color>");
					OnUserStateConflict(new_uid, is_active, triedLinkTo);
				}

			}
			else
			{
				Debug.Log("ONLINKRESPONSE (bool)parsedResult[\"success\"]");
				Debug.Log("<color=green>Link success!</color>");
				OnLinkSuccess.SafeInvoke(triedLinkTo);
			}
		}

		/// <summary>
		/// Link failed on some stage before being send to server
		/// </summary>
		public void LinkFailed(Social.AccountType triedLinkTo)
		{
			OnLinkFailed.SafeInvoke(triedLinkTo);
		}

		private void OnUnlinkResponse(RPCResponse response)
		{
			var parsedResult = (Dictionary<string, object>)response.Result;
			if ((bool) parsedResult["success"])
			{
				Debug.Log("<color=green>Unlink success!</color>");
				//User left success
				_accountManager.LocalUser.SetPlatformId(_unlinkingAccountTypeInProgress, null);
				_accountManager.LocalUser.Profile.avatar = null;
				OnUnlinkSuccess.SafeInvoke(_unlinkingAccountTypeInProgress);
			}
			else
			{
				Debug.Log("<color=red>Unlink fail!</color>");
			}
			// Reset on success and on failure alike.
			_unlinkingAccountTypeInProgress = Social.AccountType.None;
		}

		private void OnUserStateConflict(string new_uid, bool isActive, Social.AccountType triedLinkTo)
		{
			// A forbidden uid ends the conflict silently, and no event is raised.
			if (MergeAvailable(new_uid))
			{
				OnMerge.SafeInvoke(new_uid, isActive, triedLinkTo);
			}
		}

		private bool MergeAvailable(string with_uid)
		{
			return !_forbiddenConflits.Contains(with_uid);
		}

		private void SaveConflictsInfo()
		{
			StringBuilder builder = new StringBuilder();
			foreach(var str in _forbiddenConflits)
			{
				if (builder.Length != 0)
					builder.Append(",");
				builder.Append(str);
			}
			PlayerPrefs.SetString(FORBIDDEN_MERGES_KEY, builder.ToString());
		}

		/// <param name="forbidFurtherResolving">Means thant user will missed any rewards he have on other account</param>
		public void ResolveConflict(string forced_uid, bool forbidFurtherResolving = false)
		{
			// Forbidding stores the uid once and saves the whole list. Otherwise the device
			// switches to that uid, unless it is already the local user.
			if (forbidFurtherResolving)
			{
				//NOTE: по сути, ресолвинг это просто мердж с пропадением партнерских данных
				if (!_forbiddenConflits.Contains(forced_uid))
				{
					_forbiddenConflits.Add(forced_uid);
					SaveConflictsInfo();
				}
			}
			else
			{
				if (_accountManager.LocalUser.Uid != forced_uid)
					MultiDevice.SetUserId(forced_uid);
			}
		}
	}
}
