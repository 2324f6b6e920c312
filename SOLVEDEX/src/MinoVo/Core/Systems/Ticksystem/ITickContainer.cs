using System;

namespace Minovo.Core.Systems.Ticksystem
{
	public interface ITickContainer
	{
		void Add( Action tickAction );
		void Remove( Action tickAction );
		void RemoveAll();
	}
}
