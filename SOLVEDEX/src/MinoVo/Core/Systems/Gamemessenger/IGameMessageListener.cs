namespace Minovo.Core.Systems.Gamemessenger
{
	public interface IGameMessageListener
	{
		void OnMessage( IGameMessage message );
	}
}
