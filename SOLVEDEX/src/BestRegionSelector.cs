/*
 * Finds the fastest allowed server region. A coroutine opens a name-server connection through the
 * injected factory, polls until the region list arrives, keeps only the regions enabled in
 * NetRegionHelper, pings them all in parallel and raises OnBestRegionSelected. Update must keep
 * pumping the client, because the state callback that lets the region request go out only fires
 * during dispatch. Init has to run before Start, since the coroutine's first step creates the
 * client from the factory right away.
 */
using System.Collections;
using System.Collections.Generic;
using SOLVEDEX;
using SOLVEDEX.PhotonExtensions;
using ExitGames.Client.Photon;
using ExitGames.Client.Photon.LoadBalancing;
using UnityEngine;

public class BestRegionSelector : MonoBehaviour {

    public delegate void BestRegionSelected(CloudRegionCode region);

    public event BestRegionSelected OnBestRegionSelected;

    /// <summary>
    /// Filled by GetAvailableRegions and reused for pinging; null until the name server has sent
    /// regions.
    /// </summary>
    private List<Region> AvailableRegions;

    private LoadBalancingClient client;

    private bool connectedToNameServer;

    private LoadBalancingClientFactory _clientFactory;

    public void Init(LoadBalancingClientFactory clientFactory)
    {
        _clientFactory = clientFactory;
    }

    private void Start()
    {
        GetBestServer();
    }

    public void GetBestServer()
    {
        StartCoroutine(PingAvailableRegionsCoroutine());
    }

    public List<Region> GetAvailableRegions()
    {
        // While the client has no region list, this returns the field as it stands, which the
        // waiting loop reads as "not yet".
        if (client.AvailableRegions != null)
        {
            AvailableRegions = new List<Region>();
            for (int i = 0; i < client.AvailableRegions.Length; i++)
            {
                string availableRegion = client.AvailableRegions[i];
                if (string.IsNullOrEmpty(availableRegion))
                {
                    continue;
                }

                // Lower-cased so the codes match both the enabled list and the enum names
                // Region.Parse accepts.
                availableRegion = availableRegion.ToLower();
                CloudRegionCode code = Region.Parse(availableRegion);

                if (NetRegionHelper.EnabledRegions.Contains(availableRegion))
                {
                    // Index i pairs each region code with its server address from the parallel
                    // array.
                    Region r = new Region { Code = code, HostAndPort = client.AvailableRegionsServers[i] };
                    AvailableRegions.Add(r);
                }
            }
        }

        return AvailableRegions;
    }

    public IEnumerator PingAvailableRegionsCoroutine()
    {
        connectedToNameServer = false;
        AvailableRegions = null;
        ReleaseClient();

        bool regionsRequested = false;

        client = _clientFactory.CreateDefaultClient();

        client.OnStateChangeAction += HandleConnectingStateChanged;

        bool couldConnect = client.ConnectToNameServer();
        if (!couldConnect)
        {
            Debug.LogFormat("Couldn't connect to master server with AppId = {0}", NetConstants.AppId);
        }

        // Polls every quarter second; the state check aborts if the connection dropped or never
        // started.
        while (GetAvailableRegions() == null)
        {
            if (client.State != ClientState.ConnectingToNameServer && client.State != ClientState.ConnectedToNameServer)
            {
                Debug.LogError("Call ConnectToNameServer to ping available regions.");
                ReleaseClient();
                yield break; // break if we don't connect to the name server at all
            }

            Debug.Log("Waiting for AvailableRegions. State: " + client.State + " Server: " + client.Server + " networkingPeer.AvailableRegions " + (client.AvailableRegions != null));

            // Regions are requested once, only after the state callback saw ConnectedToNameServer
            // and while no region is chosen.
            if (connectedToNameServer     && !regionsRequested
                    && client.Server == ServerConnection.NameServer     && client.CloudRegion == null)
            {
                bool couldRequest = client.OpGetRegions();
                regionsRequested = true;
            }

            yield return new WaitForSeconds(0.25f); // wait a bit and check available regions afterwards
        }

        if (client.AvailableRegions == null || client.AvailableRegions.Length == 0)
        {
            Debug.LogError("No regions available. Are you sure your appid is valid and setup?");
            ReleaseClient();
            yield break; // break if we don't get regions at all
        }

        ReleaseClient();

        PhotonPingManager pingManager = new PhotonPingManager();
        // All pings start at once as separate coroutines, and Done is polled every 0.1 s until
        // they finish.
        foreach (Region region in AvailableRegions)
        {
            StartCoroutine(pingManager.PingSocket(region));
        }

        while (!pingManager.Done)
        {
            yield return new WaitForSeconds(0.1f);
        }

        Region best = pingManager.GetBestRegion(AvailableRegions);
        Debug.Log("Found best region: " + best.Code + " ping: " + best.Ping);

        if (OnBestRegionSelected != null)
        {
            OnBestRegionSelected(best.Code);
        }
    }

    private void ReleaseClient()
    {
        if (client != null)
        {
            client.OnStateChangeAction -= HandleConnectingStateChanged;
            client.Disconnect();
        }
    }

    /// <summary>
    /// Runs from DispatchIncomingCommands in Update, so the flag it sets is seen on the coroutine's
    /// next poll.
    /// </summary>
    private void HandleConnectingStateChanged(ClientState clientState)
    {
        Debug.Log("<color=green>Connecting state changed: </color>" + clientState);

        switch (clientState)
        {
            case ClientState.ConnectedToNameServer:
                connectedToNameServer = true;
                break;
        }
    }

    public void Update()
    {
        if (client != null)
        {
            LoadBalancingPeer lbPeer = client.loadBalancingPeer;
            // Dispatching until it returns false drains every queued incoming message in one
            // frame.
            while (lbPeer.DispatchIncomingCommands()) { }  // Dispatch until everything is Dispatched...
            lbPeer.SendOutgoingCommands();     // Send all outgoing commands  
        }
    }
}
