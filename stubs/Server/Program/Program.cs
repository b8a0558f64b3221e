// Runs the stand-in for the game's servers (stubs/Server) as a program of its own: prints its addresses and serves until stopped.
using System;
using System.Globalization;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static int Main()
        {
            // The culture of the player's process, where the stand-in runs otherwise.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("ko-KR");
            CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            Server server = Server.Start();
            Console.WriteLine("http (service info, notice, logs, download; the client's proxy): " + server.ProxyAddress);
            Console.WriteLine("lobby: 127.0.0.1:" + server.LobbyPort);
            Console.WriteLine("battle: 127.0.0.1:" + server.Lobby.BattlePort);
            Console.WriteLine("players: GAME_SERVER=" + server.ProxyAddress);
            // The servers run on their own threads until the process is stopped (Ctrl-C, kill).
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
