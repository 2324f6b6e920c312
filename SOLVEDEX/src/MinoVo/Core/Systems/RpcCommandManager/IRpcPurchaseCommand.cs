namespace Minovo.Core.Systems.RpcCommandManager
{
	/// <summary>
	/// A command that spends currency; GetPrice is what it costs.
	/// </summary>
	public interface IRpcPurchaseCommand
	{
		PBConfig.Price GetPrice();
	}
}
