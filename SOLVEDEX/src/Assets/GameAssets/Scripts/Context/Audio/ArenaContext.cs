/*
 * Queues arena sounds (Select, Swipe) on AppController as Play or Stop commands around a context
 * keyed by the enum name under "id". ArenaContextContextData then picks holders whose stored id
 * equals that name.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class ArenaContext : BaseContext
    {
        public enum SoundType
        {
            Select, Swipe
        }

        public const string SoundId = "id";

        /// <summary>
        /// Grows on every construction, including the one SendStopMessage makes, and is emptied
        /// only by StopAllContextSounds.
        /// </summary>
        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

        private ArenaContext(SoundType soundlId)
        {
            AddString(SoundId, soundlId.ToString());
            Cache.Add(soundlId);
        }

        public static void SendPlayMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new ArenaContext(soundlId))));
        }

        public static void SendStopMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new ArenaContext(soundlId))));
        }

        /// <summary>
        /// Sends one Stop per recorded type, so after playing Select and Swipe it queues two Stops
        /// and then forgets both.
        /// </summary>
        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }

    public class ArenaContextContextData : AudioContextDataDefault<ArenaContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(ArenaContext.SoundId);

            // A holder that lacks the id never matches.
            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(ArenaContext.SoundId));
        }
    }
}
