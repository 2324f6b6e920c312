/*
 * Game update settings for protobuf-net: version strings, update messages, URLs and loading screen
 * names. The class overrides GetRequiredFiles so that its loading screens are reported as required
 * files.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig
{
    [ProtoContract]
    public class GameUpdateConfigDict : Dictionary<string, GameUpdateConfig> { }

    [ProtoContract]
    public class GameUpdateConfig : PBConfig
    {
        [ProtoMember(1)]
        public override string Uid { get; set; }

        [ProtoMember(2)]
        public string MinRequiredVersion { get; set; }

        [ProtoMember(3)]
        public string LastVersion { get; set; }

        [ProtoMember(4)]
        public string ForceUpdateMessage { get; set; }

        [ProtoMember(5)]
        public string SimpleUpdateMessage { get; set; }

        [ProtoMember(6)]
        public string UpdateURL { get; set; }

        [ProtoMember(7)]
        public string ReviewURL { get; set; }

        [ProtoMember(8)]
        public List<string> LoadingScreens { get; set; }

        /// <summary>
        /// Never returns null. With null LoadingScreens it returns an empty list; with ["a","b"] it
        /// returns a separate ["a","b"] that callers can change without touching LoadingScreens.
        /// </summary>
        public override IList<string> GetRequiredFiles()
        {
            var filesNeeded = new List<string>();

            if (LoadingScreens != null)
            {
                filesNeeded.AddRange(LoadingScreens);
            }

            return filesNeeded;
        }
    }
}
