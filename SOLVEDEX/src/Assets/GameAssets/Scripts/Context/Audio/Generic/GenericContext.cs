/*
 * Routes shared UI sounds such as taps, popups and button clicks. The helpers queue a Play or Stop
 * command around a context whose "id" entry is the SoundType name and remember each type in a
 * static set. GenericContextData matches holders that carry the same id.
 */
using System.Collections.Generic;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;
using SOLVEDEX;

namespace Assets.GameAssets.Scripts.Context.Audio.Generic
{
    public class GenericContext : BaseContext
    {
        public enum SoundType
        {
            RegularContentTap, LockedContentTap, Swipe, CollectReward, Select, Popup, Curtain, ButtonClick, ArrowButtonClick, RingRope
        }

        /// <summary>
        /// Named Id here, but it holds the same "id" key as the other audio contexts.
        /// </summary>
        public const string Id = "id";

        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

        private GenericContext(SoundType soundlType)
        {
            AddString(Id, soundlType.ToString());
            Cache.Add(soundlType);
        }

        public static void SendPlayMessage(SoundType soundlType)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new GenericContext(soundlType))));
        }

        public static void SendStopMessage(SoundType soundlType)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new GenericContext(soundlType))));
        }

        /// <summary>
        /// Stops every type recorded since the last call, for example ButtonClick and Popup after
        /// those were played, and then clears the set.
        /// </summary>
        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }

    public class GenericContextData : AudioContextDataDefault<GenericContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(GenericContext.Id);

            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(GenericContext.Id));
        }
    }
}
