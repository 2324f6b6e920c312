/*
 * Builds the RPCRequest objects for each server call. Every method fills in the remote method
 * name, a parameter dictionary and the response callback, and sends nothing itself. Callers such
 * as ProfileManager and FriendsManager queue the result on the RPC service and then execute it.
 * Calls that take no arguments set Params to null rather than to an empty dictionary.
 */
using MinoVo;
using System.Collections.Generic;

//---------------------------------------------------------------------------
/// <summary>
/// Helper class for RPC API calls.
/// </summary>
///
/// This class provides support for the RPC calls in an organized way.
public static class RPCFactory
{
	/// <summary>
	/// The requested count goes under "amount". The callback may be left null, as it may in most
	/// methods here.
	/// </summary>
	public static RPCRequest GetRandomPlayers(int amount, RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest
		{
			Name = "user.getRandomPlayers",
			Params = new Dictionary<string, object>
				{
					{"amount", amount},
				},
			Callback = callback
		};
	}

	/// <summary>
	/// Both id lists travel in one request, under "uids" and "fbids".
	/// </summary>
	public static RPCRequest GetPublicProfile(List<string> ids, List<string> fbids, RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest
		{
			Name = "user.getPublicProfile",
			Params = new Dictionary<string, object>
				{
					{"uids", ids},
					{"fbids", fbids},
				},
			Callback = callback
		};
	}

	/// <summary>
	/// Maps SocialProvider enum values, stored as ints, to the short provider strings sent to the
	/// server. Only GameCenter, GooglePlayGames, Facebook and Line are listed.
	/// </summary>
	static readonly Dictionary<int, string> SocialProviderNames = new Dictionary<int, string>()
	{
		{(int)MinoVo.Types.SocialProvider.GameCenter, "gc"},
		{(int)MinoVo.Types.SocialProvider.GooglePlayGames, "google"},
		{(int)MinoVo.Types.SocialProvider.Facebook, "fb"},
		{(int)MinoVo.Types.SocialProvider.Line, "line"},
	};

	/// <summary>
	/// The dictionary indexer throws KeyNotFoundException for any account_type missing from
	/// SocialProviderNames, so no request is built for an unmapped provider.
	/// </summary>
	public static RPCRequest LinkAccount(int account_type, string account_id, RPCRequest.ResponseCallback callback = null)
	{

		return new RPCRequest
		{
			Name = "user.linkAccount",
			Params = new Dictionary<string, object>
				{
					{"account_type", SocialProviderNames[account_type]},
					{"account_id", account_id}
				},
			Callback = callback
		};
	}

	/// <summary>
	/// Uses the same provider lookup as LinkAccount and throws the same exception for an unmapped
	/// type. Only the provider is sent, with no account id.
	/// </summary>
	public static RPCRequest UnlinkAccount(int account_type, RPCRequest.ResponseCallback callback = null)
	{

		return new RPCRequest
		{
			Name = "user.unlinkAccount",
			Params = new Dictionary<string, object>
				{
					{"account_type", SocialProviderNames[account_type]},

				},
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest Login(RPCRequest.ResponseCallback callback = null)
	{
		// Login carries no parameters.
		return new RPCRequest
		{
			Name = "login",
            Params = null,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest Logout(string sessionId, RPCRequest.ResponseCallback callback = null)
	{
		// The session to end is named under "session_id".
		var param = new Dictionary<string, object>
		{
			{"session_id", sessionId}
		};

		return new RPCRequest
		{
			Name = "logout",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest SaveGame(string savedGame, RPCRequest.ResponseCallback callback = null)
	{
		// The whole saved game is sent as one string under "data".
		var param = new Dictionary<string, object>
		{
			{"data", savedGame}
		};

		return new RPCRequest
		{
			Name = "saveGame",
			Params = param,
			Callback = callback,
            Override = true //This is done to guarantee that SaveGame calls occur even when other in fly calls are run. 
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest Config(Dictionary<string, object> clientConfigs, RPCRequest.ResponseCallback callback)
	{
		// only_requested is fixed to true, and callers cannot change it. Unlike most methods here,
		// the callback has no default and must be passed.
		var param = new Dictionary<string, object>
		{
			{"client_configs", clientConfigs},
			{"only_requested", true}
		};
		

		return new RPCRequest
		{
			Name = "config",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest VerifyPurchase(string receipt, IList<IDictionary<string, object>> items, RPCRequest.ResponseCallback callback = null)
	{
		// The receipt string and the list of item dictionaries are sent together in one
		// verifyPurchase call.
		var param = new Dictionary<string, object>
		{
			{"receipt", receipt},
			{"items", items}
		};

		return new RPCRequest
		{
			Name = "verifyPurchase",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest SaveNotificationToken(string token, RPCRequest.ResponseCallback callback = null)
	{
		// The token goes under "token".
		var param = new Dictionary<string, object>
		{
			{"token", token}
		};

		return new RPCRequest
		{
			Name = "saveNotificationToken",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest SaveScore(int trophies, int rank, RPCRequest.ResponseCallback callback = null)
	{
		// Trophies and rank are sent as two separate integer parameters.
		var param = new Dictionary<string, object>
		{
			{"trophies", trophies},
			{"rank", rank}
		};

		return new RPCRequest
		{
			Name = "leaderboard.saveScore",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest GetScores(int maxResults = 100, RPCRequest.ResponseCallback callback = null)
	{
		// maxResults defaults to 100 and is sent as "max_results".
		var param = new Dictionary<string, object>
		{
			{"max_results", maxResults}
		};

		return new RPCRequest
		{
			Name = "leaderboard.getScores",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest GetUserRankScores(RPCRequest.ResponseCallback callback = null)
	{
		// Sends no parameters, like the country, friends and single-score leaderboard calls that
		// follow.
		return new RPCRequest
		{
			Name = "leaderboard.getUserRankScores",
			Params = null,
			Callback = callback
		};
	}

	public static RPCRequest GetUserCountryScores(RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest
		{
			Name = "leaderboard.getUserCountryScores",
			Params = null,
			Callback = callback
		};
	}

	public static RPCRequest GetUserFriendsScores(RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest
		{
			Name = "leaderboard.getUserFriendsScores",
			Params = null,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest GetUserScore(RPCRequest.ResponseCallback callback = null)
	{
		return new RPCRequest
		{
			Name = "leaderboard.getUserScore",
			Params = null,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
    public static RPCRequest UpdateProfile(Dictionary<string, object> serializedProfile, RPCRequest.ResponseCallback callback = null)
	{
		// The serialized profile is nested under a single "profile" key rather than spread into
		// Params.
		var param = new Dictionary<string, object>
        {
            { "profile", serializedProfile }
        };
		
		return new RPCRequest
		{
			Name = "user.updateProfile",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest LoadUserProfile(string userId, RPCRequest.ResponseCallback callback = null)
	{
		// The user whose profile is wanted goes under "uid".
		var param = new Dictionary<string, object>
		{
			{"uid", userId}
		};

		return new RPCRequest
		{
			Name = "user.loadProfile",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest GetFriends(RPCRequest.ResponseCallback callback = null)
	{
		// Sends no parameters.
		return new RPCRequest
		{
			Name = "social.getFriends",
			Params = null,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest UpdateFacebookFriends(List<string> friendList, RPCRequest.ResponseCallback callback = null)
	{
		// The whole list goes under "friend_list".
		var param = new Dictionary<string, object>
		{
			{"friend_list", friendList},
		};

		return new RPCRequest
		{
			Name = "social.updateFacebookFriends",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest AddFriends(List<string> friendIds, RPCRequest.ResponseCallback callback = null)
	{
		// The ids go under "friend_ids".
		var param = new Dictionary<string, object>
		{
			{"friend_ids", friendIds},
		};

		return new RPCRequest
		{
			Name = "social.addFriends",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest SendEvents(string eventType, Dictionary<string, Dictionary<string, string>> events, RPCRequest.ResponseCallback callback = null)
	{
		// Each outer key of events names a target, as SendMatchInvitation's use of targetUid
		// shows, and maps to that target's string fields.
		var param = new Dictionary<string, object>
		{
			{"event_type", eventType},
            { "data", events }
		};

		return new RPCRequest
		{
			Name = "social.sendEvents",
			Params = param,
			Callback = callback
		};
	}

    /// <summary>
    /// Builds the same social.sendEvents request as SendEvents, with event type MATCH_INVITATION
    /// and a single target. Event fields are string-to-string, so the numeric values are converted:
    /// room 3 and arenaRoom 7 become "3" and "7" under targetUid.
    /// </summary>
    public static RPCRequest SendMatchInvitation(string targetUid, int room, int arenaRoom, string region, string arenaId, RPCRequest.ResponseCallback callback = null)
    {
        var data = new Dictionary<string, Dictionary<string, string>>();
        data.Add(targetUid, new Dictionary<string, string>() { {"room", room.ToString()},
                                                               {"arenaRoom", arenaRoom.ToString() },
                                                               {"region", region },
                                                               {"arenaId", arenaId} });


        var param = new Dictionary<string, object>
        {
            {"event_type", "MATCH_INVITATION"},
            { "data", data }
        };

        return new RPCRequest
        {
            Name = "social.sendEvents",
            Params = param,
            Callback = callback
        };
    }

	//---------------------------------------------------------------------------
	public static RPCRequest GetInbox(string eventType = "INBOX", bool delete = false, RPCRequest.ResponseCallback callback = null)
	{
		// With the defaults, it reads INBOX events and sends delete as false.
		var param = new Dictionary<string, object>
		{
			{"event_type", eventType},
            {"delete", delete}
		};

		return new RPCRequest
		{
			Name = "social.getInbox",
			Params = param,
			Callback = callback
		};
	}

	//---------------------------------------------------------------------------
	public static RPCRequest Resume(RPCRequest.ResponseCallback callback = null)
	{
		// Sends no parameters.
		return new RPCRequest
		{
			Name = "resume",
			Params = null,
			Callback = callback
		};
	}
}
