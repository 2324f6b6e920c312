namespace Minovo.Core.Systems.RpcCommandManager
{
	public interface ITimeController
	{
		double CurrentTimeStamp();
	}
}
