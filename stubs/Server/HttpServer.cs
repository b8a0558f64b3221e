// Stands in for the game's web servers' front: a small HTTP/1.1 server on 127.0.0.1 that also serves as the client's proxy (absolute-form request lines).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class HttpRequest
    {
        public string Method;
        /// <summary>The host the client asked for (from the absolute URL or the Host header), lower case, without the port.</summary>
        public string Host;
        public int Port;
        /// <summary>The path, unescaped, without the query.</summary>
        public string Path;
        /// <summary>The path and query as sent.</summary>
        public string Target;
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];
    }

    public class HttpResponse
    {
        public int Status = 200;
        public string ContentType = "application/octet-stream";
        public byte[] Body = new byte[0];

        public static HttpResponse Text(string text, string contentType = "text/plain; charset=utf-8")
        {
            return new HttpResponse { ContentType = contentType, Body = new UTF8Encoding(false).GetBytes(text) };
        }

        public static HttpResponse Bytes(byte[] body)
        {
            return new HttpResponse { Body = body };
        }

        public static HttpResponse NotFound()
        {
            var r = Text("not found");
            r.Status = 404;
            return r;
        }
    }

    /// <summary>
    /// Accepts "GET /path HTTP/1.1" (with a Host header) and "GET http://host:port/path HTTP/1.1"
    /// (a client that uses it as its proxy); reads a Content-Length body; answers each request
    /// through the handler and keeps the connection open while the client asks for it.
    /// </summary>
    public class HttpServer
    {
        readonly TcpListener listener;
        readonly Func<HttpRequest, HttpResponse> handler;
        readonly List<TcpClient> clients = new List<TcpClient>();
        volatile bool stopped;

        public int Port { get; private set; }

        public HttpServer(Func<HttpRequest, HttpResponse> handler)
        {
            this.handler = handler;
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "http" }.Start();
        }

        public void Stop()
        {
            stopped = true;
            listener.Stop();
            lock (clients)
                foreach (TcpClient c in clients)
                    c.Close();
        }

        void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                client.NoDelay = true;
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true, Name = "http-conn" }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    while (!stopped)
                    {
                        HttpRequest request = Read(stream);
                        if (request == null)
                            return;
                        HttpResponse response;
                        try { response = handler(request) ?? HttpResponse.NotFound(); }
                        catch (Exception e)
                        {
                            response = HttpResponse.Text(e.ToString());
                            response.Status = 500;
                        }
                        string connection;
                        bool close = request.Headers.TryGetValue("Connection", out connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase)
                            || request.Headers.TryGetValue("Proxy-Connection", out connection) && connection.Equals("close", StringComparison.OrdinalIgnoreCase);
                        Write(stream, response, request.Method == "HEAD", close);
                        if (close)
                            return;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                lock (clients) clients.Remove(client);
            }
        }

        static string ReadLine(Stream stream)
        {
            var line = new List<byte>();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return line.Count == 0 ? null : Encoding.ASCII.GetString(line.ToArray());
                if (b == '\n')
                    break;
                if (b != '\r')
                    line.Add((byte)b);
            }
            return Encoding.ASCII.GetString(line.ToArray());
        }

        static HttpRequest Read(Stream stream)
        {
            string first = ReadLine(stream);
            while (first != null && first.Length == 0)
                first = ReadLine(stream);
            if (first == null)
                return null;
            string[] parts = first.Split(' ');
            if (parts.Length < 3)
                throw new IOException("bad request line: " + first);

            var request = new HttpRequest { Method = parts[0].ToUpperInvariant() };
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            string target = parts[1];
            Uri uri;
            if (!target.StartsWith("/", StringComparison.Ordinal) && Uri.TryCreate(target, UriKind.Absolute, out uri))
            {
                request.Host = uri.Host;
                request.Port = uri.Port;
            }
            else
            {
                string host;
                request.Headers.TryGetValue("Host", out host);
                uri = new Uri("http://" + (string.IsNullOrEmpty(host) ? "localhost" : host) + target);
                request.Host = uri.Host;
                request.Port = uri.Port;
            }
            request.Host = request.Host.ToLowerInvariant();
            request.Path = Uri.UnescapeDataString(uri.AbsolutePath);
            request.Target = uri.PathAndQuery;
            foreach (string pair in uri.Query.TrimStart('?').Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int eq = pair.IndexOf('=');
                string key = Uri.UnescapeDataString((eq < 0 ? pair : pair.Substring(0, eq)).Replace('+', ' '));
                string value = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                request.Query[key] = value;
            }

            string length;
            if (request.Headers.TryGetValue("Content-Length", out length))
            {
                int n = int.Parse(length);
                var body = new byte[n];
                int read = 0;
                while (read < n)
                {
                    int got = stream.Read(body, read, n - read);
                    if (got <= 0)
                        throw new IOException("body cut short");
                    read += got;
                }
                request.Body = body;
            }
            return request;
        }

        static void Write(Stream stream, HttpResponse response, bool head, bool close)
        {
            var header = new StringBuilder();
            header.Append("HTTP/1.1 ").Append(response.Status).Append(' ').Append(Reason(response.Status)).Append("\r\n");
            header.Append("Content-Type: ").Append(response.ContentType).Append("\r\n");
            header.Append("Content-Length: ").Append(response.Body.Length).Append("\r\n");
            header.Append("Connection: ").Append(close ? "close" : "keep-alive").Append("\r\n");
            header.Append("\r\n");
            // One write for the whole answer, so no partial packet waits for the client's ack.
            var answer = new MemoryStream();
            byte[] bytes = Encoding.ASCII.GetBytes(header.ToString());
            answer.Write(bytes, 0, bytes.Length);
            if (!head)
                answer.Write(response.Body, 0, response.Body.Length);
            stream.Write(answer.GetBuffer(), 0, (int)answer.Length);
            stream.Flush();
        }

        static string Reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 400: return "Bad Request";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                default: return status >= 500 ? "Internal Server Error" : "Status";
            }
        }
    }
}
