/*
 * Maps a server error code to the first registered executor whose CanExecute accepts it and runs
 * only that one. With no match, or an empty Executors list, Handle does nothing. EquatableExecutor
 * routes Execute and ShouldExecute to the abstract Run and CanExecute.
 */
using MinoVo.Core.Commands;
using Minovo.Core.Systems.Gamemessenger;
using RPC.Command;
using System.Collections.Generic;
using UnityEngine;

namespace Minovo.Core.Systems.RpcCommandManager
{
	static class ServerFailureHandler
	{
		static readonly List<EquatableExecutor> Executors = new List<EquatableExecutor>();

		public static void Handle(ServerError code,IGameMessenger messenger, IRpcCommand command)
		{
			for ( var i = 0; i < Executors.Count; i++ )
				if ( Executors[i].ShouldExecute( code ) )
				{
					Executors[i].Execute( messenger, command );
					return;
				}
		}

		abstract class EquatableExecutor : IEquatableExecutor<ServerError>
		{
			protected abstract void Run( IGameMessenger messenger, IRpcCommand command );
			protected abstract bool CanExecute( ServerError code );

			public void Execute( IGameMessenger messenger, IRpcCommand command )
			{
				Run( messenger, command );
			}

			public bool ShouldExecute( ServerError code )
			{
				return CanExecute( code );
			}
		}
	}
}
