// Stands in for the game's servers (service info, download, notice, logs, lobby): the entry that starts them all on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using System.Net;
using Thrift.Protocol;

namespace GameServer
{
    /// <summary>
    /// Server.Start() runs the web servers on one HTTP port (the client reaches the game's HTTP
    /// hosts through it as its proxy: UseAsProxy) and the lobby on its own port (the service-info
    /// answer names it, so the client needs no setting for it). Stop() ends both.
    /// </summary>
    public partial class Server : IDisposable
    {
        readonly HttpServer http;
        readonly LobbyServer lobby;
        IWebProxy previousProxy;
        bool proxySet;

        public ServiceInfoServer ServiceInfo { get; private set; }
        public DownloadServer Download { get; private set; }
        public NoticeServer Notice { get; private set; }
        public LogServer Logs { get; private set; }
        public Lobby Lobby { get; private set; }

        /// <summary>The folder of the shipped data (Tables, AssetBundles).</summary>
        public string DataFolder { get; private set; }
        public int HttpPort { get { return http.Port; } }
        public int LobbyPort { get { return lobby.Port; } }
        public string ProxyAddress { get { return "http://127.0.0.1:" + HttpPort; } }
        public LobbyServer LobbyConnections { get { return lobby; } }

        Server(string dataFolder)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Lobby = new Lobby(DataFolder);
            var processor = new TMultiplexedProcessor();
            RegisterServices(processor);
            RegisterRaidServices(processor);
            RegisterItemServices(processor);
            lobby = new LobbyServer(processor, Lobby);
            ServiceInfo = new ServiceInfoServer(() => lobby.Port);
            Download = new DownloadServer(DataFolder);
            Notice = new NoticeServer();
            Logs = new LogServer();
            http = new HttpServer(r => ServiceInfo.Handle(r) ?? Notice.Handle(r) ?? Logs.Handle(r) ?? Download.Handle(r));
        }

        /// <param name="dataFolder">The game's data folder (holding Tables and AssetBundles); by default the
        /// first "001_ZENVIRIX" found from the working folder or this assembly's folder upwards.</param>
        public static Server Start(string dataFolder = null)
        {
            return new Server(dataFolder ?? FindDataFolder());
        }

        static string FindDataFolder()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), Path.GetDirectoryName(typeof(Server).Assembly.Location) })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string candidate = Path.Combine(d.FullName, "001_ZENVIRIX");
                    if (Directory.Exists(Path.Combine(candidate, "Tables")))
                        return candidate;
                }
            throw new DirectoryNotFoundException("no 001_ZENVIRIX/Tables above " + Directory.GetCurrentDirectory());
        }

        /// <summary>
        /// Sends this process's HTTP (WebRequest, so the engine's WWW too) through this server, which
        /// answers for the game's hosts. Stop() puts the earlier proxy back.
        /// </summary>
        public void UseAsProxy()
        {
            if (!proxySet)
                previousProxy = WebRequest.DefaultWebProxy;
            proxySet = true;
            WebRequest.DefaultWebProxy = new WebProxy(ProxyAddress);
        }

        public void Stop()
        {
            http.Stop();
            lobby.Stop();
            StopPvp();
            Lobby.Stopped.Set();
            if (proxySet)
                WebRequest.DefaultWebProxy = previousProxy;
            proxySet = false;
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>Registers the lobby services' processors (LobbyServices.cs).</summary>
        partial void RegisterServices(TMultiplexedProcessor processor);

        /// <summary>Registers the raid area's processors (RaidServices.cs).</summary>
        partial void RegisterRaidServices(TMultiplexedProcessor processor);

        /// <summary>Registers the item services' processor (ItemServices.cs).</summary>
        partial void RegisterItemServices(TMultiplexedProcessor processor);
    }
}
