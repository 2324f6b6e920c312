/*
 * Calls Tick on registered tickables once per frame through UniRx's Observable.EveryUpdate unless
 * paused. An exception from one tickable is logged and the loop moves on to the next.
 */
using Minovo.Core.Components;
using System;
using System.Collections.Generic;
using UniRx;

namespace Minovo.Core.Systems.Ticksystem
{
	public class UpdateTickSystem : ITickSystem
	{
		private readonly LazyList<ITickable>	_tickables;
		private readonly IDisposable				_disposable;

		private bool _paused;

		public UpdateTickSystem()
		{
			_tickables	= new LazyList<ITickable>();
			// The subscription holds the system only through a weak reference, so it does not keep
			// the system alive; the finalizer then disposes the subscription.
			WeakReference<UpdateTickSystem> self = new WeakReference<UpdateTickSystem>( this );
			_disposable	= Observable.EveryUpdate().Subscribe( _ =>
			{
				UpdateTickSystem target;
				if ( self.TryGetTarget( out target ) )
					target.Tick();
			} );
		}

		~UpdateTickSystem()
		{
			_disposable.Dispose();
		}

		private void Tick()
		{
			// Pause skips whole frames, and nothing is saved up for Resume.
			if ( _paused )
				return;

			List<ITickable> tickAbles = _tickables.Get();
			for ( int i = 0; i < tickAbles.Count; i++ )
			{
				try
				{
					tickAbles[i].Tick();
				}
				catch ( Exception error )
				{
					UnityEngine.Debug.LogError( error );
				}
			}
		}

		public void Pause()
		{
			_paused = true;
		}

		public void Resume()
		{
			_paused = false;
		}

		public void Add( ITickable tickable )
		{
			_tickables.Add( tickable );
		}

		public void Remove( ITickable tickable )
		{
			_tickables.Remove( tickable );
		}

		public void RemoveAll()
		{
			_tickables.Clear();
		}
	}
}
