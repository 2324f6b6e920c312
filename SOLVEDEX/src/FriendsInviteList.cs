/*
 * Builds the grid of invite cells from SocialContactsManager.InvitableFriends and sends Facebook
 * game invites for one friend or for all of them. Init must run first. It caches managers from the
 * AppController, builds the cells, wires the select-all and search buttons, and subscribes
 * GenerateContacts to OnInvitableFriendsListInited so the grid is rebuilt when that list arrives.
 * OnDestroy removes that subscription. Each rebuild destroys the old cells and refills _allFriends
 * with the FBID of every invitable friend. Cells call back into InviteFriend or InviteAll, and
 * both go through OnInvite.
 */
using System;
using System.Collections.Generic;
using SOLVEDEX;
using MinoVo;
using MinoVo.Core;
using MinoVo.Social;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

public class FriendsInviteList : MonoBehaviour
{
	[SerializeField] private FriendForInvitation _friendCellPrefab;
	[SerializeField] private Transform _friendsGrid;
    [SerializeField] private Button _selectAllButton;
    [SerializeField] private Button _searchButton;

    private AppController _appController;
	private ILocalizationManager _localizationManager;
    private FacebookManager _facebookManager;
    private SocialContactsManager _social;
    private TimeManager _timeManager;

	private List<FriendForInvitation> _inviteList = new List<FriendForInvitation>();
	private List<string> _allFriends = new List<string>();
	/// <summary>
	/// One list is reused for single invites. Its contents are replaced on every InviteFriend call,
	/// so the same list instance is passed to the Facebook manager each time.
	/// </summary>
	private List<string> _oneFriend = new List<string>();

	/// <summary>
	/// Sets how often GenerateContacts inserts an extra invite-all cell between the friend cells.
	/// </summary>
	private int _inviteAllButtonsFrequency = 10;

	public void Init(AppController appController, Action onInvite)
	{
		_appController = appController;
		_localizationManager = _appController.LocalizationManager;
		_facebookManager = _appController.AccountManager.FacebookManager;
		_timeManager = _appController.TimeManager;
		_social = appController.SocialContactsManager;

		GenerateContacts();
        _selectAllButton.onClick.AddListener(InviteAll);
		// The search button only fires the caller's onInvite callback. It sends no invites itself.
		_searchButton.onClick.AddListener(() => onInvite.SafeInvoke());

        
        _social.OnInvitableFriendsListInited += GenerateContacts;
	}

    public void InviteFriend( string fbid )
    {
        _oneFriend.Clear();
        _oneFriend.Add( fbid );
        OnInvite( _oneFriend );
    }

    public void InviteAll()
    {
        OnInvite( _allFriends );
    }

    public int GetInvitableFriendsCount()
    {
        // Reads the live list count. Invite-all cells use it for the N shown in their label.
        return _appController.SocialContactsManager.InvitableFriends.Count;
    }

    private void GenerateContacts()
    {
        // Before the invitable list is loaded, nothing is built. The OnInvitableFriendsListInited
        // subscription rebuilds the grid later.
        if ( _appController.SocialContactsManager.InvitableFriends == null )
            return;

        // Removes the previous cells and FBIDs, so a second build does not duplicate them.
        CheckIfListIsClear();
		for ( int i = 0; i < _appController.SocialContactsManager.InvitableFriends.Count; i++ )
        {
            GenerateFBContact( _appController.SocialContactsManager.InvitableFriends[i] );
            _allFriends.Add(_appController.SocialContactsManager.InvitableFriends[i].FBID);

            // An invite-all cell is placed after friends 0, 10, 20 and so on. With 25 friends,
            // that adds cells after indices 0, 10 and 20, for 28 cells in total.
            if ( i % _inviteAllButtonsFrequency == 0 )
            {
                GenerateFBContact();
            }
        }

    }

    private void CheckIfListIsClear()
    {
        // _inviteList and _allFriends are filled together, so an empty cell list means there are
        // no FBIDs to clear either.
        if ( _inviteList.Count > 0 )
        {
            for ( int i = 0; i < _inviteList.Count; i++ )
            {
                // Unity's null check skips cells whose objects have already been destroyed.
                if ( _inviteList[i].gameObject != null )
                {
                    Destroy( _inviteList[i].gameObject );
                }
            }

            _inviteList.Clear();
            _allFriends.Clear();
        }
    }

    private void GenerateFBContact( InvitableFriend friend )
    {
        _inviteList.Add( Instantiate( _friendCellPrefab, _friendsGrid ).Init( this, friend ) );
    }

	private void GenerateFBContact()
	{
		_inviteList.Add( Instantiate( _friendCellPrefab, _friendsGrid ).Init( this ) );
	}

    /// <summary>
    /// Plays the select sound, fetches the localized title and description, and passes the current
    /// timestamp along with the FBIDs to the Facebook invite call.
    /// </summary>
    private void OnInvite(List<string> friendsToInvite)
	{
		GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
		var title		 = _localizationManager.getLocalizedText("INVITE_TEXT");
		var description	 = _localizationManager.getLocalizedText("GAME_NAME");

		_facebookManager.InviteFacebookFriendsRangeToGame(title, description, friendsToInvite, _timeManager.CurrentTimeStamp());
	}

	private void OnDestroy()
    {
        if (_social != null)
        {
            _social.OnInvitableFriendsListInited -= GenerateContacts;
        }
    }

}
