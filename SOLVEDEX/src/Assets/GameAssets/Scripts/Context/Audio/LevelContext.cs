/*
 * Holds two level audio contexts. LevelCounterContext plays a sound chosen by a counter number,
 * written as its decimal string under "value", and has no stop or cache. LevelArbiterContext takes
 * a free-form string id, sends Play or Stop like the enum contexts and tracks ids in a static
 * string set. Each context has a data class that matches holders by its own key.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class LevelCounterContext : BaseContext
    {
        public const string Value = "value";

        /// <summary>
        /// The int is stored as text, so 3 becomes "3" and a holder must store "3" to match.
        /// </summary>
        private LevelCounterContext(int counterValue)
        {
            AddString(Value, counterValue.ToString());
        }

        public static void SendPlayMessage(int counterValue)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new LevelCounterContext(counterValue))));
        }
    }

    public class LevelCounterContextData : AudioContextDataDefault<LevelCounterContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            // Reads the "value" key, not "id", because that is where the counter context puts its
            // number.
            var holderSoundId = holder.GetString(LevelCounterContext.Value);

            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(LevelCounterContext.Value));
        }
    }

    public class LevelArbiterContext : BaseContext
    {
        public const string YouWinKey = "you_win";
        public const string SoundId = "id";

        /// <summary>
        /// Keyed by the raw string, so ids that differ only in case are kept as separate entries
        /// and each gets its own Stop.
        /// </summary>
        private static readonly HashSet<string> Cache = new HashSet<string>();

        private LevelArbiterContext(string soundlId)
        {
            AddString(SoundId, soundlId);
            Cache.Add(soundlId);
        }

        public static void SendPlayMessage(string soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new LevelArbiterContext(soundlId))));
        }

        public static void SendStopMessage(string soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new LevelArbiterContext(soundlId))));
        }

        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }
    }

    public class LevelArbiterContextData : AudioContextDataDefault<LevelArbiterContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(LevelArbiterContext.SoundId);

            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(LevelArbiterContext.SoundId));
        }
    }
}
