/*
 * Combines a character's static configuration with the player's saved state for that character and
 * exposes the derived progression, skin, lock and attribute values. The nested factory builds each
 * instance. It first reads the character config, then the grade config named by that config's
 * grade, then keeps the skin configs whose family matches. Most values are computed again on every
 * read. Level, retirement and completion all compare the state's Cxp against the grade's level
 * thresholds. Attribute multipliers index per-attribute level lists by the stored attribute
 * levels. AddCxp, IncrementAttribute and UpdateVideosWatched write straight into the state object,
 * while setting the skin override sends a message instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.GameAssets.Scripts.Context.Audio;
using SOLVEDEX.CharacterActions;
using Minovo.Core.Systems;
using PBConfig;
using PBGame;
using RPC.Character;
using RSG;
using UnityEngine;

namespace SOLVEDEX
{
	public class Character
	{
		public static class Factory
		{
			public static Character Create(string uid, AppController appController, ICharacterManager charactersManager)
			{
				var character = new Character
				{
					Uid = uid,
					_characterManager = charactersManager,
					_playerGame = appController.PlayerGameManager.GetPlayerGame(),
					_config = appController.Config,
					_localizationManager = appController.LocalizationManager,
					_charConfig = appController.Config.GetFromDictionary<CharacterConfig>(uid)
				};

				// This needs _charConfig.Grade, so it can only run after the object initializer
				// has set _charConfig.
				character._charGradeConfig = appController.Config.GetFromDictionary<CharacterGradeConfig>(character._charConfig.Grade);
				// The full skin table is kept because the prefab lookups by skin uid index it
				// directly, while _charSkinList holds only this family's skins.
				character._charSkinConfigsDict = appController.Config.Get<CharacterSkinConfig>() as Dictionary<string, CharacterSkinConfig>;
				character._charSkinList = new List<CharacterSkinConfig>();
				foreach (var skinConfig in character._charSkinConfigsDict.Values)
				{
					// FamilyId reads _charConfig, which is why the filtering comes after the
					// initializer.
					if (skinConfig.CharacterFamily.Equals(character.FamilyId))
					{
						character._charSkinList.Add(skinConfig);
					}
				}
				return character;
			}
		}

		private ICharacterManager _characterManager;
        private ILocalizationManager _localizationManager;

		private CharacterConfig _charConfig;
        private CharacterGradeConfig _charGradeConfig;
        private Dictionary<string,CharacterSkinConfig> _charSkinConfigsDict;

        private List<CharacterSkinConfig> _charSkinList;
		private IPlayerGame _playerGame;
		private IConfig _config;

		private Character()
		{
		}

		public string Uid { get; private set; }

		/// <summary>
		/// The keys are built from the uppercased config value, so a grade of "rare" looks up
		/// "GRADE_TITLE_RARE".
		/// </summary>
		public string LocalizedGradeName => _localizationManager.getLocalizedText("GRADE_TITLE_" + _charConfig.Grade.ToUpper());
		public string LocalizedFamilyName => _localizationManager.getLocalizedText("FAMILY_TITLE_" + _charConfig.Family.ToUpper());
		public string LocalizedFullFamilyName => LocalizedFamilyName + " " + _localizationManager.getLocalizedText("FAMILY");
		public string LocalizedFamilyAbout => _localizationManager.getLocalizedText("FAMILY_ABOUT_"+_charConfig.Family.ToUpper());
		public string LocalizedFullName => LocalizedGradeName + " " + LocalizedFamilyName;

		/// <summary>
		/// This is a lazy iterator, so Level is read when the caller enumerates, not when the
		/// property is accessed. If neither default nor locked abilities are configured, it yields
		/// one null entry rather than nothing. Default abilities are never locked and carry
		/// LevelToUnlock -1. The single locked ability stays locked while Level is below the
		/// grade's LevelToUnlockAbility.
		/// </summary>
		public IEnumerable<SpecialAbilityInfo> SpecialAbilities
		{
			get
			{
				if(_charConfig.DefaultAbilities == null && _charConfig.LockedAbility == null)
				{
					yield return null;
				}
				
				if (_charConfig.DefaultAbilities != null)
				{
					foreach (var itemUid in _charConfig.DefaultAbilities)
					{
						yield return new SpecialAbilityInfo()
						{
							AbilityItemConfg = _config.GetFromDictionary<EquipmentItemConfig>(itemUid),
							IsLocked = false,
							LevelToUnlock = -1
						};
					}
				}
				
				if(_charConfig.LockedAbility != null)
				{
					yield return new SpecialAbilityInfo()
					{
						AbilityItemConfg = _config.GetFromDictionary<EquipmentItemConfig>(_charConfig.LockedAbility),
						IsLocked = _charGradeConfig.LevelToUnlockAbility > Level,
						LevelToUnlock = _charGradeConfig.LevelToUnlockAbility
					};
				}
			}
		}

		/// <summary>
		/// The parse is case-insensitive and throws if the config grade matches no CharacterGrade
		/// name.
		/// </summary>
		public CharacterGrade Grade => (CharacterGrade)Enum.Parse(typeof(CharacterGrade), _charConfig.Grade, true);
		public string FamilyId => _charConfig.Family;

		public CharacterFamily CharacterFamily => _characterManager.GetCharacterFamily(_charConfig.Family);

		/// <summary>
		/// The getter reads the stored override. The setter does not write the state itself; it
		/// sends a SetOverrideSkinForCharacter command through AppController.
		/// </summary>
		public string OverridedSkin
		{
			get
			{
				return _playerGame.GetCharacterState(Uid).SkinOverride;
			}
			set
			{
				AppController.TriggerMessage(new PlayerGame.PlayerGameMessage(new PlayerGame.Commands.SetOverrideSkinForCharacter(Uid, value)));
			}
		}

		public string TierName => CharacterHelper.TierToSpineSkinName(TierNumber);
		/// <summary>
		/// The stored tier level is 0-based and clamped to 0..2, so TierNumber is 1..3.
		/// </summary>
		public int TierNumber => GetAttributeLevel(CharacterAttributeType.CharacterAttributeTier) + 1;
		public int MaxTierNumber => GetMaxAttributeLevel(CharacterAttributeType.CharacterAttributeTier) + 1;

		public int TotalCurrentCxp => CharacterState.Cxp;
		public float TotalCurrentCxpProgress => System.Math.Min(1f, ((float) CharacterState.Cxp / (float) MaxCxp));
		public string TotalCurrentCxpProgressString
		{
			get
			{
				if (IsRetired)
				{
					return _localizationManager.getLocalizedText("RETIRED_UPPR");
				}
				var xpWordText = _localizationManager.getLocalizedText("XP");
				return $"{TotalCurrentCxp} {xpWordText} / {MaxCxp} {xpWordText}";
			}
		}

		/// <summary>
		/// Returns two progress fractions. The first is the fraction within the current level. The
		/// second is the fraction where the player stood before the last gain, measured inside the
		/// previous level's span if that gain crossed a level boundary. Example: with thresholds
		/// [100, 300, 600] and Cxp 350, the level is 3, current is 300 and next is 600, so the
		/// current fraction is 50/300 ≈ 0.17. After a gain of 100, the earlier Cxp was 250, which
		/// is below 300, so the previous fraction is (250-100)/(300-100) = 0.75.
		/// </summary>
		public CharacterCxpProgressInfo CurrentLevelCxpProgress
		{
			get
			{
				var currentLevel = Level;
				var nextLevel = currentLevel + 1;
				// Level never drops below 1, and GetCxpForLevel returns 0 for levels below 2.
				var previousLevel = 1;
				if(currentLevel > 1)
				{
					previousLevel = currentLevel - 1;
				}
				
				var prevLogCxp = GetCxpForLevel(previousLevel);
				var currentLevelCxp = GetCxpForLevel(currentLevel);
				var nextLevelCxp = GetCxpForLevel(nextLevel);
				
				// This is Cxp before the most recent AddCxp on this instance. LastCxpGained is 0
				// until then, so this equals the current total.
				var charLastCxp = TotalCurrentCxp - GetLastCxpGained();
				var previouslyLeveledUp = false;
				var currentDiff = nextLevelCxp - currentLevelCxp;
				if (charLastCxp < currentLevelCxp)
				{
					previouslyLeveledUp = true;
					currentDiff = currentLevelCxp - prevLogCxp;
				}
				
				var xpWordText = _localizationManager.getLocalizedText("XP");
				return new CharacterCxpProgressInfo
				{
					CurrentLevelCxpProgressNorm = (float)(TotalCurrentCxp - currentLevelCxp) / (nextLevelCxp - currentLevelCxp),
					CurrentLevelCxpProgressString = $"{TotalCurrentCxp} {xpWordText} / {nextLevelCxp} {xpWordText}",
					
					PreviouslyLeveledUp = previouslyLeveledUp,
					PreviousLevelCxpProgressNorm = (float)(charLastCxp - (previouslyLeveledUp ? prevLogCxp : currentLevelCxp)) / currentDiff,
				};
			}
		}

		/// <summary>
		/// Taken from the last entry of the grade's level list, which also marks retirement. It
		/// throws on an empty list.
		/// </summary>
		private int MaxCxp
		{
			get
			{
				var levels = _charGradeConfig.Levels;
				return levels[levels.Count - 1].Cxp;
			}
		}
		/// <summary>
		/// Each read fetches the state from the player game again.
		/// </summary>
		private CharacterState CharacterState => _playerGame.GetCharacterState(Uid);

		/// <summary>
		/// Weighted 80% on Cxp and 20% on attribute levels, each clamped to 0..1. Example: Cxp 300
		/// of 600 gives 0.5, and an attribute sum of 4 out of 10 gives 0.4. The result is 0.8*0.5 +
		/// 0.2*0.4 = 0.48.
		/// </summary>
		public float Completion
		{
			get
			{
				var charState = CharacterState;
				var xpCompletion = Mathf.Clamp01((float)charState.Cxp / _charGradeConfig.Levels.Last().Cxp);
				var attributeSum = charState.Attributes.Sum;
				var attrbutesCompletion = Mathf.Clamp01((float)attributeSum / (float)MaxAttributeSum);
				return 0.8f * xpCompletion + 0.2f * attrbutesCompletion;
			}
		}

		/// <summary>
		/// _charSkinList is already filtered by family at creation, so this returns a new list with
		/// the same skins.
		/// </summary>
		public List<CharacterSkinConfig> FamilySkins()
		{
			return _charSkinList.FindAll(x => x.CharacterFamily.Equals(FamilyId));
		}

		/// <summary>
		/// Maps each family skin uid to whether the player game reports it owned for this family.
		/// </summary>
		public Dictionary<string, bool> OwnedSkins()
		{
			var dict = new Dictionary<string, bool>();
			foreach (var obj in _charSkinList)
			{
				dict.Add(obj.Uid, IsSkinOwned(obj.Uid));
			}
			return dict;
		}

		private bool IsSkinOwned(string uid)
		{
			return _playerGame.IsSkinForFamilyOwned(FamilyId, uid);
		}

		/// <summary>
		/// Returns null when no family skin has that uid.
		/// </summary>
		public CharacterSkinConfig SkinById(string id)
		{
			return _charSkinList.Find(a => a.Uid.Equals(id));
		}

		public CharacterSkinConfig SkinByIndex(int idx)
		{
			if(idx < 0 || idx >= _charSkinList.Count)
			{
				return null;
			}
			return _charSkinList[idx];
		}

        /// <summary>
        /// Locked when either requirement is unmet. LockReason checks the same two conditions in
        /// the same order, level first.
        /// </summary>
        public bool IsLocked =>
            _playerGame.CurrentLevel < _charConfig.RequiredLevel ||
            _playerGame.GetOwnedCharactersCount() < _charConfig.RequiredCharacters;


        /// <summary>
        /// True only when the family has a previous character and that character has not reached
        /// MaxCxp.
        /// </summary>
        public bool IsPrevCharEmployed
        {
            get
            {
                var family = CharacterFamily;
                var prevChar = family.GetPreviousCharacter(this);
                return prevChar != null && !prevChar.IsRetired;
            }
        }

        public CharacterLockReason LockReason
        {
            get
            {
                if(_playerGame.CurrentLevel < _charConfig.RequiredLevel)
                {
                    return CharacterLockReason.ByLevel;
                }
                if(_playerGame.GetOwnedCharactersCount() < _charConfig.RequiredCharacters)
                {
                    return CharacterLockReason.ByCharCount;
                }
                return CharacterLockReason.None;
            }
        }

        public int RequiredLevel => _charConfig.RequiredLevel;

        /// <summary>
        /// Free characters count as playable without being owned.
        /// </summary>
        public bool IsAvailableToPlay => _charConfig.IsFree || IsOwned;
        public bool IsOwned => _playerGame.IsCharacterGotByPlayer(Uid);
        public int RequiredCharCount => _charConfig.RequiredCharacters;
        /// <summary>
        /// Exactly 1 only when Cxp has reached the last threshold and every attribute sum has
        /// reached the grade maximum.
        /// </summary>
        public bool IsComplete => Completion.Equals(1f);

        /// <summary>
        /// Counts thresholds reached in ascending Cxp order, starting from 1. With thresholds [100,
        /// 300, 600], Cxp 0 gives level 1, 350 gives level 3 and 600 gives level 4, which equals
        /// MaxLevel.
        /// </summary>
        public int Level
		{
			get
			{
				var level = 1;
				var charLastCxp = CharacterState.Cxp;
				foreach (var charLevelConfig in _charGradeConfig.Levels.OrderBy(a => a.Cxp))
				{
					if (charLastCxp >= charLevelConfig.Cxp)
					{
						level++;
					}
					else
					{
						break;
					}
				}
				return level;
			}
		}
		public int MaxLevel => _charGradeConfig.Levels.Count + 1;

		public bool IsRetired
		{
			get
			{
				var currentCharCxp = CharacterState.Cxp;
				return currentCharCxp >= MaxCxp;
			}
		}
		public bool HasClaimedRetiredBonus => CharacterState.HasClaimedRetiredBonus;
		public bool HasClaimedCompletionBonus => CharacterState.HasClaimedCompletionBonus;

		/// <summary>
		/// True when the character is playable and the wallet can pay the upgrade price at the
		/// current level of at least one attribute type.
		/// </summary>
		public bool IsUpgradable
		{
			get
			{
				if (!IsAvailableToPlay)
				{
					return false;
				}
				
				return Enum.GetValues(typeof(CharacterAttributeType)).Cast<CharacterAttributeType>()
					.Select(enumValue => GetAttributeInfo(enumValue))
					.Any(attributeInfo => _playerGame.Wallet.CanSpend(attributeInfo.UpgradePrice));
			}
		}

		public bool IsFemale => _charConfig.IsFemale;

		public int AdsWatchToUnlock => _charConfig.AdsWatchToUnlock;
		public int AdsAlreadyWatched => CharacterState.AdsWatched;
		public double LastTimeAdWatched => CharacterState.LastTimeAdWatched;
		public double NextTimeAdAvailable => CharacterState.NextTimeAdAvailable;

		public Price BuyPrice => _charConfig.Price;

		public Price RentPrice => _charConfig.RentPrice;

		public bool IsFreeOfPrice => _charConfig.Price.IsFree();
		
		public bool IsFreeOfRentPrice => _charConfig.RentPrice.IsFree();

		/// <summary>
		/// Matching here is case-sensitive, unlike the Grade property. An unknown grade logs an
		/// error and falls back to BRONZE.
		/// </summary>
		public GachaType GachaType
		{
			get
			{
				switch(_charConfig.Grade)
				{
					case "common":
						return GachaType.BRONZE;
					case "rare":
						return GachaType.SILVER;
					case "legendary":
						return GachaType.GOLDEN;
					default:
						Debug.LogErrorFormat("Gacha not found for character grade {0}", _charConfig.Grade);
						return GachaType.BRONZE;
				}
			}
		}

		/// <summary>
		/// Stored Cxp is capped at MaxCxp, and LastCxpGained records only the part that fit.
		/// Example: with MaxCxp 600 and Cxp 550, adding 100 stores 600 and records a gain of 50. A
		/// negative amount lowers Cxp with no floor.
		/// </summary>
		public void AddCxp(int cxpToAdd)
		{
			var charState = CharacterState;
			var charCxp = charState.Cxp;

			var currentMaxCxp = MaxCxp;

			LastCxpGained = System.Math.Min(cxpToAdd, System.Math.Max(0, currentMaxCxp - charCxp));

			charCxp += cxpToAdd;

			if (charCxp > currentMaxCxp)
			{
				charCxp = currentMaxCxp;
			}
			charState.Cxp = charCxp;
		}

		/// <summary>
		/// Kept only in memory on this instance and not in the character state.
		/// </summary>
		private int LastCxpGained;

		public int GetLastCxpGained()
		{
			return LastCxpGained;
		}
		
		/// <summary>
		/// forbidOverride only matters for UISkin. Any other unhandled type logs an error and
		/// returns null.
		/// </summary>
		public string GetPrefabName(CharacterPrefabType prefabType, bool forbidOverride = false)
		{
			switch (prefabType)
			{
				case CharacterPrefabType.UISkin:
					return GetUiSkinPrefabName(forbidOverride);
				case CharacterPrefabType.UIIcon:
					return _charConfig.UIIconPrefab;
				case CharacterPrefabType.UICards:
					return _charConfig.UICardsPrefab;
			}
			Debug.LogErrorFormat("No prefab name found for type {0}", prefabType);
			return null;
		}
		
		/// <summary>
		/// A null uid gives the character's default UI prefab. Any other uid is indexed in the full
		/// skin table, which throws for an unknown uid.
		/// </summary>
		public string GetUISkinPrefabName(string skinUid)
		{
			if (skinUid == null)
			{
				Debug.Log(_charConfig.UIPrefab);
				return _charConfig.UIPrefab;
			}

			Debug.Log(_charSkinConfigsDict[skinUid].UIPrefab);
			return _charSkinConfigsDict[skinUid].UIPrefab;
		}
		
		/// <summary>
		/// Same lookup as GetUISkinPrefabName but for the in-game Prefab.
		/// </summary>
		public string GetSkinPrefabName(string skinUid)
		{
			if (skinUid == null)
			{
				Debug.Log(_charConfig.Prefab);
				return _charConfig.Prefab;
			}

			Debug.Log(_charSkinConfigsDict[skinUid].Prefab);
			return _charSkinConfigsDict[skinUid].Prefab;
		}

		/// <summary>
		/// An override uid missing from the skin table throws on the index.
		/// </summary>
		private string GetUiSkinPrefabName(bool forbidOverride)
		{
			var charState = CharacterState;
			if (charState.SkinOverride == null || forbidOverride)
			{
				// Vamos a usar el UIPrefab default si no tiene override o si no el UI no permite overrides
				return _charConfig.UIPrefab;
			}
			return _charSkinConfigsDict[charState.SkinOverride].UIPrefab;
		}

		/// <summary>
		/// Levels below 2 need 0 Cxp, and level n maps to Levels[n-2]. With three entries, level 4
		/// reads index 2, and level 5 or above logs a warning and returns the last threshold.
		/// </summary>
		public int GetCxpForLevel(int level)
		{
			if (level < 2)
			{
				return 0;
			}
			var realLevel = level - 2;
			if (realLevel >= _charGradeConfig.Levels.Count)
			{
				Debug.LogWarningFormat("Level {0} is to high for character {1}", level, Uid);
				return _charGradeConfig.Levels[_charGradeConfig.Levels.Count - 1].Cxp;
			}

			return _charGradeConfig.Levels[realLevel].Cxp;
		}

		/// <summary>
		/// Uses the same level-to-index mapping as GetCxpForLevel. Levels below 2 or beyond the
		/// list return a new empty dictionary.
		/// </summary>
		public Dictionary<string, string> GetRewardForLevel(int level)
		{
			var reward = new Dictionary<string, string>();
			if (level < 2)
			{
				return reward;
			}
			var realLevel = level - 2;
			if (realLevel >= _charGradeConfig.Levels.Count)
			{
				Debug.LogErrorFormat("Level {0} is to high for character {1}", level, Uid);
				return reward;
			}

			return _charGradeConfig.Levels[realLevel].Reward;
		}

		/// <summary>
		/// Stored levels are clamped to 0..5, or 0..2 for tier, so corrupt state cannot index
		/// outside that range. An unhandled type gives 0.
		/// </summary>
		private int GetAttributeLevel(CharacterAttributeType attributeType)
		{
			var charState = CharacterState;
			switch (attributeType)
			{
				case CharacterAttributeType.CharacterAttributeSpeed:
					return Math.Clamp(charState.Attributes.SpeedAttributeLevel, 0, 5);
				case CharacterAttributeType.CharacterAttributeInvulnerabilityTime:
					return Math.Clamp(charState.Attributes.InvulnerabilityAttributeLevel, 0, 5);
				case CharacterAttributeType.CharacterAttributeCooldownTime:
					return Math.Clamp(charState.Attributes.CooldownTimeAttributeLevel, 0, 5);
				case CharacterAttributeType.CharacterAttributeTier:
					return Math.Clamp(charState.Attributes.LookTierAttributeLevel, 0, 2);
			}

			return 0;
		}

		/// <summary>
		/// The maximum comes from the size of each configured level list. An unhandled type throws
		/// ArgumentException.
		/// </summary>
		private int GetMaxAttributeLevel(CharacterAttributeType attributeType)
		{
			switch (attributeType)
			{
				case CharacterAttributeType.CharacterAttributeSpeed:
					return _charGradeConfig.SpeedAttributeLevels.Count - 1;
				case CharacterAttributeType.CharacterAttributeCooldownTime:
					return _charGradeConfig.CooldownTimeAttributeLevels.Count - 1;
				case CharacterAttributeType.CharacterAttributeInvulnerabilityTime:
					return _charGradeConfig.InvulnerabilityAttributeLevels.Count - 1;
				case CharacterAttributeType.CharacterAttributeTier:
					return _charGradeConfig.LookTierAttributeLevels.Count - 1;
			}

			throw new ArgumentException("Attribyte type not found");
		}

		/// <summary>
		/// This is the sum of the four per-attribute maxima, used as the denominator in Completion.
		/// </summary>
		private int MaxAttributeSum
		{
			get
			{
				return
					_charGradeConfig.SpeedAttributeLevels.Count - 1
					+ _charGradeConfig.CooldownTimeAttributeLevels.Count - 1
					+ _charGradeConfig.InvulnerabilityAttributeLevels.Count - 1
					+ _charGradeConfig.LookTierAttributeLevels.Count - 1;
			}
		}

		/// <summary>
		/// Each call builds a new list cast to the shared interface.
		/// </summary>
		private List<IAttributeLevelConfig> GetAttributeLevelConfigs(CharacterAttributeType attributeType)
		{
			switch (attributeType)
			{
				case CharacterAttributeType.CharacterAttributeSpeed:
					return _charGradeConfig.SpeedAttributeLevels.Cast<IAttributeLevelConfig>().ToList();
				case CharacterAttributeType.CharacterAttributeInvulnerabilityTime:
					return _charGradeConfig.InvulnerabilityAttributeLevels.Cast<IAttributeLevelConfig>().ToList();
				case CharacterAttributeType.CharacterAttributeCooldownTime:
					return _charGradeConfig.CooldownTimeAttributeLevels.Cast<IAttributeLevelConfig>().ToList();
				case CharacterAttributeType.CharacterAttributeTier:
					return _charGradeConfig.LookTierAttributeLevels.Cast<IAttributeLevelConfig>().ToList();
				default:
					throw new System.ComponentModel.InvalidEnumArgumentException("CharacterAttributeType not found");
			}
		}

		/// <summary>
		/// A stored level past the configured entries is clamped to the last entry.
		/// </summary>
		private IAttributeLevelConfig GetAttributeLevelConfig(CharacterAttributeType attributeType)
		{
			var attributeLevel = GetAttributeLevel(attributeType);
			var attributeLevelConfigs = GetAttributeLevelConfigs(attributeType);

			if (attributeLevel < 0 || attributeLevelConfigs == null)
			{
				return null;
			}
			if (attributeLevel > attributeLevelConfigs.Count - 1)
			{
				attributeLevel = attributeLevelConfigs.Count - 1;
			}
			return attributeLevelConfigs[attributeLevel];
		}

		/// <summary>
		/// Falls back to a multiplier of 1 when the entry is not a CharAttributeLevelConfig.
		/// </summary>
		public double GetAttributeMult(CharacterAttributeType attributeType)
		{
			var attributeConfig = GetAttributeLevelConfig(attributeType) as CharAttributeLevelConfig;

			return attributeConfig == null ? 1f : attributeConfig.Value;
		}

		/// <summary>
		/// Reads one level ahead, clamped to the last entry, so at the maximum level it returns the
		/// current value.
		/// </summary>
		public double GetNextAttributeMult(CharacterAttributeType attributeType)
		{
			var attributeLevel = GetAttributeLevel(attributeType) + 1;
			var attributeLevelConfigs = GetAttributeLevelConfigs(attributeType);

			if (attributeLevel < 0 || attributeLevelConfigs == null)
			{
				return 1;
			}
			if (attributeLevel > attributeLevelConfigs.Count - 1)
			{
				attributeLevel = attributeLevelConfigs.Count - 1;
			}
			var attributeConfig = attributeLevelConfigs[attributeLevel] as CharAttributeLevelConfig;

			return attributeConfig == null ? 1f : attributeConfig.Value;
		}

		/// <summary>
		/// Tier is not included, since it only affects looks through TierName.
		/// </summary>
		public CharacterInGameProps GetInGameProps()
		{
			var props = new CharacterInGameProps()
			{
				SpeedMult = GetAttributeMult(CharacterAttributeType.CharacterAttributeSpeed),
				InvulnerabilityTimeMult = GetAttributeMult(CharacterAttributeType.CharacterAttributeInvulnerabilityTime),
				CooldownTimeMult = GetAttributeMult(CharacterAttributeType.CharacterAttributeCooldownTime),
			};
			return props;
		}

		/// <summary>
		/// Prices and time are read from the config entry at the current level.
		/// </summary>
		public CharacterAttributeProgressInfo GetAttributeInfo(CharacterAttributeType attributeType)
		{
			var currentAttribute = GetAttributeLevelConfig(attributeType);

			var info = new CharacterAttributeProgressInfo()
			{
				CurrentAttributeLevel = GetAttributeLevel(attributeType),
				UpgradePrice = currentAttribute.UpgradePrice,
				UpgradeTime = currentAttribute.UpgradeTime,
				InstantUpgradePrice = currentAttribute.InstantUpgradePrice,
				StartInstantFinishPrce = currentAttribute.InstantFinishPrice,
				AttributeMaxLevel = GetMaxAttributeLevel(attributeType)
			};

			return info;
		}

		/// <summary>
		/// Neither the wallet nor the configured maximum is checked here, only the fixed clamp.
		/// Speed at 5 stays 5.
		/// </summary>
		public void IncrementAttribute(CharacterAttributeType attributeType)
		{
			var newAttributeLevel = Math.Clamp(GetAttributeLevel(attributeType) + 1, 0, 5);

			var charState = CharacterState;

			switch (attributeType)
			{
				case CharacterAttributeType.CharacterAttributeSpeed:
					charState.Attributes.SpeedAttributeLevel = newAttributeLevel;
					break;
				case CharacterAttributeType.CharacterAttributeInvulnerabilityTime:
					charState.Attributes.InvulnerabilityAttributeLevel = newAttributeLevel;
					break;
				case CharacterAttributeType.CharacterAttributeCooldownTime:
					charState.Attributes.CooldownTimeAttributeLevel = newAttributeLevel;
					break;
				case CharacterAttributeType.CharacterAttributeTier:
					// Tier is clamped to 1..2, so from 0 it goes to 1, and from 2 it stays 2.
					newAttributeLevel = Math.Clamp(GetAttributeLevel(attributeType) + 1, 1, 2);
					charState.Attributes.LookTierAttributeLevel = newAttributeLevel;
					break;
			}
		}

		/// <summary>
		/// Overwrites all three ad fields with the caller's values.
		/// </summary>
		public void UpdateVideosWatched(int videosWatched, double lastTimeWathed, double nextTimeAdAvailable)
		{
			CharacterState.AdsWatched = videosWatched;
			CharacterState.LastTimeAdWatched = lastTimeWathed;
			CharacterState.NextTimeAdAvailable = nextTimeAdAvailable;
		}

		public bool HasWatchedAllAds()
		{
			return AdsAlreadyWatched >= AdsWatchToUnlock;
		}

		/// <summary>
		/// True whenever the config requires any ads, whatever the watched count. HasWatchedAllAds
		/// tells whether that requirement is met.
		/// </summary>
		public bool IsLockedByAds()
		{
			return AdsWatchToUnlock > 0;
		}
	}
}
