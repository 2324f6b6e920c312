/*
 * Command that holds a PBPopcorn message and passes it to PopcornManager.SetProtobuf on execution.
 */
namespace MinoVo.Core.Popcorn.Commands
{
	public class UpdatePopornInstance : PopcornCommand
	{
		readonly PBGame.PBPopcorn _popcorn;

		public UpdatePopornInstance (PBGame.PBPopcorn popcorn)
		{
			_popcorn = popcorn;
		}

		public override void Execute(PopcornManager instance)
		{
			instance.SetProtobuf (_popcorn);
		}
	}
}
