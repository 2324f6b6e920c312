// Stand-in for the vendor's private services SDK, Mit_McServices.CompanyInfo.CompanyInfoManager and
// Mit_ServicesUtils.PluginsUtils (not on NuGet). The company info and support pages are the
// vendor's web pages opened by the device; off-device the device prints the page it opens. The
// stand-in player is not a development build.
using UnityEngine;

namespace Mit_McServices.CompanyInfo
{
    public class CompanyInfoManager : MonoBehaviour
    {
        public static CompanyInfoManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this) Instance = null;
        }

        public void DisplayCorporateInfo() { Debug.Log("device: opens the company's info page (more games)"); }

        public void DisplayCustomerSupportPage() { Debug.Log("device: opens the customer support page"); }
    }
}

namespace Mit_ServicesUtils
{
    public static class PluginsUtils
    {
        public static bool IsDevelopmentBuild()
        {
            return false;
        }
    }
}
