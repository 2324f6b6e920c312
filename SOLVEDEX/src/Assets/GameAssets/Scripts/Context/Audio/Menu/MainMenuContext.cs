/*
 * Plays and stops main menu sounds by queuing Play or Stop commands that carry a context with the
 * SoundType name under "id". A static set remembers the types used for StopAllContextSounds, and
 * the internal data class lets the audio manager find holders with the same id.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Assets.GameAssets.Scripts.Context.Audio.Menu
{
    public class MainMenuContext : BaseContext
    {
        public enum SoundType
        {
            Select, StarsComeOut
        }

        public const string SoundId = "id";

        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

        private MainMenuContext(SoundType soundlId)
        {
            AddString(SoundId, soundlId.ToString());
            Cache.Add(soundlId);
        }

        public static void SendPlayMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new MainMenuContext(soundlId))));
        }

        public static void SendStopMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new MainMenuContext(soundlId))));
        }

        /// <summary>
        /// Queues a Stop for each remembered type, for example StarsComeOut if it was played, then
        /// empties the set so later calls send nothing new.
        /// </summary>
        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }

    /// <summary>
    /// Internal, so it is visible only inside this assembly.
    /// </summary>
    internal class MainMenuContextData : AudioContextDataDefault<MainMenuContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(MainMenuContext.SoundId);

            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(MainMenuContext.SoundId));
        }
    }
}
