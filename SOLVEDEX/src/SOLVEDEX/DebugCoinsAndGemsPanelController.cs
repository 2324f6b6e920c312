/*
 * Debug panel for editing the player's wallet. Six add/sub rows cover the earned, bought and spent
 * amounts of the 'regular' currency (the coin rows) and the 'premium' currency (the gem rows);
 * each button changes an amount by one. Four input fields set earned or bought totals directly.
 * All changes go straight to the player's wallet object, and the whole wallet is sent to the
 * server as one update when the panel is destroyed.
 */
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Rpc.Debug;

namespace SOLVEDEX {
    public class DebugCoinsAndGemsPanelController : DebugPanelController {
        [SerializeField] private DebugAddSubItem earnedCoins;
        [SerializeField] private DebugAddSubItem boughtCoins;
        [SerializeField] private DebugAddSubItem spentCoins;
        [SerializeField] private DebugAddSubItem earnedGems;
        [SerializeField] private DebugAddSubItem boughtGems;
        [SerializeField] private DebugAddSubItem spentGems;

        [SerializeField] private InputField earnedCoinsInput; 
        [SerializeField] private InputField boughtCoinsInput; 
        [SerializeField] private InputField earnedGemsInput;
        [SerializeField] private InputField boughtGemsInput;
        private IWalletManager wallet;

        // Start is called before the first frame update
        private void Start() {
            // The wallet is fetched once here, and every callback below and OnDestroy use this
            // same instance.
            wallet = DebugScreenController.AppController.PlayerGameManager.GetPlayerGame().Wallet;
            // Callbacks are added with +=, and each row's own button handler also refreshes that
            // row after the callback runs.
            earnedCoins.onAdd += () => {
                wallet.IncEarnedAmount("regular", 1);
                RefreshAll();
            };
            earnedCoins.onSub += () => {
                wallet.IncEarnedAmount("regular", -1);
                RefreshAll();
            };
            boughtCoins.onAdd += () => {
                wallet.IncBoughtAmount("regular", 1);
                RefreshAll();
            };
            boughtCoins.onSub += () => {
                wallet.IncBoughtAmount("regular", -1);
                RefreshAll();
            };
            spentCoins.onAdd += () => {
                // Spent changes pass true as a third argument, which the earned and bought calls
                // do not take.
                wallet.IncSpentAmount("regular", 1, true);
                RefreshAll();
            };
            spentCoins.onSub += () => {
                wallet.IncSpentAmount("regular", -1, true);
                RefreshAll();
            };

            earnedGems.onAdd += () => {
                wallet.IncEarnedAmount("premium", 1);
                RefreshAll();
            };
            earnedGems.onSub += () => {
                wallet.IncEarnedAmount("premium", -1);
                RefreshAll();
            };
            boughtGems.onAdd += () => {
                wallet.IncBoughtAmount("premium", 1);
                RefreshAll();
            };
            boughtGems.onSub += () => {
                wallet.IncBoughtAmount("premium", -1);
                RefreshAll();
            };
            spentGems.onAdd += () => {
                wallet.IncSpentAmount("premium", 1, true);
                RefreshAll();
            };
            spentGems.onSub += () => {
                wallet.IncSpentAmount("premium", -1, true);
                RefreshAll();
            };

            // Values are formatted with ToCurrency before the rows call ToString on them.
            earnedCoins.getValue += () => wallet.GetAmountEarned("regular").ToCurrency();
            boughtCoins.getValue += () => wallet.GetAmountBought("regular").ToCurrency();
            spentCoins.getValue += () => wallet.GetAmountSpent("regular").ToCurrency();
            earnedGems.getValue += () => wallet.GetAmountEarned("premium").ToCurrency();
            boughtGems.getValue += () => wallet.GetAmountBought("premium").ToCurrency();
            spentGems.getValue += () => wallet.GetAmountSpent("premium").ToCurrency();

            // Only earned and bought totals can be typed in; spent amounts change through the
            // buttons alone.
            earnedCoinsInput.onEndEdit.AddListener(EarnedCoinsEndEdit);
            boughtCoinsInput.onEndEdit.AddListener(BoughtCoinsEndEdit);
            earnedGemsInput.onEndEdit.AddListener(EarnedGemsEndEdit);
            boughtGemsInput.onEndEdit.AddListener(BoughtGemsEndEdit);
        }

        private void OnDestroy() {
            // Wallet edits made while the panel was open reach the server only here, in a single
            // WalletUpdateCommand carrying the wallet DTO.
            RpcCommandManager.RpcCommands.Send<WalletUpdateCommand>(wallet.GetDto());
        }

        /// <summary>
        /// Redraws all six rows after any single change, so no row is left showing a value read
        /// before the edit.
        /// </summary>
        private void RefreshAll() {
            earnedCoins.Refresh();
            boughtCoins.Refresh();
            spentCoins.Refresh();
            earnedGems.Refresh();
            boughtGems.Refresh();
            spentGems.Refresh();
        }

        private void EarnedCoinsEndEdit(string value) {
            // Text that does not parse or is negative is ignored: '25' sets the total to 25, while
            // '-4' changes nothing.
            if (int.TryParse(value, out int val) && val >= 0) {
                wallet.SetEarnedAmount("regular", val);
                RefreshAll();
            }
        }

        private void BoughtCoinsEndEdit(string value) {
            if (int.TryParse(value, out int val) && val >= 0) {
                wallet.SetBoughtAmount("regular", val);
                RefreshAll();
            }
        }

        private void EarnedGemsEndEdit(string value) {
            if (int.TryParse(value, out int val) && val >= 0) {
                wallet.SetEarnedAmount("premium", val);
                RefreshAll();
            }
        }

        private void BoughtGemsEndEdit(string value) {
            if (int.TryParse(value, out int val) && val >= 0) {
                wallet.SetBoughtAmount("premium", val);
                RefreshAll();
            }
        }
    }
}
