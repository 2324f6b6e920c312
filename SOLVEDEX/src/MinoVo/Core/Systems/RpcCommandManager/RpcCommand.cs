/*
 * Base for RPC commands that carry a protocol DTO of type TProto and turn its response status into
 * a promise result. A manager sets the messenger and calls Init, so arguments are validated and
 * then parsed. It sends the DTO, replaces it through SetDto with the decoded reply, and calls
 * CheckStatus. Success and Failure resolve the promise with this command, and only an RpcException
 * status rejects it. The messenger has to be set before CheckStatus, since the success path uses
 * it.
 */
using Minovo.Core.Systems.Gamemessenger;
using System;
using System.Text;

namespace Minovo.Core.Systems.RpcCommandManager
{
	public abstract class RpcCommand<TProto> : IRpcCommand where TProto : RPC.Command.ICommand, new()
	{
		protected RpcCommand()
		{
			// The default status is RpcException, so a command whose reply never replaces the DTO
			// ends on the exception path. TimeCreated here is only the millisecond part of the
			// clock, 0 to 999, and CreateAndFill in RpcCommandManager overwrites it.
			Dto = new TProto
				  {
					  Id = -1,
					  TimeCreated = DateTime.Now.Millisecond,
					  ResponseStatus = new RPC.Command.Response { Message = string.Empty, Status = RPC.Command.ResultType.RpcException }
				  };
		}

		#region Messenger and init

		protected IGameMessenger Messenger { get; private set; }

		public void Init( params object[] args )
		{
			ValidateCommand( args );
			Parse( args );
		}

		public void SetMessenger( IGameMessenger messenger )
		{
			Messenger = messenger;
		}

		private void ValidateCommand( params object[] args )
		{
			ValidateArgumentsNotNull( args );
			ValidateArgumentsCount( args );
			Validate( args );
		}

		private void ValidateArgumentsNotNull( params object[] args )
		{
		}

		private void ValidateArgumentsCount( params object[] args )
		{
		}

		protected virtual void Validate( params object[] args )
		{
		}

		protected virtual void Parse( params object[] args )
		{
		}

		protected virtual int GetExpectedArgumentsCount()
		{
			return 0;
		}

		#endregion

		#region Dto

		public void SetDto( RPC.Command.ICommand p )
		{
			Dto = (TProto)p;
		}

		RPC.Command.ICommand IRpcCommand.GetDto()
		{
			return GetDto();
		}

		protected TProto Dto;

		public TProto GetDto()
		{
			return Dto;
		}

		#endregion

		#region Status

		public string GetName()
		{
			return GetType().Name;
		}

		public Type GetDtoType()
		{
			return typeof( TProto );
		}

		/// <summary>
		/// A status outside the three handled values throws ArgumentOutOfRangeException instead of
		/// settling the promise.
		/// </summary>
		public void CheckStatus<TCommand>( RSG.Promise<TCommand> promise ) where TCommand : class, IRpcCommand
		{
			switch ( Dto.ResponseStatus.Status )
			{
				case RPC.Command.ResultType.Success:
					Success( promise );
					break;
				case RPC.Command.ResultType.Failure:
					Failure( promise );
					break;
				case RPC.Command.ResultType.RpcException:
					Exception( promise );
					break;
				default:
					throw new ArgumentOutOfRangeException( GetType().Name + ":" + typeof( RPC.Command.ResultType ) );
			}
		}

		#endregion

		#region FakeServer

		public virtual bool ShouldExecuteLocally()
		{
			// By default a command asks to run locally exactly when the fake-server define is on;
			// RpcCommandManager also checks that define.
			return MinoVo.AppDefinesConverter.RpcCommandFakeServer;
		}

		#endregion

		#region Loading

		public virtual float GetWaitingTimeBeforeModal()
		{
			return 1f;
		}

		public virtual bool ShouldShowLoadingModal()
		{
			return true;
		}

		#endregion

		#region Result

		private void Success<TCommand>( RSG.IPendingPromise<TCommand> promise ) where TCommand : class, IRpcCommand
		{
			// The server time from the reply is pushed to listeners synchronously, before
			// OnSuccess runs and before the promise resolves.
			Messenger.TriggerMessage( new MinoVo.Core.TimeManagerMessage( new MinoVo.Core.Commands.UpdateServerTime(Dto.ResponseStatus.ServerTime)) );
			OnSuccess();
			promise.Resolve( this as TCommand );
		}

		protected virtual void OnSuccess()
		{
		}

		private void Failure<TCommand>( RSG.IPendingPromise<TCommand> promise ) where TCommand : class, IRpcCommand
		{
			OnFailure();
			// Failure still resolves rather than rejects, so callers tell it apart from success
			// with IsFailure.
			promise.Resolve( this as TCommand );
		}

		protected virtual void OnFailure()
		{
		}

		private void Exception( RSG.IRejectable promise )
		{
			// The error code goes to ServerFailureHandler first, then OnException runs, then the
			// promise is rejected with GetException's result.
			ServerFailureHandler.Handle( Dto.ResponseStatus.ErrorCode, Messenger, this );
			OnException();
			promise.Reject( GetException() );
		}

		protected virtual void OnException()
		{
		}

		protected virtual Exception GetException()
		{
			return new Exception( string.Format( "Command [{0}] exception. ErrorCode : [{1}].\n {2}", GetName(), Dto.ResponseStatus.ErrorCode, ToString() ) );
		}

		#endregion

		protected void QueueMessage( IGameMessage message )
		{
			Messenger.QueueMessage( message );
		}

		protected void TriggerMessage( IGameMessage message )
		{
			Messenger.TriggerMessage( message );
		}

		public override string ToString()
		{
			var stringBuilder = new StringBuilder();

			stringBuilder.AppendLine( "ClassName : " + GetType().Name );
			stringBuilder.AppendLine( "Id : " + Dto.Id );
			stringBuilder.AppendLine( "TimeCreated : " + Dto.TimeCreated );

			return stringBuilder.ToString();
		}

		public bool IsSuccess()
		{
			return IsStatus( RPC.Command.ResultType.Success);
		}

		public bool IsFailure()
		{
			return IsStatus( RPC.Command.ResultType.Failure);
		}

		public bool IsException()
		{
			return IsStatus( RPC.Command.ResultType.RpcException );
		}

		private bool IsStatus( RPC.Command.ResultType statusType )
		{
			return Dto.ResponseStatus.Status == statusType;
		}
	}
}
