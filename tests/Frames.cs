using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

static class Frames
{
	/// <summary>
	/// Runs frames until done, failing after timeoutMs of real time; sockets and worker threads
	/// deliver meanwhile.
	/// </summary>
	public static void TickUntil(Func<bool> done, int timeoutMs = 20000)
	{
		var clock = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(clock.ElapsedMilliseconds < timeoutMs, "timed out");
			Engine.Tick();
			Thread.Sleep(1);
		}
	}

	/// <summary>Runs this many frames.</summary>
	public static void Ticks(int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Tick();
	}
}
