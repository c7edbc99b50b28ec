// Stand-in for the game's web API: the console start of GameServer.Server. The port comes from the
// first argument, else GAME_SERVER_PORT, else 5080; Ctrl+C stops it.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Server.DefaultPort;
            string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            if (!string.IsNullOrEmpty(setting) && !int.TryParse(setting, out port))
            {
                Console.Error.WriteLine("Usage: GameServer [port]   (or GAME_SERVER_PORT; default " + Server.DefaultPort + ")");
                return 2;
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();

            using (Server server = new Server())
            {
                server.Start(port);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
