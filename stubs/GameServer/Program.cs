// Stand-in for the game's servers on this machine: barrack and zone over TCP, the update files over HTTP.
// Usage: GameServer [--barrack 8001] [--zone 8002] [--http 8003] [--resources DIR] [--host 127.0.0.1]
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int barrack = 8001, http = 8003;
            var world = new World();
            string resources = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--barrack": barrack = int.Parse(args[i + 1]); break;
                    case "--zone": world.ZonePort = int.Parse(args[i + 1]); break;
                    case "--http": http = int.Parse(args[i + 1]); break;
                    case "--resources": resources = args[i + 1]; break;
                    case "--host": world.Host = args[i + 1]; break;
                }
            }
            resources ??= Http.FindResources();
            Start(world, barrack, http, resources);
            Console.WriteLine("game server stand-in: barrack " + barrack + ", zone " + world.ZonePort + ", http " + http + ", files " + resources);
            Thread.Sleep(Timeout.Infinite);
        }

        // Opens the listeners; returns at once. Used by Main and by tests.
        public static void Start(World world, int barrackPort, int httpPort, string resources)
        {
            Listen(world.ZonePort, c => new Zone(c, world).Run());
            Listen(barrackPort, c => new Barrack(c, world).Run());
            if (httpPort > 0 && resources != null) new Http(httpPort, resources).Start();
        }

        static void Listen(int port, Action<TcpClient> run)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = l.AcceptTcpClient();
                    c.NoDelay = true;
                    new Thread(() => run(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }
}
