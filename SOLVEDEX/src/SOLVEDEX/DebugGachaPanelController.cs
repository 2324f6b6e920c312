/*
 * Debug panel for the player's gacha timers and free bronze tickets. With the SolvedexDebug define
 * on, it points two timer rows at the gacha manager's remaining times, turns edited durations into
 * new absolute roll times, and lets the free ticket count be typed in. The whole gacha state is
 * sent to the server when the panel is destroyed.
 */
using SOLVEDEX.Rpc.Debug;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using PBGame;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
    public class DebugGachaPanelController : DebugPanelController {
        [SerializeField] private DebugTimerItemController nextBronzeTicketTimer;
        [SerializeField] private DebugTimerItemController nextAdsWatchTimer;

        [SerializeField] private Text _freeBronzeTickets;
        [SerializeField] private InputField _inputFreeBronzetickets;

        private PBGacha _gacha;
        public override void OnInit() {
            base.OnInit();
            if (MinoVo.AppDefinesConverter.SolvedexDebug) {
                _gacha = DebugScreenController.AppController.PlayerGameManager.GetPlayerGame().Gacha;
                var gachaManager = DebugScreenController.AppController.GachaManager;

                nextBronzeTicketTimer.timestampGetter = () => gachaManager.bronzeRollTimeLeft;
                nextAdsWatchTimer.timestampGetter = () => gachaManager.adsRollTimeLeft;

                // The edited value is relative and is added to the current timestamp: with a
                // current time of 1000 and an entry of 60, the next free roll is set to 1060.
                nextBronzeTicketTimer.OnTimeEdited += (newTimestamp) => {
                    gachaManager.NextFreeRollTime(DebugScreenController.AppController.TimeManager.CurrentTimeStamp() + newTimestamp);
                };
                nextAdsWatchTimer.OnTimeEdited += (newTimestamp) => {
                    gachaManager.NextAdsWatchTime(DebugScreenController.AppController.TimeManager.CurrentTimeStamp() + newTimestamp);
                };

                _freeBronzeTickets.text = _gacha.FreeRollsEarned.ToString();
                _inputFreeBronzetickets.onEndEdit.AddListener(TicketsCountEdited);
            }
        }

        private void TicketsCountEdited(string amount) {
            if (Int32.TryParse(amount, out int tickets)) {
                // The ticket count is clamped to 0..10 for both label and state, so entering 15
                // stores 10; non-numeric text is ignored.
                _freeBronzeTickets.text = Math.Clamp(tickets, 0, 10).ToString();
                _gacha.FreeRollsEarned = Math.Clamp(tickets, 0, 10);
            }
        }

        private void OnDestroy()
        {
            // The define is checked again here because _gacha is only assigned when it is on.
            if (MinoVo.AppDefinesConverter.SolvedexDebug) {
                RpcCommandManager.RpcCommands.Send<GachaDebugCommand>(_gacha);
            }
        }
    }
}
