/*
 * Holds the sound name and loop flag for one playback request. Every factory starts from Default,
 * which takes the sound name from AudioManagerSettings and sets loop to false, then overrides
 * fields. Get fills the fields from a Parameters holder.
 */
using Minovo.Core.Components;
using Caldavel.Core.Extensions;

namespace Minovo.Core.Systems.Audiomanager
{
    public class AudioData
    {
        public const bool DefaultLoop = false;

        public const string SoundNameAlias = "soundName";
        public const string Loop = "loop";
        public const string DelayFrames = "delayFrames";

        public string soundName { get; private set; }
        public bool loop { get; private set; }

        private AudioData(string soundName, bool loop)
        {
            this.soundName = soundName;
            this.loop = loop;
        }


        public static AudioData Default()
        {
            // Reading defaultSoundName builds the audio settings on first use, so this call can
            // trigger config and mixer loading.
            return new AudioData(AudioManagerSettings.defaultSoundName, false);
        }

        public static AudioData Create(string soundName)
        {
            var instance = Default();
            instance.soundName = soundName;

            return instance;
        }

        public static AudioData Create(string soundName, bool loop)
        {
            var instance = Create(soundName);
            instance.loop = loop;

            return instance;
        }


        public static AudioData Get(IParameters result)
        {
            Validate(result);

            // "soundName" is required: GetString throws when the holder has no string under that
            // key.
            var instance = Create(result.GetString(SoundNameAlias));
            instance.loop = Isloop(result);

            return instance;
        }


        private static bool Isloop(IParameters result)
        {
            // "loop" is optional; without a bool entry it falls back to DefaultLoop (false).
            return result.HasBool(Loop) ? result.GetBool(Loop) : DefaultLoop;
        }

        private static void Validate(IParameters result)
        {
            ValidateRequired(result);
        }

        private static void ValidateRequired(IParameters result)
        {
            
        }


        /// <summary>
        /// True when the name is null or "", including a default instance whose settings have no
        /// default sound name.
        /// </summary>
        public bool IsEmpty()
        {
            return soundName.IsNullOrEmpty();
        }
    }
}
