/*
 * Keeps the game's configuration tables in memory, keyed by config name, and caches each table on
 * disk as a base64 protobuf file. Init reads the per-name hash metadata, checks each cached file's
 * SHA-1 against it, drops entries with no valid file, and then loads the cached tables.
 * AddLoadRequest sends the server each config name with the hash it already holds. OnConfigLoaded
 * then replaces the tables the response contains, re-reads the others from cache, saves any new
 * data and hashes, and raises an event. Init must run before AddLoadRequest, because
 * configMetadataDict stays null until ReadConfigMetadata assigns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Caldavel.Core.Extensions;
using MinoVo;
using SOLVEDEX.ObjectExtensions;
using Newtonsoft.Json;
using UnityEngine;
using Debug = UnityEngine.Debug;

/// <summary>
///     A simple Configuration class used in project.
/// </summary>
public class Config : IConfig
{
    /// <summary>
    /// Maps a table name to that table's records, keyed by uid as GetFromDictionary expects; a
    /// stored value can be null, which CheckForIntegrity reports.
    /// </summary>
    private readonly Dictionary<string, IDictionary> configs = new Dictionary<string, IDictionary>();

    /// <summary>
    /// Persistent metadata path, which SaveConfigMetadata writes; the bundle path below is only
    /// read, as the fallback in ReadConfigMetadata.
    /// </summary>
    private string configMetadataFile;
    private string configMetadataBundleFile;

    /// <summary>
    /// Maps a config name to its metadata, whose Hash is part of the cached file name
    /// "{name}-{hash}.bin" and is sent back to the server as the known version.
    /// </summary>
    private PBConfig.ConfigMetadataDict configMetadataDict;

    private readonly string persistentDataPath = Application.persistentDataPath;
    private readonly string bundleDataPath = Application.streamingAssetsPath;

    /// <summary>
    /// Holds the result dictionary of the most recent config RPC response.
    /// </summary>
    private IDictionary<string, object> result;

    /// <summary>
    /// Sets which tables are requested and loaded; each entry takes its name from its type and
    /// parses through ParseConfig&lt;T&gt;, while TextConfig and RequiredFilesConfig are handled
    /// separately.
    /// </summary>
    private readonly List<IConfigType> configTypes = new List<IConfigType>
    {
        new ConfigType<PBConfig.RoomSequenceConfig>(),
        new ConfigType<PBConfig.BundleIndexConfig>(),
        new ConfigType<PBConfig.PlayerConstantsConfig>(),
        new ConfigType<PBConfig.LevelConfig>(),
        new ConfigType<PBConfig.ZoomConfig>(),
        new ConfigType<PBConfig.AdsConfig>(),

        new ConfigType<PBConfig.GameModeConfig>(),
        new ConfigType<PBConfig.GameCategoryConfig>(),
        new ConfigType<PBConfig.InGameMessageConfig>(),

        new ConfigType<PBConfig.CharacterConfig>(),
        new ConfigType<PBConfig.CharacterSkinConfig>(),
        new ConfigType<PBConfig.CharacterGradeConfig>(),
        new ConfigType<PBConfig.GachaPrizeConfig>(),
        new ConfigType<PBConfig.RankSystemConfig>(),
        new ConfigType<PBConfig.ArenaConfig>(),
        new ConfigType<PBConfig.LockItemConfig>(),
        new ConfigType<PBConfig.EquipmentItemConfig>(),
        new ConfigType<PBConfig.IAPConfig>(),
        new ConfigType<PBConfig.IAPCategoryConfig>(),

        new ConfigType<PBConfig.PlayerLevelConfig>(),
        new ConfigType<PBConfig.XPSystemConfig>(),

        new ConfigType<PBConfig.CoinsConfig>(),
        new ConfigType<PBConfig.SocialRewardConfig>(),

        new ConfigType<PBConfig.BotsConfig>(),

        new ConfigType<PBConfig.ProfanityConfig>(),
        new ConfigType<PBConfig.GameUpdateConfig>(),
        new ConfigType<PBConfig.PromotionConfig>(),
        new ConfigType<PBConfig.PopcornConfig>(),
        new ConfigType<PBConfig.StreakRewardConfig>(),

        new ConfigType<PBConfig.AchievementsConfig>(),

        new ConfigType<PBConfig.ObjectsConfig>(),
        new ConfigType<PBConfig.TilesConfig>(),
        new ConfigType<PBConfig.PowerUpsConfig>(),
        new ConfigType<PBConfig.RoomConfig>(),

        new ConfigType<PBConfig.PromotionButtonConfig>(),

        new ConfigType<PBConfig.BattleAwardsConfig>(),
        new ConfigType<PBConfig.TimersConfig>(),
        new ConfigType<PBConfig.QuotePackConfig>(),
        new ConfigType<PBConfig.VisualThemeConfig>(),
        new ConfigType<PBConfig.GachaRollConfig>(),
        new ConfigType<PBConfig.GenericUiConfig>()
    };

    public Config()
    {
        configMetadataFile = string.Format("{0}/{1}.bin", persistentDataPath, "ConfigMeta");
        configMetadataBundleFile = string.Format("{0}/{1}.bin", bundleDataPath, "ConfigMeta");
    }
    
    public event Action OnLoadingCompleted;
    public event Action OnLoadingFailed;

    /// <summary>
    /// Logs null or empty tables, walks every table for null members, then removes CharacterConfig
    /// entries whose UI, main or icon prefab cannot be loaded through Resources.Load.
    /// </summary>
    public void CheckForIntegrity()
    {
        var sw = new Stopwatch();
        sw.Start();

        // Members of these exact types may be null without being reported.
        var excludedTypes = new[]
        {
            typeof(string), typeof(IList<string>), typeof(PBConfig.TimeRange), typeof(Dictionary<string, string>)
        };

        foreach (var kvp in configs)
        {
            if (kvp.Value == null)
            {
                Debug.LogErrorFormat("Config {0} is null", kvp.Key);
                continue;
            }

            if (kvp.Value.Count == 0)
            {
                Debug.LogErrorFormat("Config {0} is empty", kvp.Key);
            }
        }

        var path = new List<string>();
        CheckDictForIntegrity(configs, path, excludedTypes);

        sw.Stop();
        Debug.LogWarningFormat("Checking for integrity done in {0} msecs", sw.ElapsedMilliseconds);

        // When CharacterConfig is loaded this is the stored table itself, so the removals below
        // change configs; when it is not loaded, Get returns a new empty dictionary and nothing
        // changes.
        var configsDict = Get<PBConfig.CharacterConfig>();
        // Entries are collected first and removed afterwards, because removing from a dictionary
        // while enumerating its Values throws.
        var configsToRemove = new List<PBConfig.CharacterConfig>();

        foreach (PBConfig.CharacterConfig config in configsDict.Values)
        {
            var skinPrefab = Resources.Load<GameObject>(config.UIPrefab);
            var prefab = Resources.Load<GameObject>(config.Prefab);
            var iconPrefab = Resources.Load<GameObject>(config.UIIconPrefab);

            if (skinPrefab == null || prefab == null || iconPrefab == null)
            {
                // The missing prefab is logged only when the SolvedexDebug flag is set, but the
                // entry is removed either way.
                if (AppDefinesConverter.SolvedexDebug)
                {
                    Debug.LogErrorFormat("skin prefab {0} was not found", config.UIPrefab);
                }

                configsToRemove.Add(config);
            }
        }

        // Remove broken skins
        foreach (var cfg in configsToRemove)
        {
            configsDict.Remove(cfg.Uid);
        }
    }

    /// <summary>
    /// Does a depth-first walk in which path holds the string keys from the root down to the
    /// current row, so that each log names its location. Nested dictionaries are recursed into, and
    /// any other row is checked by reflection. Example: a null Name in
    /// configs["LevelConfig"]["lvl1"] logs "Name field is null in LevelConfig/lvl1 config".
    /// </summary>
    private void CheckDictForIntegrity(IDictionary dict, List<string> path, Type[] excludedTypes)
    {
        foreach (var key in dict.Keys)
        {
            if (key is string)
            {
                path.Add((string)key);
            }

            var row = dict[key];

            if (row == null)
            {
                Debug.LogErrorFormat("Config {0} is null",
                    path.Aggregate((result, item) => result + '/' + item));
            }
            else
            {
                var idict = row as IDictionary;
                if (idict != null)
                {
                    CheckDictForIntegrity(idict, path, excludedTypes);
                }
                else
                {
                    var nullPropNames = row.GetNullFieldAndPropertyNames(excludedTypes);
                    foreach (var nullPropName in nullPropNames)
                    {
                        Debug.LogErrorFormat("{0} field is null in {1} config", nullPropName, path.Aggregate((result, item) => result + '/' + item));
                    }
                }
            }

            // Pops this key again so that sibling rows are reported with their own path.
            if (key is string)
            {
                path.Remove((string)key);
            }
        }
    }

    /// <summary>
    /// Uses the last dot-separated segment of the type name as the table key, e.g. a type named
    /// A.B.LevelConfig gives "LevelConfig"; ConfigType.GetName uses the same rule, so both agree on
    /// names.
    /// </summary>
    private string GetKey<T>()
    {
        var protoTypeSplitted = typeof(T).ToString().Split('.');
        var key = protoTypeSplitted[protoTypeSplitted.Length - 1];
        return key;
    }

    /// <summary>
    /// Dictionary.Add throws if a table with this key is already stored.
    /// </summary>
    public void Add(string key, IDictionary records)
    {
        configs.Add(key, records);
    }

    /// <summary>
    ///     Return a table using name
    /// </summary>
    /// <param name="key">Configuration table name</param>
    /// <returns>Configuration array</returns>
    public virtual IDictionary Get(string key)
    {
        // An unknown name gets a fresh empty dictionary that is not stored, so anything added to
        // it is lost.
        if (!configs.ContainsKey(key))
        {
            return new Dictionary<string, PBConfig.PBConfig>();
        }

        return configs[key];
    }

    /// <summary>
    ///     Return a table using the name of its type. Return an empty table if none is loaded.
    /// </summary>
    /// <typeparam name="T">Protobuffer type used for serialization</typeparam>
    /// <returns>Configuration array</returns>
    public virtual IDictionary Get<T>() where T : class
    {
        var key = GetKey<T>();
        return Get(key);
    }

    /// <summary>
    /// Reads the hash recorded in the metadata for this type's table, so the metadata must already
    /// be loaded by Init.
    /// </summary>
    public string GetHash<T>() where T : class
    {
        var key = GetKey<T>();
        return configMetadataDict[key].Hash;
    }

    /// <summary>
    /// Returns null when the uid is absent or when the stored record is not a T.
    /// </summary>
    public virtual T GetFromDictionary<T>(string uid) where T : class
    {
        var key = GetKey<T>();
        var records = Get(key);
        T retval = null;
        if (records.Contains(uid))
        {
            retval = records[uid] as T;
        }

        return retval;
    }

    public virtual bool HasConfig(string key)
    {
        return configs.ContainsKey(key);
    }

    /// <summary>
    /// Metadata must be read first, because LoadCachedConfigs only loads names that still have a
    /// verified metadata entry.
    /// </summary>
    public void Init()
    {
        ReadConfigMetadata();
        LoadCachedConfigs();
    }

    /// <summary>
    /// Builds a request with every known config name mapped to its cached hash, or to an empty
    /// string when none is held. Example: if the metadata holds LevelConfig with hash "ab12",
    /// LevelConfig is sent as "ab12" and unknown tables as "". Metadata names that are not
    /// requested are ignored, and the reply goes to OnConfigLoaded.
    /// </summary>
    public void AddLoadRequest(IRPCService rpcServer)
    {
        var rqHash = new Dictionary<string, object>();

        foreach (var type in configTypes)
        {
            rqHash[type.GetName()] = string.Empty;
        }

        rqHash["RequiredFilesConfig"] = string.Empty;
        rqHash[LocalizationManager.GetSystemLanguageTextConfigName()] = string.Empty;

        var metadataDictKeys = configMetadataDict.Keys;
        foreach (var configName in metadataDictKeys)
        {
            if (rqHash.ContainsKey(configName))
            {
                rqHash[configName] = configMetadataDict[configName].Hash;
            }
        }
        var request = RPCFactory.Config(rqHash, OnConfigLoaded);

        rpcServer.AddRequest(request);
    }

    /// <summary>
    /// Passes an empty result so that ParseConfig falls through to ReadConfig and loads from the
    /// cached files; TextConfig is always tried, since ReadConfig checks the metadata itself.
    /// </summary>
    private void LoadCachedConfigs()
    {
        foreach (var type in configTypes)
        {
            var key = type.GetName();
            if (configMetadataDict.ContainsKey(key))
            {
                type.Parse(new Dictionary<string, object>(), this);
            }
        }

        ParseConfig<PBConfig.TextConfig>(new Dictionary<string, object>(), LocalizationManager.GetSystemLanguageTextConfigName());
    }

    /// <summary>
    /// On failure the cached tables are left as they are. On success every type is parsed, and
    /// tables missing from the response are read from cache instead. The metadata is saved only
    /// after every parse has recorded its hash.
    /// </summary>
    private void OnConfigLoaded(RPCResponse response)
    {
        result = (IDictionary<string, object>)response.Result;

        if (!response.Success)
        {
            OnLoadingFailed();
        }
        else
        {
            foreach (var type in configTypes)
            {
                type.Parse(result, this);
            }

            ParseConfig<PBConfig.TextConfig>(result, LocalizationManager.GetSystemLanguageTextConfigName());
            EnquequeRequiredFiles(result);
            SaveConfigMetadata();

            if (OnLoadingCompleted != null)
            {
                OnLoadingCompleted();
            }
        }
    }

    /// <summary>
    /// Each response entry carries a filename, a hash and base64 data, which is a protobuf
    /// IDictionary&lt;string, TProto&gt;; when configName is null it defaults to the type key.
    /// </summary>
    private void ParseConfig<TProto>(IDictionary<string, object> result, string configName = null)
    {
        if (configName == null)
        {
            configName = GetKey<TProto>();
        }

        if (result.ContainsKey(configName))
        {
            var configDict = (IDictionary<string, object>)result[configName];

            var filename = (string)configDict["filename"];
            var hash = (string)configDict["hash"];
            var configBase64 = (string)configDict["data"];

            var data = ProtoBufWrapper.DeserializeBase64String<IDictionary<string, TProto>, ConfigSerializer>(configBase64);

            if (data == null)
            {
                Debug.LogErrorFormat("Failed to deserialize data: {0} hash:{1} filename: {2}", configBase64, hash, filename);
            }

            if (configBase64 == string.Empty)
            {
                Debug.LogErrorFormat("Empty data for config {0}", filename);
            }

            // The table is replaced even when deserialization returned null.
            configs[configName] = (IDictionary)data;

            // Caches the raw base64 under the file name the server supplied, so the next start can
            // load it without the network.
            SaveConfigBase64(filename, configBase64);
            if (!configMetadataDict.ContainsKey(configName))
            {
                configMetadataDict[configName] = new PBConfig.ConfigMetadata();
            }

            // The new hash is held in memory only until SaveConfigMetadata writes it out.
            configMetadataDict[configName].Hash = hash;
        }
        else
        {
            // The response has no entry for this name, so the cached copy is used.
            ReadConfig<TProto>(configName);
        }
    }

    /// <summary>
    /// Merges the new records into an existing table by uid, overwriting records with equal uids;
    /// when no table exists, newObjects itself becomes the stored table.
    /// </summary>
    public void UpdateConfig<T>(IDictionary newObjects) where T : PBConfig.PBConfig
    {
        var key = GetKey<T>();
        if (configs.ContainsKey(key))
        {
            // The cast throws if the stored table is not an IDictionary<string, T>.
            var configObj = (IDictionary<string, T>)configs[key];
            foreach (string uid in newObjects.Keys)
            {
                configObj[uid] = (T)newObjects[uid];
            }
        }
        else
        {
            configs[key] = newObjects;
        }
    }

    /// <summary>
    /// Resolves the full path and refuses any name that leaves persistentDataPath, e.g. "../x.bin".
    /// The trailing "/" on baseDir means a sibling folder with the same prefix, such as "/data2"
    /// for a base of "/data", does not pass the check.
    /// </summary>
    private void SaveConfigBase64(string filename, string configBase64)
    {
        var path = string.Format("{0}/{1}", persistentDataPath, filename);
        var baseDir = Path.GetFullPath(persistentDataPath + "/");
        if (!Path.GetFullPath(path).StartsWith(baseDir, StringComparison.Ordinal))
        {
            Debug.LogErrorFormat("Config file name {0} points outside {1}", filename, persistentDataPath);
            return;
        }

        // StreamWriter replaces any existing file at this path.
        using (var writer = new StreamWriter(path))
        {
            writer.Write(configBase64);
        }
    }

    /// <summary>
    /// Tries the persistent copy first and then the streaming-assets copy for the recorded hash; if
    /// both fail, or no metadata exists, the current table is left untouched.
    /// </summary>
    private void ReadConfig<TProto>(string configName)
    {
        if (configMetadataDict.ContainsKey(configName))
        {
            var hash = configMetadataDict[configName].Hash;
            var originalFilePath = string.Format("{0}/{1}-{2}.bin", bundleDataPath, configName, hash);
            var dataFilePath = string.Format("{0}/{1}-{2}.bin", persistentDataPath, configName, hash);

            var data = ProtoBufWrapper.DeserializeBase64File<IDictionary<string, TProto>, ConfigSerializer>(dataFilePath);
            if (data == null)
            {
                data = ProtoBufWrapper.DeserializeBase64File<IDictionary<string, TProto>, ConfigSerializer>(originalFilePath);
            }

            if (data != null)
            {
                configs[configName] = (IDictionary)data;
            }

        }
    }

    private void SaveConfigMetadata()
    {
        ProtoBufWrapper.SerializeIntoFile<PBConfig.ConfigMetadataDict, ConfigSerializer>(configMetadataDict, configMetadataFile);
    }

    /// <summary>
    /// Returns true only when the file exists, or loads without error for "://" paths, and its
    /// SHA-1 equals storedHash; URL paths are fetched with WWW, other paths are read from disk.
    /// </summary>
    private bool VerifyFile(string configName, string storedHash, string filePath)
    {
        var ret = true;
        byte[] data = null;
        WWW www = null;

        if (filePath.Contains("://"))
        {
            www = new WWW(filePath);
            // Busy-waits until the request finishes, which blocks the calling thread for the whole
            // load.
            while (!www.isDone)
            {
            }
            ret = string.IsNullOrEmpty(www.error);
            if (string.IsNullOrEmpty(www.error))
                data = www.bytes;
        }
        else
        {
            ret = File.Exists(filePath);
        }

        if (!ret)
        {
            Debug.LogWarningFormat("Configuration file: {0}-{1}.bin not found in {2}.", configName, storedHash, filePath);
        }

        if (ret)
        {
            if (filePath.Contains("://"))
            {
                ret = (data != null);

                if (data != null)
                {
                    MemoryStream ms = new MemoryStream(data);
                    ret = ValidateStream(ms, storedHash);
                    ms.Dispose();
                }
            }
            else
            {
                using (var stream = File.OpenRead(filePath))
                {
                    ret = ValidateStream(stream, storedHash);
                    if (!ret)
                    {
                        Debug.LogWarning("Configuration file: " + configName + " hash differs: {'shouldBe': '" + storedHash + "', 'current': '" + storedHash + "'}");
                    }
                }
            }
        }

        if (www != null)
        {
            www.Dispose();
        }

        return ret;
    }

    /// <summary>
    /// Hashes the stream to its end and formats the digest as lowercase hex without dashes, e.g.
    /// "0A-1B-…" becomes "0a1b…". The comparison is case-sensitive, so stored hashes must be
    /// lowercase hex.
    /// </summary>
    private bool ValidateStream(Stream stream, string hash)
    {
        var hasher = new SHA1CryptoServiceProvider();

        var sha1Hash = BitConverter.ToString(hasher.ComputeHash(stream));
        sha1Hash = sha1Hash.Replace("-", string.Empty).ToLower();

        var ret = string.Equals(sha1Hash, hash);

        return ret;
    }

    /// <summary>
    /// Loads the metadata from persistent storage, falls back to the bundle, and starts empty if
    /// both fail. A name whose persistent file fails verification has that file deleted. The name
    /// is dropped only when the bundle file also fails, so a valid bundle copy can still be found
    /// later by ReadConfig. Deleting and removing happen after the loop because the keys are being
    /// enumerated.
    /// </summary>
    private void ReadConfigMetadata()
    {
        configMetadataDict = ProtoBufWrapper.DeserializeFile<PBConfig.ConfigMetadataDict, ConfigSerializer>(configMetadataFile)
            ?? ProtoBufWrapper.DeserializeFile<PBConfig.ConfigMetadataDict, ConfigSerializer>(configMetadataBundleFile);

        if (configMetadataDict == null)
        {
            configMetadataDict = new PBConfig.ConfigMetadataDict();
        }

        IDictionary<string, string> keyToRemove = new Dictionary<string, string>();
        IDictionary<string, string> badFiles = new Dictionary<string, string>();

        var configNames = configMetadataDict.Keys;
        foreach (var configName in configNames)
        {
            var filePersistentPath = string.Format("{0}/{1}-{2}.bin", persistentDataPath, configName, configMetadataDict[configName].Hash);
            bool persistentFileCorrect = VerifyFile(configName, configMetadataDict[configName].Hash, filePersistentPath);

            if (!persistentFileCorrect)
            {
                badFiles[configName] = filePersistentPath;
                // try the streamingAsset file
                string fileStreamingPath = string.Format("{0}/{1}-{2}.bin", bundleDataPath, configName, configMetadataDict[configName].Hash);
                bool streamingFileCorrect = VerifyFile(configName, configMetadataDict[configName].Hash, fileStreamingPath);

                if (!streamingFileCorrect)
                {
                    keyToRemove[configName] = filePersistentPath;
                }
            }
        }

        foreach (var keyValue in badFiles)
        {
            // cleanup the corrupted files
            File.Delete(keyValue.Value);
        }

        foreach (var keyValue in keyToRemove)
        {
            configMetadataDict.Remove(keyValue.Key);
        }
    }

    /// <summary>
    /// Handles RequiredFilesConfig like ParseConfig does but decodes it as a list of file names. A
    /// response entry is cached and its hash recorded; otherwise the list is read from the
    /// persistent copy and then from the bundle copy.
    /// </summary>
    private void EnquequeRequiredFiles(IDictionary<string, object> result)
    {
        var configName = GetKey<PBConfig.RequiredFilesConfig>();

        List<string> filenames = null;

        if (result.ContainsKey(configName))
        {
            var configDict = (IDictionary<string, object>)result[configName];
            var filename = (string)configDict["filename"];
            var hash = (string)configDict["hash"];
            var configBase64 = (string)configDict["data"];

            filenames = ProtoBufWrapper.DeserializeBase64String<List<string>, ConfigSerializer>(configBase64);

            SaveConfigBase64(filename, configBase64);
            if (!configMetadataDict.ContainsKey(configName))
            {
                configMetadataDict[configName] = new PBConfig.ConfigMetadata();
            }

            configMetadataDict[configName].Hash = hash;
        }
        else
        {
            // first check if we have it in cache
            if (configMetadataDict.ContainsKey(configName))
            {
                var hash = configMetadataDict[configName].Hash;

                var originalFilePath = string.Format("{0}/{1}-{2}.bin", bundleDataPath, configName, hash);
                var dataFilePath = string.Format("{0}/{1}-{2}.bin", persistentDataPath, configName, hash);

                filenames = ProtoBufWrapper.DeserializeBase64File<List<string>, ConfigSerializer>(dataFilePath);
                if (filenames == null)
                {
                    filenames = ProtoBufWrapper.DeserializeBase64File<List<string>, ConfigSerializer>(originalFilePath);
                }

            }
        }
    }

    /// <summary>
    /// Lets the non-generic configTypes list call the generic ParseConfig&lt;T&gt;, using the same
    /// naming rule as GetKey.
    /// </summary>
    private class ConfigType<T> : IConfigType
    {
        public ConfigType()
        {
        }

        public string GetName()
        {
            var protoTypeSplitted = typeof(T).ToString().Split('.');
            var key = protoTypeSplitted[protoTypeSplitted.Length - 1];
            return key;
        }

        public void Parse(IDictionary<string, object> result, Config cfg)
        {
            cfg.ParseConfig<T>(result, GetName());
        }
    }

    private interface IConfigType
    {
        string GetName();
        void Parse(IDictionary<string, object> result, Config cfg);
    }
}
