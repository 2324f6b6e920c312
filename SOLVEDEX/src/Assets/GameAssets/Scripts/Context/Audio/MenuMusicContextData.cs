/*
 * Decides whether a stored audio parameter holder belongs to a menu music context. The holder's
 * menu type string must be non-null and equal, case-sensitively, to the context's, for example
 * "MainMenu" on both.
 */
using Minovo.Core.Components;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Scripts.Context.Audio;

namespace Assets.GameAssets.Scripts.Context.Audio
{
    public class MenuMusicContextData : AudioContextDataDefault<MenuMusicContext>
    {
        protected override bool IsSuitableHolder(IContext context, Parameters holder)
        {
            string menyTypeName = holder.GetString(MenuMusicContext.MenuTypeName);
            return !IsAnyNull(menyTypeName) && menyTypeName.Equals(context.GetString(MenuMusicContext.MenuTypeName));
        }
    }
}
