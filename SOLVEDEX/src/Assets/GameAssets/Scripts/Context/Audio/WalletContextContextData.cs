/*
 * Matches audio parameter holders to wallet contexts. The holder's "id" must be non-null and equal
 * to the context's, for example "GemCollect" on both.
 */
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Scripts.Context.Audio;

namespace Assets.GameAssets.Scripts.Context.Audio
{
	public class WalletContextContextData : AudioContextDataDefault<WalletContext>
	{
		protected override bool IsSuitableHolder(IContext context, Parameters holder)
		{
			string soundId = holder.GetString(WalletContext.SoundId);
			return !IsAnyNull(soundId) && soundId.Equals(context.GetString(WalletContext.SoundId));
		}
	}
}
