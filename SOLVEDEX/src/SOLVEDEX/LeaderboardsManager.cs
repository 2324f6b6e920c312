/*
 * Fetches leaderboard scores from the server through RPC requests, one per Filter, and keeps the
 * latest results for each filter in FilteredScoresData. LoadScores decides whether to refresh,
 * queues a request for each filter except Rank, then sends the batch. Each response is parsed into
 * Score structs and the user's positions, then stored by ScoresLoadedForCategory, which updates
 * the leaderboard notification count and raises ScoreDataIsLoaded. The user's last seen position
 * for each filter is kept in PlayerPrefs, so a change within the top positions counts as an
 * update.
 */
using System;
using Minovo.Core.Extensions;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace SOLVEDEX
{
	public class LeaderboardsManager
	{
		public enum Filter
		{
			General = 0,
			Rank = 1,
			Country = 2,
			Friends = 3
		}
		
		public class FilteredScoresData
		{
			public List<Score> scores = new List<Score>();
			/// <summary>
			/// -1 means no known position, and GetUserScoreUpdateForCategory then reports no
			/// update.
			/// </summary>
			public int userPosition = -1;
			/// <summary>
			/// Set when a request is queued and cleared when its response is handled, whether or
			/// not it succeeded.
			/// </summary>
			public bool loading = false;
		}
		
		public delegate void ScoresCallbackDelegate(Filter filter, List<Score> scores, Dictionary<string, int> userPosition);
		
		private readonly AppController _appController;
		private readonly IRPCService _rpcService;
		private readonly ILocalizationManager _localizationManager;
		private readonly ScreensManager _screensManager;
		private readonly Dictionary<Filter, FilteredScoresData> _filteredScoresData = new Dictionary<Filter, FilteredScoresData>();
		/// <summary>
		/// Positions beyond this are never reported as updates.
		/// </summary>
		private readonly int _scoresTop = 20;
		/// <summary>
		/// Coming back from any of these screens triggers a reload in LoadScores.
		/// </summary>
		private readonly List<ScreenType> _loadWhenFromScreens = new List<ScreenType>{ScreenType.OfflineGameScreen, ScreenType.NetGameScreen, ScreenType.MainScreen};
		private bool _forceToUpdate;

		public event Action<Filter> ScoreDataIsLoaded;

		public bool HasShownRankFleetingText { get; set; }

		public LeaderboardsManager( AppController appController )
		{
			_appController = appController;
			_rpcService = appController.RpcService;
			_localizationManager = appController.LocalizationManager;
			_screensManager = appController.ScreensManager;

			_forceToUpdate = true; // the first main screen loads the boards

			// One entry per Filter value, so GetData finds an entry for every defined filter.
			foreach ( Filter filterValue in Enum.GetValues( typeof( Filter ) ) )
			{
				_filteredScoresData[ filterValue ] = new FilteredScoresData();
			}
		}

		public void ForceUpdate()
		{
			_forceToUpdate = true;
		}

		public void LoadScores()
		{
			ScreenType previousScreenType = _screensManager.GetPreviousScreenType();
			RankManager.RewardInfo lastRewardInfo = _appController.RankManager.GetLastRewardInfo();
			bool hasPreviousScreenContainSpecificScreenType = _loadWhenFromScreens.Contains( previousScreenType );
			// True only when reward info exists and its HasChanged flag is set.
			bool scoresHaveNotYetLoadedOnceFirstTime = lastRewardInfo != null && lastRewardInfo.HasChanged;

			if ( hasPreviousScreenContainSpecificScreenType || scoresHaveNotYetLoadedOnceFirstTime || _forceToUpdate )
			{
				foreach (Filter filterValue in Enum.GetValues(typeof(Filter)))
				{
					// Rank data is never refreshed here, so it stays empty with position -1 unless
					// it is requested directly.
					if (filterValue == Filter.Rank) continue;
					_filteredScoresData[filterValue].loading = true;
					GetScores(filterValue, ScoresLoadedForCategory);
				}

				// GetScores only queues requests, and this call sends them all together.
				_rpcService.ExecuteRequests();

				// Cleared once the requests are sent, not when the responses arrive.
				_forceToUpdate = false;
			}
		}

		public FilteredScoresData GetData( Filter filter )
		{
			return _filteredScoresData[ filter ];
		}

		private void ScoresLoadedForCategory( Filter filter, List<Score> scores, Dictionary<string, int> userPosition)
		{
			FilteredScoresData data = _filteredScoresData[ filter ];
			// On failure, scores is null, so the previous list and position stay and only loading
			// is cleared.
			if ( scores != null )
			{
				data.scores.Clear();
				data.scores.AddRange( scores );
			}
			
			// Only General and Country read a position, from the "world" and "country" keys, and
			// the indexer throws if that key is missing.
			if ( userPosition != null )
			switch (filter)
			{		
				case Filter.General:
					data.userPosition = userPosition["world"];
					break;
				
				case Filter.Country:
					data.userPosition = userPosition["country"];
					break;
			}
			data.loading = false;

			// The count is worked out again after each filter's response, using whatever data has
			// arrived so far.
			if ( !HasShownRankFleetingText )
			{
				_appController.InGameNotificationCentre.SetUpdatesCount( InGameNotificationCentre.Notifier.LeaderBoards, GetUserScoreUpdates() );
			}
			
			if (filter == Filter.Friends)
			{
				InitTopFriends(filter);
			}
			
			if ( ScoreDataIsLoaded != null )
			{
				ScoreDataIsLoaded( filter );
			}
		}

		/// <summary>
		/// Builds a response callback, picks the RPC for the filter and queues it without sending.
		/// The callback runs on failure too, passing null scores and positions. Returns false only
		/// for a filter value with no case below.
		/// </summary>
		public bool GetScores( Filter filter = Filter.General, ScoresCallbackDelegate callback = null )
		{
			RPCRequest scoreRequest = null;
			RPCRequest.ResponseCallback finalScoreCallback = delegate( RPCResponse res )
			{
				List<Score> scores = null;
				Dictionary<string, int> userPosition = null;

				if ( res.Success )
				{
					IDictionary<string, object> responseResult = res.Result as IDictionary<string, object>;
					// A successful Result must be a dictionary holding both "leaderboard" and
					// "user_position".
					IList<object> scoresResult = responseResult["leaderboard"] as IList<object>;
					scores = ParseScoresResult( scoresResult );

					userPosition = ParseUserPosition( responseResult["user_position"] as IDictionary<string, object> );
				}
				else
				{
				Debug.LogWarning( "Failed to retrieve scores from server\nError:" + res.ErrorMessage );
				}

				if ( callback != null )
				{
					callback( filter, scores, userPosition );
				}
			};

			switch ( filter )
			{
				case Filter.General:
					// Only General asks for an explicit count of 100 entries.
					scoreRequest = RPCFactory.GetScores( 100, finalScoreCallback );
					break;

				case Filter.Rank:
					scoreRequest = RPCFactory.GetUserRankScores( finalScoreCallback );
					break;

				case Filter.Country:
					scoreRequest = RPCFactory.GetUserCountryScores( finalScoreCallback );
					break;

				case Filter.Friends:
					scoreRequest = RPCFactory.GetUserFriendsScores( finalScoreCallback );
					break;
			}

			if ( scoreRequest != null )
			{
				_rpcService.AddRequest( scoreRequest );
				return true;
			}

			return false;
		}
		
		public struct Score
		{
			public string uid;
			public string name;
			public string skin;
			public string quote;
			public string country;
			public int rank;
			public int trophies;
			public string avatar;
			/// <summary>
			/// Position in the list, starting at 1, taken from the order the server returned.
			/// </summary>
			public int position;
		}
		
		private void InitTopFriends(Filter filter)
		{
			
		}
		
		private void GetFriendsInTop(Filter filter)
		{
			foreach (Score score in _filteredScoresData[filter].scores)
			{
				Debug.LogErrorFormat("name {0} position {1} uid {2}", score.name, score.position, score.uid);
			}
		}

		/// <summary>
		/// Counts the categories whose user position changed, from 0 to 3; Friends counts only when
		/// logged in to Facebook.
		/// </summary>
		public int GetUserScoreUpdates()
		{
			int unseenUpdatedScores = 0;
			if ( _appController.AccountManager.FacebookManager.IsLoggedIn &&
			    GetUserScoreUpdateForCategory(Filter.Friends) )
			{
				unseenUpdatedScores++;
			}
			if ( GetUserScoreUpdateForCategory(Filter.Country) )
			{
				unseenUpdatedScores++;
			}
			if ( GetUserScoreUpdateForCategory(Filter.General) )
			{
				unseenUpdatedScores++;
			}
			return unseenUpdatedScores;
		}
		
		/// <summary>
		/// Returns true when the user's position is known, lies within 1 to 20 and differs from the
		/// stored one. For example, stored 5 and now 3 gives true; nothing stored stores 3 and
		/// gives false; position 25 gives false. The stored value is written only when none exists,
		/// so a change keeps reporting true until SetNewUserCategoryPosition is called.
		/// </summary>
		public bool GetUserScoreUpdateForCategory(Filter filter)
		{
			List<Score> scores = new List<Score>();
			// Reads the app controller's LeaderboardsManager instance, not necessarily this one.
			LeaderboardsManager.FilteredScoresData data = _appController.LeaderboardsManager.GetData(filter);
			scores.AddRange( data.scores );
			
			Score userScore = scores.FirstOrDefault(match => match.uid == MultiDevice.GetUserId());
			// Score is a struct, so a missing user gives a default with a null uid, and the user's
			// entry is built from the profile with the filter's userPosition.
			if (userScore.uid == null)
			{
				JKOProfile jkoProfile = _appController.AccountManager.JKOProfile;
				userScore.uid = MultiDevice.GetUserId();
				userScore.name = _appController.AccountManager.LocalUser.FirstName;
				userScore.skin = jkoProfile.skin;
				userScore.avatar = jkoProfile.avatar;
				userScore.quote = jkoProfile.quoteId;
				userScore.country = PlatformUtil.GetCurrentCountryCode();
				userScore.rank = jkoProfile.rank;
				userScore.trophies = jkoProfile.trophies;
				userScore.position = data.userPosition;
				scores.Add(userScore);
			}
			
			int lastUserScoreForCategory = GetLastUserCategoryPosition(filter);
			
			if (userScore.position == -1)
				return false;
			
			if (lastUserScoreForCategory == -1)
			{
				SetNewUserCategoryPosition(filter, userScore.position);
				return false;
			}
			
			if (userScore.position > _scoresTop || userScore.position < 1)
				return false;
			
			return lastUserScoreForCategory != userScore.position;
		}
		
		public int GetLastUserCategoryPosition(Filter filter)
		{
			// The key is "leaderBoardsPosition" plus the filter name, for example
			// "leaderBoardsPositionCountry", and -1 means nothing is stored.
			return PlayerPrefs.GetInt("leaderBoardsPosition" + filter.ToString(), -1);
		}
		
		public void SetNewUserCategoryPosition(Filter filter, int position)
		{
			// There is no PlayerPrefs.Save here, so the value is written to disk whenever Unity
			// next saves prefs.
			PlayerPrefs.SetInt("leaderBoardsPosition" + filter.ToString(), position);
		}

		private Dictionary<string, int> ParseUserPosition( IDictionary<string,object> userPositionResult )
		{
			Dictionary<string, int> ret = new Dictionary<string, int>();
			foreach (string key in userPositionResult.Keys)
			{
				// Convert.ToInt32 accepts any boxed numeric type, so a long 12 becomes 12.
				ret[key] = Convert.ToInt32(userPositionResult[key]);
			}
			return ret;
		}

		private List<Score> ParseScoresResult( IList<object> scoresResult )
		{
			List<Score> scores = new List<Score>();
			int position = 1;

			foreach ( object rowContainer in scoresResult )
			{
				Score score;
				// A row that is not a dictionary becomes null, and the uid lookup then throws.
				IDictionary<string, object> row = rowContainer as IDictionary<string, object>;
			
				score = new Score();
				score.uid       = row[ "uid" ] as string;
				// Each field passes a fallback value and a logging action to row.Get.
				score.name      = row.Get<string, object>("fb_first_name", string.Empty, 
					() => Debug.LogErrorFormat("Name not found in score dict for uid {0}, Player set instead", score.uid)) as string;
				score.skin      = row.Get<string, object>("skin", "wolf", 
					() => Debug.LogErrorFormat("Skin not found in score dict for uid {0} with name {1}, wolf is set instead", score.uid, score.name)) as string;
				// Stores the localized text for the quote key, not the key itself.
				score.quote     = _localizationManager.getLocalizedText(row.Get<string, object>("quote", string.Empty, 
					() => Debug.LogErrorFormat("Quote not found in score dict for uid {0} with name {1}, empty is set instead", score.uid, score.name)) as string);
				score.country   = row.Get<string, object>("country", "US", 
					() => Debug.LogWarningFormat("Country not found in score dict for uid {0} with name {1}, US is set instead", score.uid, score.name)) as string;
				score.rank      = Convert.ToInt32(row.Get<string, object>("rank", 0, 
					() => Debug.LogErrorFormat("Rank not found in score dict for uid {0} with name {1}, zero is set instead", score.uid, score.name)));
				score.trophies  = Convert.ToInt32(row.Get<string, object>("trophies", 0, 
					() => Debug.LogErrorFormat("Trophies not found in score dict for uid {0} with name {1}, zero set instead", score.uid, score.name)));
				score.avatar    = System.Convert.ToString(row.Get<string, object>("avatar", string.Empty, 
					() => Debug.LogErrorFormat("Avatar not found in score dict for uid {0} with name {1}, empty set instead", score.uid, score.name)));
				score.position  = position;
				// Runs after the other fields are set, since the guest name needs the uid.
				score.name = CheckScoreName(score);

				scores.Add( score );
				position++;
			}

			return scores;
		}

		private string CheckScoreName( Score score )
		{
			string scoreName = score.name;
			if( string.IsNullOrEmpty( score.name ) )
			{
				// For uid "a1b2c3" this gives the localized TXT_GUEST text followed by "a1b2"; a
				// uid shorter than 4 characters makes Substring throw.
				scoreName = _localizationManager.getLocalizedText( "TXT_GUEST" ) + score.uid.Substring( 0, 4 );
			}
			return scoreName;
		}
	}
}
