/*
 * Removes sources on every mixer in MixerNamesAll, leaving out MusicMixerName unless removeMusic
 * is true, so by default music sources stay.
 */
using System.Linq;

namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class RemoveAllSounds : RemoveByMixerName
	{
		public RemoveAllSounds( bool removeMusic = false ) : base( MixerNames( removeMusic ) )
		{
		}

		private static string[] MixerNames( bool removeMusic )
		{
			return removeMusic
						   ? MixerNamesAll
						   : MixerNamesAll.Where( name => !name.Equals( MusicMixerName ) ).ToArray();
		}
	}
}
