/*
 * Splits a clip name of the form sound@mixer@group into an AudioClipConfig. A name without the
 * separator keeps the whole name as the sound and uses the default mixer and group.
 */
using System.Linq;

namespace Minovo.Core.Systems.Audiomanager
{
    public static class AudioClipNameParser
    {
        public const char Separator = '@';

        public static AudioClipConfig ParseName(string name)
        {
            ValidateAudioMixerData(name);

            return Parse(name);
        }


        private static void ValidateAudioMixerData(string name)
        {
          
        }


        private static bool HasAudioMixerData(string name)
        {
            // With System.Linq imported, this is Enumerable.Contains over the string's characters,
            // checking for the '@' char.
            return name.Contains(Separator);
        }


        private static AudioClipConfig Parse(string name)
        {
            if (!HasAudioMixerData(name))
            {
                return AudioClipConfig.CreateDefault(name);
            }

            string[] parseData = GetParseData(name);

            // Example: "click@Music" gives sound "click" and mixer "Music"; with no third piece,
            // the group is "Master".
            return AudioClipConfig.Create(GetSoundName(parseData),
                                          GetMixerName(parseData),
                                          GetMixerGroupName(parseData));
        }


        private static string[] GetParseData(string name)
        {
            // Split keeps empty pieces, so "click@@UI" gives mixer "" and group "UI"; only missing
            // trailing pieces fall back to defaults.
            var names = name.Split(new[] { Separator });
            return names;
        }

        private static string GetSoundName(string[] name)
        {
            return name.Length > 0 ? name[0] : AudioManagerSettings.defaultSoundName;
        }

        private static string GetMixerName(string[] name)
        {
            return name.Length > 1 ? name[1] : "MasterMixer";
        }

        private static string GetMixerGroupName(string[] name)
        {
            return name.Length > 2 ? name[2] : "Master";
        }
    }
}
