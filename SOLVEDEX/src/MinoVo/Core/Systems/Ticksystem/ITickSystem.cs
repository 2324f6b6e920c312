namespace Minovo.Core.Systems.Ticksystem
{
	public interface ITickSystem
	{
		void Add( ITickable tickable );
		void Remove( ITickable tickable );
		void RemoveAll();
		void Pause();
		void Resume();
	}
}
