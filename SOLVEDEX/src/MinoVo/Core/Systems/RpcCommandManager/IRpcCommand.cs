using System;
using Minovo.Core.Systems.Gamemessenger;

namespace Minovo.Core.Systems.RpcCommandManager
{
	/// <summary>
	/// A server command: its protobuf DTO, the messenger its results go to, and how it is sent (implemented by RpcCommand).
	/// </summary>
	public interface IRpcCommand
	{
		void Init( params object[] args );
		void SetMessenger( IGameMessenger messenger );
		RPC.Command.ICommand GetDto();
		void SetDto( RPC.Command.ICommand dto );
		Type GetDtoType();
		string GetName();
		void CheckStatus<TCommand>( RSG.Promise<TCommand> promise ) where TCommand : class, IRpcCommand;
		bool ShouldExecuteLocally();
		float GetWaitingTimeBeforeModal();
		bool ShouldShowLoadingModal();
	}
}
