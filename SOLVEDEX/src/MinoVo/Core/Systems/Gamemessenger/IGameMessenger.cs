using System;

namespace Minovo.Core.Systems.Gamemessenger
{
	/// <summary>
	/// Message bus: listeners subscribe per message type; TriggerMessage delivers at once,
	/// QueueMessage on the next tick.
	/// </summary>
	public interface IGameMessenger
	{
		IDisposable Subscribe<T>( IGameMessageListener listener ) where T : IGameMessage;
		IDisposable Subscribe( IGameMessageListener listener, Type messageType );
		void TriggerMessage( IGameMessage message );
		void QueueMessage( IGameMessage message );
	}
}
