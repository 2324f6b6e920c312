/*
 * Debug panel for editing the player's bronze, silver and gold ticket counts, both earned and
 * spent. Start gets the wallet of the current player game. It then gives each of the six
 * add/subtract rows handlers that change its counter by one, plus a getter that formats the
 * current value. It also hooks typed input for the three earned counts. Every change goes to the
 * local wallet and then redraws all six rows. The whole wallet is sent as a WalletUpdateCommand
 * only when the panel is destroyed.
 */
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;

using SOLVEDEX.Rpc.Debug;

using UnityEngine;

using Util = MinoVo.Util;

namespace SOLVEDEX
{
    public class DebugTicketsPanelController : DebugPanelController
    {
        [SerializeField]
        DebugAddSubItem earnedBronzeTickets;
        [SerializeField]
        DebugAddSubItem earnedSilverTickets;
        [SerializeField]
        DebugAddSubItem earnedGoldTickets;
        [SerializeField]
        DebugAddSubItem spentBronzeTickets;
        [SerializeField]
        DebugAddSubItem spentSilverTickets;
        [SerializeField]
        DebugAddSubItem spentGoldTickets;

        [SerializeField]
        UnityEngine.UI.InputField earnedBronzeTicketsInput;
        [SerializeField]
        UnityEngine.UI.InputField earnedSilverTicketsInput;
        [SerializeField]
        UnityEngine.UI.InputField earnedGoldTicketsInput;

        /// <summary>
        /// Fetched in Start, so no row handler or the destroy step can run correctly before Start
        /// has run.
        /// </summary>
        IWalletManager wallet;

        void Start()
        {
            wallet = DebugScreenController.AppController.PlayerGameManager.GetPlayerGame().Wallet;

            // Subtract passes -1 to the same increment call. Whether a count may drop below zero
            // is up to the wallet.
            earnedBronzeTickets.onAdd += () =>
            {
                wallet.IncEarnedAmount("bronze_tickets", 1);
                RefreshAll();
            };
            earnedBronzeTickets.onSub += () =>
            {
                wallet.IncEarnedAmount("bronze_tickets", -1);
                RefreshAll();
            };

            earnedSilverTickets.onAdd += () =>
            {
                wallet.IncEarnedAmount("silver_tickets", 1);
                RefreshAll();
            };
            earnedSilverTickets.onSub += () =>
            {
                wallet.IncEarnedAmount("silver_tickets", -1);
                RefreshAll();
            };

            earnedGoldTickets.onAdd += () =>
            {
                wallet.IncEarnedAmount("gold_tickets", 1);
                RefreshAll();
            };
            earnedGoldTickets.onSub += () =>
            {
                wallet.IncEarnedAmount("gold_tickets", -1);
                RefreshAll();
            };

            // Spent counters go through IncSpentAmount with an extra true argument, unlike the
            // earned ones.
            spentBronzeTickets.onAdd += () =>
            {
                wallet.IncSpentAmount("bronze_tickets", 1, true);
                RefreshAll();
            };
            spentBronzeTickets.onSub += () =>
            {
                wallet.IncSpentAmount("bronze_tickets", -1, true);
                RefreshAll();
            };

            spentSilverTickets.onAdd += () =>
            {
                wallet.IncSpentAmount("silver_tickets", 1, true);
                RefreshAll();
            };
            spentSilverTickets.onSub += () =>
            {
                wallet.IncSpentAmount("silver_tickets", -1, true);
                RefreshAll();
            };

            spentGoldTickets.onAdd += () =>
            {
                wallet.IncSpentAmount("gold_tickets", 1, true);
                RefreshAll();
            };
            spentGoldTickets.onSub += () =>
            {
                wallet.IncSpentAmount("gold_tickets", -1, true);
                RefreshAll();
            };

            // These getters are what the rows show on Refresh. They read the wallet on every call
            // and keep no copy.
            earnedBronzeTickets.getValue += () => wallet.GetAmountEarned("bronze_tickets").ToCurrency();
            earnedSilverTickets.getValue += () => wallet.GetAmountEarned("silver_tickets").ToCurrency();
            earnedGoldTickets.getValue += () => wallet.GetAmountEarned("gold_tickets").ToCurrency();
            spentBronzeTickets.getValue += () => wallet.GetAmountSpent("bronze_tickets").ToCurrency();
            spentSilverTickets.getValue += () => wallet.GetAmountSpent("silver_tickets").ToCurrency();
            spentGoldTickets.getValue += () => wallet.GetAmountSpent("gold_tickets").ToCurrency();

            earnedBronzeTicketsInput.onEndEdit.AddListener(EarnedBronzeEndEdit);
            earnedSilverTicketsInput.onEndEdit.AddListener(EarnedSilverEndEdit);
            earnedGoldTicketsInput.onEndEdit.AddListener(EarnedGoldEndEdit);

        }

        /// <summary>
        /// All six rows are refreshed after any change, because one wallet change may also affect
        /// the values shown in other rows.
        /// </summary>
        void RefreshAll()
        {
            earnedBronzeTickets.Refresh();
            earnedSilverTickets.Refresh();
            earnedGoldTickets.Refresh();

            spentBronzeTickets.Refresh();
            spentSilverTickets.Refresh();
            spentGoldTickets.Refresh();
        }

        void OnDestroy()
        {
            // Edits are batched: the server receives the wallet's DTO only once, on destroy, so
            // edits made before a crash or a skipped destroy are not sent.
            RpcCommandManager.RpcCommands.Send<WalletUpdateCommand>(wallet.GetDto());
        }

        void EarnedBronzeEndEdit(string value)
        {
            int result;
            // Text that is not an integer, or is negative, is ignored without feedback and the
            // field keeps what was typed. For example, "12" sets the count to 12, while "-3" or
            // "abc" changes nothing.
            if (int.TryParse(value, out result) && result >= 0)
            {
                wallet.SetEarnedAmount("bronze_tickets", result);
                RefreshAll();
            }
        }

        void EarnedSilverEndEdit(string value)
        {
            int result;
            if (int.TryParse(value, out result) && result >= 0)
            {
                wallet.SetEarnedAmount("silver_tickets", result);
                RefreshAll();
            }
        }

        void EarnedGoldEndEdit(string value)
        {
            int result;
            if (int.TryParse(value, out result) && result >= 0)
            {
                wallet.SetEarnedAmount("gold_tickets", result);
                RefreshAll();
            }
        }
    }
}
