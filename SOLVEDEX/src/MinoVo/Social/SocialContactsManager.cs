/*
 * Loads and holds the player's social lists: friends and random strangers fetched through RPC
 * requests, and invitable friends delivered by the Facebook manager. Each loader queues one
 * request on the shared RPC service and runs it at once. On success, the parsed profiles replace
 * the stored list and their avatars are pushed into the HUD avatar pool this manager creates.
 * Constructing that pool itself requests strangers, so a stranger load starts as soon as this
 * manager exists. Saving friends chains into a friends reload, so the caller's callback covers
 * both steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SOLVEDEX;
using MinoVo.Social;

namespace MinoVo.Social {
	public class SocialContactsManager
	{
		public SocialContactsManager (AppController appController)
		{
			_rpcService = appController.RpcService;

			_faceBookManager = appController.AccountManager.FacebookManager;
			_avatarsForHUD = new HUDSocialAvatarsPool (appController, this);

			_faceBookManager.InvivitableFriendsLoaded += SetInvitableFriends;

		}

		public event Action OnFriendsLoadedEvent;
		public event Action OnInvitableFriendsListInited;

		private readonly IRPCService _rpcService;
		private FacebookManager _faceBookManager;
		private HUDSocialAvatarsPool _avatarsForHUD;

		private List<UserPublicProfile> _friendProfiles = new List<UserPublicProfile>();
		public IEnumerable<UserPublicProfile> FriendProfiles { get { return _friendProfiles; } }
		private List<UserPublicProfile> _strangersProfiles = new List<UserPublicProfile>();
		public List<InvitableFriend> InvitableFriends { get; private set; }

		public int FriendsCount { get { return _friendProfiles.Count; } }

		public HUDSocialAvatarsPool GetSocialChallengeAvatars ()
		{
			return _avatarsForHUD;
	    }


		public UserPublicProfile GetFriendProfile (int index)
		{
			// Valid indexes run from 0 to FriendsCount - 1; any other index is logged and yields
			// null instead of throwing.
			if (index < 0 || index > _friendProfiles.Count - 1) {
				Debug.LogErrorFormat ("Can not get friend profile by index = {0}", index);
				return null;
			}
			return _friendProfiles [index];
		}

		public void SaveFriends (List<string> friends, Action<bool> onFriendsSavedAndTheirDataLoaded) {
	        UnityEngine.Debug.Log(friends.ToText("SaveFriends()"));
	        // On failure the callback gets false and no reload happens; on success the outcome of
	        // the GetFriends call decides what the callback gets.
	        var request = RPCFactory.AddFriends (friends, callback => {
				if (!callback.Success) {
					Debug.LogError("Error saving friends");
					onFriendsSavedAndTheirDataLoaded.SafeInvoke(false);
					return;
				}
				GetFriends (onFriendsSavedAndTheirDataLoaded);
			});
			_rpcService.AddRequest (request);
			_rpcService.ExecuteRequests ();
		}

		public void GetFriends (Action<bool> callback) {
			var request = RPCFactory.GetFriends ((result) => {
				if (result.Success) 
				{
					// Profiles from the "friends" and "facebook" arrays go into one list, friends
					// first; a value that is null or not a list is skipped.
					List<UserPublicProfile> friends = new List<UserPublicProfile> ();

	                var data = result.Result as Dictionary<string, object>;

	                var loadedFriends = data["friends"] as IList<object>; //Объявляем объект для хранения массива
	                if (loadedFriends != null)
	                {
	                    foreach (var item in loadedFriends) //Проходим по всем пунктам массива.
	                    {
	                        var friend = new UserPublicProfile();
	                        friend.Deserialize(item as Dictionary<string, object>);
	                        friends.Add(friend);
	                    }
	                }

	                var loadedFacebookFriends = data["facebook"] as IList<object>; //Объявляем объект для хранения массива
	                if (loadedFacebookFriends != null)
	                {
	                    foreach (var item in loadedFacebookFriends) //Проходим по всем пунктам массива.
	                    {
	                        var friend = new UserPublicProfile();
	                        friend.Deserialize(item as Dictionary<string, object>);
	                        friends.Add(friend);
	                    }
	                }
	                // The whole list is replaced, but the pool only ever adds avatars, so avatars
	                // of friends no longer listed stay in its Friends group.
	                _friendProfiles = friends;
					_avatarsForHUD.AddGroup (HUDSocialAvatarsPool.HUDAvatarGroup.Friends, _friendProfiles);
					// Listeners are notified before the caller's callback, which receives
					// result.Success on both the success and the error path.
					OnFriendsLoadedEvent.SafeInvoke();
	                Debug.Log("<color=yellow>GetFriends() friends successfully loaded</color>");
	            } else {
					Debug.LogError("Error loading friends");
				}
				callback.SafeInvoke(result.Success);
			});
			_rpcService.AddRequest (request);
			_rpcService.ExecuteRequests ();
		}

		public void GetStrangers (int amount, Action<bool> callback = null) {
			var request = RPCFactory.GetRandomPlayers (amount, (result) => {
				if (result.Success) 
				{
					List<UserPublicProfile> players = new List<UserPublicProfile> ();
	                var data = result.Result as Dictionary<string, object>;
	                //Объявляем объект для хранения
	                var friendsArray = data["data"] as IList<object>;
					foreach (var item in friendsArray)  
	 				{
						var player = new UserPublicProfile ();
						player.Deserialize (item as Dictionary<string, object>);
						players.Add (player);
	                    Debug.Log("<color=cyan>STRANGER PROFILE: avatar - " + player.Avatar + "; country - " + player.Country + "; name - " + player.Name + "</color>");
	                }
					// Replaces the stored strangers with this batch; their avatars join the pool's
					// Strangers group.
					_strangersProfiles = players;
					_avatarsForHUD.AddGroup (HUDSocialAvatarsPool.HUDAvatarGroup.Strangers, _strangersProfiles);

					Debug.Log("<color=yellow>GetStrangers() strangers successfully loaded</color>");
	            } else {
					Debug.LogError("Error loading strangers");
				}
				callback.SafeInvoke(result.Success);
			});
			_rpcService.AddRequest (request);
			_rpcService.ExecuteRequests ();
		}


		/// <summary>
		/// Rebuilds the whole list on each call from entries carrying id, first_name, last_name and
		/// picture.data.url, then raises OnInvitableFriendsListInited if anything has subscribed.
		/// </summary>
		public void SetInvitableFriends (IEnumerable<Dictionary<string, object>> invitableFriends) {
	        InvitableFriends = new List<InvitableFriend>();

			foreach (var item in invitableFriends) {
	            var picture = item["picture"] as Dictionary<string, object>;
				var pictureData = picture["data"] as Dictionary<string, object>;
				string photoUrl = pictureData["url"].ToString();

	            InvitableFriend invFriend = new InvitableFriend(item["id"].ToString(), (string)item["first_name"], (string)item["last_name"], photoUrl);

				InvitableFriends.Add(invFriend);
	        }

	        if (OnInvitableFriendsListInited != null)
	        {
	            OnInvitableFriendsListInited();
	        }
	    }


	    private void OnDestroy () 
		{
			// Detaches the handler attached in the constructor.
			_faceBookManager.InvivitableFriendsLoaded -= SetInvitableFriends;
		}
	}
}
