// Stand-in for the Branch deep-linking SDK's global Branch class (not on NuGet): off-device there
// is no link service, so no deep link ever opens the app (initSession never calls back) and the
// link requests answer their callback at once with an error.
using System.Collections.Generic;
using UnityEngine;

public class Branch : MonoBehaviour
{
    public delegate void BranchCallbackWithUrl(string url, string error);
    public delegate void BranchCallbackWithParams(Dictionary<string, object> parameters, string error);
    public delegate void BranchCallbackWithBranchUniversalObject(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string error);

    private const string Unavailable = "Branch is not available off-device";

    public static void setIdentity(string user)
    {
    }

    public static void setDebug()
    {
    }

    public static void initSession(BranchCallbackWithBranchUniversalObject callback)
    {
    }

    public static void getShortURL(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, BranchCallbackWithUrl callback)
    {
        callback(null, Unavailable);
    }

    public static void shareLink(BranchUniversalObject universalObject, BranchLinkProperties linkProperties, string message, BranchCallbackWithParams callback)
    {
        callback(null, Unavailable);
    }
}
