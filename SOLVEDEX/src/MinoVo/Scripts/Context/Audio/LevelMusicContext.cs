/*
 * Starts and stops music per level. The context stores the level number as a string under "id",
 * and the helpers queue Play or Stop commands on AppController and record each level in a static
 * set. LevelMusicContextData, in another namespace, matches holders by that string.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Minovo.Scripts.Context.Audio
{
    public class LevelMusicContext : BaseContext
    {
        public const string LevelId = "id";

        /// <summary>
        /// Holds level numbers, not sound types, so StopAllContextSounds sends one Stop per level
        /// seen since the last clear.
        /// </summary>
        private static readonly HashSet<int> Cache = new HashSet<int>();

        private LevelMusicContext(int levelId)
        {
            AddString(LevelId, levelId.ToString());
            Cache.Add(levelId);
        }

        public static void SendPlayMessage(int levelId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new LevelMusicContext(levelId))));
        }

        public static void SendStopMessage(int levelId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new LevelMusicContext(levelId))));
        }

        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }
}

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class LevelMusicContextData : AudioContextDataDefault<Minovo.Scripts.Context.Audio.LevelMusicContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(Minovo.Scripts.Context.Audio.LevelMusicContext.LevelId);

            // Level 12 becomes "12" and matches only a holder whose id is "12".
            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(Minovo.Scripts.Context.Audio.LevelMusicContext.LevelId));
        }
    }
}
