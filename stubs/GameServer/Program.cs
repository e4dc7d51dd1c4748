// Plain stand-in of the game's servers, run as a program before the game: see StandInServer.
using System;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Starts the stand-in with the settings given (see Settings) and runs until killed. Lines on
    /// standard input: "drop" closes every client link, "quit" stops.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var server = new StandInServer(Settings.Parse(args));
            server.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "drop") server.DropConnections();
                else if (line.Trim() == "quit") break;
            }
            if (line == null) Thread.Sleep(Timeout.Infinite);
            server.Stop();
            return 0;
        }
    }
}
