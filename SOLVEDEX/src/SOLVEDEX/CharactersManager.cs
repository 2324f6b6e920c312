/*
 * Builds every character from the character config in SortOrder order and groups them into
 * families by each config's Family value, so members within a family keep SortOrder order. The
 * other members answer lookups over those two maps and choose which action a character's main
 * button gets. The manager also applies CharacterManagerMessage commands that upgrade attributes
 * or update ad counters. Active and rented characters are resolved through PlayerGameManager's
 * stored uids on every read.
 */
using SOLVEDEX.CharacterActions;
using SOLVEDEX.CharacterSystem;
using MinoVo;
using Minovo.Core.Systems.Gamemessenger;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SOLVEDEX
{
    public class CharactersManager : IGameMessageListener, ICharacterManager
    {
        /// <summary>
        /// Keyed by config Uid and filled once in the constructor.
        /// </summary>
        private readonly Dictionary<string, Character> _characters = new Dictionary<string, Character>();
        /// <summary>
        /// Keyed by family name; each family holds the same Character objects that _characters
        /// holds.
        /// </summary>
        private readonly Dictionary<string, CharacterFamily> _uniqueCharacterFamilies = new Dictionary<string, CharacterFamily>();
        private readonly PlayerGameManager _playerGameManager;
        private readonly IConfig _config;
        private readonly AppController _appController;

        public Character ActiveCharacter
        {
            // Indexer lookup: an active uid missing from the config throws KeyNotFoundException.
            get { return _characters[_playerGameManager.ActiveCharacter]; }
        }

        public Character RentedCharacter
        {
            // Null when no character has been rented; otherwise the uid must exist or the indexer
            // throws.
            get { return _playerGameManager.LastRentedCharacter != null ? _characters[_playerGameManager.LastRentedCharacter] : null; }
        }

        public IEnumerable<Character> AvailableCharacters
        {
            // Lazy query that is re-filtered on every enumeration, so it reflects availability
            // changes.
            get { return _characters.Values.Where(character => character.IsAvailableToPlay); }
        }

        public IEnumerable<Character> AllCharacters
        {
            get { return _characters.Values; }
        }

        public IEnumerable<Character> GetCharactersByGrade(CharacterGrade grade)
        {
            // One entry per family; families without that grade contribute null.
            return _uniqueCharacterFamilies.Values.Select(family => family.GetCharacter(grade));
        }

        // Return the first characters in each family that is available to play which considers the grade,
        // if no character available return the first one you used to own, whether the character has been retired
        public IEnumerable<Character> GetCharactersOfHighPriority()
        {
            return _uniqueCharacterFamilies.Values.Select(family => family.GetHighPriorityCharacter());
        }

        public IEnumerable<CharacterFamily> GetCharacterFamilies()
        {
            return _uniqueCharacterFamilies.Values;
        }

        public CharacterFamily GetCharacterFamily(string uid)
        {
            CharacterFamily family = null;
            if (_uniqueCharacterFamilies.TryGetValue(uid, out family))
            {
                return family;
            }
            // Callers always get a family. An unknown uid logs an error and returns a new, empty
            // family named "fake" that is not stored.
            Debug.LogErrorFormat("Family {0} not found", uid);
            return new CharacterFamily("fake");
        }

        public List<string> UniqueFamilyIDs()
        {
            // Returns a new list, so changing it does not affect the families.
            return _uniqueCharacterFamilies.Keys.ToList();
        }

        public CharactersManager(AppController appController)
        {
            _appController = appController;
            _playerGameManager = appController.PlayerGameManager;
            _config = appController.Config;

            var characterConfigList = _config.Get<PBConfig.CharacterConfig>();
            // Sorting here fixes member order inside each family, which FirstNotRetiredCharacter,
            // GetPreviousCharacter and the loop deque use.
            foreach (var characterConfig in characterConfigList.Values.Cast<PBConfig.CharacterConfig>().OrderBy(cc => cc.SortOrder))
            {
                Character newChar = Character.Factory.Create(characterConfig.Uid, appController, this);
                // A duplicate Uid in the config makes Dictionary.Add throw and stops construction.
                _characters.Add(characterConfig.Uid, newChar);

                var family = characterConfig.Family;// CHRS-414 We use the family config instead of UID prefix
                if (!_uniqueCharacterFamilies.ContainsKey(family))
                {
                    _uniqueCharacterFamilies[family] = new CharacterFamily(family);
                }

                _uniqueCharacterFamilies[family].Add(newChar);
            }

            // Passed to CharacterImage only after both maps are filled.
            CharacterImage.SetManager(this);
        }

        public Character GetCharacter(string uid)
        {
            Character value = null;
            if (_characters.TryGetValue(uid, out value))
                return value;

            // An unknown uid logs an error and returns null; the callers below check for it.
            Debug.LogErrorFormat("Character {0} does not exist", uid);
            return null;
        }

        public SOLVEDEX.CharacterActions.CharacterActionBase GetRentAction(Character character)
        {
            return null;
        }

        /// <summary>
        /// Checks run in priority order and the first match wins. For example, a free character
        /// with AdsWatchToUnlock 2 gets the ads action even if it is also a gacha prize.
        /// </summary>
        public SOLVEDEX.CharacterActions.CharacterActionBase GetMainAction(Character character)
        {
            if (character == null)
            {
                return new EmptyCharacterAction(_appController);
            }

            if (character.IsLocked)
            {
                return new LockedCharacterAction(_appController, character);
            }


            // Reference comparison against the manager's active character.
            if (character == _appController.CharactersManager.ActiveCharacter)
            {
                return new SelectedCharacterAction(_appController, character);
            }

            if (character.IsAvailableToPlay)
            {
                return new SelectCharacterAction(_appController, character);
            }

            // Free characters that are not yet available pick a source in the order ads, gacha,
            // social, and get an empty action if none applies. Priced characters fall through to
            // the buy action.
            if (character.IsFreeOfPrice)
            {
                if (character.AdsWatchToUnlock > 0)
                {
                    return new GetCharacterFromAdsAction(_appController, character);
                }
                if (CheckIfInGacha(character))
                {
                    return new GetCharacterFromGachaAction(_appController, character);
                }

                if (CheckIfInSocial(character))
                {
                    return new GetCharacterFromSocialAction(_appController, character);
                }

                return new EmptyCharacterAction(_appController);
            }
            return new GetBuyCharacterAction(_appController, character);
        }

        private bool CheckIfInSocial(Character character)
        {
            Debug.Log("social");
            // Scans the reward values of every social reward config for the character uid on each
            // call; nothing is cached.
            return (_config.Get<PBConfig.SocialRewardConfig>().Values.Cast<PBConfig.SocialRewardConfig>().Any((rewardConfig) =>
                        rewardConfig.Reward.Values.Any((value) => value.Equals(character.Uid))));
        }

        private bool CheckIfInGacha(Character character)
        {
            // True when any gacha prize config names this character as its prize.
            return (_config.Get<PBConfig.GachaPrizeConfig>().Values.Cast<PBConfig.GachaPrizeConfig>().Any((gachaConfig) =>
                    gachaConfig.PrizeUid.Equals(character.Uid)));
        }

        public void InstantCharacterAttrUpgrade(string characterId, RPC.Character.CharacterAttributeType attributeType)
        {
            Character character = GetCharacter(characterId);
            if(character == null)
            {
                return;
            }

            character.IncrementAttribute(attributeType);
        }

        public void UpdateAdsWatchedForCharacter(string characterId, int videosWatched, double lastTimeWatched, double nextTimeAdAvaiable)
        {
            Character character = GetCharacter(characterId);
            if (character == null)
            {
                return;
            }

            double currentTime = _appController.TimeManager.CurrentTimeStamp();
            // Out-of-range timestamps are only logged, and the update below is still applied.
            // Example: with now 500 and lastTimeWatched 600, an error is logged and 600 is still
            // stored.
            if (lastTimeWatched > currentTime)
            {
                Debug.LogErrorFormat("Last time watched {0} is > then current time {1}", lastTimeWatched, currentTime);
            }

            if (nextTimeAdAvaiable < currentTime)
            {
                Debug.LogErrorFormat("Next time available {0} is < then current time {1}", nextTimeAdAvaiable, currentTime);
            }


            character.UpdateVideosWatched(videosWatched, lastTimeWatched, nextTimeAdAvaiable);
        }

        public void OnMessage(IGameMessage message)
        {
            var playerGameMessage = message as CharacterManagerMessage;
            // Messages of any other type are ignored.
            if (playerGameMessage != null)
            {
                playerGameMessage.Apply(this);
            }
        }
    }
}
