// Stand-in for Photon's PhotonPeer, IPhotonPeerListener, EventData and OperationResponse (Photon .NET client
// library, not on NuGet): one TCP connection to the relay on 127.0.0.1 at RelaySettings.Port, whatever
// address the caller names. Operations are serialized when called and queue until SendOutgoingCommands;
// a reader thread queues what arrives, and the listener hears it only inside DispatchIncomingCommands,
// on the caller's thread.
// Pings every second keep RoundTripTime and the relay's clock (ServerTimeInMilliSeconds).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ExitGames.Client.Photon.StandIn;

namespace ExitGames.Client.Photon
{
    public class EventData
    {
        public byte Code;
        public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

        public object this[byte key]
        {
            get { object value; Parameters.TryGetValue(key, out value); return value; }
            set { Parameters[key] = value; }
        }
    }

    public class OperationResponse
    {
        public byte OperationCode;
        public short ReturnCode;
        public string DebugMessage;
        public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

        public object this[byte key]
        {
            get { object value; Parameters.TryGetValue(key, out value); return value; }
            set { Parameters[key] = value; }
        }
    }

    public interface IPhotonPeerListener
    {
        void DebugReturn(DebugLevel level, string message);
        void OnOperationResponse(OperationResponse operationResponse);
        void OnStatusChanged(StatusCode statusCode);
        void OnEvent(EventData eventData);
    }

    public class PhotonPeer
    {
        private static readonly Stopwatch Clock = Stopwatch.StartNew();

        private readonly IPhotonPeerListener _listener;
        private readonly ConcurrentQueue<Message> _incoming = new ConcurrentQueue<Message>();
        private readonly List<byte[]> _outgoing = new List<byte[]>();
        private TcpClient _tcp;
        private int _closed = 1;
        private long _lastPing = long.MinValue / 2;
        private long _serverTimeOffset;

        public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocolType)
        {
            _listener = listener;
        }

        public int RoundTripTime { get; private set; }

        public int RoundTripTimeVariance { get; private set; }

        public int ServerTimeInMilliSeconds => (int)(Clock.ElapsedMilliseconds + Interlocked.Read(ref _serverTimeOffset));

        public int QueuedOutgoingCommands => _outgoing.Count;

        internal bool IsConnected => _closed == 0;

        internal bool Connect(string serverAddress, string applicationName)
        {
            var tcp = new TcpClient { NoDelay = true };
            try
            {
                tcp.Connect(IPAddress.Loopback, RelaySettings.Port);
            }
            catch (SocketException e)
            {
                tcp.Dispose();
                _listener.DebugReturn(DebugLevel.ERROR, "Photon relay not reachable at 127.0.0.1:" + RelaySettings.Port + ": " + e.Message);
                return false;
            }
            _tcp = tcp;
            _closed = 0;
            _incoming.Enqueue(new Message { Kind = Message.Status, ReturnCode = (short)StatusCode.Connect });
            new Thread(() => ReadLoop(tcp)) { IsBackground = true, Name = "Photon stand-in reader" }.Start();
            return true;
        }

        internal void Disconnect()
        {
            _tcp?.Close();
            Closed();
        }

        internal bool SendOperation(byte code, Dictionary<byte, object> parameters)
        {
            if (!IsConnected)
            {
                return false;
            }
            _outgoing.Add(Wire.Frame(new Message { Kind = Message.Request, Code = code, Parameters = parameters }));
            return true;
        }

        public virtual bool DispatchIncomingCommands()
        {
            Message m;
            if (!_incoming.TryDequeue(out m))
            {
                return false;
            }
            switch (m.Kind)
            {
                case Message.Status:
                    _listener.OnStatusChanged((StatusCode)m.ReturnCode);
                    break;
                case Message.Response:
                    _listener.OnOperationResponse(new OperationResponse { OperationCode = m.Code, ReturnCode = m.ReturnCode, DebugMessage = m.DebugMessage, Parameters = m.Parameters });
                    break;
                case Message.Event:
                    _listener.OnEvent(new EventData { Code = m.Code, Parameters = m.Parameters });
                    break;
            }
            return true;
        }

        public virtual bool SendOutgoingCommands()
        {
            if (!IsConnected)
            {
                _outgoing.Clear();
                return false;
            }
            long now = Clock.ElapsedMilliseconds;
            if (now - _lastPing >= 1000)
            {
                _lastPing = now;
                _outgoing.Add(Wire.Frame(new Message { Kind = Message.Ping, Parameters = { [1] = now } }));
            }
            try
            {
                foreach (byte[] frame in _outgoing)
                {
                    _tcp.GetStream().Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                Disconnect();
            }
            _outgoing.Clear();
            return false;
        }

        private void ReadLoop(TcpClient tcp)
        {
            try
            {
                while (true)
                {
                    Message m = Wire.Read(tcp.GetStream());
                    if (m.Kind == Message.Pong)
                    {
                        OnPong((long)m.Parameters[1], (int)m.Parameters[2]);
                    }
                    else
                    {
                        _incoming.Enqueue(m);
                    }
                }
            }
            catch (Exception)
            {
                // the connection ended (closed by either side)
            }
            if (tcp == _tcp)
            {
                Closed();
            }
        }

        private void OnPong(long sentAt, int serverTime)
        {
            long now = Clock.ElapsedMilliseconds;
            int rtt = (int)(now - sentAt);
            RoundTripTimeVariance = RoundTripTime == 0 ? 0 : (RoundTripTimeVariance * 3 + Math.Abs(rtt - RoundTripTime)) / 4;
            RoundTripTime = RoundTripTime == 0 ? rtt : (RoundTripTime * 3 + rtt) / 4;
            Interlocked.Exchange(ref _serverTimeOffset, serverTime + rtt / 2 - now);
        }

        private void Closed()
        {
            if (Interlocked.Exchange(ref _closed, 1) == 0)
            {
                _incoming.Enqueue(new Message { Kind = Message.Status, ReturnCode = (short)StatusCode.Disconnect });
            }
        }
    }
}
