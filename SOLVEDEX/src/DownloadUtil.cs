/*
 * Maps a URL to a file of the same name in Unity's temporary cache folder and reports whether it
 * exists.
 */
using System.IO;
using Caldavel.Core.Extensions;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class DownloadUtil
{
    public static bool CheckIfFileExistsInCache(string url, out string path)
    {
        int st = url.LastIndexOf (".");
        int ed = url.LastIndexOf ("/");
        if (st > ed)
        {
            string fileName = url.Substring(ed + 1);
            path = Path.Combine(Application.temporaryCachePath, fileName);
            return File.Exists(path);
        }
        else
        {
            throw new System.Exception("A file you want to check has wrong url");
        }
    }
}
