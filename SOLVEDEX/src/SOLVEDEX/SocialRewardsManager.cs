/*
 * Keeps the social rewards that unlock as friends join the player's gang, and answers which ones
 * are reached, claimed or next. The constructor builds the rewards from config and sorts them by
 * RequiredFriends, smallest first. It also gives every reward UID a claimed flag in the player's
 * RewardsSet, and the query methods rely on both the order and those flags. ProcessReward fires
 * the rewards whose threshold the latest friend count has just reached. HasRewardsToCollect
 * combines the first unclaimed reward with the Facebook login state.
 */
using System.Collections.Generic;
using System.Linq;
using MinoVo.Social;
using PBConfig;
using UnityEngine;

namespace SOLVEDEX
{
    public class SocialRewardsManager
    {
        private IPlayerGame _playerGame;
        private FacebookManager _facebookManager;
        private LocalUser _localUser;
        private AppController _appController;

        public List<SocialReward> Rewards { get; private set; }

        public SocialRewardsManager(AppController appControll, IConfig config)
        {
            var rewardsIDictionary = config.Get<SocialRewardConfig>();

            Rewards = new List<SocialReward>();
            if (rewardsIDictionary != null)
            {
                foreach (SocialRewardConfig rewardConfig in rewardsIDictionary.Values)
                {
                    SocialReward reward = SocialReward.ConstructReward(rewardConfig);
                    if (reward != null)
                    {
                        Rewards.Add(reward);
                    }
                }
            }

            // Later methods depend on this ascending order, since TakeWhile stops at the first
            // entry that is not reached or not claimed. List.Sort is not stable, so rewards with
            // equal RequiredFriends have no fixed order.
            Rewards.Sort((a1, a2) => a1.RequiredFriends.CompareTo(a2.RequiredFriends));

            _appController = appControll;
            _facebookManager = appControll.AccountManager.FacebookManager;
            _localUser = appControll.AccountManager.LocalUser;
            _playerGame = appControll.PlayerGameManager.GetPlayerGame();

            CheckSavedRewards();
        }

        public void ProcessReward(AppController appController)
        {
            int friendsInGangCount = appController.PlayerGameManager.GetPlayerGame().GetGangFriendsCount();
            // Assumes the count rose by exactly one, so only thresholds above count-1 and at most
            // count fire. With 3 friends, a reward needing 3 is processed, but one needing 2 or 4
            // is not.
            int prevFriendsInGangCount = friendsInGangCount - 1;

            foreach (var reward in Rewards)
            {
                int requiredFriends = reward.RequiredFriends;
                if (prevFriendsInGangCount < requiredFriends && friendsInGangCount >= requiredFriends)
                {
                    reward.ProcessReward(appController);
                }
            }
        }

        public SocialReward GetCurrentRewardInProgress(int gangMembers)
        {
            SocialReward result = null;

            // CheckSavedRewards gave every reward UID an entry, so this lookup finds a flag for
            // each reward.
            List<SocialReward> uncompletedRewards = Rewards.FindAll(r => !_playerGame.RewardsSet[r.UID]);

            if (uncompletedRewards.Count > 0)
            {
                // Because Rewards is sorted, this is the first unclaimed reward in list order, or
                // null when all of them are claimed.
                result = uncompletedRewards
                    .First(r => r.RequiredFriends == uncompletedRewards.Min(r2 => r2.RequiredFriends));
            }

            return result;
        }

        public SocialReward GetRewardWithFriedsRequired(int friendsRequired)
        {
            SocialReward result = null;
            foreach (var reward in Rewards)
            {
                if (reward.RequiredFriends == friendsRequired)
                {
                    result = reward;
                    break;
                }
            }
            return result;
        }

        public float GetRewardPercentage(int gangMembers)
        {
            SocialPercentageReward result = null;

            // Walks the percentage rewards in ascending order while the gang is big enough and
            // keeps the last one. With thresholds 1, 3 and 5 and 4 members, the result is the
            // reward needing 3; below the first threshold the method returns 0.
            foreach (var reward in Rewards.OfType<SocialPercentageReward>().TakeWhile(current => gangMembers >= current.RequiredFriends))
            {
                result = reward;
            }

            return result == null ? 0f : result.Percent;
        }

        public int GetNextRewardIndex(int gangMembers)
        {
            // Counts the leading run of claimed rewards. With four rewards and the first two
            // claimed this is 2; with all four claimed it is 4, which is clamped to the last
            // index, 3.
            var nextRewardIndex = Rewards.TakeWhile(r => _playerGame.RewardsSet[r.UID]).Count();
            nextRewardIndex = Mathf.Clamp(nextRewardIndex, 0, Rewards.Count - 1);
            return nextRewardIndex;
        }

        public bool HasRewardsToCollect()
        {
            bool somewhatLoggedIn = _facebookManager.IsLoggedIn && _localUser.IsLinkedWith(AccountType.Facebook);

            SocialReward inProgressReward = GetCurrentRewardInProgress(_playerGame.GetGangFriendsCount());

            if (inProgressReward == null)
            {
                return false;
            }

            // A reward needing no friends can only be collected while the Facebook session is
            // active and the local user is linked to Facebook; other rewards need enough gang
            // friends.
            if (inProgressReward.RequiredFriends == 0)
            {
                return somewhatLoggedIn && !_playerGame.RewardsSet[inProgressReward.UID];
            }
            if (!_playerGame.RewardsSet[inProgressReward.UID] && inProgressReward.RequiredFriends <= _playerGame.GetGangFriendsCount())
            {
                return true;
            }
            return false;
        }

        private void CheckSavedRewards()
        {
            foreach (var reward in Rewards)
            {
                if (!_playerGame.RewardsSet.ContainsKey(reward.UID))
                {
                    _playerGame.RewardsSet.Add(reward.UID, false);
                }
            }
        }
    }
}
