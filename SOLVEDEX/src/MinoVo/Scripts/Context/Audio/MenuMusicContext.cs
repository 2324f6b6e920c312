/*
 * Builds audio contexts for menu music and queues them to the audio manager as Play or Stop
 * messages. Each context stores the menu type's enum name under "menuTypeName", which
 * MenuMusicContextData matches against holders.
 */
using System.Collections.Generic;
using Minovo.Core.Components;
using SOLVEDEX;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Minovo.Scripts.Context.Audio
{
    public class MenuMusicContext : BaseContext
    {
        public enum MenyType
        {
            MainMenu
        }

        public const string MenuTypeName = "menuTypeName";

        private MenuMusicContext(MenyType menuType)
        {
            AddString(MenuTypeName, menuType.ToString());
            Cache.Add(menuType);
        }

        public static void SendPlayMessage(MenyType menuType)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new MenuMusicContext(menuType))));
        }

        public static void SendStopMessage(MenyType menuType)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new MenuMusicContext(menuType))));
        }

        /// <summary>
        /// Records every menu type a context was built for, whether for play or for stop, until
        /// StopAllContextSounds sends a stop for each one and clears the set.
        /// </summary>
        private static readonly HashSet<MenyType> Cache = new HashSet<MenyType>();

        public static void StopAllContextSounds()
        {
            foreach (var sound in Cache)
            {
                SendStopMessage(sound);
            }
            Cache.Clear();
        }
    }
}
