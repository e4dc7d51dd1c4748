/*
 * Sends protocols to one server over UDP and dispatches replies from it. Each outgoing message is
 * framed as a compact type, a compact length and the marshalled body, and incoming datagrams are
 * parsed the same way and looked up in CodecManager. Receiving runs as a chain of asynchronous
 * callbacks on whichever socket is current, and datagrams from any address other than the server
 * are dropped. SetServerAddr must be called before Send does anything. When Send finds that more
 * than a second has passed since the last RefreshTime, it rebinds to another local port and
 * restarts the receive chain.
 */
using System;
using System.Net;
using System.Net.Sockets;
using com.syvanex.gclient;
using com.syvanex.io;
using UnityEngine;
using xio;

public class UdpChannel
{
    private UdpClient client;
    /// <summary>
    /// One reusable send buffer, so header plus body must fit in 10240 bytes.
    /// </summary>
    private readonly byte[] buffer = new byte[10240];
    private IPEndPoint serverAddr;

    private IPEndPoint remoteAddr;

    private int port = 10000;
    private bool started;

    /// <summary>
    /// Tries each port from localPort up to 14999 and keeps the first one that binds.
    /// </summary>
    public UdpChannel(short localPort = 10000)
    {
        port = localPort;
        while (port < 15000)
        {
            try
            {
                client = new UdpClient(port);
            }
            catch (SocketException)
            {
                port++;
                continue;
            }
            break;
        }
        if (client == null)
        {
            // Reached only when every port in the range failed to bind.
            throw new Exception("Create UpdChannel");
        }
        // Starts the receive chain; each completed receive re-arms it in OnReceive.
        client.BeginReceive(OnReceive, client);
    }

    /// <summary>
    /// Created during type initialization, so port 10000 or the next free one is bound on first use
    /// of UdpChannel.
    /// </summary>
    public static readonly UdpChannel instance = new UdpChannel();

    /// <summary>
    /// Runs on a socket callback thread. Datagrams from any endpoint other than serverAddr are
    /// ignored, and the socket listens on.
    /// </summary>
    private void OnReceive(IAsyncResult result)
    {
        // The wait handle is not used, so it is closed at once.
        result.AsyncWaitHandle.Close();
        byte[] bytes;
        try
        {
            // the receive belongs to the socket it was started on, which Send may have closed since
            bytes = ((UdpClient)result.AsyncState).EndReceive(result, ref remoteAddr);
        }
        catch (Exception e) when (e is ObjectDisposedException || e is SocketException)
        {
            return;
        }
        if (remoteAddr.Equals(serverAddr))
        {
            TryProcess(bytes);
        }
        // Re-arms on the current client, which is the new socket if Send rebound it.
        client.BeginReceive(OnReceive, client);
    }

    /// <summary>
    /// Moved forward only by RefreshTime and by Send's own restarts; Send compares against it to
    /// decide when to rebind.
    /// </summary>
    private float lastReceivingTime;

    public void RefreshTime()
    {
        lastReceivingTime = Time.time;
    }

    private void TryProcess(byte[] receveiBuf)
    {
        var os = OctetsStream.wrap(Octets.wrap(receveiBuf, receveiBuf.Length));
        try
        {
            var type = os.uncompact_uint32();
            var size = os.uncompact_uint32();
            // A datagram shorter than its declared size is dropped without logging.
            if (os.remain() < size)
            {
                return;
            }
            if (size < 0)
            {
                return;
            }
            // An unknown type yields no codec and the datagram is ignored.
            var p = CodecManager.getCodec(type);
            if (p != null)
            {
                try
                {
                    p.unmarshal(os);
                    // p.run is queued on ThreadSyncher rather than run on this socket callback
                    // thread.
                    ThreadSyncher.Enqueue(p.run);
                }
                catch (Exception e)
                {
                    Debug.LogError("unable to unmarshal protocol, type= " + type);
                    Debug.LogException(e);
                }
            }
        }
        catch (MarshalException e)
        {
            Debug.LogException(e);
        }
    }

    public void SetServerAddr(string host, int port)
    {
        // Clearing started makes the next Send restart the receive timer rather than rebind.
        started = false;
        serverAddr = new IPEndPoint(IPAddress.Parse(host), port);
        remoteAddr = new IPEndPoint(IPAddress.Parse(host), port);
    }

    public void Send(Protocol marshalObject)
    {
        if (serverAddr == null)
        {
            return;
        }
        // The first send after SetServerAddr only starts the timer.
        if ((!started))
        {
            started = true;
            lastReceivingTime = Time.time;
        }
        else if (Time.time - lastReceivingTime > 1.0f)
        {
            client.Close();
            var i = 0;
            // Up to 20 ports are tried, wrapping past 15000; from 14999 it tries 15000, then
            // 10000.
            while (i++ < 20)
            {
                try
                {
                    if (++port > 15000)
                    {
                        port = 10000;
                    }
                    client = new UdpClient(port);
                }
                catch (SocketException)
                {
                    continue;
                }
                break;
            }
            // A new receive chain starts on the new socket; the pending receive on the closed one
            // ends in OnReceive's catch.
            client.BeginReceive(OnReceive, client);
            lastReceivingTime = Time.time;
        }

        OctetsStream contentStream = new OctetsStream(0);
        var content = contentStream.marshal(marshalObject).getBytes();
        // The header holds the protocol type and the body length, both compact-encoded, ahead of
        // the body.
        OctetsStream header = new OctetsStream(0), s = header.compact_uint32(marshalObject.getType()).compact_uint32(content.Length);
        byte[] bytesHeader = s.getBytes();
        Array.Copy(bytesHeader, buffer, bytesHeader.Length);
        Array.Copy(content, 0, buffer, bytesHeader.Length, content.Length);
        try
        {
            // Send failures are discarded, so a lost message is not reported.
            client.Send(buffer, content.Length + bytesHeader.Length, serverAddr);
        }
        catch (Exception)
        {
        }
    }
}
