/*
 * Shared audio names and values for subclasses only: the class is abstract with a protected
 * constructor, and every member is protected. MixerNamesAll lists the same four mixer names as the
 * single constants below.
 */
namespace Minovo.Core.Systems.Audiomanager
{
    public abstract class AudioManagerConstants
    {
        protected AudioManagerConstants()
        { }

        protected static readonly string[] MixerNamesAll = new string[]
        {
            "Character",
            "Level",
            "UI",
            "Music"
        };


        /// <summary>
        /// Decibel limits matching the -80 to +20 dB range of a Unity mixer's volume.
        /// </summary>
        protected const float VolumeMinValue = -80f;
        protected const float VolumeMaxValue = 20f;


        protected const string VolumeParameterName = "Volume";

        protected const string SoundsCategoryName = "sounds";
        protected const string MusicCategoryName = "music";

        protected const string CharacterMixerName = "Character";
        protected const string LevelMixerName = "Level";
        protected const string UiMixerName = "UI";
        protected const string MusicMixerName = "Music";

        protected const float DefaultTimeToReach = 0f;
        protected const string DefaultSnapshotName = "Default";
    }
}
