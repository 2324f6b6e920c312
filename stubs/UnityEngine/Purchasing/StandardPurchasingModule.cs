// Stand-in for UnityEngine.Purchasing.StandardPurchasingModule (Unity IAP 1.x, not available off-device): the default store module; here
// it stands for the stand-in store (StandInStore).
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() { return _instance; }
    }
}
