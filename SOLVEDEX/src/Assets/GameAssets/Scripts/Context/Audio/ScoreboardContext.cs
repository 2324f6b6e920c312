/*
 * Builds audio contexts for scoreboard sounds and sends them to the audio manager as queued Play
 * or Stop messages. Each context carries its sound type's enum name under the "id" key, and
 * ScoreboardContextContextData compares that key to pick matching holders.
 */
using System.Collections.Generic;
using Minovo.Core.Components;
using SOLVEDEX;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class ScoreboardContext : BaseContext
    {
        public enum SoundType
        {
            OpenAsWinner,
            OpenAsLooser,
        }

        public const string SoundId = "id";

        private ScoreboardContext(SoundType soundlId)
        {
            AddString(SoundId, soundlId.ToString());
            Cache.Add(soundlId);
        }

        public static void SendPlayMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new ScoreboardContext(soundlId))));
        }

        public static void SendStopMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new ScoreboardContext(soundlId))));
        }

        /// <summary>
        /// Records every sound type a context was built for, whether for play or for stop, until
        /// StopAllContextSounds sends a stop for each one and clears the set.
        /// </summary>
        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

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
