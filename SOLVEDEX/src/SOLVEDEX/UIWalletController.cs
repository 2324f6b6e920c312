using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// The top bar showing the player's coins and gems (prefab Resources/UIWallet_P). Every live bar follows
    /// the wallet's changes.
    /// </summary>
    public class UIWalletController : MonoBehaviour
    {
        private const string PrefabName = "UIWallet_P";

        private static readonly List<UIWalletController> Instances = new List<UIWalletController>();

        private static Vector3 _currencyAnimationStart;

        [SerializeField] private TextMeshProUGUI _coinsText;
        [SerializeField] private TextMeshProUGUI _gemsText;

        private AppController _appController;

        public TextMeshProUGUI CoinsText
        {
            get { return _coinsText; }
        }

        public TextMeshProUGUI GemsText
        {
            get { return _gemsText; }
        }

        /// <summary>Creates a bar under the parent.</summary>
        public static UIWalletController Instantiate(Transform parent)
        {
            GameObject bar = Instantiate(Resources.Load<GameObject>(PrefabName), parent, false);
            return bar.GetComponent<UIWalletController>();
        }

        /// <summary>Where the next currency gain flies from (a world position).</summary>
        public static void SetCurrencyAnimationStartFrom(Vector3 worldPosition)
        {
            _currencyAnimationStart = worldPosition;
        }

        /// <summary>Shows the wallet's amounts on every bar now.</summary>
        public static void ForcedUpdate()
        {
            foreach (UIWalletController bar in Instances.ToArray())
            {
                bar.UpdateWallet();
            }
        }

        /// <summary>Starts following the wallet; texts a screen has already set are kept until the next change.</summary>
        public void Init(AppController appController)
        {
            _appController = appController;
            if (!Instances.Contains(this))
            {
                Instances.Add(this);
                WalletManager.OnWalletChanged += UpdateWallet;
            }
            if (string.IsNullOrEmpty(_coinsText.text) || string.IsNullOrEmpty(_gemsText.text))
            {
                UpdateWallet();
            }
            else if (isActiveAndEnabled)
            {
                StartCoroutine(ShowGains());
            }
        }

        /// <summary>The screen showed the amounts from before the gains (a match): they come in after a moment.</summary>
        private System.Collections.IEnumerator ShowGains()
        {
            yield return new WaitForSeconds(1f);
            UIHelper.ResetCurrencyDiff(WalletManager.REGULAR_CURRENCY);
            UIHelper.ResetCurrencyDiff(WalletManager.PREMIUM_CURRENCY);
            UpdateWallet();
        }

        public void UpdateWallet()
        {
            if (_appController == null)
            {
                return;
            }
            IWalletManager wallet = _appController.PlayerGameManager.GetPlayerGame().Wallet;
            _coinsText.text = wallet.GetAmount(WalletManager.REGULAR_CURRENCY).ToCurrency();
            _gemsText.text = wallet.GetAmount(WalletManager.PREMIUM_CURRENCY).ToCurrency();
        }

        private void OnDestroy()
        {
            if (Instances.Remove(this))
            {
                WalletManager.OnWalletChanged -= UpdateWallet;
            }
        }
    }
}
