/*
 * Plays and stops progress bar sounds (Increase, Decrease) by queuing AudioManagerMessage commands
 * on AppController around a context that stores the SoundType name under "id". A static set tracks
 * the types used for StopAllContextSounds, and the data class picks holders with a matching id.
 */
using System.Collections.Generic;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;
using SOLVEDEX;

namespace Assets.GameAssets.Scripts.Context.Audio.Generic
{
    public class GenericProgressBarContext : BaseContext
    {
        public enum SoundType
        {
            Increase,
            Decrease
        }

        public const string Id = "id";

        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

        /// <summary>
        /// Each construction both tags the context and records the type, so a
        /// SendStopMessage(Decrease) call also adds Decrease to the set.
        /// </summary>
        private GenericProgressBarContext(SoundType soundType)
        {
            AddString(Id, soundType.ToString());
            Cache.Add(soundType);
        }

        public static void SendPlayMessage(SoundType soundType)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new GenericProgressBarContext(soundType))));
        }

        public static void SendStopMessage(SoundType soundType)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new GenericProgressBarContext(soundType))));
        }

        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }

    public class GenericProgressBarContextData : AudioContextDataDefault<GenericProgressBarContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(GenericProgressBarContext.Id);

            // Matching is by exact string, so "Increase" never matches a holder set up for
            // "Decrease".
            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(GenericProgressBarContext.Id));
        }
    }
}
