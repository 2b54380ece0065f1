// Stand-in for the platform's blob storage: an HTTP store on 127.0.0.1 that keeps blobs in
// memory. PUT stores a blob in one request, or as blocks (?...&comp=block&blockid=ID) committed
// by a block list (?...&comp=blocklist); GET reads it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace PlatformServer
{
    public class BlobStore : IDisposable
    {
        private readonly object _gate = new object();
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, byte[]> _blobs = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, Dictionary<string, byte[]>> _blocks = new Dictionary<string, Dictionary<string, byte[]>>();

        /// <param name="root">Root address of the platform, e.g. http://127.0.0.1:8731/</param>
        public BlobStore(string root)
        {
            Root = root;
            _listener.Prefixes.Add(root + "blob/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Root { get; private set; }

        public string NewBlobLink()
        {
            return Root + "blob/" + Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// The address through which the blob is written and read (a query follows the link).
        /// </summary>
        public string Access(string link)
        {
            if (string.IsNullOrEmpty(link) || !link.StartsWith(Root + "blob/"))
                throw new System.ServiceModel.FaultException("No such blob.");
            return link + "?sv=stand-in";
        }

        public long Size(string link)
        {
            byte[] data;
            lock (_gate)
                return link != null && _blobs.TryGetValue(link, out data) ? data.Length : 0;
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    Handle(context);
                }
                catch (Exception)
                {
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var link = Root + request.Url.AbsolutePath.TrimStart('/');
            var comp = request.QueryString["comp"];
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            lock (_gate)
            {
                if (request.HttpMethod == "GET")
                {
                    byte[] data;
                    if (!_blobs.TryGetValue(link, out data))
                    {
                        context.Response.StatusCode = 404;
                        return;
                    }
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                else if (request.HttpMethod == "PUT" && comp == "block")
                {
                    if (!_blocks.ContainsKey(link))
                        _blocks[link] = new Dictionary<string, byte[]>();
                    _blocks[link][request.QueryString["blockid"]] = body;
                    context.Response.StatusCode = 201;
                }
                else if (request.HttpMethod == "PUT" && comp == "blocklist")
                {
                    Dictionary<string, byte[]> blocks;
                    _blocks.TryGetValue(link, out blocks);
                    var ids = XDocument.Parse(System.Text.Encoding.UTF8.GetString(body)).Root.Elements().Select(e => e.Value).ToList();
                    if (ids.Any(id => blocks == null || !blocks.ContainsKey(id)))
                    {
                        context.Response.StatusCode = 400;
                        return;
                    }
                    _blobs[link] = ids.SelectMany(id => blocks[id]).ToArray();
                    _blocks.Remove(link);
                    context.Response.StatusCode = 201;
                }
                else if (request.HttpMethod == "PUT")
                {
                    _blobs[link] = body;
                    context.Response.StatusCode = 201;
                }
                else
                {
                    context.Response.StatusCode = 405;
                }
            }
        }
    }
}
