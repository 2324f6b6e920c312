/*
 * Sends in-app purchase screen sounds to the audio manager as queued Play or Stop commands whose
 * context carries the SoundType name under "id". The types used are cached for
 * StopAllContextSounds, and InAppContextContextData matches holders by that id.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class InAppContext : BaseContext
    {
        public enum SoundType
        {
            Open, Select
        }

        public const string SoundId = "id";

        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

        private InAppContext(SoundType soundlId)
        {
            AddString(SoundId, soundlId.ToString());
            Cache.Add(soundlId);
        }

        /// <summary>
        /// With cleanSounds true, AppController.StopAudioAll(false) is called first and the Play is
        /// queued afterwards; the default of false leaves other sounds alone.
        /// </summary>
        public static void SendPlayMessage(SoundType soundlId, bool cleanSounds = false)
        {
            if (cleanSounds)
            {
                AppController.StopAudioAll(false);
            }

            AppController.QueueMessage(new AudioManagerMessage(new Play(new InAppContext(soundlId))));
        }

        public static void SendStopMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new InAppContext(soundlId))));
        }

        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }

    public class InAppContextContextData : AudioContextDataDefault<InAppContext>
    {
        /// <summary>
        /// Returns false when the holder has no id, and true only for an exact match, such as
        /// "Open" against "Open".
        /// </summary>
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(InAppContext.SoundId);

            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(InAppContext.SoundId));
        }
    }
}
