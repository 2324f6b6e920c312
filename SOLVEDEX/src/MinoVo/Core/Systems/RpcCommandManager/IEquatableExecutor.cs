using Minovo.Core.Systems.Gamemessenger;

namespace Minovo.Core.Systems.RpcCommandManager
{
	/// <summary>
	/// Handles a command's result for the codes it accepts (error codes, failure reasons).
	/// </summary>
	public interface IEquatableExecutor<TCode>
	{
		void Execute( IGameMessenger messenger, IRpcCommand command );
		bool ShouldExecute( TCode code );
	}
}
