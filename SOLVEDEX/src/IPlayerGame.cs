using System.Collections.Generic;
using PBConfig;
using PBGame;
using SOLVEDEX;

/// <summary>
/// The player's saved game as the rest of the client sees it (implemented by PlayerGameImpl).
/// </summary>
public interface IPlayerGame
{
    IWalletManager Wallet { get; }
    float Level { get; }
    int CurrentLevel { get; }
    int SessionNumber { get; }
    double InstallDate { get; }
    bool HasPlayedTutorial { get; set; }
    bool HasShownSocialColletModal { get; set; }
    bool AdsEnabled { get; }
    double TotalIAPPrice { get; }
    int GetSaveNumber { get; }
    PBGacha Gacha { get; }
    PBPopcorn Popcorn { get; }
    PlayerValues PlayerValues { get; }
    NotifierStates Notifiers { get; }
    IDictionary<string, PBPromotionInfo> Promotions { get; }
    Dictionary<string, bool> RewardsSet { get; }
    IList<AchievementsState> Achievements { get; }
    IEnumerable<PBEquipmentItem> Equipment { get; }
    IEnumerable<TimelineProcessState> TimelineProcessStates { get; }

    void AddCharacter(string uid);
    void RemoveCharacter(string uid);
    bool IsCharacterGotByPlayer(string uid);
    int GetOwnedCharactersCount();
    List<string> GetOwnedCharacters();
    CharacterState GetCharacterState(string uid);
    bool IsSkinForFamilyOwned(string familyID, string skinID);

    void AddRoom(string uid);
    void AddTheme(string uid);
    void AddQuotePack(string uid);
    bool IsRoomGotByPlayer(string uid);
    bool IsThemeGotByPlayer(string uid);
    bool IsQuotePackGotByPlayer(string uid);
    int GetOwnedThemesCount();
    List<QuotePackConfig> GetAllQuotePacks();
    RoomState GetRoomState(string sequenceId, string roomId);

    void AddGangFriend(string friend_uid);
    int GetGangFriendsCount();
    long GetConsecutiveWins(GameCategory gameCategory, GameMode gameMode);
    void SetConsecutiveWins(GameCategory gameCategory, GameMode gameMode, long value);

    string GetEquipped(int equipmentType);
    void ClearEquippableItems();
    int InventoryItemCount(string uid);
    void AddItemToInventory(string uid, int count = 1);
    void AddIAPRecord(string uid, double priceUSD);

    void AddTimelineProcess(string uid, string targetUid, int type, double start, double end);
    TimelineProcessState GetTimelineProcessState(string uid);
    void RemoveTimelineProcessState(string uid);
}
