/*
 * Wraps the PBGameState received at login. It is split into _unsecurePlayer (the PBPlayerGame
 * part: tutorial flags, gang, PlayerValues, save counters, promotions) and _securePlayer (the
 * PBPlayer part: wallet, owned content, IAP history, equipment, character, room and timeline
 * states). SetProtoBufObject runs from the constructor and replaces null collections with empty
 * ones, so later members can index them without null checks. Almost every member reads or mutates
 * those protobuf objects in place, and ToBytes and PlayerToBytes serialize each part separately.
 * As a message listener, the class applies incoming PlayerGameMessage instances to itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PBGame;
using Minovo;
using MinoVo;
using Minovo.Core.Systems.Gamemessenger;
using SOLVEDEX;
using SOLVEDEX.PlayerGame;
using PBConfig;
using Newtonsoft.Json;
using System.Collections;


public class PlayerGameImpl : IPlayerGame, IGameMessageListener
{
    private readonly AppController _appController;
    /// <summary>
    /// Both player fields point into _gameState, so every mutation made through this class changes
    /// the objects received at login.
    /// </summary>
    private PBPlayerGame _unsecurePlayer;
    private PBPlayer _securePlayer;
    private PBGameState _gameState;
    private IWalletManager wallet;
	private IConfig _config;
    /// <summary>
    /// Snapshot of PlayerMatches taken at setup. MatchesSinceLogin subtracts it from the live
    /// count.
    /// </summary>
    private long _matchesAtLogin;

    public PlayerGameImpl(AppController appController, LoginInfo loginInfo)
    {
        _appController = appController;

        // Must run before any other member is used, since they assume the collections it fills are
        // non-null.
        SetProtoBufObject(loginInfo.PbPlayerGame, loginInfo.Config);
    }

    private void SetProtoBufObject(PBGameState game, IConfig config)
    {
        _gameState = game;
        _unsecurePlayer = game.Game;
        _securePlayer = game.Player;
        _config = config;

        // The wallet wrapper is built from the stored wallet object as it is, with no null
        // replacement like the lists below.
        wallet = new WalletManager(_securePlayer.Wallet);
        _securePlayer.IAPHistory = _securePlayer.IAPHistory ?? new List<PBIAPRecord>();
        _securePlayer.CharactersOwned = _securePlayer.CharactersOwned ?? new List<string>();
        _securePlayer.RoomsOwned = _securePlayer.RoomsOwned ?? new List<string>();
        _securePlayer.VisualThemesOwned = _securePlayer.VisualThemesOwned ?? new List<string>();
		_securePlayer.QuotePacksOwned = _securePlayer.QuotePacksOwned ?? new List<string>();
        _unsecurePlayer.Gang = _unsecurePlayer.Gang ?? new List<string>();
        _securePlayer.TimelineProcessStates = _securePlayer.TimelineProcessStates ?? new Dictionary<string, TimelineProcessState>();
        _securePlayer.CharacterStates = _securePlayer.CharacterStates ?? new Dictionary<string, CharacterState>();
        _securePlayer.CharacterFamilyStates = _securePlayer.CharacterFamilyStates ?? new Dictionary<string, CharacterFamilyState>();
        _securePlayer.RoomStates = _securePlayer.RoomStates ?? new Dictionary<string, RoomState>();

        // Create the equippable items, and make sure there's an entry for each item type defined in the configs
        _securePlayer.EquippableItems = _securePlayer.EquippableItems ?? new Dictionary<int, PBEquipmentItem>();
        _securePlayer.LastEquippedItems = _securePlayer.LastEquippedItems ?? new Dictionary<int, string>();
        // Seeding happens only when the inventory is absent. It then gets one zero-count entry per
        // configured equipment item, while an inventory loaded with the save is kept as is.
        if (_securePlayer.ItemInventory == null)
        {
            _securePlayer.ItemInventory = new Dictionary<string, int>();
            ICollection configEquipmentItems = _config.Get<EquipmentItemConfig>().Values;
            foreach (EquipmentItemConfig itemConfig in configEquipmentItems)
            {
                _securePlayer.ItemInventory.Add(itemConfig.Uid, 0);
            }
        }
        _securePlayer.Gacha = _securePlayer.Gacha ?? new PBGacha();
        _securePlayer.Popcorn = _securePlayer.Popcorn ?? new PBPopcorn();
        _unsecurePlayer.PlayerValues = _unsecurePlayer.PlayerValues ?? new PlayerValues();

        // A stored level of 0 or below is raised to 1, e.g. a fresh profile with Level 0 starts at
        // 1.
        if (_securePlayer.Level <= 0)
        {
            _securePlayer.Level = 1;
        }

		// Taken after PlayerValues has been ensured, so reading PlayerMatches here cannot hit a
		// null.
		_matchesAtLogin = _unsecurePlayer.PlayerValues.PlayerMatches;

        _securePlayer.ArenaSequenceIndex = _securePlayer.ArenaSequenceIndex ?? new Dictionary<string, int>();
		_securePlayer.RewardsSet = _securePlayer.RewardsSet ?? new Rewards();
    }

    /// <summary>
    /// Serializes only the PBPlayerGame part; the PBPlayer part goes through PlayerToBytes.
    /// </summary>
    public byte[] ToBytes()
    {
        return ProtoBufWrapper.SerializeToBytes<PBPlayerGame, GameSerializer>(_unsecurePlayer);
    }

    public byte[] PlayerToBytes()
    {
        return ProtoBufWrapper.SerializeToBytes<PBPlayer, GameSerializer>(_securePlayer);
    }

    public int GetSaveNumber
    {
        get
        {
            return _unsecurePlayer.SaveNumber;
        }
    }

    public void SetSaveTime(double saveTime)
    {
        _unsecurePlayer.SaveTime = saveTime;
    }

    /// <summary>
    /// Bumps the number that LocalGameSave records and compares when deciding whether a local copy
    /// is newer.
    /// </summary>
    public void IncSaveNumber()
    {
        _unsecurePlayer.SaveNumber++;
    }

    public float Level
    {
        get
        {
            return _securePlayer.Level;
        }
        set
        {
            _securePlayer.Level = value;
        }
    }
    
    /// <summary>
    /// Floors the float level, e.g. a Level of 3.7 gives 3.
    /// </summary>
    public int CurrentLevel
    {
        get
        {
            return Mathf.FloorToInt(Level);
        }
    }

    public long ExtraXP
    {
        get
        {
            return _securePlayer.ExtraXP;
        }
        set
        {
            _securePlayer.ExtraXP = value;
        }
    }

    public bool HasPlayedTutorial
    {
        get { return _unsecurePlayer.HasPlayedTutorial; }
        set { _unsecurePlayer.HasPlayedTutorial = value; }
    }

    public bool HasShownSocialColletModal
    {
        get { return _unsecurePlayer.HasShownSocialColletModal; }
        set { _unsecurePlayer.HasShownSocialColletModal = value; }
    }

    /// <summary>
    /// Maps a category and mode pair to one of five counters in PlayerValues. Any other pair
    /// returns -1, e.g. TeamVsTeam with Deathmatch.
    /// </summary>
    public long GetConsecutiveWins(GameCategory gameCategory, GameMode gameMode)
    {
        if (gameCategory == GameCategory.OneVsOne)
        {
            switch (gameMode)
            {
                case GameMode.Deathmatch:
                    return _unsecurePlayer.PlayerValues.OneVsOneDeathMatchConsecutiveWins;
                case GameMode.HotPotato:
                    return _unsecurePlayer.PlayerValues.OneVsOneHotPotatoConsecutiveWins;
            }
        }
        else if (gameCategory == GameCategory.PlayerVsPlayer)
        {
            switch (gameMode)
            {
                case GameMode.Deathmatch:
                    return _unsecurePlayer.PlayerValues.FourPlayersDeathMatchConsecutiveWins;
                case GameMode.HotPotato:
                    return _unsecurePlayer.PlayerValues.FourPlayersHotPotatoConsecutiveWins;
            }
        }
        else if (gameCategory == GameCategory.TeamVsTeam)
        {
            if(gameMode == GameMode.TeamCaptureTheFlag)
            {
                return _unsecurePlayer.PlayerValues.CTFConsecutiveWins;
            }
        }
        return -1;
    }

    /// <summary>
    /// Mirrors GetConsecutiveWins; pairs without a counter are silently ignored.
    /// </summary>
    public void SetConsecutiveWins(GameCategory gameCategory, GameMode gameMode, long value)
    {
        if (gameCategory == GameCategory.OneVsOne)
        {
            switch (gameMode)
            {
                case GameMode.Deathmatch:
                    _unsecurePlayer.PlayerValues.OneVsOneDeathMatchConsecutiveWins = value;
                    break;
                case GameMode.HotPotato:
                    _unsecurePlayer.PlayerValues.OneVsOneHotPotatoConsecutiveWins = value;
                    break;
            }
        }
        else if (gameCategory == GameCategory.PlayerVsPlayer)
        {
            switch (gameMode)
            {
                case GameMode.Deathmatch:
                    _unsecurePlayer.PlayerValues.FourPlayersDeathMatchConsecutiveWins = value;
                    break;
                case GameMode.HotPotato:
                    _unsecurePlayer.PlayerValues.FourPlayersHotPotatoConsecutiveWins = value;
                    break;
            }
        }
        else if (gameCategory == GameCategory.TeamVsTeam)
        {
            if(gameMode == GameMode.TeamCaptureTheFlag)
            {
                _unsecurePlayer.PlayerValues.CTFConsecutiveWins = value;
            }
        }
    }
          

    public IWalletManager Wallet
    {
        get { return wallet; }
    }

    public double MaxIAPUSD
    {
        get { return _securePlayer.MaxIAPUSD; }
        set { _securePlayer.MaxIAPUSD = value; }
    }

    /// <summary>
    /// Item guid bought with more money
    /// </summary>
    public string MaxIAPBought
    {
        get { return _securePlayer.MaxIAPBought; }
        set { _securePlayer.MaxIAPBought = value; }
    }

    public bool IsCharacterGotByPlayer(string uid)
    {
        return _securePlayer.CharactersOwned.Contains(uid);
    }

    public int GetOwnedCharactersCount()
    {
        return _securePlayer.CharactersOwned.Count;
    }

    public bool IsRoomGotByPlayer(string uid)
    {
        return _securePlayer.RoomsOwned.Contains(uid);
    }

    public bool IsThemeGotByPlayer(string uid)
    {
        return _securePlayer.VisualThemesOwned.Contains(uid);
    }

	public bool IsQuotePackGotByPlayer(string uid)
	{
		return _securePlayer.QuotePacksOwned.Contains(uid);
	}

    /// <summary>
    /// The key check comes first so a family without state returns false instead of throwing.
    /// </summary>
    public bool IsSkinForFamilyOwned(string familyID, string skinID)
    {
        return _securePlayer.CharacterFamilyStates.ContainsKey(familyID) &&  _securePlayer.CharacterFamilyStates[familyID].OwnedSkinsList.Contains(skinID);
    }

    public int GetOwnedRoomsCount()
    {
        return _securePlayer.RoomsOwned.Count;
    }

    public int GetOwnedThemesCount()
    {
        return _securePlayer.VisualThemesOwned.Count;
    }

	public int GetOwnedQuotePacksCount ()
	{
		return _securePlayer.QuotePacksOwned.Count;
	}

    /// <summary>
    /// Copies the configured quote packs into a new list sorted ascending by SortOrder. List.Sort
    /// is not stable, so packs with equal SortOrder may come back in any order.
    /// </summary>
    public List<QuotePackConfig> GetAllQuotePacks()
    {
        IDictionary quotePackConfigs = this._config.Get<QuotePackConfig>();
        List<QuotePackConfig> list = new List<QuotePackConfig>();

        foreach (QuotePackConfig config in quotePackConfigs.Values)
        {
            list.Add(config);
        }
        list.Sort((QuotePackConfig a1, QuotePackConfig a2) =>
        {
            return a1.SortOrder.CompareTo(a2.SortOrder);
        });

        return list;
    }

    /// <summary>
    /// No duplicate check is made, so adding the same uid twice makes GetOwnedCharactersCount count
    /// it twice.
    /// </summary>
    public void AddCharacter(string uid)
    {
        _securePlayer.CharactersOwned.Add(uid);
    }

    public void RemoveCharacter(string uid)
    {
        _securePlayer.CharactersOwned.Remove(uid);
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller go straight into the saved player.
    /// </summary>
    public List<string> GetOwnedCharacters()
    {
        return _securePlayer.CharactersOwned;
    }

    public void AddRoom(string uid)
    {
        _securePlayer.RoomsOwned.Add(uid);
    }

    public void AddTheme(string uid)
    {
        _securePlayer.VisualThemesOwned.Add(uid);
    }

    public void AddQuotePack(string uid)
    {
        _securePlayer.QuotePacksOwned.Add(uid);
    }

    /// <summary>
    /// Creates the family state with an empty skin list when missing, or replaces a null list, then
    /// appends the skin. An already owned skin is appended again.
    /// </summary>
    public void AddSkinForFamily(string familyID, string skinID)
    {
        if(!_securePlayer.CharacterFamilyStates.ContainsKey(familyID))
        {
            CharacterFamilyState newFamilyState = new CharacterFamilyState();
            newFamilyState.FamilyUid = familyID;
            newFamilyState.OwnedSkinsList = new List<string>();
            _securePlayer.CharacterFamilyStates.Add(familyID, newFamilyState);
        }else if(_securePlayer.CharacterFamilyStates[familyID].OwnedSkinsList == null)
        {
            _securePlayer.CharacterFamilyStates[familyID].OwnedSkinsList = new List<string>();
        }

        _securePlayer.CharacterFamilyStates[familyID].OwnedSkinsList.Add(skinID);
    }

    /// <summary>
    /// Unlike the ownership adders, this one ignores a friend uid that is already in the gang.
    /// </summary>
    public void AddGangFriend(string friend_uid)
    {
        if (_unsecurePlayer.Gang.Contains(friend_uid))
        {
            return;
        }
        Debug.Log("AddGangFriend " + friend_uid);
		_unsecurePlayer.Gang.Add(friend_uid);
    }

    public List<string> GetGangFriends()
    {
        return _unsecurePlayer.Gang;
    }

    public int GetGangFriendsCount()
    {
        return _unsecurePlayer.Gang.Count;
    }

    /// <summary>
    /// Appends the purchase, adds the price to the running total, and replaces the maximum only on
    /// a strictly higher price. With a max of 4.99, another 4.99 purchase keeps the earlier uid as
    /// MaxIAPBought.
    /// </summary>
    public void AddIAPRecord(string uid, double priceUSD)
    {
        PBIAPRecord record = new PBIAPRecord();
        record.Uid = uid;
        record.PriceUSD = priceUSD;
        _securePlayer.IAPHistory.Add(record);
        _securePlayer.TotalIAPUSD += priceUSD;
        if (priceUSD > MaxIAPUSD)
        {
            MaxIAPUSD = priceUSD;
            MaxIAPBought = uid;
        }
    }

    /// <summary>
    /// The last list entry is the most recently appended record. An empty history yields an empty
    /// string.
    /// </summary>
    public string GetLastIAPBought()
    {
        string uid = string.Empty;
        if (_securePlayer.IAPHistory.Count > 0)
        {
            PBIAPRecord record = _securePlayer.IAPHistory[_securePlayer.IAPHistory.Count - 1];
            uid = record.Uid;
        }
        return uid;
    }

    public double GetLastIAPPrice()
    {
        double price = 0;
        if (_securePlayer.IAPHistory.Count > 0)
        {
            PBIAPRecord record = _securePlayer.IAPHistory[_securePlayer.IAPHistory.Count - 1];
            price = record.PriceUSD;
        }
        return price;
    }

    public double GetLastTimeIAP()
    {
        double lastTimeIAP = 0;
        return lastTimeIAP;
    }

    public double TotalIAPPrice
    {
        get { return _securePlayer.TotalIAPUSD; }
    }

    /// <summary>
    /// An empty slot yields null, since TryGetValue leaves the item null.
    /// </summary>
    public string GetEquipped(int equipmentType)
    {
        PBEquipmentItem equippableItem = null;
        _securePlayer.EquippableItems.TryGetValue(equipmentType, out equippableItem);
        return equippableItem == null ? null : equippableItem.Uid;
    }

    /// <summary>
    /// Looks the id up in the AppController config rather than the _config captured at setup. Logs
    /// and returns null when the id is unknown or maps to another type.
    /// </summary>
    private EquipmentItemConfig GetConfigById(string id)
    {
        IDictionary configs = _appController.Config.Get<EquipmentItemConfig>();

        if (configs.Contains(id) && configs[id] is EquipmentItemConfig)
        {
            return (EquipmentItemConfig)configs[id];
        }
        else
        {
            // This will happen when loading a saved game after a game data update removes an item from use
            Debug.LogErrorFormat("Trying to add unknown item {0}, check EquipmentItemConfig for it", id);
        }
        return null;
    }

    /// <summary>
    /// Equipping needs a known config and at least one copy in inventory. Example: A=1, B=0, slot
    /// holds B; equipping A gives slot A, B=1, A=0.
    /// </summary>
    public bool EquipItem(string uid)
    {
        EquipmentItemConfig itemConfig = GetConfigById(uid);
        if (itemConfig != null && InventoryItemCount(uid) > 0)
        {
            AddItemToSlot(uid, itemConfig);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Empties the slot of the item's equipment type whatever item is in it, returning that item to
    /// inventory.
    /// </summary>
    public void UnequipItem(string uid)
    {
        EquipmentItemConfig itemConfig = GetConfigById(uid);
        if (itemConfig != null)
        {
            RemoveItemFromSlot(itemConfig.EquipmentType);
        }
    }

    private void AddItemToSlot(string uid, EquipmentItemConfig itemConfig)
    {
        RemoveItemFromSlot(itemConfig.EquipmentType);
        _securePlayer.EquippableItems[itemConfig.EquipmentType] = new PBEquipmentItem() { Uid = uid };
        RemoveItemFromInventory(uid);
    }

    /// <summary>
    /// Returning the slot's item to inventory before removing the slot keeps the total count of
    /// each item unchanged across equip swaps.
    /// </summary>
    private void RemoveItemFromSlot(int equipmentType)
    {
        if (_securePlayer.EquippableItems.ContainsKey(equipmentType))
        {
            AddItemToInventory(_securePlayer.EquippableItems[equipmentType].Uid);
            _securePlayer.EquippableItems.Remove(equipmentType);
        }
    }

    /// <summary>
    /// Unknown uids count as 0, because TryGetValue leaves count at 0 on a miss.
    /// </summary>
    public int InventoryItemCount(string uid)
    {
        int count = 0;
        _securePlayer.ItemInventory.TryGetValue(uid, out count);
        return count;
    }

    /// <summary>
    /// Creates the entry when missing, e.g. adding 2 of an unseen uid stores 2.
    /// </summary>
    public void AddItemToInventory(string uid, int count = 1)
    {
        int currentCount = InventoryItemCount(uid);
        _securePlayer.ItemInventory[uid] = currentCount + count;
    }

    /// <summary>
    /// Removing more than is held logs an error and clamps to 0, e.g. holding 2 and removing 3
    /// leaves 0.
    /// </summary>
    public void RemoveItemFromInventory(string uid, int count = 1)
    {
        if (_securePlayer.ItemInventory[uid] < count)
        {
            Debug.LogError("Removeng more items from inventory then it has!");
            _securePlayer.ItemInventory[uid] = 0;
        }
        else
        {
            _securePlayer.ItemInventory[uid] -= count;
        }
    }

    /// <summary>
    /// Drops every equipped item without returning any of them to inventory, unlike UnequipItem.
    /// </summary>
    public void ClearEquippableItems()
    {
        _securePlayer.EquippableItems.Clear();
    }

    public IEnumerable<PBEquipmentItem> Equipment
    {
        get
        {
            return _securePlayer.EquippableItems.Values;
        }
    }
    
    public IDictionary<int, string> LastEquippedItems
    {
        get { return _securePlayer.LastEquippedItems; }
    }

    public PBGacha Gacha
    {
        get { return _securePlayer.Gacha; }
    }

    public PBPopcorn Popcorn
    {
        get { return _securePlayer.Popcorn; }
    }

    public double InstallDate { get; set; }

    public long PlayerMatches
    {
        get { return PlayerValues.PlayerMatches; }
    }

    /// <summary>
    /// Creates and stores an empty PlayerValues on first access if none exists.
    /// </summary>
    public PlayerValues PlayerValues
    {
        get
        {
            return _unsecurePlayer.PlayerValues ?? (_unsecurePlayer.PlayerValues = new PlayerValues());
        }
    }

    public IDictionary<string, PBPromotionInfo> Promotions
    {
        get
        {
            return _unsecurePlayer.Promotions ?? (_unsecurePlayer.Promotions = new Dictionary<string, PBPromotionInfo> { });
        }
    }

    public bool AdsEnabled
    {
        get { return _unsecurePlayer.AdsEnabled; }
        set { _unsecurePlayer.AdsEnabled = value; }
    }

    /// <summary>
    /// Number of sessions played, includes tutorial
    /// </summary>
    /// <value>The session number.</value>
    public int SessionNumber
    {
        get
        {
            // Reads PlayerValues directly. SetProtoBufObject guarantees it is non-null from setup
            // on.
            return _unsecurePlayer.PlayerValues.SessionNumber;
        }
    }

    /// <summary>
    /// Number of the session played today, doesn't include tutorial
    /// </summary>
    /// <value>The day session number.</value>
    public int DaySessionNumber
    {
        get
        {
            // Reading this property is not free of side effects: it records today's day and resets
            // the counter to 0 if the day has changed since the last update.
            return TryIncreaseDaySessionNumber(0);
        }
    }

    /// <summary>
    /// Number of matches played since last login
    /// </summary>
    public int MatchesSinceLogin
    {
        // The 64-bit difference is cast to int.
        get { return (int)(PlayerValues.PlayerMatches - _matchesAtLogin); }
    }

    /// <summary>
    /// Each login adds one to the lifetime session count and one to today's count, with the day
    /// rollover applied first.
    /// </summary>
    public void OnLogin()
    {
        _unsecurePlayer.PlayerValues.SessionNumber++;
        TryIncreaseDaySessionNumber(1);
    }

    /// <summary>
    /// Negative increments are clamped to 0. If DaysSinceInstall is past the stored day, the
    /// counter restarts at the increment; otherwise it is added on, and the day is recorded either
    /// way. Example: day 3 with count 2, a login on day 4 gives 1, and another login that day gives
    /// 2.
    /// </summary>
    private int TryIncreaseDaySessionNumber(int value)
    {
        value = value > 0 ? value : 0;

        _unsecurePlayer.PlayerValues.DaySessionNumber =
            _appController.TimeManager.DaysSinceInstall > _unsecurePlayer.PlayerValues.DayOfSessionNumber ?
            value :
            _unsecurePlayer.PlayerValues.DaySessionNumber + value;
        _unsecurePlayer.PlayerValues.DayOfSessionNumber = _appController.TimeManager.DaysSinceInstall;

        return _unsecurePlayer.PlayerValues.DaySessionNumber;
    }

    public IList<AchievementsState> Achievements
    {
        get
        {
            return _unsecurePlayer.AchievementsStates ?? (_unsecurePlayer.AchievementsStates = new List<AchievementsState> { });
        }
    }

    public NotifierStates Notifiers
    {
        get
        {
            return _unsecurePlayer.MainMenuNotifiers ?? (_unsecurePlayer.MainMenuNotifiers = new NotifierStates());
        }
    }

    public Dictionary<string, bool> RewardsSet
    {
        get
        {
			return _securePlayer.RewardsSet.RewardsCollection;
        }
    }

    /// <summary>
    /// Creates and stores a state only for uids present in CharacterConfig, so unknown uids return
    /// null. A stored state with null Attributes gets an empty one.
    /// </summary>
    public CharacterState GetCharacterState(string uid)
    {
		CharacterState charState = null;
		_securePlayer.CharacterStates.TryGetValue(uid, out charState);
		if (charState == null && _config.Get<CharacterConfig>().Contains(uid))
		{
			charState = new CharacterState();
			charState.Attributes = new CharacterAttributesState();
			charState.CharacterUid = uid;
			_securePlayer.CharacterStates.Add(uid, charState);
		}

        if(charState != null && charState.Attributes == null)
        {
            charState.Attributes = new CharacterAttributesState();
        }

		return charState;
    }

    /// <summary>
    /// Unlike GetCharacterState, this creates an entry for any uid without a config check, holding
    /// only an empty skin list.
    /// </summary>
    public CharacterFamilyState GetCharacterFamilyState(string uid)
    {
        CharacterFamilyState familyState = null;

		_securePlayer.CharacterFamilyStates.TryGetValue(uid, out familyState);

		if (familyState == null)
		{			
			familyState = new CharacterFamilyState();
			_securePlayer.CharacterFamilyStates.Add(uid, familyState);
		}

        if (familyState.OwnedSkinsList == null)
        {
            familyState.OwnedSkinsList = new List<string>();
        }
        
		return familyState;
    }

    public void SetOverrideSkinForCharacter(string charID, string skinID)
    {
		CharacterState state = GetCharacterState(charID);
		state.SkinOverride = skinID;
    }
		
    public IEnumerable<TimelineProcessState> TimelineProcessStates
    {
        get { return _securePlayer.TimelineProcessStates.Values; }
    }

    public TimelineProcessState GetTimelineProcessState(string uid)
    {
        TimelineProcessState timelineProcess = null;
		_securePlayer.TimelineProcessStates.TryGetValue(uid, out timelineProcess);
        return timelineProcess;
    }

    /// <summary>
    /// An existing process with the same uid is removed with a warning and replaced, never merged.
    /// </summary>
    public void AddTimelineProcess(string uid, string targetUid, int type, double start, double end)
    {
        if(_securePlayer.TimelineProcessStates.ContainsKey(uid))
        {
            Debug.LogWarningFormat("Replacing existing timeline process {0}", uid);
            _securePlayer.TimelineProcessStates.Remove(uid);
        }
        TimelineProcessState newProcess = new TimelineProcessState() { Uid = uid, TargetUid = targetUid, Type = type, StartTime = start, EndTime = end };
        _securePlayer.TimelineProcessStates.Add(uid, newProcess);
    }

    public void RemoveTimelineProcessState(string uid)
    {
        // Remove returns false when the uid is absent; that case only logs a warning.
        bool hasRemoved = _securePlayer.TimelineProcessStates.Remove(uid);
        if(!hasRemoved)
        {
            Debug.LogWarningFormat("No timeline process {0} to remove", uid);
        }
    }

	/// <summary>
	/// States are keyed by sequenceId. An existing state is returned whatever roomId is passed, and
	/// roomId is only checked against RoomConfig when a new state is created.
	/// </summary>
	public RoomState GetRoomState(string sequenceId, string roomId)
	{
		RoomState roomState = null;
		_securePlayer.RoomStates.TryGetValue(sequenceId, out roomState);
		if (roomState == null && _config.Get<RoomConfig>().Contains(roomId))
		{
			roomState = new RoomState();
			roomState.RoomUid              = roomId;
			roomState.WinStreak            = 0;
			roomState.SessionCoinsEarned   = 0;
			roomState.isClaimRewardCollected = false;
			_securePlayer.RoomStates.Add(sequenceId, roomState);
		}

		return roomState;
	}

	public long GetPromotionCounter(string promotionUid)
	{
		// Counters come from the AppController's PromotionManager, not from the Promotions
		// dictionary on this object.
		return _appController.PromotionManager.GetPromotionInfo(promotionUid).Count;
	}

	public long GetPromotionActionCounter(string promotionUid)
	{
		return _appController.PromotionManager.GetPromotionInfo(promotionUid).ActionCounter;
	}

	public int FriendsTotal {
		get
		{
			return _appController.SocialContactsManager.FriendsCount;
		}
	}

	public long FriendsInvited {
		get
		{
			return _unsecurePlayer.PlayerValues.FriendsInviteCounter;
		}
	}

    public void OnMessage(IGameMessage message)
    {
        // Messages that are not PlayerGameMessage are ignored.
        PlayerGameMessage playerGameMessage = message as PlayerGameMessage;
        if(playerGameMessage != null)
        {
            playerGameMessage.Apply(this);
        }
    }

    public void SetPopcornProtobuf(PBPopcorn popcorn)
    {
        // Replaces the whole popcorn object with the given one instead of copying its fields.
        _securePlayer.Popcorn = popcorn;
    }

    public void UpdateRoomIndex(string queue, int roomIdx)
    {
        _securePlayer.ArenaSequenceIndex[queue] = roomIdx;
    }

    public int GetRoomIndex(string queue)
    {
        int roomIdx = -1;
        _securePlayer.ArenaSequenceIndex.TryGetValue(queue, out roomIdx);
        return roomIdx;
    }
}
