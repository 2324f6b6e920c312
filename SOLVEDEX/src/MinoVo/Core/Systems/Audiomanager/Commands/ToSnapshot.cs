/*
 * Moves the named mixer to the named snapshot over timeToReach, which defaults to 0, by calling
 * AudioManager.ToSnapshot on Execute.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class ToSnapshot : AudioManagerCommand
	{
		private readonly string	_mixerName;
		private readonly string	_snapshotName;
		private readonly float	_timeToReach;

		public ToSnapshot( string mixerName, string snapshotName, float timeToReach = 0 )
		{
			_mixerName	 = mixerName;
			_snapshotName = snapshotName;
			_timeToReach	= timeToReach;
		}

		public override void Execute( AudioManager instance )
		{
			instance.ToSnapshot( _mixerName, _snapshotName, _timeToReach );
		}
	}
}
