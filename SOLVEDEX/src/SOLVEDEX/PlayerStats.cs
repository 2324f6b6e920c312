using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Counters of this device's player kept across sessions.
    /// </summary>
    public static class PlayerStats
    {
        private const string NumMatchesKey = "PlayerStats.NumMatches";

        public static int NumMatches
        {
            get { return PlayerPrefs.GetInt(NumMatchesKey, 0); }
            set
            {
                PlayerPrefs.SetInt(NumMatchesKey, value);
                PlayerPrefs.Save();
            }
        }
    }
}
