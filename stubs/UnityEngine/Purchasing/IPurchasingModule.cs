// Stand-in for UnityEngine.Purchasing.Extension.IPurchasingModule (Unity IAP 1.x, not available off-device): a store backend module.
namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
}
