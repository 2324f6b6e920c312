/*
 * Turns an Action into an IDisposable whose Dispose runs the action through InvokeSafe, and each
 * call runs it again. The Safe subclass also logs any exception thrown instead of letting it
 * escape.
 */
using Minovo.Core.Extensions;
using System;

namespace Minovo.Core.Systems.Gamemessenger
{
	public class DisposableAction : IDisposable
	{
		private readonly Action _action;

		public DisposableAction( Action action )
		{
			_action = action;
		}

		public virtual void Dispose()
		{
			_action.InvokeSafe();
		}
	}

	public class DisposableActionSafe : DisposableAction
	{
		public DisposableActionSafe( Action action ) : base( action )
		{
		}

		public override void Dispose()
		{
			try
			{
				base.Dispose();
			}
			catch ( Exception exception )
			{
				UnityEngine.Debug.LogException( exception );
			}
		}
	}
}
