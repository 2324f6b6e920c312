/*
 * ToSnapshot aimed at the mixer named by AudioManagerSettings.masterMixerName.
 */
namespace Minovo.Core.Systems.Audiomanager.Commands
{
	public class ToSnapshotMaster : ToSnapshot
	{
		public ToSnapshotMaster( string snapshotName, float timeToReach ) : base( AudioManagerSettings.masterMixerName, snapshotName, timeToReach )
		{
		}
	}
}
