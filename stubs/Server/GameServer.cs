// Stand-in for the maker's game server (JSON-RPC over HTTP), not available here: the methods the client
// calls. Request body: a JSON-RPC 2.0 batch
//   [{"jsonrpc":"2.0","id":N,"method":"name","params":{...},"uid":"<user id>","session_id":"<sid or ''>"}, ...]
// answered in order by [{"jsonrpc":"2.0","id":N,"result":...} | {"jsonrpc":"2.0","id":N,"error":{"code":C,"message":"..."}}].
// A request whose session was ended (by logout, or by a later login of the same user) gets the error
// "ERR_SESS_END"; any other session id is accepted.
// Server commands (rpccommand) are answered with their own DTO and status Failure: the client's fake-server
// switch runs each command's FakeCall itself. Billing (verifyPurchase) answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PBGame;
using RPC.Command;

namespace GameServerStandIn
{
    public sealed class GameServer
    {
        private const string SessionEnded = "ERR_SESS_END";
        private const string DefaultCharacter = "jack";
        private const long StartRegularCoins = 1000;
        private const long StartPremiumCoins = 50;

        private static readonly Dictionary<string, string> ProfileIdKeys = new Dictionary<string, string>
        {
            { "gc", "gc_id" }, { "google", "google_id" }, { "fb", "fb_id" }, { "line", "line_id" },
        };

        private readonly object _gate = new object();
        private readonly ConfigStore _configs;
        private readonly string _stateFile;
        private readonly ServerState _state;
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        private readonly HashSet<string> _endedSessions = new HashSet<string>();
        private readonly Dictionary<string, Func<Call, object>> _methods;
        private readonly Random _random = new Random();

        private sealed class Call
        {
            public string Uid;
            public string SessionId;
            public Dictionary<string, object> Params;

            public object this[string key] => Params.TryGetValue(key, out object value) ? value : null;
        }

        private sealed class RpcError : Exception
        {
            public readonly int Code;

            public RpcError(int code, string message) : base(message) => Code = code;
        }

        public GameServer(ConfigStore configs, string stateDir)
        {
            _configs = configs;
            _stateFile = Path.Combine(stateDir, "users.json");
            _state = ServerState.Load(_stateFile);
            _methods = new Dictionary<string, Func<Call, object>>
            {
                { "config", Config }, { "login", Login }, { "resume", c => new Dictionary<string, object> { { "server_time", Now } } },
                { "logout", Logout }, { "saveGame", SaveGame }, { "saveNotificationToken", SaveNotificationToken },
                { "user.loadProfile", LoadProfile }, { "user.updateProfile", UpdateProfile }, { "user.linkAccount", LinkAccount },
                { "user.unlinkAccount", UnlinkAccount }, { "user.getRandomPlayers", GetRandomPlayers },
                { "social.getFriends", GetFriends }, { "social.addFriends", AddFriends }, { "social.updateFacebookFriends", UpdateFacebookFriends },
                { "social.sendEvents", SendEvents }, { "social.getInbox", GetInbox },
                { "leaderboard.getScores", c => Scores(c, (me, u) => true) },
                { "leaderboard.getUserCountryScores", c => Scores(c, SameCountry) },
                { "leaderboard.getUserFriendsScores", c => Scores(c, AreFriends) },
                { "leaderboard.getUserRankScores", c => Scores(c, SameRank) },
                { "verifyPurchase", VerifyPurchase }, { "rpccommand", RpcCommand },
            };
        }

        private static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>Answers one HTTP body: a batch (or a single request) in, the matching responses out.</summary>
        public string HandleBatch(string body)
        {
            JToken request;
            try
            {
                request = JToken.ReadFrom(new JsonTextReader(new StringReader(body)) { DateParseHandling = DateParseHandling.None });
            }
            catch (JsonException e)
            {
                return JsonConvert.SerializeObject(Error(null, -32700, "parse error: " + e.Message));
            }

            lock (_gate)
            {
                object answer = request is JArray batch ? batch.Select(Handle).ToList() : (object)Handle(request);
                _state.Save(_stateFile);
                return JsonConvert.SerializeObject(answer);
            }
        }

        private Dictionary<string, object> Handle(JToken item)
        {
            object id = item is JObject o ? Plain(o["id"]) : null;
            try
            {
                if (!(item is JObject request) || !(Plain(request["method"]) is string method))
                {
                    throw new RpcError(-32600, "invalid request");
                }

                var call = new Call
                {
                    Uid = Plain(request["uid"]) as string,
                    SessionId = Plain(request["session_id"]) as string,
                    Params = Plain(request["params"]) as Dictionary<string, object> ?? new Dictionary<string, object>(),
                };
                if (method != "login" && _endedSessions.Contains(call.SessionId ?? string.Empty))
                {
                    throw new RpcError(-32000, SessionEnded);
                }

                if (string.IsNullOrEmpty(call.Uid) && _sessions.TryGetValue(call.SessionId ?? string.Empty, out string uid))
                {
                    call.Uid = uid;
                }

                if (!_methods.TryGetValue(method, out Func<Call, object> handler))
                {
                    throw new RpcError(-32601, "method not found: " + method);
                }

                return new Dictionary<string, object> { { "jsonrpc", "2.0" }, { "id", id }, { "result", handler(call) } };
            }
            catch (RpcError e)
            {
                return Error(id, e.Code, e.Message);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("game server: " + e);
                return Error(id, -32603, e.Message);
            }
        }

        private static Dictionary<string, object> Error(object id, int code, string message) => new Dictionary<string, object>
        {
            { "jsonrpc", "2.0" }, { "id", id }, { "error", new Dictionary<string, object> { { "code", code }, { "message", message } } },
        };

        /// <summary>A JSON value as MiniJSON gives it: objects, lists, long, double, string, bool, null.</summary>
        private static object Plain(JToken token) => token?.Type switch
        {
            JTokenType.Object => ((JObject)token).Properties().ToDictionary(p => p.Name, p => Plain(p.Value)),
            JTokenType.Array => token.Select(Plain).ToList(),
            JTokenType.Integer => token.Value<long>(),
            JTokenType.Float => token.Value<double>(),
            JTokenType.Boolean => token.Value<bool>(),
            JTokenType.String => token.Value<string>(),
            null or JTokenType.Null or JTokenType.Undefined => null,
            _ => token.ToString(),
        };

        private static Dictionary<string, object> Ok() => new Dictionary<string, object> { { "success", true } };

        private static string Text(object value) => value == null ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);

        private static long Number(object value) => long.TryParse(Text(value), out long n) ? n : (long)(value is double d ? d : 0);

        private static IEnumerable<string> Strings(object list) => (list as List<object> ?? new List<object>()).Select(Text);

        // USERS --------------------------------------------------------------------------------------

        /// <summary>The caller's record, made (as a brand-new player) when the uid is new.</summary>
        private UserRecord User(Call call)
        {
            string uid = call.Uid;
            if (string.IsNullOrEmpty(uid))
            {
                throw new RpcError(-32602, "no uid in the request");
            }

            if (!_state.Users.TryGetValue(uid, out UserRecord user))
            {
                user = new UserRecord
                {
                    Uid = uid, InstallDate = Now,
                    SavedGame = ConfigStore.CompressedBase64(Bytes(new PBPlayerGame())),
                    SavedPlayer = ConfigStore.CompressedBase64(Bytes(NewPlayer())),
                };
                _state.Users[uid] = user;
            }

            return user;
        }

        private static PBPlayer NewPlayer() => new PBPlayer
        {
            Wallet = new Wallet
            {
                { "regular", new PBWalletCurrency { Earned = StartRegularCoins } }, { "premium", new PBWalletCurrency { Earned = StartPremiumCoins } },
            },
            CharactersOwned = new List<string> { DefaultCharacter },
        };

        private static byte[] Bytes(object proto)
        {
            using var stream = new MemoryStream();
            new GameSerializer().Serialize(stream, proto);
            return stream.ToArray();
        }

        private IEnumerable<UserRecord> Others(Call call) => _state.Users.Values.Where(u => u.Uid != call.Uid);

        private static Dictionary<string, object> PublicProfile(UserRecord u) => new Dictionary<string, object>
        {
            { "uid", u.Uid }, { "fb_id", Field(u, "fb_id") }, { "line_id", Field(u, "line_id") }, { "name", Field(u, "fb_first_name") },
            { "country", Field(u, "country") }, { "avatar", Field(u, "avatar") }, { "skin", Field(u, "skin") },
        };

        private static string Field(UserRecord u, string key) => Text(u.Profile.GetValueOrDefault(key));

        // SESSION AND SAVES --------------------------------------------------------------------------

        private object Login(Call call)
        {
            UserRecord user = User(call);
            foreach (string earlier in _sessions.Where(s => s.Value == user.Uid).Select(s => s.Key).ToList())
            {
                _sessions.Remove(earlier); // one session per user: a login elsewhere ends the earlier one
                _endedSessions.Add(earlier);
            }

            string session = Guid.NewGuid().ToString("N");
            _sessions[session] = user.Uid;
            return new Dictionary<string, object>
            {
                { "saved_game", user.SavedGame }, { "saved_player", user.SavedPlayer }, { "server_time", Now },
                { "install_date", user.InstallDate }, { "wallet", new Dictionary<string, object>() }, { "session_id", session },
            };
        }

        private object Logout(Call call)
        {
            string session = call["session_id"] as string ?? call.SessionId;
            if (!string.IsNullOrEmpty(session))
            {
                _sessions.Remove(session);
                _endedSessions.Add(session);
            }

            return Ok();
        }

        private object SaveGame(Call call)
        {
            if (!(call["data"] is string data) || !data.StartsWith("QlcwMDAw", StringComparison.Ordinal))
            {
                throw new RpcError(-32602, "saveGame needs data: a compressed base64 saved game");
            }

            User(call).SavedGame = data;
            if (call["saved_player"] is string player && player.StartsWith("QlcwMDAw", StringComparison.Ordinal))
            {
                // sent by a client whose fake-server switch ran the commands that change this part
                User(call).SavedPlayer = player;
            }

            return Ok();
        }

        private object SaveNotificationToken(Call call)
        {
            User(call).NotificationToken = call["token"] as string;
            return Ok();
        }

        // CONFIG -------------------------------------------------------------------------------------

        private object Config(Call call)
        {
            var result = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> requested in call["client_configs"] as Dictionary<string, object> ?? new Dictionary<string, object>())
            {
                string data = _configs.Base64(requested.Key);
                string hash = data == null ? null : ConfigStore.Sha1Hex(data);
                if (hash != null && hash != requested.Value as string)
                {
                    result[requested.Key] = new Dictionary<string, object> { { "filename", requested.Key + "-" + hash + ".bin" }, { "hash", hash }, { "data", data } };
                }
            }

            return result;
        }

        // PROFILE AND ACCOUNTS -----------------------------------------------------------------------

        private object LoadProfile(Call call)
        {
            string uid = call["uid"] as string ?? call.Uid;
            var profile = _state.Users.TryGetValue(uid ?? string.Empty, out UserRecord user)
                ? new Dictionary<string, object>(user.Profile)
                : new Dictionary<string, object>();
            profile["uid"] = uid;
            return profile;
        }

        private object UpdateProfile(Call call)
        {
            UserRecord user = User(call);
            foreach (KeyValuePair<string, object> field in call["profile"] as Dictionary<string, object> ?? new Dictionary<string, object>())
            {
                // is_setup comes as a bool and is read back as the string "1"
                user.Profile[field.Key] = field.Key == "is_setup" && field.Value is bool setup ? (setup ? "1" : "0") : field.Value;
            }

            return Ok();
        }

        private object LinkAccount(Call call)
        {
            string type = Text(call["account_type"]);
            string id = Text(call["account_id"]);
            UserRecord owner = Others(call).FirstOrDefault(u => u.Accounts.GetValueOrDefault(type) == id);
            if (owner != null)
            {
                var data = new Dictionary<string, object> { { "uid", owner.Uid }, { "is_active", _sessions.ContainsValue(owner.Uid) } };
                return new Dictionary<string, object> { { "success", false }, { "data", data } };
            }

            return SetAccount(User(call), type, id);
        }

        private object UnlinkAccount(Call call) => SetAccount(User(call), Text(call["account_type"]), null);

        /// <summary>Links (id) or unlinks (null) a platform account, shown in the profile as gc_id, fb_id...</summary>
        private static object SetAccount(UserRecord user, string type, string id)
        {
            string key = ProfileIdKeys.GetValueOrDefault(type, type + "_id");
            if (id == null)
            {
                user.Accounts.Remove(type);
                user.Profile.Remove(key);
            }
            else
            {
                user.Accounts[type] = id;
                user.Profile[key] = id;
            }

            return Ok();
        }

        // SOCIAL -------------------------------------------------------------------------------------

        private object GetRandomPlayers(Call call)
        {
            int amount = call["amount"] == null ? 10 : (int)Number(call["amount"]);
            var players = Others(call).OrderBy(u => _random.Next()).Take(amount).Select(PublicProfile).ToList<object>();
            return new Dictionary<string, object> { { "data", players } };
        }

        private object GetFriends(Call call)
        {
            UserRecord me = User(call);
            return new Dictionary<string, object>
            {
                { "friends", me.Friends.Where(_state.Users.ContainsKey).Select(uid => PublicProfile(_state.Users[uid])).ToList<object>() },
                { "facebook", Others(call).Where(u => u.Accounts.TryGetValue("fb", out string fb) && me.FacebookFriends.Contains(fb))
                    .Select(PublicProfile).ToList<object>() },
            };
        }

        private object AddFriends(Call call)
        {
            UserRecord me = User(call);
            me.Friends = me.Friends.Concat(Strings(call["friend_ids"])).Where(uid => uid != me.Uid).Distinct().ToList();
            foreach (UserRecord friend in Others(call).Where(u => me.Friends.Contains(u.Uid) && !u.Friends.Contains(me.Uid)))
            {
                friend.Friends.Add(me.Uid); // a friendship is mutual
            }

            return Ok();
        }

        private object UpdateFacebookFriends(Call call)
        {
            User(call).FacebookFriends = Strings(call["friend_list"]).Distinct().ToList();
            return Ok();
        }

        /// <summary>Puts one inbox entry per target user: event "INBOX.&lt;Type&gt;", title, message, and the
        /// target's fields again as a JSON string.</summary>
        private object SendEvents(Call call)
        {
            string type = Text(call["event_type"]);
            type = type == "MATCH_INVITATION" ? "MatchInvitation" : type; // RPCFactory.SendMatchInvitation's name

            foreach (KeyValuePair<string, object> target in call["data"] as Dictionary<string, object> ?? new Dictionary<string, object>())
            {
                var fields = target.Value as Dictionary<string, object> ?? new Dictionary<string, object>();
                if (_state.Users.TryGetValue(target.Key, out UserRecord to))
                {
                    to.Inbox.Add(new Dictionary<string, object>
                    {
                        { "event", "INBOX." + type }, { "from_uid", call.Uid }, { "created_at", Now },
                        { "title", Text(fields.GetValueOrDefault("title")) }, { "message", Text(fields.GetValueOrDefault("message")) },
                        { "data", JsonConvert.SerializeObject(fields) },
                    });
                }
            }

            return Ok();
        }

        private object GetInbox(Call call)
        {
            UserRecord me = User(call);
            string type = Text(call["event_type"]);
            var events = me.Inbox.Where(e => type == "INBOX" || type == string.Empty || Text(e.GetValueOrDefault("event")) == type).ToList();
            if (call["delete"] is bool delete && delete)
            {
                me.Inbox.RemoveAll(events.Contains);
            }

            return events.ToList<object>();
        }

        // LEADERBOARDS -------------------------------------------------------------------------------

        private static bool SameCountry(UserRecord me, UserRecord u) => Field(u, "country") == Field(me, "country");

        private static bool SameRank(UserRecord me, UserRecord u) => Field(u, "rank") == Field(me, "rank");

        private static bool AreFriends(UserRecord me, UserRecord u) => u == me || me.Friends.Contains(u.Uid);

        private List<UserRecord> Ranked(UserRecord me, Func<UserRecord, UserRecord, bool> filter) => _state.Users.Values.Where(u => filter(me, u))
            .OrderByDescending(u => Number(u.Profile.GetValueOrDefault("trophies"))).ThenBy(u => u.Uid, StringComparer.Ordinal).ToList();

        /// <summary>Rows sorted by trophies, and the caller's 1-based place in each board (0 = not on it).</summary>
        private object Scores(Call call, Func<UserRecord, UserRecord, bool> filter)
        {
            UserRecord me = User(call);
            int max = call["max_results"] == null ? 100 : (int)Number(call["max_results"]);
            var position = new Dictionary<string, object>
            {
                { "world", Ranked(me, (a, b) => true).IndexOf(me) + 1 }, { "country", Ranked(me, SameCountry).IndexOf(me) + 1 },
                { "friends", Ranked(me, AreFriends).IndexOf(me) + 1 }, { "rank", Ranked(me, SameRank).IndexOf(me) + 1 },
            };
            return new Dictionary<string, object>
            {
                { "leaderboard", Ranked(me, filter).Take(max).Select(Row).ToList<object>() }, { "user_position", position },
            };
        }

        private static Dictionary<string, object> Row(UserRecord u) =>
            new[] { "fb_first_name", "skin", "quote", "country", "rank", "trophies", "avatar" }.Where(k => u.Profile.GetValueOrDefault(k) != null)
                .Append("uid").ToDictionary(k => k, k => k == "uid" ? u.Uid : u.Profile[k]);

        // BILLING AND SERVER COMMANDS ----------------------------------------------------------------

        private object VerifyPurchase(Call call) => new Dictionary<string, object>
        {
            { "products", new List<object> { new Dictionary<string, object> { { "success", false }, { "message", "payment not verified" } } } },
        };

        /// <summary>Sends the command's DTO back with Status Failure and the current server time.</summary>
        private object RpcCommand(Call call)
        {
            ICommand command;
            try
            {
                command = (ICommand)new RpcSerializer().Deserialize(new MemoryStream(Convert.FromBase64String(Text(call["data"]))), null, typeof(CommandBase));
            }
            catch (Exception e)
            {
                throw new RpcError(-32602, "rpccommand " + Text(call["name"]) + ": unreadable data: " + e.Message);
            }

            command.ResponseStatus = new Response
            {
                Status = ResultType.Failure, ServerTime = Now,
                Message = "the game server stand-in does not run " + Text(call["name"]) + "; the client's fake server does",
            };
            using var stream = new MemoryStream();
            new RpcSerializer().Serialize(stream, command);
            return new Dictionary<string, object> { { "data", Convert.ToBase64String(stream.ToArray()) } };
        }
    }
}
