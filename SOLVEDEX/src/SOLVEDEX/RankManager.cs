/*
 * Keeps the local profile's trophies and rank in step with the rank table in RankSystemConfig.
 * Init loads the config, sets the static instance and aligns the rank with the trophy count.
 * Trophy changes come in through ApplyMatchResult, which OnMessage also reaches via
 * RankManagerMessage commands, and pass through UpdatePlayerTrophies, which refreshes the rank,
 * saves the profile and accumulates a RewardInfo until GetLastRewardInfo takes it. The lookups
 * walk RankIds and each rank's titles in order, so their results depend on titles being listed by
 * ascending TrophyCount.
 */
namespace SOLVEDEX
{
    using System.Linq;
    using MinoVo;
    using SOLVEDEX.Rankings.Commands;
    using Minovo.Core.Systems.Gamemessenger;
    using RPC.Match;
    using UnityEngine;

    public class RankManager : IGameMessageListener
	{
	    private AppController _appController;
	    /// <summary>
	    /// Null until Init runs, so callers of instance must run after Init.
	    /// </summary>
	    private static RankManager _instance = null;
	    private PBConfig.RankSystemConfig _config;

        private IProfileManager _profileManager;
	    private AccountManager<JKOProfile> _accountManager;
        /// <summary>
        /// Trophy change since GetLastRewardInfo last cleared it; prevTrophies and prevRank keep
        /// the values from the first update in that span.
        /// </summary>
        private RewardInfo _lastReward;

        public static RankManager instance
        {
            get
            {
                return _instance;
            }
        }

        public PBConfig.RankSystemConfig Config
        {
            get
            {
                return _config;
            }
        }

		public void Init(AppController appController, string configUid = "default")
		{
			_appController = appController;
		    _config = _appController.Config.GetFromDictionary<PBConfig.RankSystemConfig>(configUid);

            // _config and the account manager must be set before AdjustRankToTrophies, which reads
            // both.
            _instance = this;
            _profileManager = _appController.AccountManager.ProfileManager;
            _accountManager = _appController.AccountManager;

            AdjustRankToTrophies();
		}

        /// <summary>
        /// Поправит числитель рангов в профиле, чтобы соответствовал нумератору трофеев
        /// </summary>
        private void AdjustRankToTrophies()
        {
            // Sets the rank straight from the trophy count, without the de-rank tolerance of
            // RefreshRankByTrophies, and saves only when the rank changed.
            var profile = _accountManager.JKOProfile;
            var titleConfig = GetRankTitleConfigByTrophies(profile.trophies);
            
            if (titleConfig != null && profile.rank != titleConfig.RankValue)
            {
                profile.rank = titleConfig.RankValue;
                _profileManager.UpdateLocalUserProfileIfNeeded();
            }
        }

        /// <summary>
        /// Clears the pending reward unless cleanUp is false. A reward whose trophies ended where
        /// they started returns null but is still cleared.
        /// </summary>
        public RewardInfo GetLastRewardInfo(bool cleanUp = true)
	    {
            var reward = _lastReward;
            
            if (cleanUp)
                _lastReward = null;

	        if (reward != null && reward.prevTrophies.Equals(reward.currentTrophies))
	            return null;

	        return reward;
        }

	    /// <summary>
	    /// Для безопасного обновления данных о трофеях
	    /// в удаленной реальности, имея на руках результат матча
	    /// </summary>
	    /// <param name="matchResult"></param>
        public void ApplyMatchResult(OutMatchResult matchResult)
	    {
	        if (matchResult.PlayerResults.Count <= 1)
	            return;

	        string localPlayerUid = _accountManager.JKOProfile.uid;

	        OutPlayerMatchResult playerMatchResult =
	            matchResult.PlayerResults.FirstOrDefault(pres => pres.Uid.Equals(localPlayerUid));

	        int trophies = _accountManager.JKOProfile.trophies;
	        int delta = playerMatchResult.TrophiesChangeDelta;

	        // Trophies never drop below zero: 10 trophies with a delta of -25 become 0.
	        trophies = Mathf.Max(0, trophies + delta);
	        UpdatePlayerTrophies(trophies);
	    }

        /// <summary>
        /// Текстовое представление ранга
        /// </summary>
        public string GetLocalizedRankText(int rankValue)
		{
			// Unknown rank values give null; otherwise the title's Loc gets the RANK_ prefix, so
			// Loc "GOLD" looks up RANK_GOLD.
			var titleLoc = GetRankTitleLoc (rankValue);
			if (titleLoc == null)
				return null;
			
			var rankText = "RANK_" + titleLoc;

			var localizedText = _appController.LocalizationManager.getLocalizedText (rankText);

			return localizedText;
		}

		private string GetRankTitleLoc(int rankValue)
		{
			var rankIds = _config.RankIds;
			foreach (var key in rankIds) 
			{
				var rankTitles = _config.Ranks [key].RankTitles;
				foreach (var title in rankTitles) 
				{
					if (title.RankValue == rankValue) 
					{
						return title.Loc;
					}
				}
			}
			return null;
		}

	    /// <summary>
	    /// Returns the key in RankIds whose titles include this RankValue, or null.
	    /// </summary>
	    public string GetRankId(int rankValue)
	    {
	        var rankIds = _config.RankIds;
	        foreach (var key in rankIds)
	        {
	            var rankTitles = _config.Ranks[key].RankTitles;
	            foreach (var title in rankTitles)
	            {
	                if (title.RankValue == rankValue)
	                {
	                    return key;
	                }
	            }
	        }

	        return null;
	    }


        /// <summary>
        /// The first call after a cleanup records the previous trophies and rank, and later calls
        /// only move currentTrophies. From 100, matches of +10 and then -4 leave a pending reward
        /// of 100 to 106.
        /// </summary>
        public void UpdatePlayerTrophies(int numTrophies)
	    {
	        var profile = _accountManager.JKOProfile;
	        int prevTrophies = profile.trophies;
            int prevRank = profile.rank;
            
            profile.trophies = numTrophies;
            
            RefreshRankByTrophies(numTrophies);
            
            _profileManager.UpdateLocalUserProfileIfNeeded();

            if (_lastReward == null)
            {
	            _lastReward = new RewardInfo()
	            {
                    prevTrophies = prevTrophies,
                    currentTrophies = numTrophies,
                    prevRank = prevRank
	            };
            }
            else
                _lastReward.currentTrophies = numTrophies;
	    }

	    /// <summary>
	    /// The rank rises as soon as the trophies reach a higher title. It falls only when they
	    /// drop below TrophyCount - TrophyCount * DropForDeRank of the current title: at
	    /// TrophyCount 200 and 0.1, the rank holds down to 180 trophies and then moves to the title
	    /// reached.
	    /// </summary>
	    private void RefreshRankByTrophies(int trophies)
	    {
		    var profile = _accountManager.JKOProfile;
	        int prevRank = profile.rank;

            PBConfig.RankTitle currentRankTitleConfig = GetRankTitleConfigByRank(profile.rank);
		    PBConfig.RankTitle newRankTitleConfig = GetRankTitleConfigByTrophies(trophies);
		    int rank = prevRank;

			if (newRankTitleConfig.RankValue > prevRank || trophies < currentRankTitleConfig.TrophyCount - currentRankTitleConfig.TrophyCount * _config.DropForDeRank)
		    {
			    rank = newRankTitleConfig.RankValue;
			    profile.rank = rank;
		    }
	    }

        public PBConfig.RankTitle GetMaxRankTitle()
        {
            var lastRankId = _config.RankIds.Last();
            var lastRankTitles = _config.Ranks[lastRankId].RankTitles;
            return lastRankTitles.Last();
        }

        /// <summary>
        /// Progress from the current title's TrophyCount toward the next one, clamped to 0..1: 150
        /// trophies between titles at 100 and 200 give 0.5. With no next title the result is 1.
        /// </summary>
        public float GetTrophiesPercent(int trophies)
	    {
		    var percent = 0.0f;
		    var currentTitleConfig = GetRankTitleConfigByTrophies(trophies);
		    var nextTitleConfig = GetNextRankTitleConfig(trophies);

		    if (nextTitleConfig != null)
		    {
			    percent = (float) (trophies - currentTitleConfig.TrophyCount) /
			              (nextTitleConfig.TrophyCount - currentTitleConfig.TrophyCount);
		    }
		    else
		    {
			    percent = 1.0f;
		    }

		    if (percent < 0f)
			    percent = 0f;
		    if (percent > 1f)
			    percent = 1f;

		    return percent;
	    }

	    /// <summary>
	    /// Returns the first title above numTrophies whose predecessor is at or below it, which is
	    /// the next title to reach, or null past the last title.
	    /// </summary>
	    private PBConfig.RankTitle GetNextRankTitleConfig(int numTrophies)
	    {
			var rankIds = _config.RankIds;
			PBConfig.RankTitle prevTitle = null;

			for (int i = 0; i < rankIds.Count; i++)
			{
				var key = rankIds[i];
				var rank = _config.Ranks[key];
				var titles = rank.RankTitles;

				foreach (var title in titles)
				{
					if (title.TrophyCount > numTrophies)
					{
						if (prevTitle == null || prevTitle.TrophyCount <= numTrophies)
						{
							return title;
						}
					}

					prevTitle = title;
				}
			}

			return null;
	    }

	    /// <summary>
	    /// Returns the last title at or below numTrophies: titles at 0, 100 and 200 with 150
	    /// trophies give the 100 title. Below the first title it returns null without logging; an
	    /// empty table logs an error and returns null.
	    /// </summary>
	    public PBConfig.RankTitle GetRankTitleConfigByTrophies(int numTrophies)
		{
		    var rankIds = _config.RankIds;
		    PBConfig.RankTitle prevTitle = null;

            foreach (var key in rankIds)
		    {
		        var rank = _config.Ranks[key];
		        var titles = rank.RankTitles;

			    foreach (var title in titles)
			    {
				    if (numTrophies < title.TrophyCount)
				    {
					    return prevTitle;
				    }

				    prevTitle = title;
			    }
            }

            if (prevTitle == null)
		        Debug.LogErrorFormat("Rank title config not found for trophies {0}", numTrophies);

		    return prevTitle;
	    }

	    /// <summary>
	    /// Unknown rank values fall back to the first title of the first rank id.
	    /// </summary>
	    public PBConfig.RankTitle GetRankTitleConfigByRank(int rank)
	    {
			var rankIds = _config.RankIds;
			for (int i = 0; i < rankIds.Count; i++)
			{
				var key = rankIds[i];
				var aRank = _config.Ranks [key];
				var titles = aRank.RankTitles;

				foreach (var title in titles)
				{
					if (rank == title.RankValue)
					{
						return title;
					}
				}
			}
			return _config.Ranks[_config.RankIds[0]].RankTitles[0];
	    }

		/// <summary>
		/// The first call only stores the current rank under "lastRank" and reports no change.
		/// After that, a change keeps being reported until SetNewUserRank stores the new rank.
		/// </summary>
		public bool GetRankUpdates()
		{
			var lastRank = GetLastUserRank();
			// First value initialize. If only in the main menu
			if (lastRank == -1)
			{
				SetNewUserRank(_accountManager.JKOProfile.rank);
				return false;
			}
			return _accountManager.JKOProfile.rank != GetLastUserRank();
		}

		public int GetLastUserRank()
		{
			return PlayerPrefs.GetInt("lastRank", -1);
		}

		public void SetNewUserRank(int rank)
		{
			PlayerPrefs.SetInt("lastRank", rank);
		}


        private void OnScoreSaved(RPCResponse response)
        {
            if (response.Success)
            {
                Debug.Log("Score published successfully");
            }
            else
            {
                Debug.LogWarning("Failed to publish score to leaderboard");
            }
        }

        public class RewardInfo
        {
            public int prevTrophies;
            public int currentTrophies;
            public int prevRank;

            public bool Growth
            {
                // 100 to 94 trophies gives Amount -6, with Growth false and HasChanged true.
                get { return currentTrophies > prevTrophies; }
            }

            public bool HasChanged
            {
                get { return currentTrophies != prevTrophies; }
            }

            public int Amount
            {
                get { return currentTrophies - prevTrophies; }
            }
        }

        public void OnMessage(IGameMessage message)
        {
            // Only RankManagerMessage is handled; it runs its command against this instance, and
            // other messages are ignored.
            var rankManagerMessage = message as RankManagerMessage;

            if (rankManagerMessage != null)
                rankManagerMessage.Apply(this);
        }
    }
}
