/*
 * Routes game messages to listeners registered for the message's exact runtime type.
 * TriggerMessage delivers at once, while QueueMessage holds the message until the next Tick.
 * Listeners are held through WeakReference, so subscribing does not keep them alive, and dead
 * references are dropped when a message reaches them. Subscribe returns a disposable that removes
 * the listener's reference again.
 */
using Minovo.Core.Components;
using Minovo.Core.Systems.Ticksystem;
using System;
using System.Collections.Generic;

namespace Minovo.Core.Systems.Gamemessenger
{
	public class GameMessenger : IGameMessenger, ITickable
	{
		private readonly Dictionary<Type, LazyList<WeakReference>>	_listeners;
		private readonly Queue<IGameMessage>						_messages;

		public GameMessenger()
		{
			_listeners = new Dictionary<Type, LazyList<WeakReference>>();
			_messages = new Queue<IGameMessage>();
		}

		public IDisposable Subscribe<T>( IGameMessageListener listener ) where T : IGameMessage
		{
			return Subscribe( listener, typeof( T ) );
		}

		public IDisposable Subscribe( IGameMessageListener listener, Type messageType )
		{
			if ( !_listeners.ContainsKey( messageType ) )
				_listeners.Add( messageType, new LazyList<WeakReference>() );

			// Reusing a live reference that Equals the listener means subscribing twice leaves one
			// entry, and both returned disposables remove that same entry.
			var weakReference =
				_listeners[messageType].Get()
									   .Find( reference => reference.IsAlive && ( ( IGameMessageListener )reference.Target ).Equals( listener ) );

			if ( weakReference == null )
			{
				weakReference = new WeakReference( listener );
				_listeners[messageType].Add( weakReference );
			}

			return new DisposableActionSafe( () =>
			{
				if ( listener != null
					 && _listeners != null
					 && _listeners.ContainsKey( messageType ) )
					_listeners[messageType].Remove( weakReference );
			}
			);
		}

		public void TriggerMessage( IGameMessage message )
		{
			Process( message );
		}

		public void QueueMessage( IGameMessage message )
		{
			_messages.Enqueue( message );
		}

		public void Tick()
		{
			// Count is checked on every pass, so messages queued by listeners during this loop are
			// delivered in the same Tick.
			while ( _messages.Count > 0 )
				Process( _messages.Dequeue() );
		}

		private void Process( IGameMessage message )
		{
			if ( !message.IsValid() )
				return;

			// Lookup uses the exact runtime type, so listeners subscribed to a base type or
			// interface are not reached.
			var messageType = message.GetType();

			if ( !_listeners.ContainsKey( messageType ) )
				return;

			try
			{
				var weakReferences = _listeners[messageType].Get();
				for ( var i = 0; i < weakReferences.Count; i++ )
				{
					var weakReference = weakReferences[i];
					if ( weakReference.IsAlive )
					{
						// Each listener has its own catch, so one throwing listener is logged and
						// the rest still receive the message.
						try
						{
							( (IGameMessageListener) weakReference.Target ).OnMessage( message );
						}
						catch ( Exception exception )
						{
							UnityEngine.Debug.LogException( exception );
						}
					}
					else
						_listeners[messageType].Remove( weakReference );
				}
			}
			catch ( Exception exception )
			{
				UnityEngine.Debug.LogException( exception );
			}
		}
	}
}
