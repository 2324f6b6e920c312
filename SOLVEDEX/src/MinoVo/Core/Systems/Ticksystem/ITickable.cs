namespace Minovo.Core.Systems.Ticksystem
{
	public interface ITickable
	{
		void Tick();
	}
}
