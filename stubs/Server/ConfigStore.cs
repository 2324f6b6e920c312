// Stand-in for the maker's game server (JSON-RPC over HTTP), not available here: its config tables.
// Each config is a plain JSON file DATA/config/<Name>.json mapping uid -> the model's fields (names as in
// PBConfig), read into Dictionary<string, PBConfig.<Name>> and written with the project's ConfigSerializer
// as the client's Config.cs reads it back (base64 of protobuf IDictionary<string, X>). TextConfig<ISO>.json
// holds TextConfig rows, RequiredFilesConfig.json a JSON array of file names. With no LevelConfig.json the
// level table is built from DATA/levels/*.lvl: uid = file name without extension, online and offline data =
// the level text compressed as LevelManager inflates it (StringCompressor: base64 of raw deflate of UTF-8).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace GameServerStandIn
{
    public sealed class ConfigStore
    {
        private static readonly Regex ConfigName = new Regex("^[A-Za-z][A-Za-z0-9-]*$");

        private readonly string _dataDir;

        public ConfigStore(string dataDir)
        {
            _dataDir = dataDir;
        }

        /// <summary>The config as the client stores it (base64 text), or null when there is no data for it.</summary>
        public string Base64(string name)
        {
            if (!ConfigName.IsMatch(name))
            {
                return null;
            }

            string file = Path.Combine(_dataDir, "config", name + ".json");
            try
            {
                if (!File.Exists(file))
                {
                    return name == "LevelConfig" ? LevelsFromFiles() : null;
                }

                string json = File.ReadAllText(file);
                if (name == "RequiredFilesConfig")
                {
                    return Serialize(JsonConvert.DeserializeObject<List<string>>(json));
                }

                Type type = name.StartsWith("TextConfig", StringComparison.Ordinal)
                    ? typeof(PBConfig.TextConfig)
                    : typeof(PBConfig.PBConfig).Assembly.GetType("PBConfig." + name);
                if (type == null || !type.IsClass)
                {
                    Console.Error.WriteLine("game server: no config type for " + file);
                    return null;
                }

                var table = (IDictionary)JsonConvert.DeserializeObject(json, typeof(Dictionary<,>).MakeGenericType(typeof(string), type));
                foreach (DictionaryEntry row in table)
                {
                    var config = row.Value as PBConfig.PBConfig; // all but BundleIndexConfig
                    if (config != null && config.Uid == null)
                    {
                        config.Uid = (string)row.Key;
                    }
                }

                return Serialize(table);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("game server: config " + file + " unreadable: " + e.Message);
                return null;
            }
        }

        public static string Sha1Hex(string text) => Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(text)));

        /// <summary>StringCompressor.DeflateBase64String: base64 of the raw-deflated UTF-8 text.</summary>
        public static string DeflateBase64(string text)
        {
            return Convert.ToBase64String(Deflate(new byte[0], Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>ProtoBufWrapper.BytesToCompressedBase64: base64 of "BW0000" followed by the raw-deflated bytes.</summary>
        public static string CompressedBase64(byte[] bytes)
        {
            return Convert.ToBase64String(Deflate(Encoding.ASCII.GetBytes("BW0000"), bytes));
        }

        private static byte[] Deflate(byte[] header, byte[] bytes)
        {
            using var stream = new MemoryStream();
            stream.Write(header, 0, header.Length);
            using (var deflate = new DeflateStream(stream, CompressionMode.Compress, true))
            {
                deflate.Write(bytes, 0, bytes.Length);
            }

            return stream.ToArray();
        }

        private string LevelsFromFiles()
        {
            string dir = Path.Combine(_dataDir, "levels");
            if (!Directory.Exists(dir))
            {
                return null;
            }

            var table = new Dictionary<string, PBConfig.LevelConfig>();
            foreach (string file in Directory.GetFiles(dir, "*.lvl").OrderBy(f => f, StringComparer.Ordinal))
            {
                string uid = Path.GetFileNameWithoutExtension(file);
                string data = DeflateBase64(File.ReadAllText(file));
                table[uid] = new PBConfig.LevelConfig { Uid = uid, OnlineData = data, OfflineData = data };
            }

            return table.Count == 0 ? null : Serialize(table);
        }

        private static string Serialize(object table)
        {
            using var stream = new MemoryStream();
            new ConfigSerializer().Serialize(stream, table);
            return Convert.ToBase64String(stream.ToArray());
        }
    }
}
