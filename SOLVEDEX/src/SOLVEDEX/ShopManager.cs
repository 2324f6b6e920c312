/*
 * Collects shop content from the config once, at construction. It keeps every character and room,
 * the power-ups marked as in the shop, and the purchase entries that carry a reward. Only the
 * power-ups are exposed, in ascending SortOrder, either by position or as the whole list.
 */
using PBConfig;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class ShopManager
    {
        private List<CharacterConfig> characters;
        private List<EquipmentItemConfig> powerups;
        private List<RoomConfig> rooms;
        private List<IAPConfig> specials;

        public ShopManager(AppController appController, IConfig config)
        {
            characters = new List<CharacterConfig>();
            powerups = new List<EquipmentItemConfig>();
            rooms = new List<RoomConfig>();
            specials = new List<IAPConfig>();

            foreach (CharacterConfig character in config.Get<CharacterConfig>().Values)
            {
                characters.Add(character);
            }

            foreach (EquipmentItemConfig powerup in config.Get<EquipmentItemConfig>().Values)
            {
                if (powerup.IsInShop)
                {
                    powerups.Add(powerup);
                }
            }
            // List.Sort is not stable, so power-ups with equal SortOrder may come out in any
            // order.
            powerups.Sort((a, b) => a.SortOrder.CompareTo(b.SortOrder));

            foreach (RoomConfig room in config.Get<RoomConfig>().Values)
            {
                rooms.Add(room);
            }

            foreach (IAPConfig special in config.Get<IAPConfig>().Values)
            {
                if (special.Reward != null)
                {
                    specials.Add(special);
                }
            }
        }

        public EquipmentItemConfig GetPowerupAtIndex(int idx)
        {
            // An out-of-range index, negative or past the end, returns null instead of throwing.
            return idx >= 0 && idx < powerups.Count ? powerups[idx] : null;
        }

        public List<EquipmentItemConfig> GetPowerups()
        {
            // This returns the stored list itself, so changes made by a caller change the shop's
            // list.
            return powerups;
        }
    }
}
