/*
 * Provides a time controller whose current timestamp is always zero.
 */
namespace Minovo.Core.Systems.RpcCommandManager
{
	public class TimeControllerMock : ITimeController
	{
		public double CurrentTimeStamp()
		{
			return 0;
		}
	}
}
