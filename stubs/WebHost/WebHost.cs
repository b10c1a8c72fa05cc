// Stand-in for xsp4: Debian's mono-xsp4 4.2 does not start on Mono 6.8 (its server class needs TLS types
// that Mono.Security no longer has). This serves one ASP.NET application folder on 127.0.0.1 through
// System.Web's own hosting (ApplicationHost + HttpRuntime), with HttpListener in front.
// Usage: mono WebHost.exe <port> <application folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    /// <summary>
    /// Serves an ASP.NET application folder without xsp4. Main copies its own assembly into the
    /// application's bin folder so that ApplicationHost can create Host inside the application
    /// domain. It then turns each HttpListener request into a serializable Request and passes it to
    /// Host.Process across that domain boundary. Process runs HttpRuntime with a Worker, which
    /// answers System.Web from the Request, gathers status, headers and body into the Response, and
    /// sets Done at EndOfRequest. Content-Length and Transfer-Encoding are left for HttpListener to
    /// set.
    /// </summary>
    [Serializable]
    public class Request
    {
        public string Verb, Path, Query, RawUrl, Remote;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body;
    }

    [Serializable]
    public class Response
    {
        public int Status = 200;
        public string StatusText = "OK";
        public List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        public byte[] Body;
    }

    public class Worker : SimpleWorkerRequest
    {
        readonly Request req;
        readonly Response resp;
        readonly MemoryStream body = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public Worker(Request req, Response resp) : base(req.Path.TrimStart('/'), req.Query, TextWriter.Null)
        {
            this.req = req;
            this.resp = resp;
        }

        public override string GetHttpVerbName() { return req.Verb; }
        public override string GetUriPath() { return req.Path; }
        public override string GetRawUrl() { return req.RawUrl; }
        public override string GetRemoteAddress() { return req.Remote; }
        public override string GetKnownRequestHeader(int index)
        {
            string value;
            return req.Headers.TryGetValue(GetKnownRequestHeaderName(index), out value) ? value : null;
        }
        public override string GetUnknownRequestHeader(string name)
        {
            string value;
            return req.Headers.TryGetValue(name, out value) ? value : null;
        }
        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            foreach (var h in req.Headers)
                if (GetKnownRequestHeaderIndex(h.Key) < 0)
                    list.Add(new[] { h.Key, h.Value });
            return list.ToArray();
        }
        public override byte[] GetPreloadedEntityBody() { return req.Body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        public override void SendStatus(int statusCode, string statusDescription) { resp.Status = statusCode; resp.StatusText = statusDescription; }
        public override void SendKnownResponseHeader(int index, string value) { resp.Headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value)); }
        public override void SendUnknownResponseHeader(string name, string value) { resp.Headers.Add(new KeyValuePair<string, string>(name, value)); }
        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var f = File.OpenRead(filename)) { f.Seek(offset, SeekOrigin.Begin); var b = new byte[length]; f.Read(b, 0, b.Length); body.Write(b, 0, b.Length); }
        }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { resp.Body = body.ToArray(); Done.Set(); }
    }

    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService() { return null; }

        public Response Process(Request req)
        {
            var resp = new Response();
            var worker = new Worker(req, resp);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            return resp;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string root = Path.GetFullPath(args[1]);
            // Relative paths in the application's settings resolve against its folder, as under xsp4.
            Directory.SetCurrentDirectory(root);
            // The application domain loads the host type from the application's bin folder.
            string own = typeof(Program).Assembly.Location;
            File.Copy(own, Path.Combine(root, "bin", Path.GetFileName(own)), true);
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Serving " + root + " on http://127.0.0.1:" + port + "/");
            // Requests are handled one at a time on this thread, unlike xsp4, which serves them
            // concurrently.
            while (true)
            {
                var ctx = listener.GetContext();
                try
                {
                    var req = new Request { Verb = ctx.Request.HttpMethod, Path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath), Query = ctx.Request.Url.Query.TrimStart('?'), RawUrl = ctx.Request.RawUrl, Remote = ctx.Request.RemoteEndPoint.Address.ToString() };
                    foreach (string name in ctx.Request.Headers.AllKeys)
                        req.Headers[name] = ctx.Request.Headers[name];
                    using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); req.Body = ms.ToArray(); }
                    var resp = host.Process(req);
                    ctx.Response.StatusCode = resp.Status;
                    ctx.Response.StatusDescription = resp.StatusText ?? "";
                    foreach (var h in resp.Headers)
                    {
                        if (h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) || h.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)) continue;
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) ctx.Response.ContentType = h.Value;
                        else if (h.Key.Equals("Location", StringComparison.OrdinalIgnoreCase)) ctx.Response.RedirectLocation = h.Value;
                        else ctx.Response.AddHeader(h.Key, h.Value);
                    }
                    ctx.Response.ContentLength64 = resp.Body.Length;
                    ctx.Response.OutputStream.Write(resp.Body, 0, resp.Body.Length);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }
    }
}
