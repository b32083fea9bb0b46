/*
 * Provides an in-process HTTP server for tests. It picks a free loopback port and listens on it
 * with HttpListener. On a background thread it records each incoming request as a SeenRequest,
 * passes it to the test's handler and writes back the Reply the handler returns. Tests point a
 * client at Address and afterwards read Requests, in arrival order, to check method, path, headers
 * and body. A Reply can set the status and ask for a gzipped body with a Content-Encoding header.
 * Once Dispose stops the listener, the loop ends through IsListening or the catch around
 * GetContext.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CommonControls.Tests
{
    /// <summary>One request as the server saw it.</summary>
    public class SeenRequest
    {
        public string Method;
        public string Path;
        /// <summary>
        /// Raw header value, null when the request carried no Authorization header; tests use the
        /// null to recognise the client without credentials.
        /// </summary>
        public string Authorization;
        public string ContentType;
        /// <summary>
        /// Whole request body read as UTF-8, empty when nothing was sent.
        /// </summary>
        public string Body;
    }

    /// <summary>The answer to give: status, body, and whether to gzip it.</summary>
    public class Reply
    {
        /// <summary>
        /// With these defaults, new Reply() is a 200 with an empty body.
        /// </summary>
        public int Status = 200;
        public string Body = "";
        public bool Gzip;
    }

    /// <summary>HttpListener on 127.0.0.1 (a free port) answering each request through Handler.</summary>
    public sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        private readonly Thread m_Thread;

        public LoopbackServer(Func<SeenRequest, Reply> handler)
        {
            // Binding to port 0 lets the OS choose a free port; the probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Address = "http://127.0.0.1:" + port;
            // HttpListener prefixes must end with a slash.
            m_Listener.Prefixes.Add(Address + "/");
            m_Listener.Start();
            // A background thread does not keep the test process alive if a server is left
            // undisposed.
            m_Thread = new Thread(() => Loop(handler)) { IsBackground = true };
            m_Thread.Start();
        }

        public string Address { get; private set; }

        /// <summary>
        /// A concurrent queue, because the listener thread enqueues while the test thread reads.
        /// </summary>
        public ConcurrentQueue<SeenRequest> Requests { get; } = new ConcurrentQueue<SeenRequest>();

        private void Loop(Func<SeenRequest, Reply> handler)
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext blocks until a request arrives; after Stop or Close it throws, and
                // the catch ends the loop.
                try { ctx = m_Listener.GetContext(); }
                catch { return; }

                var seen = new SeenRequest
                {
                    Method = ctx.Request.HttpMethod,
                    Path = ctx.Request.Url.AbsolutePath,
                    Authorization = ctx.Request.Headers["Authorization"],
                    ContentType = ctx.Request.ContentType
                };
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    seen.Body = reader.ReadToEnd();
                // The request is recorded before the reply is written, so it is already in
                // Requests by the time the client has its answer.
                Requests.Enqueue(seen);

                var reply = handler(seen);
                // A null Body is sent as an empty response.
                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body ?? "");
                if (reply.Gzip)
                {
                    using (var ms = new MemoryStream())
                    {
                        // The GZipStream is disposed before ToArray because only closing it
                        // flushes the last compressed block and the gzip footer; ToArray still
                        // works on the closed MemoryStream.
                        using (var gz = new GZipStream(ms, CompressionMode.Compress))
                            gz.Write(bytes, 0, bytes.Length);
                        bytes = ms.ToArray();
                    }
                    ctx.Response.AddHeader("Content-Encoding", "gzip");
                }
                ctx.Response.StatusCode = reply.Status;
                // The length is taken from the bytes actually sent, so for gzip it is the
                // compressed size.
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            // Exceptions from Stop or Close are swallowed, so Dispose does not throw.
            try { m_Listener.Stop(); m_Listener.Close(); } catch { }
        }
    }
}
