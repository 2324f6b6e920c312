// Stand-in for the maker's game server (JSON-RPC over HTTP), not available here: what it keeps per user
// (saved game and player, profile, friends, linked accounts, inbox), in one JSON file STATE/users.json so a
// restarted client, or a restarted server, finds its saved game again.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace GameServerStandIn
{
    public sealed class UserRecord
    {
        public string Uid;
        public string SavedGame;
        public string SavedPlayer;
        public long InstallDate;
        public string NotificationToken;
        public Dictionary<string, object> Profile = new Dictionary<string, object>();
        public List<string> Friends = new List<string>();
        public List<string> FacebookFriends = new List<string>();
        public Dictionary<string, string> Accounts = new Dictionary<string, string>();
        public List<Dictionary<string, object>> Inbox = new List<Dictionary<string, object>>();
    }

    public sealed class ServerState
    {
        private static readonly JsonSerializerSettings Settings =
            new JsonSerializerSettings { DateParseHandling = DateParseHandling.None, Formatting = Formatting.Indented };

        public Dictionary<string, UserRecord> Users = new Dictionary<string, UserRecord>();

        public static ServerState Load(string file)
        {
            return File.Exists(file)
                ? JsonConvert.DeserializeObject<ServerState>(File.ReadAllText(file), Settings) ?? new ServerState()
                : new ServerState();
        }

        public void Save(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file + ".tmp", JsonConvert.SerializeObject(this, Settings));
            File.Move(file + ".tmp", file, true);
        }
    }
}
