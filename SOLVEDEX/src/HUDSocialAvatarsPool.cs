/*
 * Collects avatar identifiers from three sources (friends, leaderboard leaders and random
 * strangers) into one pool that the HUD samples from. SocialContactsManager pushes friend and
 * stranger profiles in through the public AddGroup. Leaderboard avatars arrive when the
 * leaderboards manager raises ScoreDataIsLoaded. Each group keeps its own duplicate-free list, and
 * every avatar new to a group is also appended to a flat list that GetRandomAvatar draws from.
 */
using SOLVEDEX;
using MinoVo.Social;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HUDSocialAvatarsPool
{
    private readonly int STRANGERS_QUANTITY = 5;
    private readonly int LEADERS_QUANTITY = 5;

    public enum HUDAvatarGroup
    {
        Friends,
        Leaders,
        Strangers
    }

    /// <summary>
    /// One list per group is created in the constructor, so the indexer in AddGroup always finds
    /// its key.
    /// </summary>
    private Dictionary<HUDAvatarGroup, List<string>> _avatarGroups;

    private SOLVEDEX.AppController _appControll;
    private SocialContactsManager _socialManager;

    /// <summary>
    /// This flat list spans all groups, so an avatar present in two groups is stored twice here and
    /// is drawn twice as often.
    /// </summary>
    private List<string> _hudAvatars = new List<string>();

    private SOLVEDEX.LeaderboardsManager.Filter _leadersToLoad;

    public HUDSocialAvatarsPool(SOLVEDEX.AppController appControll, MinoVo.Social.SocialContactsManager social)
    {
        _appControll = appControll;
        _socialManager = social;

        _avatarGroups = new Dictionary<HUDAvatarGroup, List<string>>();
        _avatarGroups.Add(HUDAvatarGroup.Friends, new List<string>());
        _avatarGroups.Add(HUDAvatarGroup.Leaders, new List<string>());
        _avatarGroups.Add(HUDAvatarGroup.Strangers, new List<string>());

        _appControll.LeaderboardsManager.ScoreDataIsLoaded += GetLeaderboardsAvatars;
        _socialManager.GetStrangers(STRANGERS_QUANTITY);
    }


    private void GetLeaderboardsAvatars (SOLVEDEX.LeaderboardsManager.Filter filter)
    {
        // Only the leaderboard matching _leadersToLoad is sampled; loads for any other filter are
        // ignored.
        if (filter != _leadersToLoad)
        {
            return;
        }

        var scores = _appControll.LeaderboardsManager.GetData(filter).scores;
        HashSet<int> randomIndexsList = new HashSet<int>();
        int _count = LEADERS_QUANTITY;

        // Capping at the number of scores lets the loop below end: with 3 scores it stops once all
        // 3 distinct indices are drawn, and with no scores it is skipped.
        if (_count > scores.Count)
        {
            _count = scores.Count;
        }

        while (randomIndexsList.Count < _count)
        {
            randomIndexsList.Add(UnityEngine.Random.Range(0, scores.Count));
        }

        List<string> listToPool = new List<string>();

        foreach (var item in randomIndexsList)
        {
            listToPool.Add(scores[item].avatar);
        }

        AddGroup (HUDAvatarGroup.Leaders, listToPool);
    }

	public void AddGroup (HUDAvatarGroup avatarGroup, List<UserPublicProfile> list)
    {
        List<string> avatars = new List<string>();
		foreach (var item in list)
		{
            avatars.Add(item.Avatar);
        }
        AddGroup(avatarGroup, avatars);
    }

    private void AddGroup (HUDAvatarGroup avatarGroup, List<string> list) {
        Debug.Log("<color=blue>add group " + avatarGroup + "</color>");

        foreach (var item in list)
        {
            if (_avatarGroups[avatarGroup].Contains(item) == false) {
                _avatarGroups[avatarGroup].Add (item);
                Debug.Log("new avatar " + item);

                _hudAvatars.Add(item);
            }
        }

        DebugAvatars();
    }

    private void DebugAvatars()
    {
        Debug.Log("final list");
        int _count = 0;
        foreach (var item in _hudAvatars)
        {
            Debug.Log (_count + " avatar " + item);
            _count++;
        }
    }


    public string GetRandomAvatar()
    {
        // Range with int arguments excludes the upper bound, so the index stays inside the list;
        // an empty pool yields string.Empty.
        return _hudAvatars.Count == 0 ? string.Empty : _hudAvatars[UnityEngine.Random.Range(0, _hudAvatars.Count)];
    }
}
