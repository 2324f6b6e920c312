/*
 * Holds the sound name, mixer name and mixer group name for one clip. The constructor is private,
 * so instances come only from Create or CreateDefault, and the three properties cannot change
 * after creation.
 */
namespace Minovo.Core.Systems.Audiomanager
{
    public class AudioClipConfig
    {
        public const string DefaultMixerName = "MasterMixer";
        public const string DefaultMixerGroupName = "Master";


        public string soundName { get; private set; }
        public string mixerName { get; private set; }
        public string mixerGroupName { get; private set; }

        private AudioClipConfig(string soundName, 
                                string mixerName,
                                string mixerGroupName)
        {
            this.soundName = soundName;
            this.mixerName = mixerName;
            this.mixerGroupName = mixerGroupName;

            Validate();
        }

        private void Validate()
        {

        }


        private bool IsValid(string name)
        {
            return !string.IsNullOrEmpty(name);
        }


        /// <summary>
        /// For example, CreateDefault("click") yields sound "click", mixer "MasterMixer" and group
        /// "Master".
        /// </summary>
        public static AudioClipConfig CreateDefault(string soundName)
        {
            return Create(soundName, DefaultMixerName, DefaultMixerGroupName);
        }


        public static AudioClipConfig Create(string soundName,
                                             string mixerName,
                                             string mixerGroupName)
        {
            return new AudioClipConfig(soundName, mixerName, mixerGroupName);
        }

    }
}
