/*
 * Handles JSON string responses for login and friend loading, parses them with BWMiniJSON and
 * forwards results to the delegate fields set beforehand. Each delegate is cleared after its
 * response, so it fires at most once and must be set again before the next request.
 */
using MinoVo.Messaging;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class LineEventHandler : MonoBehaviour
{
    public UnityAction<Dictionary<string, object>> onLoginSuccess;
    public UnityAction onLoginFailed;
    public UnityAction<List<LineFriend>> onFriendsLoaded;

    public void OnLoginComplete(string jsonResponse)
    {
        var data = BWMiniJSON.Json.Deserialize(jsonResponse) as Dictionary<string, object>;

        if (data != null)
        {
            // Any status other than the exact string SUCCESS takes the failure branch.
            bool success = (data["status"] as string).Equals("SUCCESS");
            if (success)
            {
                if (onLoginSuccess != null)
                {
                    // Passes the nested data object, or null when the response has no data key or
                    // its value is not an object.
                    onLoginSuccess(data.ContainsKey("data") ? data["data"] as Dictionary<string, object> : null);
                }
            }
            else
            {
                if (onLoginFailed != null)
                {
                    onLoginFailed();
                }
            }
        }

        // Cleared even when the JSON did not parse, so a late or repeated response finds no
        // callback.
        onLoginSuccess = null;
        onLoginFailed = null;

        Debug.Log(jsonResponse);
    }

    public void OnFriendsLoaded(string jsonResponse)
    {
        var data = BWMiniJSON.Json.Deserialize(jsonResponse) as Dictionary<string, object>;

        if (data != null)
        {
            bool success = (data["status"] as string).Equals("SUCCESS");
            List<LineFriend> friends = new List<LineFriend>();

            if (success)
            {
                // The friend list arrives as a JSON string inside data, so it is parsed a second
                // time.
                List<object> friendsData = BWMiniJSON.Json.Deserialize(data["data"] as string) as List<object>;
                foreach (Dictionary<string, object> friendInfo in friendsData)
                {
                    friends.Add(LineFriend.create(friendInfo));
                }
            }
            else
            {
                Debug.LogWarning("Error while loading friends");
            }

            // On failure this still runs, with an empty list.
            if (onFriendsLoaded != null)
            {
                onFriendsLoaded(friends);
            }
        }

        onFriendsLoaded = null;
    }
}
