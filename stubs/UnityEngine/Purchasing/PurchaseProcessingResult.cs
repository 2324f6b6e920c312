// Stand-in for UnityEngine.Purchasing.PurchaseProcessingResult (Unity IAP 1.x, not available off-device): whether the game finished
// with a purchase (Complete) or will confirm it later (Pending).
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult { Complete, Pending }
}
