/*
 * Dev screen that joins a room lobby by a typed name: Init hooks the connect button, and each
 * press builds room options from the user's network region and the field's text and passes them to
 * the net game manager.
 */
using PBConfig;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class DevModeScreenController : ScreenControllerBase<DevModeScreenParams>
    {
        [SerializeField] private InputField roomNameField;
        [SerializeField] private Button connectBtn;

        protected override void Init()
        {
            connectBtn.onClick.AddListener(OnConnectButton);
        }

        private void OnConnectButton()
        {
            // Always an empty room id, unranked, visible and flagged as dev mode.
            var roomOpts = new RoomOptions
            {
                region = AppController.UserSettings.NetRegion,
                name = roomNameField.text,
                roomId = string.Empty,
                visible = true,
                ranked = false,
                devMode = true
            };

            AppController.NetGameManager.ConnectToRoomLobby(roomOpts);
        }
    }
}
