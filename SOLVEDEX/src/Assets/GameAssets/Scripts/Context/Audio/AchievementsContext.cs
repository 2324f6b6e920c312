/*
 * Sends achievement sounds to the audio manager. The static helpers build a context that holds the
 * sound's enum name under the "id" key, wrap it in a Play or Stop command and queue it on
 * AppController, and the data class matches stored holders to a context by that id string.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class AchievementsContext : BaseContext
    {
        public enum SoundType
        {
            Complete
        }

        public const string SoundId = "id";

        /// <summary>
        /// Records each SoundType wrapped in a context since the last clear, including ones that
        /// were only stopped, so StopAllContextSounds can send a Stop for each.
        /// </summary>
        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

        private AchievementsContext(SoundType soundlId)
        {
            AddString(SoundId, soundlId.ToString());
            Cache.Add(soundlId);
        }

        public static void SendPlayMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new AchievementsContext(soundlId))));
        }

        public static void SendStopMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new AchievementsContext(soundlId))));
        }

        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }

    public class AchievementsContextData : AudioContextDataDefault<AchievementsContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(AchievementsContext.SoundId);

            // Ids compare exactly and case-sensitively, so Complete matches "Complete" but not
            // "complete".
            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(AchievementsContext.SoundId));
        }
    }
}
