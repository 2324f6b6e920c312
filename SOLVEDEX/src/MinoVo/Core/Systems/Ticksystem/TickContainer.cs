/*
 * Collects actions and runs each through InvokeSafe in insertion order on Tick. The same action
 * added twice runs twice, and Remove takes out one occurrence.
 */
using Minovo.Core.Extensions;
using System;
using System.Collections.Generic;

namespace Minovo.Core.Systems.Ticksystem
{
	public class TickContainer : ITickContainer, ITickable
	{
		private readonly List<Action> _tickActions = new List<Action>();

		public void Tick()
		{
			for ( int i = 0; i < _tickActions.Count; i++ )
				_tickActions[i].InvokeSafe();
		}

		public void Add( Action tickAction )
		{
			_tickActions.Add( tickAction );
		}

		public void Remove( Action tickAction )
		{
			_tickActions.Remove( tickAction );
		}

		public void RemoveAll()
		{
			_tickActions.Clear();
		}
	}
}
