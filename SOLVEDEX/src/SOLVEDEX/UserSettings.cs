using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// The player's settings, kept in PlayerPrefs. Language and dialect are static and stored as soon as
    /// they change, because localisation reads them before any instance exists; the rest is read when
    /// an instance is made and stored by <see cref="Save"/>.
    /// </summary>
    public class UserSettings
    {
        private const string LanguageKey = "Settings/language";
        private const string DialectKey = "Settings/dialect";

        /// <summary>The chosen language; the default value means none was chosen.</summary>
        public static SystemLanguage Language
        {
            get { return (SystemLanguage)PlayerPrefs.GetInt(LanguageKey, (int)default(SystemLanguage)); }
            set { PlayerPrefs.SetInt(LanguageKey, (int)value); PlayerPrefs.Save(); }
        }

        public static Dialect Dialect
        {
            get { return (Dialect)PlayerPrefs.GetInt(DialectKey, (int)default(Dialect)); }
            set { PlayerPrefs.SetInt(DialectKey, (int)value); PlayerPrefs.Save(); }
        }

        public float MusicVolume { get; set; }
        public float SFXVolume { get; set; }
        public TouchControlsController.ControlType ControlType { get; set; }
        public bool FlexibleJump { get; set; }
        public NetRegion NetRegion { get; set; }
        public bool OtherNotifications { get; set; }
        public bool RankChangeNotifications { get; set; }
        public bool GachaNotifications { get; set; }
        public bool PopcornNotifications { get; set; }
        public bool FriendsOnlineNotifications { get; set; }
        public bool ChampionsReadyNotifications { get; set; }
        public bool ShowPlayersRect { get; set; }

        public UserSettings()
        {
            MusicVolume = PlayerPrefs.GetFloat("Settings/musicVolume", 1f);
            SFXVolume = PlayerPrefs.GetFloat("Settings/sfxVolume", 1f);
            ControlType = (TouchControlsController.ControlType)PlayerPrefs.GetInt("Settings/controlType", (int)TouchControlsController.ControlType.ClassicLeft);
            FlexibleJump = GetBool("Settings/flexibleJump", false);
            NetRegion = (NetRegion)PlayerPrefs.GetInt("Settings/netRegion", (int)default(NetRegion));
            OtherNotifications = GetBool("Settings/otherNotifications", true);
            RankChangeNotifications = GetBool("Settings/rankChangeNotifications", true);
            GachaNotifications = GetBool("Settings/gachaNotifications", true);
            PopcornNotifications = GetBool("Settings/popcornNotifications", true);
            FriendsOnlineNotifications = GetBool("Settings/friendsOnlineNotifications", true);
            ChampionsReadyNotifications = GetBool("Settings/championsReadyNotifications", true);
            ShowPlayersRect = GetBool("Settings/showPlayersRect", false);
        }

        public void Save()
        {
            PlayerPrefs.SetFloat("Settings/musicVolume", MusicVolume);
            PlayerPrefs.SetFloat("Settings/sfxVolume", SFXVolume);
            PlayerPrefs.SetInt("Settings/controlType", (int)ControlType);
            SetBool("Settings/flexibleJump", FlexibleJump);
            PlayerPrefs.SetInt("Settings/netRegion", (int)NetRegion);
            SetBool("Settings/otherNotifications", OtherNotifications);
            SetBool("Settings/rankChangeNotifications", RankChangeNotifications);
            SetBool("Settings/gachaNotifications", GachaNotifications);
            SetBool("Settings/popcornNotifications", PopcornNotifications);
            SetBool("Settings/friendsOnlineNotifications", FriendsOnlineNotifications);
            SetBool("Settings/championsReadyNotifications", ChampionsReadyNotifications);
            SetBool("Settings/showPlayersRect", ShowPlayersRect);
            PlayerPrefs.Save();
        }

        private static bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        private static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}
