namespace SOLVEDEX
{
    using Assets.GameAssets.Scripts.Context.Audio.Generic;
    using Minovo.Core.Systems.RpcCommandManager;
    using PBConfig;
    using RPC.Rooms;
    using SOLVEDEX.Popup;
    using SOLVEDEX.Popup.Commands;
    using SOLVEDEX.Rpc.Room;
    using SOLVEDEX.StringExtensions;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The rooms of the arena chosen on the arena selection screen: for each room queue of the arena, the room
    /// on show now with its entry fee, its rewards and its claim reward while not yet collected. Playing a room
    /// selects it, pays its entry fee and opens its matchmaking lobby (bots fill it when nobody comes); a room
    /// with a purchase price is played once the player has got it (its theme bought in the shop).
    /// </summary>
    public class ArenaRoomSelectionScreenController : ScreenControllerBase<ArenaRoomSelectionScreenParams>
    {
        [SerializeField] private TextMeshProUGUI _arenaTitle;
        [SerializeField] private Transform _roomsHolder;
        [SerializeField] private GameObject _roomCellPrefab;

        private bool _entering;

        protected override void Init()
        {
            UIWalletController.Instantiate(GetComponentInChildren<Canvas>().transform).Init(AppController);

            ArenaConfig arena = AppController.ArenaManager.SelectedArenaConfig;
            _arenaTitle.text = AppController.LocalizationManager.getLocalizedText(arena.Title);
            foreach (string queue in arena.Queues)
            {
                if (AppController.ArenaManager.GetQueueById(queue) != null)
                {
                    CreateCell(queue);
                }
            }
        }

        private void CreateCell(string queue)
        {
            PBGame.RoomState state = AppController.ArenaManager.GetRoomBySequence(queue);
            RoomConfig room = AppController.ArenaRoomManager.GetRoomByUid(state.RoomUid);
            int index = AppController.ArenaManager.GetRoomsForQueue(queue).IndexOf(room.Uid);
            ILocalizationManager texts = AppController.LocalizationManager;

            Transform cell = Instantiate(_roomCellPrefab, _roomsHolder, false).transform;
            cell.name = room.Uid;
            GameMode mode;
            room.GameMode.TryParseEnum(out mode, GameMode.LastManStanding);
            cell.Find("Title").GetComponent<TextMeshProUGUI>().text = texts.getLocalizedText(room.Title);
            cell.Find("Mode").GetComponent<TextMeshProUGUI>().text = texts.getLocalizedText(mode.ToLocalizedString(texts));
            cell.Find("EntryFee").GetComponent<TextMeshProUGUI>().text = room.EntryFee.IsFree() ? texts.getLocalizedText("FREE") : room.EntryFee.ToTextPicString();
            cell.Find("WinReward").GetComponent<TextMeshProUGUI>().text = room.WinReward.ToTextPicString();

            Button claim = cell.Find("ClaimButton").GetComponent<Button>();
            claim.gameObject.SetActive(!state.isClaimRewardCollected && !room.ClaimReward.IsFree());
            claim.GetComponentInChildren<TextMeshProUGUI>(true).text = room.ClaimReward.ToTextPicString();
            claim.onClick.AddListener(() => ClaimReward(room, queue, index, claim));
            Button play = cell.Find("PlayButton").GetComponent<Button>();
            play.onClick.AddListener(() => Play(room, queue, index));
            play.gameObject.SetActive(room.PurchasePrice.IsFree() || AppController.PlayerGameManager.GetPlayerGame().IsRoomGotByPlayer(room.Uid));
        }

        private void ClaimReward(RoomConfig room, string queue, int index, Button claim)
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            claim.interactable = false;
            RpcCommands.Send<RoomClaimRewardCommand>(room.Uid, queue, index).Done(command =>
            {
                bool claimed = command.GetDto().Error == RoomClaimRewardError.RoomClaimRewardNoError;
                claim.gameObject.SetActive(!claimed);
                claim.interactable = true;
            });
        }

        private void Play(RoomConfig room, string queue, int index)
        {
            if (_entering) return;
            _entering = true;
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            LevelManager levelManager = AppController.LevelManager;
            levelManager.SetSelectedRoomConfig(room.Uid);
            levelManager.SelectedRoomSequenceId = AppController.ArenaManager.GetSequenceId(queue, room.Uid, index);
            RpcCommands.Send<RoomEntryFeeCommand>(room.Uid, queue, index).Done(command =>
            {
                if (command.GetDto().Error != RoomEntryFeeError.RoomEntryFeeNoError)
                {
                    _entering = false;
                    AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(room.EntryFee.GetHighestPriorityCurrencyType())));
                    return;
                }
                AppController.NetGameManager.ConnectToRoomLobby(new RoomOptions
                {
                    region = AppController.UserSettings.NetRegion,
                    roomId = room.Uid,
                    ranked = true
                });
            });
        }

        protected override void OnBackButton()
        {
            AppController.ScreensManager.ShowScreen(new ArenaSelectionScreenParams());
        }
    }
}
