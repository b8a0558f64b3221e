// Stands in for the game's small web services: the service-info (UDW) server, the notice list server and the log collectors.
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>
    /// GET /API/GetServiceInfo.aspx?ssn=&amp;market=&amp;bundleid=&amp;version= (hosts udw, udw-alt) answers
    /// {"Code", "Msg", "Url": "ip:port:name" of the lobby, "ext": "ver:..,table:..", "data": {"versionStatus"}}.
    /// Code is "0" (Ok) for the served service number, "-2" (Error) for another; a test may set Status
    /// to 1 (maintenance) or 2 (store update) with a Message.
    /// </summary>
    public class ServiceInfoServer
    {
        public const string ServiceNumber = "1010";
        /// <summary>The version state the client is told: 3 = Live (5 would be Review).</summary>
        public const string VersionStatus = "3";

        readonly Func<int> lobbyPort;

        public int Status;
        public string Message = "";
        public string StoreUrl = "";

        public ServiceInfoServer(Func<int> lobbyPort)
        {
            this.lobbyPort = lobbyPort;
        }

        public HttpResponse Handle(HttpRequest request)
        {
            if (!request.Path.Equals("/API/GetServiceInfo.aspx", StringComparison.OrdinalIgnoreCase))
                return null;
            string ssn;
            request.Query.TryGetValue("ssn", out ssn);
            var answer = new JObject();
            if (ssn != ServiceNumber)
            {
                answer["Code"] = "-2";
                answer["Msg"] = "unknown service " + ssn;
            }
            else
            {
                answer["Code"] = Status.ToString();
                answer["Msg"] = Message;
                answer["Url"] = Status == 2 ? StoreUrl : "127.0.0.1:" + lobbyPort() + ":Lobby";
                answer["ext"] = "ver:" + DownloadServer.PatchVersion + ",table:" + DownloadServer.PatchVersion;
                answer["data"] = new JObject { ["versionStatus"] = VersionStatus };
            }
            return HttpResponse.Text(answer.ToString(), "application/json; charset=utf-8");
        }
    }

    /// <summary>
    /// GET /API/GetNoticeList.aspx (hosts notice, ts-notice): the notice and event pages of the day;
    /// this server has none to show.
    /// </summary>
    public class NoticeServer
    {
        public HttpResponse Handle(HttpRequest request)
        {
            if (!request.Path.Equals("/API/GetNoticeList.aspx", StringComparison.OrdinalIgnoreCase))
                return null;
            var empty = new JObject { ["Count"] = "0", ["List"] = new JArray() };
            var answer = new JObject { ["Event"] = empty, ["Notice"] = empty.DeepClone() };
            return HttpResponse.Text(answer.ToString(), "application/json; charset=utf-8");
        }
    }

    /// <summary>
    /// /Tamperlogs/Add/... and /Clientlogs/Add/... (hosts log...): keeps each report (path, query and
    /// any body).
    /// </summary>
    public class LogServer
    {
        readonly List<string> received = new List<string>();

        public IList<string> Received
        {
            get { lock (received) return received.ToArray(); }
        }

        public HttpResponse Handle(HttpRequest request)
        {
            if (!request.Path.StartsWith("/Tamperlogs/Add", StringComparison.OrdinalIgnoreCase)
                && !request.Path.StartsWith("/Clientlogs/Add", StringComparison.OrdinalIgnoreCase))
                return null;
            lock (received)
                received.Add(request.Target + (request.Body.Length > 0 ? " " + Encoding.UTF8.GetString(request.Body) : ""));
            return HttpResponse.Text("ok");
        }
    }
}
