// Stands in for the maker's updates web page that CommunicationComponents' UpdatesHelper.CheckIfNewVersionIsAvailable
// reads (an HTTP GET of the UpdatesAddress setting, with the running version in "ver" and the
// language in "lang"). It serves on 127.0.0.1, on a free port given by Address.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WebPages
{
    /// <summary>
    /// Answers the updates request: the "new version" text for any version other than the
    /// latest, the "up to date" text for the latest.
    /// </summary>
    public sealed class UpdatesPage : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string latestVersion;
        private readonly string newVersionText;
        private readonly string upToDateText;

        public UpdatesPage(string latestVersion, string newVersionText, string upToDateText)
        {
            this.latestVersion = latestVersion;
            this.newVersionText = newVersionText;
            this.upToDateText = upToDateText;

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Address = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Address);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The root address of the page, e.g. http://127.0.0.1:50123/.
        /// </summary>
        public string Address { get; }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string version = context.Request.QueryString["ver"];
                byte[] body = Encoding.UTF8.GetBytes(version == latestVersion ? upToDateText : newVersionText);
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
