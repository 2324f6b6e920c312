/*
 * Builds Photon clients for the standard or the China cluster and decides once which one later
 * clients use. IdentifyDefaultClientType must run before CreateDefaultClient for that choice to
 * take effect, and the region selector gets its clients through CreateDefaultClient.
 */
using SOLVEDEX;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;

namespace SOLVEDEX.PhotonExtensions
{
    public class LoadBalancingClientFactory
    {
        public ClientType DefaultClientType { get; private set; }

        /// <summary>
        /// Tries the standard cluster first and the China one only if that fails. It judges by the
        /// immediate return of ConnectToNameServer without waiting for a finished connection, and
        /// if both fail it returns false with DefaultClientType unchanged.
        /// </summary>
        public bool IdentifyDefaultClientType()
        {
            LoadBalancingClient client = CreateClient(ClientType.Common);
            bool couldConnect = client.ConnectToNameServer();
            if (couldConnect)
            {
                DefaultClientType = ClientType.Common;
                client.Disconnect();
                Debug.Log("Photon client type is set to Common");
            }
            else
            {
                LoadBalancingClient clientChina = CreateClient(ClientType.China);
                bool couldConnectChina = clientChina.ConnectToNameServer();
                if (couldConnectChina)
                {
                    DefaultClientType = ClientType.China;
                    clientChina.Disconnect();
                    Debug.Log("Photon client type is set to China");
                }
                else
                {
                    Debug.LogError("Could not connect neither to common photon master server, nor to chinese photon master server");
                    return false;
                }
            }

            return true;
        }

        public LoadBalancingClient CreateDefaultClient()
        {
            return CreateClient(DefaultClientType);
        }

        public LoadBalancingClient CreateClient(ClientType type)
        {
            // Every client uses TCP and the same app version string "3".
            var client = new LoadBalancingClient(ExitGames.Client.Photon.ConnectionProtocol.Tcp);
            client.AppVersion = 3.ToString();

            // ClientType values without a case here return a client with no AppId set.
            switch (type)
            {
                case ClientType.Common:
                    client.AppId = NetConstants.AppId;
                    break;
                case ClientType.China:
                    client.AppId = "YOUR_CHINA_APP_ID";
                    client.NameServerHost = "ns-cn.exitgames.com";
                    break;
            }

            return client;
        }
    }
}
