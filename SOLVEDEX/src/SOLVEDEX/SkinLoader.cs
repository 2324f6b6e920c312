/*
 * Loads skin prefabs from Resources by a two-digit number and falls back to number 00 when the
 * first lookup finds nothing. For example, skin 7 tries "Skin07", then "Skin00".
 */
using UnityEngine;

namespace SOLVEDEX
{
    public static class SkinLoader
    {
        public static GameObject LoadUISkinPrefab(int skin)
        {
            return Resources.Load<GameObject>(string.Format("UISkin{0:00}", skin)) ?? Resources.Load<GameObject>(string.Format("UISkin00", skin));
        }

        public static GameObject LoadSkinPrefab(int skin)
        {
            return Resources.Load<GameObject>(string.Format("Skin{0:00}", skin)) ?? Resources.Load<GameObject>(string.Format("Skin00", skin));
        }
    }
}
