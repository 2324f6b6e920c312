/*
 * Wraps a caller-supplied string as the "id" of an audio context so the audio manager can match
 * holders by it. Unlike the enum contexts, it has no send helpers or cache.
 */
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;

namespace Assets.GameAssets.Scripts.Context.Audio.Generic
{
    public class IntegrationContext : BaseContext
	{
		public const string Id = "id";

		public IntegrationContext(string soundlType)
		{
			AddString(Id, soundlType);
		}
	}

	public class IntegrationContextData : AudioContextDataDefault<IntegrationContext>
	{
		protected override bool IsSuitableHolder(IContext context, Parameters holder)
		{
			var holderSoundId = holder.GetString(IntegrationContext.Id);

			return !IsAnyNull(holderSoundId) && holderSoundId.Equals(context.GetString(IntegrationContext.Id));
		}
	}
}
