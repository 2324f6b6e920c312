// Stand-in for UnityEngine.Purchasing.IExtensionProvider (Unity IAP 1.x, not available off-device): store-specific extensions; the
// stand-in store has none.
namespace UnityEngine.Purchasing
{
    public interface IExtensionProvider { }
}
