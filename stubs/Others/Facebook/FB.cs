// Stand-in for the Facebook Unity SDK's Facebook.Unity.FB (not on NuGet): sign-in, Graph API reads and app
// requests. Off-device there is no Facebook: the player signs in, without a dialog, as one fixed local test
// identity derived from this machine (its id a hash of the machine and user names, its name the user name).
// The access token is kept on the device (PlayerPrefs), as the SDK keeps it across starts. The identity has
// no Facebook friends, so friend lists and app requests are empty; a request dialog sends to whom it is given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }

    public static class FB
    {
        private const string TokenKey = "standin/facebook/user_id";

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        public static void Init(InitDelegate onInitComplete = null)
        {
            string userId = PlayerPrefs.GetString(TokenKey, string.Empty);
            AccessToken.CurrentAccessToken = string.IsNullOrEmpty(userId) ? null : new AccessToken(userId);
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            AccessToken.CurrentAccessToken = new AccessToken(LocalUserId());
            PlayerPrefs.SetString(TokenKey, AccessToken.CurrentAccessToken.UserId);
            PlayerPrefs.Save();
            callback?.Invoke(new Result(new Dictionary<string, object> { { "user_id", AccessToken.CurrentAccessToken.UserId } })
                { AccessToken = AccessToken.CurrentAccessToken });
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            PlayerPrefs.DeleteKey(TokenKey);
            PlayerPrefs.Save();
        }

        /// <summary>Graph API reads: "me" (id, names, picture) and any edge of "me" (friends, invitable_friends,
        /// apprequests: empty lists).</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
        {
            string path = query.Split('?')[0].Trim('/');
            Result result;
            if (!IsLoggedIn)
                result = new Result(null) { Error = "not logged in" };
            else if (path == "me")
                result = new Result(Me());
            else if (path.StartsWith("me/", StringComparison.Ordinal))
                result = new Result(new Dictionary<string, object> { { "data", new List<object>() } });
            else
                result = new Result(null) { Error = "unknown Graph API path " + path };
            callback?.Invoke(result);
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            var result = IsLoggedIn
                ? new Result(new Dictionary<string, object> { { "request", Guid.NewGuid().ToString("N") } })
                    { RequestID = Guid.NewGuid().ToString("N"), To = (to ?? Enumerable.Empty<string>()).ToList() }
                : new Result(null) { Error = "not logged in" };
            Debug.Log("Facebook app request \"" + title + "\": " + message + " to [" + string.Join(",", result.To ?? new List<string>()) + "]");
            callback?.Invoke(result);
        }

        private static Dictionary<string, object> Me() => new Dictionary<string, object>
        {
            { "id", AccessToken.CurrentAccessToken.UserId }, { "first_name", Environment.UserName }, { "last_name", Environment.MachineName },
            { "picture", new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "url", string.Empty } } } } },
        };

        private static string LocalUserId()
        {
            byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
            return "10" + (BitConverter.ToUInt64(hash, 0) % 10000000000000UL).ToString("D13");
        }

        private sealed class Result : ILoginResult, IGraphResult, IAppRequestResult
        {
            public Result(Dictionary<string, object> data)
            {
                ResultDictionary = data;
            }

            public string Error { get; set; }
            public bool Cancelled { get; set; }
            public IDictionary<string, object> ResultDictionary { get; }
            public AccessToken AccessToken { get; set; }
            public string RequestID { get; set; }
            public IEnumerable<string> To { get; set; }
        }
    }

    public class AccessToken
    {
        public AccessToken(string userId)
        {
            UserId = userId;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string UserId { get; }
    }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult
    {
    }

    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }
        IEnumerable<string> To { get; }
    }
}
