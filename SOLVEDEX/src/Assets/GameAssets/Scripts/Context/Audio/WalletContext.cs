/*
 * Builds audio contexts for coin and gem collect sounds and sends Play or Stop through
 * AppController.TriggerMessage rather than QueueMessage. Every sound type used to build a context
 * is cached, so StopAllContextSounds can stop each one and then empty the cache.
 */
using Minovo.Core.Components;
using SOLVEDEX;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;
using System.Collections.Generic;

namespace Assets.GameAssets.Scripts.Context.Audio
{
	public class WalletContext : BaseContext
	{
		public enum SoundType
		{
			CoinCollect,
			GemCollect
		}

		public const string SoundId = "id";

		private WalletContext(SoundType soundlId)
		{
			AddString(SoundId, soundlId.ToString());
			Cache.Add(soundlId);
		}



		public static void SendPlayMessage(SoundType soundlId)
		{
			AppController.TriggerMessage(new AudioManagerMessage(new Play(new WalletContext(soundlId))));
		}

		public static void SendStopMessage(SoundType soundlId)
		{
			AppController.TriggerMessage(new AudioManagerMessage(new Stop(new WalletContext(soundlId))));
		}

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
