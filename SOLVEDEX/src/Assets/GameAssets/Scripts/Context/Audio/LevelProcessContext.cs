/*
 * Sends in-match sounds such as KO, HP loss and countdown beeps to the audio manager as queued
 * Play or Stop commands around a context tagged with the SoundType name, caching each type for
 * StopAllContextSounds. PlayKo also reads the player's character through a static AppController
 * set by SetController, so SetController must run before PlayKo.
 */
using System.Collections.Generic;
using SOLVEDEX;
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class LevelProcessContext : BaseContext
    {
        /// <summary>
        /// Only PlayKo reads this, and it stays null until SetController is called.
        /// </summary>
        private static AppController _controller;
        public enum SoundType
        {
            Ko, KoFemale, HpDecrement, BeepCount, BeepEnd, GoVoice
        }

        public const string SoundId = "id";

        private static readonly HashSet<SoundType> Cache = new HashSet<SoundType>();

        private LevelProcessContext(SoundType soundlId)
        {
            AddString(SoundId, soundlId.ToString());
            Cache.Add(soundlId);
        }

        public static void SendPlayMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Play(new LevelProcessContext(soundlId))));
        }

        public static void SendStopMessage(SoundType soundlId)
        {
            AppController.QueueMessage(new AudioManagerMessage(new Stop(new LevelProcessContext(soundlId))));
        }

        public static void StopAllContextSounds()
        {
            foreach (var soundType in Cache)
                SendStopMessage(soundType);

            Cache.Clear();
        }

        public static void SetController(AppController controller)
        {
            _controller = controller;
        }
        
        public static void PlayKo(Player player)
        {
            // Picks KoFemale when the character found by the player's CharacterUid reports
            // IsFemale, and Ko otherwise.
            var ko = _controller.CharactersManager.GetCharacter(player.CharacterUid).IsFemale ? SoundType.KoFemale : SoundType.Ko;
            LevelProcessContext.SendPlayMessage(ko);
        }
    }

    public class LevelProcessContextData : AudioContextDataDefault<LevelProcessContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            var holderSoundId = holder.GetString(LevelProcessContext.SoundId);

            // A holder set up for "Ko" does not match a KoFemale context, so each voice needs its
            // own holder.
            return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(LevelProcessContext.SoundId));
        }
    }
}
