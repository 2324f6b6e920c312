/*
 * Indexes every level config by uid into separate online and offline tables at construction, then
 * serves level text on demand. A room is chosen with SetSelectedRoomConfig. The offline loader
 * then draws from that room's offline level uids without replacement: the uids not yet drawn live
 * in _levelsForRandomSelection, and the list is rebuilt once the room's pool empties. Loaded text
 * is inflated from base64 and parsed into a TileMap under the selected room's game mode, so a room
 * should be selected before either loader runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using SOLVEDEX.StringExtensions;

namespace SOLVEDEX
{
    public class LevelManager
    {
        /// <summary>
        /// Pairs a level uid with its still-compressed base64 data; inflation happens only when the
        /// level is requested.
        /// </summary>
        public struct Level
        {
            public string uid;
            public string data;
        }

        IConfig _config;
        PBConfig.RoomConfig _selectedRoomConfig = null;

        /// <summary>
        /// The online and offline tables are filled independently, so one config uid can appear in
        /// both tables, in one, or in neither, depending on which data strings are non-empty.
        /// </summary>
        readonly Dictionary<string, Level> onlineLevelsByUid = new Dictionary<string, Level>();
        readonly Dictionary<string, Level> offlineLevelsByUids = new Dictionary<string, Level>();

        /// <summary>
        /// Per room uid, the offline level uids not yet drawn in the current cycle; an entry is
        /// created on the room's first draw and removed when its list empties.
        /// </summary>
        readonly Dictionary<string, List<string>> _levelsForRandomSelection = new Dictionary<string, List<string>>();

        // INITIALIZATION ------------------------------------------------------------------------------
        public LevelManager(AppController appController)
        {
            _config = appController.Config;

            var configItem = appController.Config.Get<PBConfig.LevelConfig>();
            // Dictionary.Add throws ArgumentException if two configs with data of the same kind
            // share a Uid.
            foreach (PBConfig.LevelConfig config in configItem.Values)
            {
                Level level;
                // A config with empty offline data gets no offline entry, so the offline picker
                // never draws it.
                if (config.OfflineData != string.Empty)
                {
                    level = MakeLevel(config, true);
                    offlineLevelsByUids.Add(config.Uid, level);
                }

                if (config.OnlineData != string.Empty)
                {
                    level = MakeLevel(config, false);
                    onlineLevelsByUid.Add(config.Uid, level);
                }
            }
        }

        // SETTERS  ------------------------------------------------------------------------------------

        public void SetSelectedRoomConfig(string uid)
        {
            // An empty uid leaves the previously selected room in place.
            if (string.IsNullOrEmpty(uid))
            {
                Debug.LogErrorFormat("Trying to set null or empty room uid");
                return;
            }

            _selectedRoomConfig = _config.GetFromDictionary<PBConfig.RoomConfig>(uid);
        }

        // GETTERS  ------------------------------------------------------------------------------------

        public PBConfig.RoomConfig SelectedRoomConfig { get { return _selectedRoomConfig; } }

        public string SelectedRoomSequenceId { get; set; }

        public int GetSelectedRoomRandomLevelIndex()
        {
            // The int overload of Random.Range excludes its upper bound, so a room with 5 levels
            // yields 0 to 4; with 0 levels it returns 0.
            return UnityEngine.Random.Range(0, SelectedRoomConfig.Levels.Count);
        }

        public GameCategory GetSelectedRoomCategory()
        {
            if (SelectedRoomConfig == null)
            {
                return GameCategory.None;
            }
            GameCategory gameCategory;
            if (SelectedRoomConfig.GameCategory.TryParseEnum(out gameCategory, GameCategory.None))
            {
                return gameCategory;
            }

            return GameCategory.None;
        }
        
        public GameMode GetSelectedRoomMode()
        {
            if (SelectedRoomConfig == null)
            {
                return GameMode.None;
            }
            GameMode gameMode;
            // Returns None whenever the parse reports failure, whatever default is passed in.
            if (SelectedRoomConfig.GameMode.TryParseEnum(out gameMode, GameMode.LastManStanding))
            {
                return gameMode;
            }

            return GameMode.None;
        }

        // HELPERS -------------------------------------------------------------------------------------

        private Level MakeLevel(PBConfig.LevelConfig levelConfig, bool isOffline)
        {
            return new Level {
                uid = levelConfig.Uid,
                data = isOffline ? levelConfig.OfflineData : levelConfig.OnlineData,
            };
        }

        public List<string> GetTutorialLevelTexts()
        {
            // Takes online levels whose uid contains "tutorial" (case-sensitive), orders them by
            // uid as strings and inflates each one; under string ordering "tutorial_10" sorts
            // before "tutorial_2".
            return onlineLevelsByUid
                .Keys.Where(k => k.Contains("tutorial"))
                .OrderBy(k => k)
                .Select(key => onlineLevelsByUid[key])
                .Select(it => StringCompressor.InflateBase64String(it.data))
                .ToList();
        }

        private string GetRandomNonRepetitiveOfflineLevelTextForSelectedRoom()
        {
            // With no room selected, any offline level may come back, repeats are possible and no
            // draw state is kept; with no offline levels at all, the list index throws.
            if (_selectedRoomConfig == null)
            {
                List<Level> list = offlineLevelsByUids.Values.ToList();
                return StringCompressor.InflateBase64String(list[UnityEngine.Random.Range(0, list.Count)].data);
            }
            
            List<string> roomLevelUiDs = null;
            if (_levelsForRandomSelection.ContainsKey(_selectedRoomConfig.Uid))
            {
                roomLevelUiDs = _levelsForRandomSelection[_selectedRoomConfig.Uid];
            }
            else
            {
                // Keeps only the room's level uids that have offline data, in the room's listed
                // order; ToList makes a new list, so later removals leave the room config
                // untouched.
                roomLevelUiDs = _selectedRoomConfig.Levels.Where(strLevel => offlineLevelsByUids.ContainsKey(strLevel)).ToList();
                _levelsForRandomSelection.Add(_selectedRoomConfig.Uid, roomLevelUiDs);
            }
            
            // An empty list is only reached when the room lists no level with offline data,
            // because lists that empty out are removed below before they can be reused.
            if (roomLevelUiDs.Count == 0)
            {
                throw new Unity.IO.Compression.InvalidDataException("No offline levels found for selected room");
            }
            
            int randomLevelIndex = UnityEngine.Random.Range(0, roomLevelUiDs.Count);
            string levelUiD = roomLevelUiDs[randomLevelIndex];
            Level level = offlineLevelsByUids[levelUiD];
            string levelText = StringCompressor.InflateBase64String(level.data);

            // Example: pool [a,b,c] with index 1 draws b and leaves [a,c]; after a and c are drawn
            // the entry is removed, so the next call rebuilds [a,b,c] and a new cycle starts.
            roomLevelUiDs.RemoveAt(randomLevelIndex);
            if (roomLevelUiDs.Count <= 0)
            {
                _levelsForRandomSelection.Remove(_selectedRoomConfig.Uid);
            }

            return levelText;
        }

        /// <summary>
        /// Each call uses up one level from the selected room's current cycle.
        /// </summary>
        public TileMap LoadOfflineLevel()
        {
            string levelText = GetRandomNonRepetitiveOfflineLevelTextForSelectedRoom();

            GameMode gameMode;
            _selectedRoomConfig.GameMode.TryParseEnum(out gameMode, GameMode.LastManStanding);

            return TileMap.Parse(levelText, gameMode);
        }

        public TileMap LoadOnlineLevel(string uid)
        {
            // Indexing throws KeyNotFoundException when the uid has no online data.
            string levelText = StringCompressor.InflateBase64String(onlineLevelsByUid[uid].data);

            GameMode gameMode;
            // Unlike GetSelectedRoomMode, the parse result is ignored here and gameMode is passed
            // on as written.
            _selectedRoomConfig.GameMode.TryParseEnum(out gameMode, GameMode.LastManStanding);

            return TileMap.Parse(levelText, gameMode);
        }
    }
}
