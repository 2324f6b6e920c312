/*
 * Sends RPC commands by serializing each command's DTO with protobuf, encoding it as Base64 and
 * queueing an "rpccommand" request carrying the command name and that data. The reply's data is
 * decoded back into a DTO of the command's type, and CheckStatus settles the returned promise.
 * When both the command and the fake-server define ask for local execution, FakeCall runs in place
 * of the request. RpcCommands wraps one shared manager behind a static Send with before and after
 * events.
 */
using Minovo.Core.Systems.Gamemessenger;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.IO;
using RPC.Command;
using MinoVo;
using MinoVo.Core;
using Newtonsoft.Json;
using RSG;
using UnityEngine;

namespace Minovo.Core.Systems.RpcCommandManager
{
	public class RpcCommandManager
	{
		const string DataKey = "data";

		/// <summary>
		/// The counter is static and post-incremented, so Ids are shared by every manager and the
		/// first command gets int.MinValue.
		/// </summary>
		static int _commandCounter = int.MinValue;
		/// <summary>
		/// One stream is shared by all sends; it is rewound and truncated before each serialization
		/// so no bytes from an earlier command remain.
		/// </summary>
		static readonly MemoryStream MemoryStream = new MemoryStream();
		static readonly RpcSerializer Serializer = new RpcSerializer();

		readonly SOLVEDEX.AppController _app;
		readonly IGameMessenger _messenger;
		readonly IRPCService _service;
		readonly ITimeController _controller;

		public RpcCommandManager( SOLVEDEX.AppController app, IGameMessenger messenger, IRPCService service, ITimeController controller )
		{
			_app = app;
			_messenger = messenger;
			_service = service;
			_controller = controller;
		}

		public T CreateCommand<T>( params object[] args ) where T : class, IRpcCommand
		{
			var command = Activator.CreateInstance<T>();
			command.SetMessenger( _messenger );
			command.Init( args );
			return command;
		}

        public IPromise<T> Send<T>( params object[] args ) where T : class, IRpcCommand
        {
            var command = CreateCommand<T>( args );

            return SendToServer( command );
        }

		public IPromise<T> Send<T>( T command ) where T : class, IRpcCommand
		{
			return SendToServer( command );
		}

		IPromise<T> SendToServer<T>( T command ) where T : class, IRpcCommand
		{
			ICommand protoCommand = CreateAndFill( command );

			MemoryStream.Position = 0;
			MemoryStream.SetLength( 0 );
			Serializer.Serialize( MemoryStream, protoCommand );
			Promise<T> resultPromise = new Promise<T>();

			// The request path is taken unless both values are true. With the define off, a
			// command that asks for local execution is still sent.
			if ( !command.ShouldExecuteLocally() || !AppDefinesConverter.RpcCommandFakeServer )
			{
				_service.AddRequest( SendCommand( command, Convert.ToBase64String( MemoryStream.ToArray() ), response =>
				{
					var objects = response.Result as IDictionary<string, object>;
					if ( objects != null && objects.ContainsKey( DataKey ) && objects[DataKey] is string )
					{
						var data = Convert.FromBase64String( (string)objects[DataKey] );
						var dataStream = new MemoryStream( data );
						var dataType = command.GetDtoType();
						// Passing null as the existing value makes the serializer create a new
						// instance of dataType.
						var dto = Serializer.Deserialize( dataStream, null, dataType );
						dataStream.Dispose();
						command.SetDto( (RPC.Command.ICommand) dto );
					}
					else Debug.LogError( "Failed to set command dto on response." );
					// Without a data string the DTO stays as sent, with whatever status the
					// command holds, RpcException by default, so the promise is then rejected.
					command.CheckStatus( resultPromise );
				} ) );
				_service.ExecuteRequests( null );
			}
			else
			{
				var fakeCommand = command as IRpcCommandFake;
				if ( fakeCommand != null )
				{
					fakeCommand.FakeCall( _app );
					// The fake reply uses the creation time as server time, which the success path
					// then reports to listeners.
					protoCommand.ResponseStatus.ServerTime = protoCommand.TimeCreated;
					command.CheckStatus( resultPromise );
				}
				else Debug.LogError( $"Failed to call fake command.{command.GetType()}" );
			}

			return resultPromise;
		}

		ICommand CreateAndFill<T>( T command ) where T : class, IRpcCommand
		{
			ICommand protoCommand = command.GetDto();
			protoCommand.Id = _commandCounter++;
			protoCommand.TimeCreated = Convert.ToInt64( _controller.CurrentTimeStamp() );
			return protoCommand;
		}

		public static RPCRequest SendCommand( IRpcCommand command, string bytesToSend, RPCRequest.ResponseCallback callback = null )
		{
			return new RPCRequest
			{
				Name = "rpccommand",
				Params = new Dictionary<string, object>
				{
					{"name", command.GetName()},
					{DataKey, bytesToSend},
				},
				Callback = callback,
			};
		}
	}

	public static class RpcCommands
	{
		public static event Action<IRpcCommand> BeforeCommandSent = a => { };
		public static event Action<IRpcCommand> AfterCommandReceived = a => { };

		static RpcCommandManager _manager;

		public static void Initialize( SOLVEDEX.AppController app, IGameMessenger messenger, IRPCService service, ITimeController controller )
		{
			_manager = new RpcCommandManager( app, messenger, service, controller );
		}

		public static IPromise<T> Send<T>( params object[] args ) where T : class, IRpcCommand
		{
			if ( _manager != null )
			{
				var command = _manager.CreateCommand<T>( args );
				BeforeCommandSent.Invoke( command );
				var send = _manager.Send( command );

				// AfterCommandReceived fires only when the promise resolves, so it sees Success
				// and Failure results but not rejections.
				return send.Then( received =>
				{
					AfterCommandReceived.Invoke( received );
				} );
			}

			// Before Initialize runs, Send logs this error and returns null, so callers must check
			// the result before chaining on it.
			Debug.LogError( $"{nameof( RpcCommands )} is not initialized." );
			return null;
		}
	}
}
