namespace Minovo.Core.Systems.RpcCommandManager
{
	/// <summary>
	/// A command that can compute its own response on the client (used when the fake-server switch is on).
	/// </summary>
	public interface IRpcCommandFake
	{
		void FakeCall( SOLVEDEX.AppController app );
	}
}
