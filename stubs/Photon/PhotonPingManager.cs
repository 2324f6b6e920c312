// Stand-in for PUN's PhotonPingManager (Photon Unity Networking, not on NuGet): pings each region by timing
// a TCP connect to the address the relay gave for it, and picks the region with the lowest ping.
// The callers pass the game's own Region class (which lives in the game's assembly, above this one), so
// the methods are generic and reach its HostAndPort and Ping fields by late binding.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;

public class PhotonPingManager
{
    private int _pending;

    public bool Done => _pending == 0;

    public IEnumerator PingSocket<TRegion>(TRegion region)
    {
        _pending++;
        return Ping(region);
    }

    public TRegion GetBestRegion<TRegion>(List<TRegion> regions)
    {
        return regions.OrderBy(region => (int)((dynamic)region).Ping).FirstOrDefault();
    }

    private IEnumerator Ping(dynamic region)
    {
        string[] hostAndPort = ((string)region.HostAndPort).Split(':');
        var watch = Stopwatch.StartNew();
        var tcp = new TcpClient();
        Task connecting = tcp.ConnectAsync(hostAndPort[0], int.Parse(hostAndPort[1]));
        while (!connecting.IsCompleted)
        {
            yield return null;
        }
        region.Ping = connecting.IsCompletedSuccessfully ? (int)watch.ElapsedMilliseconds : int.MaxValue;
        tcp.Dispose();
        _pending--;
    }
}
