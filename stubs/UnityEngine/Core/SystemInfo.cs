// Stand-in for UnityEngine.SystemInfo (Unity engine, not available off-device): the device id is made
// once and kept in <data folder>/deviceUniqueIdentifier.txt, so it stays the same between runs.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                var file = Path.Combine(Engine.DataFolder, "deviceUniqueIdentifier.txt");
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(Engine.DataFolder);
                    File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(file).Trim();
            }
        }
    }
}
