// Stand-in for the Branch deep-linking SDK's global Branch class (not on NuGet). Off-device there is no link
// service, so a link carries its own content: getShortURL makes
//   branch-standin://open?feature=<feature>&<metadata key>=<value>...   (values URL-escaped)
// and the device opens the app with such a link when the start is given one (--link URL, kept in OpenedLink):
// initSession calls back once with the link's universal object and properties. The share sheet (shareLink)
// shares the link with the message through the device's SMS app, written to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Branch : MonoBehaviour
{
    public delegate void BranchCallbackWithUrl(string url, string error);
    public delegate void BranchCallbackWithParams(Dictionary<string, object> parameters, string error);
    public delegate void BranchCallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error);

    private const string Scheme = "branch-standin://open?";

    /// <summary>The link that opened the app, delivered once to initSession.</summary>
    public static string OpenedLink;

    public static void setIdentity(string user)
    {
    }

    public static void setDebug()
    {
    }

    public static void initSession(BranchCallbackWithBranchUniversalObject callback)
    {
        string link = OpenedLink;
        OpenedLink = null;
        if (string.IsNullOrEmpty(link)) return;
        if (!link.StartsWith(Scheme, StringComparison.Ordinal))
        {
            callback(null, null, "not a link of this app: " + link);
            return;
        }

        var buo = new BranchUniversalObject();
        var lp = new BranchLinkProperties();
        foreach (string pair in link.Substring(Scheme.Length).Split('&').Where(p => p.Length > 0))
        {
            int eq = pair.IndexOf('=');
            string key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
            string value = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
            if (key == "feature") lp.feature = value;
            else buo.metadata[key] = value;
        }
        callback(buo, lp, null);
    }

    public static void getShortURL(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, BranchCallbackWithUrl callback)
    {
        callback(Url(universalObject, linkProperties), null);
    }

    public static void shareLink(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string message, BranchCallbackWithParams callback)
    {
        string url = Url(universalObject, linkProperties);
        Debug.Log("device: share sheet sends \"" + message + " " + url + "\" by SMS");
        callback(new Dictionary<string, object> { { "sharedLink", url }, { "sharedChannel", "SMS" } }, null);
    }

    private static string Url(BranchUniversalObject universalObject, BranchLinkProperties linkProperties)
    {
        var parts = new List<string> { "feature=" + Uri.EscapeDataString(linkProperties.feature ?? string.Empty) };
        parts.AddRange(universalObject.metadata.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? string.Empty)));
        return Scheme + string.Join("&", parts);
    }
}
