// Plain stand-in of the game's servers, run as a program before the game: see StandInServer.
using System;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// Starts the stand-in with the settings given (see Settings) and runs until killed. Lines on
    /// standard input: "drop" closes every client link, "money N" gives every role in the game N
    /// money and syncs its purses, "droproom" closes every room-server link, "gems N" does so with gems, "wear N" takes N durability off the
    /// items in their loadouts, "redpack N" hands out a red packet of N exchange tickets, "exp NAME
    /// N", "medal NAME ID" and "points NAME N" change a role (see StandInServer.RoleCommand), "quit"
    /// stops.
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
                string[] words = line.Trim().Split(' ');
                if (line.Trim() == "drop") server.DropConnections();
                else if (line.Trim() == "droproom") server.DropRoomLinks();
                else if (words.Length == 2 && words[0] == "money" && int.TryParse(words[1], out int money)) server.SetMoney(money);
                else if (words.Length == 2 && words[0] == "gems" && int.TryParse(words[1], out int gems)) server.SetGems(gems);
                else if (words.Length == 2 && words[0] == "wear" && int.TryParse(words[1], out int wear)) server.Wear(wear);
                else if (words.Length == 2 && words[0] == "redpack" && int.TryParse(words[1], out int tickets)) server.HandOutRedPacket(tickets);
                else if (line.Trim() == "quit") break;
                else server.RoleCommand(line);
            }
            if (line == null) Thread.Sleep(Timeout.Infinite);
            server.Stop();
            return 0;
        }
    }
}
