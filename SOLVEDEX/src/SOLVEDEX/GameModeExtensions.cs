/*
 * Maps GameMode values to a team check, a localization key and a prefab loaded through Unity's
 * Resources. The keys and prefab paths are fixed strings chosen by a switch on the mode, and both
 * switches fall back when a mode is not listed.
 */
using UnityEngine;

namespace SOLVEDEX
{
    public static class GameModeExtensions
    {
        /// <summary>
        /// Only the two team modes count as team-versus-team.
        /// </summary>
        public static bool IsTvT(this GameMode gameMode)
        {
            return gameMode == GameMode.TeamCaptureTheFlag || gameMode == GameMode.TeamFootball;
        }
        /// <summary>
        /// Returns the key string itself, not translated text, and any unlisted value keeps the
        /// GAMEMODE_NONE default.
        /// </summary>
        public static string ToLocalizedString(this GameMode m, ILocalizationManager mgr = null)
        {
            string key = "GAMEMODE_NONE";

            switch (m)
            {
                case GameMode.LastManStanding:
                    key = "GAMEMODE_LMS";
                    break;
                case GameMode.HotPotato:
                    key = "GAMEMODE_HP";
                    break;
                case GameMode.Deathmatch:
                    key = "GAMEMODE_DM";
                    break;
                case GameMode.CollectItems:
                    key = "GAMEMODE_CI";
                    break;
                case GameMode.TeamCaptureTheFlag:
                    key = "GAMEMODE_TCTF";
                    break;
                case GameMode.TeamFootball:
                    key = "GAMEMODE_TF";
                    break;
                case GameMode.Tutorial:
                    key = "GAMEMODE_T";
                    break;
                case GameMode.None:
                    key = "GAMEMODE_NONE";
                    break;
            }

            return key;
        }

        /// <summary>
        /// Prefab paths differ from the localization keys for some modes, e.g. capture the flag
        /// loads GAMEMODE_CTF here but uses GAMEMODE_TCTF above.
        /// </summary>
        public static GameObject LoadPrefab(this GameMode m)
        {
            // Tutorial and None are not listed, so for them the path stays empty.
            string prefabPath = string.Empty;

            switch (m)
            {
                case GameMode.Deathmatch:
                    prefabPath = "GAMEMODE_DM";
                    break;

                case GameMode.HotPotato:
                    prefabPath = "GAMEMODE_HP";
                    break;
                
                case GameMode.TeamCaptureTheFlag:
                    prefabPath = "GAMEMODE_CTF";
                    break;

                case GameMode.LastManStanding:
                    prefabPath = "GAMEMODE_LMS";
                    break;

                case GameMode.CollectItems:
                    prefabPath = "GAMEMODE_CI";
                    break;

                case GameMode.TeamFootball:
                    prefabPath = "GAMEMODE_TF";
                    break;
                
            }

            // Resources.Load returns null when nothing is found, and the "as" cast also yields
            // null for a non-GameObject asset, so callers can receive null.
            GameObject prefab = Resources.Load(prefabPath) as GameObject;

            return prefab;
        }
    }
}
