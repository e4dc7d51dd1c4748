/*
 * Runs the client's ConnectionObject against a TcpListener on loopback that stands in for the
 * server; each test accepts that socket and echoes a frame, writes one in pieces, or writes a bad
 * header. A test passes once the decoded ScLoginQueueInfo raises Waiting and its figures land in
 * waiting, or, in the bad-header test, once the link closes. The constructor resets Engine,
 * ThreadSyncher and CodecManager and connects before every test, and Dispose closes the connection
 * and listener and resets Engine again.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.syvanex.io;
using com.syvanex.login;
using UnityEngine;
using Xunit;
using static GameServer.FrameReader;

/// <summary>
/// The protocol core on a real socket: ConnectionObject frames a message, CodecManager decodes what
/// comes back and ThreadSyncher runs its process() (ScLoginQueueInfo, which raises GsServer.Waiting).
/// </summary>
[Collection("Game")]
public class ProtocolTests : IDisposable
{
	readonly TcpListener listener;
	readonly ConnectionObject connection = new ConnectionObject();
	/// <summary>
	/// Count, position and prior from the last Waiting event; it stays null until one is raised,
	/// which the tests poll for.
	/// </summary>
	int[] waiting;

	public ProtocolTests()
	{
		Engine.Reset();
		ThreadSyncher.Clear();
		ThreadSyncher.Pause = false; // a fight result left it held (ScFightResult) if the test ended before the MainUI came
		CodecManager.Init();
		GsServer.Instance.Waiting += (count, position, prior) => waiting = new[] { count, position, prior };
		int port = GameServer.StandInServer.FreePort();
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		bool? connected = null;
		connection.ConnectedDelegate += ok => connected = ok;
		connection.Connect("127.0.0.1", (short)port);
		// Waits through Pump until ConnectedDelegate has reported either outcome; the assertion
		// then requires success.
		Pump(() => connected != null);
		Assert.True(connected);
	}

	public void Dispose()
	{
		connection.Close();
		listener.Stop();
		Engine.Reset();
	}

	/// <summary>
	/// Polls done every 2 ms, running ThreadSyncher.DumpAll after each sleep so that work queued
	/// for the main thread runs, and fails the test after 5 seconds.
	/// </summary>
	static void Pump(Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
			Thread.Sleep(2);
			ThreadSyncher.DumpAll();
		}
	}

	[Fact]
	public void AMessageSentComesBackThroughTheCodecToItsProcess()
	{
		using (TcpClient peer = listener.AcceptTcpClient())
		{
			NetworkStream stream = peer.GetStream();
			var sent = new ScLoginQueueInfo(30, 7, 2);
			connection.Send(sent);
			// The bytes on the wire must equal Frame of the same message byte for byte; they are
			// then written back, as a server reply would be.
			var buf = new byte[Frame(sent).Length];
			// Read may return fewer bytes than asked for, so it loops until the whole frame length
			// has arrived.
			for (int n = 0; n < buf.Length; )
				n += stream.Read(buf, n, buf.Length - n);
			Assert.Equal(Frame(sent), buf);
			stream.Write(buf, 0, buf.Length);
			Pump(() => waiting != null);
			Assert.Equal(new[] { 30, 7, 2 }, waiting);
		}
	}

	[Theory]
	[InlineData(2)]   // inside the four-byte type
	[InlineData(9)]   // inside the body
	public void AFrameCutInTwoWaitsForItsRest(int cut)
	{
		using (TcpClient peer = listener.AcceptTcpClient())
		{
			NetworkStream stream = peer.GetStream();
			byte[] frame = Frame(new ScLoginQueueInfo(5, 4, 3));
			// Sends only the first cut bytes, waits and runs queued work once; no Waiting may be
			// raised until the rest of the frame is written.
			stream.Write(frame, 0, cut);
			Thread.Sleep(50);
			ThreadSyncher.DumpAll();
			Assert.Null(waiting);
			stream.Write(frame, cut, frame.Length - cut);
			Pump(() => waiting != null);
			Assert.Equal(new[] { 5, 4, 3 }, waiting);
		}
	}

	[Fact]
	public void AFrameLargerThanTheReceiveBufferClosesTheLink()
	{
		using (TcpClient peer = listener.AcceptTcpClient())
		{
			// Only a header goes out: the message type and a compact length of 700000, which the
			// test expects to exceed the client's receive buffer, so the link must drop before any
			// body arrives.
			byte[] header = new OctetsStream(0).compact_uint32(ScLoginQueueInfo.PROTOCOL_TYPE).compact_uint32(700000).getBytes();
			peer.GetStream().Write(header, 0, header.Length);
			Pump(() => !connection.IsConnected);
			Assert.Null(waiting);
		}
	}
}
