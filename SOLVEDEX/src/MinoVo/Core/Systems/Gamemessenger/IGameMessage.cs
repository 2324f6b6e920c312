namespace Minovo.Core.Systems.Gamemessenger
{
	public interface IGameMessage
	{
		bool IsValid();
	}
}
