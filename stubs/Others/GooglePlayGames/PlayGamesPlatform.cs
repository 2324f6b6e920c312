// Stand-in for Google Play Games' GooglePlayGames.PlayGamesPlatform (Play Games plugin for Unity, not on NuGet):
// signing the device's player in and out. Off-device there is no Google and no network: the player signs in,
// without a dialog, as the Google account of this device, its player id ("g" and 20 digits) a hash of the
// device's own id (SystemInfo.deviceUniqueIdentifier, kept in the data folder), so each device has its own
// account. As in the plugin, the answer comes on the game thread, in the next frame's Update. A sign-out is kept
// on the device (PlayerPrefs): with no dialog to sign in again, later sign-ins on that device answer false.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private const string SignedOutKey = "standin/googleplaygames/signed_out";

        private static readonly PlayGamesPlatform _instance = new PlayGamesPlatform();

        private string _userId;

        public static PlayGamesPlatform Instance => _instance;

        public void Authenticate(Action<bool> callback)
        {
            GameThread.Run(() =>
            {
                _userId = PlayerPrefs.GetInt(SignedOutKey, 0) == 1 ? null : DevicePlayerId();
                callback?.Invoke(_userId != null);
            });
        }

        public string GetUserId()
        {
            return _userId ?? string.Empty;
        }

        public void SignOut()
        {
            _userId = null;
            PlayerPrefs.SetInt(SignedOutKey, 1);
            PlayerPrefs.Save();
        }

        private static string DevicePlayerId()
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier));
            return "g" + BitConverter.ToUInt64(hash, 0).ToString("D20");
        }

        // The plugin's helper object: runs the plugin's answers on the game thread, in its next Update.
        private class GameThread : MonoBehaviour
        {
            private static GameThread _helper;
            private readonly Queue<Action> _actions = new Queue<Action>();

            public static void Run(Action action)
            {
                if (_helper == null)
                {
                    var go = new GameObject("PlayGamesHelperObject");
                    DontDestroyOnLoad(go);
                    _helper = go.AddComponent<GameThread>();
                }
                _helper._actions.Enqueue(action);
            }

            private void Update()
            {
                while (_actions.Count > 0)
                    _actions.Dequeue()();
            }
        }
    }
}
