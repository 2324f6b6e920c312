/*
 * Defines the protobuf-net contracts that make up a serialized game save. The root is PBGameState,
 * which pairs a PBPlayer with a PBPlayerGame. PBPlayer holds owned content, currencies,
 * per-character, room and family states, and gacha and purchase records. PBPlayerGame holds save
 * metadata, statistics, promotions, achievements, menu notifiers and one-time flags. The nested
 * classes are plain property bags; apart from CharacterAttributesState.Sum and three constructors,
 * nothing here computes or validates. Each ProtoMember number is the field's tag in the binary
 * stream, so it must stay unique within its class and unchanged for earlier data to read back into
 * the same property, while property names may change freely.
 */
using System;

namespace PBGame
{
	/// <summary>
	/// One record per achievement, tied to it by AchievementUid; StateCode is a raw int and
	/// StateData a free-form string, both interpreted by code outside this file.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class AchievementsState
	{
		[ProtoBuf.ProtoMember(1)]
		public string AchievementUid { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int StateCode { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public double AccomplishedTimeStamp { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public string StateData { get; set; }
	}

	/// <summary>
	/// Holds four per-character attribute levels, serialized under tags 1 to 4.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class CharacterAttributesState
	{
		[ProtoBuf.ProtoMember(1)]
		public int SpeedAttributeLevel { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int InvulnerabilityAttributeLevel { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public int CooldownTimeAttributeLevel { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public int LookTierAttributeLevel { get; set; }

		/// <summary>
		/// Has no ProtoMember attribute, so it is never written to the stream; the getter adds the
		/// four levels on every read, e.g. 2 + 1 + 0 + 3 gives 6. The setter body is empty, so any
		/// value assigned to it is discarded.
		/// </summary>
		public int Sum
		{
			get
			{
				return SpeedAttributeLevel + InvulnerabilityAttributeLevel
					+ CooldownTimeAttributeLevel + LookTierAttributeLevel;
			}
			set { }
		}
	}

	/// <summary>
	/// Per-module notifier record; instances live in NotifierStates keyed by an int.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class NotifierState
	{
		[ProtoBuf.ProtoMember(1)]
		public bool ModuleMenuOpened { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int ModuleUpdatesCount { get; set; }
	}

	[ProtoBuf.ProtoContract]
	public class NotifierStates 
	{
		/// <summary>
		/// A public field rather than a property; protobuf-net serializes it through its tag just
		/// the same.
		/// </summary>
		[ProtoBuf.ProtoMember(1)]
		public System.Collections.Generic.Dictionary<int, NotifierState> Notifiers;

	    /// <summary>
	    /// Starts with an empty dictionary so code using a freshly constructed instance can add
	    /// entries without a null check.
	    /// </summary>
	    public NotifierStates()
	    {
	        Notifiers = new System.Collections.Generic.Dictionary<int, NotifierState>();
	    }
	}

	/// <summary>
	/// Promotion record stored in PBPlayerGame.Promotions under a string key; Start is a double
	/// timestamp while Count and ActionCounter are 64-bit counts.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBPromotionInfo
	{
		[ProtoBuf.ProtoMember(1)]
		public double Start { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public long Count { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public long ActionCounter { get; set; }
	}

	/// <summary>
	/// Saved progress for one character, stored in PBPlayer.CharacterStates under a string key;
	/// Attributes is a nested message and is null on a new instance until assigned.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class CharacterState
	{
		[ProtoBuf.ProtoMember(1)]
		public string CharacterUid { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int Cxp { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public CharacterAttributesState Attributes { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public bool SpecialAbilityUnlocked { get; set; }

		[ProtoBuf.ProtoMember(5)]
		public string SkinOverride { get; set; }

		/// <summary>
		/// The ad timing values here are doubles, matching the other timestamp fields of this file
		/// except PBPlayer's two int timestamps.
		/// </summary>
		[ProtoBuf.ProtoMember(6)]
		public double LastTimeAdWatched { get; set; }

		[ProtoBuf.ProtoMember(7)]
		public int AdsWatched { get; set; }

		[ProtoBuf.ProtoMember(8)]
		public bool IsRented { get; set; }

		[ProtoBuf.ProtoMember(9)]
		public double NextTimeAdAvailable { get; set; }

		[ProtoBuf.ProtoMember(10)]
		public bool HasClaimedRetiredBonus { get; set; }

		[ProtoBuf.ProtoMember(11)]
		public bool HasClaimedCompletionBonus { get; set; }
	}

	/// <summary>
	/// Maps a string key to a bool per entry; a missing key and a key mapped to false are distinct
	/// states for any code that reads it.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class Rewards
	{
		[ProtoBuf.ProtoMember(1)]
		public System.Collections.Generic.Dictionary<string, bool> RewardsCollection;
	    /// <summary>
	    /// Same initialization as NotifierStates: the dictionary exists, empty, as soon as the
	    /// object is constructed.
	    /// </summary>
	    public Rewards()
	    {
	        RewardsCollection = new System.Collections.Generic.Dictionary<string, bool>();
	    }
	}

	/// <summary>
	/// One timed process with start and end times as doubles, keyed in
	/// PBPlayer.TimelineProcessStates by string; Type is a raw int code and TargetUid identifies
	/// what it applies to.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class TimelineProcessState
	{
		[ProtoBuf.ProtoMember(1)]
		public string Uid { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int Type { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public string TargetUid { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public double StartTime { get; set; }

		[ProtoBuf.ProtoMember(5)]
		public double EndTime { get; set; }
	}

	/// <summary>
	/// Tracks one currency as three separate 64-bit totals rather than a single balance, so
	/// purchases, earnings and spending remain distinguishable.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBWalletCurrency
	{
		/// <summary>
		/// All three totals start at zero for a new record.
		/// </summary>
		public PBWalletCurrency()
		{
			Bought = 0;
			Earned = 0;
			Spent = 0;
		}

		[ProtoBuf.ProtoMember(1)]
		public long Bought { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public long Earned { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public long Spent { get; set; }
	}

	/// <summary>
	/// Adds no members of its own; its content is the inherited dictionary, one PBWalletCurrency
	/// per string key, and it is used as PBPlayer.Wallet.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class Wallet : System.Collections.Generic.Dictionary<string, PBWalletCurrency>
	{
	}

	/// <summary>
	/// Root of the save: tag 1 holds the player's persistent data and tag 2 the game and session
	/// data; either is null until set or read.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBGameState
	{
		[ProtoBuf.ProtoMember(1)]
		public PBPlayer Player
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(2)]
		public PBPlayerGame Game
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Has no constructor, so every collection and nested object here is null on a new instance
	/// until assigned or filled by deserialization.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBPlayer
	{
		[ProtoBuf.ProtoMember(1)]
		public Wallet Wallet { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public System.Collections.Generic.List<string> CharactersOwned { get; set; }

		/// <summary>
		/// Keyed by an int, as is LastEquippedItems below, which maps the same kind of int key to a
		/// string.
		/// </summary>
		[ProtoBuf.ProtoMember(3)]
		public System.Collections.Generic.Dictionary<int, PBEquipmentItem> EquippableItems { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public float Level { get; set; }

		[ProtoBuf.ProtoMember(5)]
		public long ExtraXP { get; set; }

		[ProtoBuf.ProtoMember(6)]
		public System.Collections.Generic.Dictionary<int, string> LastEquippedItems { get; set; }

		[ProtoBuf.ProtoMember(7)]
		public System.Collections.Generic.List<string> RoomsOwned { get; set; }

		[ProtoBuf.ProtoMember(8)]
		public System.Collections.Generic.Dictionary<string, CharacterState> CharacterStates { get; set; }

		[ProtoBuf.ProtoMember(9)]
		public System.Collections.Generic.List<string> QuotePacksOwned { get; set; }

		[ProtoBuf.ProtoMember(10)]
		public Rewards RewardsSet { get; set; }

		[ProtoBuf.ProtoMember(11)]
		public System.Collections.Generic.Dictionary<string, RoomState> RoomStates { get; set; }

		[ProtoBuf.ProtoMember(12)]
		public System.Collections.Generic.Dictionary<string, TimelineProcessState> TimelineProcessStates { get; set; }

		[ProtoBuf.ProtoMember(13)]
		public System.Collections.Generic.Dictionary<string, int> ItemInventory { get; set; }
 
		[ProtoBuf.ProtoMember(14)]
		public System.Collections.Generic.List<string> VisualThemesOwned { get; set; }

		/// <summary>
		/// Stored as int, unlike the double timestamps used elsewhere in this file, so values must
		/// fit in 32 bits.
		/// </summary>
		[ProtoBuf.ProtoMember(15)]
		public int LastBronzeTicketTimestamp { get; set; }

		[ProtoBuf.ProtoMember(16)]
		public int LastAdTimestamp { get; set; }

        [ProtoBuf.ProtoMember(17)]
		public PBPopcorn Popcorn { get; set; }

        [ProtoBuf.ProtoMember(18)]
        public int AdsPendingToProcess { get; set; }

        [ProtoBuf.ProtoMember(19)]
        public System.Collections.Generic.Dictionary<string, CharacterFamilyState> CharacterFamilyStates
        { get; set; }

		[ProtoBuf.ProtoMember(20)]
		public PBGacha Gacha { get; set; }

		[ProtoBuf.ProtoMember(21)]
		public System.Collections.Generic.Dictionary<string, int> ArenaSequenceIndex { get; set; }

		/// <summary>
		/// Each purchase is kept as a PBIAPRecord; TotalIAPUSD and MaxIAPUSD below are stored
		/// separately and are not derived from this list here.
		/// </summary>
		[ProtoBuf.ProtoMember(22)]
		public System.Collections.Generic.List<PBIAPRecord> IAPHistory { get; set; }

		[ProtoBuf.ProtoMember(23)]
		public double TotalIAPUSD { get; set; }

		[ProtoBuf.ProtoMember(24)]
		public double MaxIAPUSD { get; set; }

		[ProtoBuf.ProtoMember(25)]
		public string MaxIAPBought { get; set; }
	}

	/// <summary>
	/// Game-level save data; SaveTime is a double and SaveNumber an int counter, neither updated in
	/// this file.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBPlayerGame
	{
		[ProtoBuf.ProtoMember(1)]
		public double SaveTime { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int SaveNumber { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public System.Collections.Generic.List<string> Gang { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public PlayerValues PlayerValues { get; set; }

		[ProtoBuf.ProtoMember(5)]
		public System.Collections.Generic.Dictionary<string, PBPromotionInfo> Promotions { get; set; }

		[ProtoBuf.ProtoMember(6)]
		public bool AdsEnabled
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(7)]
		public System.Collections.Generic.List<AchievementsState> AchievementsStates
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(8)]
		public NotifierStates MainMenuNotifiers
		{
			get;
			set;
		}
		
		[ProtoBuf.ProtoMember(9)]
		public bool HasPlayedTutorial
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(10)]
		public bool HasShownSocialColletModal
		{
			get;
			set;
		}
	}

    /// <summary>
    /// One purchase entry: an identifier, its price in US dollars as a double and a double
    /// timestamp.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class PBIAPRecord
    {
        [ProtoBuf.ProtoMember(1)]
		public string Uid
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(2)]
		public double PriceUSD
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(3)]
		public double Timestamp
		{
			get;
			set;
		}
    }

	[ProtoBuf.ProtoContract]
	public class PBEquipmentItem
	{
		[ProtoBuf.ProtoMember(1)]
		public string Uid
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Roll counters for three tiers plus free-roll and ad timing; RouletteRandomSeed is persisted,
	/// so the stored seed is read back after a reload.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBGacha
	{
		[ProtoBuf.ProtoMember(1)]
		public int RouletteRandomSeed
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(2)]
		public double NextFreeRollTime
		{
			get;
			set;
		}

		/// <summary>
		/// Tags 3 and 4 are not assigned in this class; tags need only be unique within a class,
		/// not contiguous.
		/// </summary>
		[ProtoBuf.ProtoMember(5)]
		public int TotalBronzeRolls
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(6)]
		public int TotalSilverRolls
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(7)]
		public int TotalGoldenRolls
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(8)]
		public double LastTimeAdsWatched
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(9)]
		public int FreeRollsEarnedByAds
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(10)]
		public double LastFreeRollTimestamp
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(11)]
		public double NextAdsTimestamp
		{
			get;
			set;
		}

		[ProtoBuf.ProtoMember(12)]
		public int FreeRollsEarned
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Per-player statistics; most are 64-bit counters, with a few int session values, bool flags
	/// and one string.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PlayerValues
	{
		//	Total number of matches for this player
		[ProtoBuf.ProtoMember(1)]
		public long PlayerMatches { get; set; }

		//	Sum of 1v1 Death Match consecutive wins
		[ProtoBuf.ProtoMember(2)]
		public long OneVsOneDeathMatchConsecutiveWins { get; set; }

		//	Sum of 4 Players Death Match consecutive wins
		[ProtoBuf.ProtoMember(3)]
		public long FourPlayersDeathMatchConsecutiveWins { get; set; }

		//	Sum of 1v1 Hot Potato consecutive wins
		[ProtoBuf.ProtoMember(4)]
		public long OneVsOneHotPotatoConsecutiveWins { get; set; }

		//	Sum of 4 Player Hot Potato consecutive wins
		[ProtoBuf.ProtoMember(5)]
		public long FourPlayersHotPotatoConsecutiveWins { get; set; }

		//	Sum of CTF consecutive wins
		[ProtoBuf.ProtoMember(6)]
		public long CTFConsecutiveWins { get; set; }

		//	Number of sessions played
		[ProtoBuf.ProtoMember(7)]
		public int SessionNumber { get; set; }

		//	Count the number of times player has started the game during the same day.
		[ProtoBuf.ProtoMember(8)]
		public int DaySessionNumber { get; set; }

		[ProtoBuf.ProtoMember(9)]
		public int DayOfSessionNumber { get; set; }
		
		//	If player has already rated the app
		[ProtoBuf.ProtoMember(10)]
		public bool IsAppRated { get; set; }

		//	If player has already liked app on FB
		[ProtoBuf.ProtoMember(11)]
		public bool IsAppLikeFB { get; set; }

		//	Total number of matches won
		[ProtoBuf.ProtoMember(12)]
		public long WinsTotal { get; set; }

		//	Number of Death Match wins
		[ProtoBuf.ProtoMember(13)]
		public long DeathmatchWinsTotalCounter { get; set; }

		[ProtoBuf.ProtoMember(14)]
		public long PerfectWinsCounter { get; set; }

		//	Number of CTF wins
		[ProtoBuf.ProtoMember(15)]
		public long CTFWinsTotalCounter { get; set; }

		[ProtoBuf.ProtoMember(16)]
		public long CTFWinsWithFriendsTotalCounter { get; set; }

		[ProtoBuf.ProtoMember(17)]
		public long HotPotatoWinsTotalCounter { get; set; }

		[ProtoBuf.ProtoMember(18)]
		public long HotPotatoWinsWithFiendsTotalCounter { get; set; }

		/// <summary>
		/// Tags 19 and 20 are not assigned here, nor are 27 to 29 and 42 further down; gaps are
		/// allowed as long as each tag stays unique in the class.
		/// </summary>
		[ProtoBuf.ProtoMember(21)]
		public long FlagsCollectedCounter { get; set; }

		[ProtoBuf.ProtoMember(22)]
		public long FlagsRecapturedCounter { get; set; }

		[ProtoBuf.ProtoMember(23)]
		public long KillWithFlagCarryCounter { get; set; }

		[ProtoBuf.ProtoMember(24)]
		public long ConsecutiveAvoidReceivingPotatoCounter { get; set; }

		//	counter for number of time a player stuns a enemy
		[ProtoBuf.ProtoMember(25)]
		public long StunsTotalCounter { get; set; }

		//	Number of times a player stunned a player holding the bomb
		[ProtoBuf.ProtoMember(26)]
		public long StunPlayerWithPotatoCounter { get; set; }

		[ProtoBuf.ProtoMember(30)]
		public long ChickenRideKillingCounter { get; set; }

		[ProtoBuf.ProtoMember(31)]
		public long ChickenRiderRipperCounter { get; set; }

		[ProtoBuf.ProtoMember(32)]
		public long EndGameOnChickenCounter { get; set; }

		[ProtoBuf.ProtoMember(33)]
		public long NoDoubleJumpKillingCounter { get; set; }

		/// <summary>
		/// Unlike the other counters, this one is a float, so it can hold fractional amounts.
		/// </summary>
		[ProtoBuf.ProtoMember(34)]
		public float RopeSwingingCounter { get; set; }

		[ProtoBuf.ProtoMember(35)]
		public long MatchesWOHazardDeathCounter { get; set; }

		[ProtoBuf.ProtoMember(36)]
		public long MatchesWOChickenRideCounter { get; set; }

		[ProtoBuf.ProtoMember(37)]
		public long DoubleKillCounterCounter { get; set; }

		[ProtoBuf.ProtoMember(38)]
		public long TrippleKillCounterCounter { get; set; }

		[ProtoBuf.ProtoMember(39)]
		public long SuccessfulTauntCounter { get; set; }

		[ProtoBuf.ProtoMember(40)]
		public long GamesSinceGachaCharacterCounter { get; set; }

		//	Uid of the last character won in a roll
		[ProtoBuf.ProtoMember(41)]
		public string LastCharacterFromGacha { get; set; }

		[ProtoBuf.ProtoMember(43)]
		public long FriendsInviteCounter { get; set; }

	}

	/// <summary>
	/// One reward: a currency key as a string and an int amount.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBPopcornPrize
	{
		[ProtoBuf.ProtoMember(1)]
		public string Currency { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int Amount { get; set; }
	}

	/// <summary>
	/// State of one timed event; StepsReward is a list of prizes, and NumStepsCompleted is a
	/// separate int that this class does not tie to the list length.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class PBPopcorn
	{
		[ProtoBuf.ProtoMember(1)]
        public bool IsActive { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int NumStepsCompleted { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public System.Collections.Generic.List<PBPopcornPrize> StepsReward { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public double EndTime { get; set; }
		
		[ProtoBuf.ProtoMember(5)]
		public bool Ended { get; set; }

		[ProtoBuf.ProtoMember(6)]
		public bool FirstEventStarted { get; set; }

		[ProtoBuf.ProtoMember(7)]
		public bool PayerPriorToFirstEvent { get; set; }
	}

	/// <summary>
	/// Per-room record stored in PBPlayer.RoomStates under a string key; the reward fields pair a
	/// collected flag with a double timestamp, and RemainingTime and EndTime are both stored.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class RoomState
	{
		[ProtoBuf.ProtoMember(1)]
		public string RoomUid { get; set; }

		[ProtoBuf.ProtoMember(2)]
		public int WinStreak { get; set; }

		[ProtoBuf.ProtoMember(3)]
		public int SessionCoinsEarned { get; set; }

		[ProtoBuf.ProtoMember(4)]
		public bool isClaimRewardCollected { get; set; }

		[ProtoBuf.ProtoMember(5)]
		public double LastClaimRewardTimeStamp { get; set; }

		[ProtoBuf.ProtoMember(6)]
		public double RemainingTime { get; set; }

		[ProtoBuf.ProtoMember(7)]
		public double EndTime { get; set; }
	}

	/// <summary>
	/// Skins owned within one character family, stored in PBPlayer.CharacterFamilyStates under a
	/// string key.
	/// </summary>
	[ProtoBuf.ProtoContract]
	public class CharacterFamilyState
	{
		[ProtoBuf.ProtoMember(1)]
		public string FamilyUid { get; set; }

		/// <summary>
		/// Declared as the IList interface rather than a concrete List.
		/// </summary>
		[ProtoBuf.ProtoMember(2)]
		public System.Collections.Generic.IList<string> OwnedSkinsList { get; set; }
	}
}
