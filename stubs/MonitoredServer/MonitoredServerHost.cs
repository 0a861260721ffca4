// Stand-in for the monitored server: an HTTP server on 127.0.0.1 that dispatches the REST and
// WgServer routes to handlers working on the in-memory ServerData.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace MonitoredServer
{
    public sealed class MonitoredServerHost : IDisposable
    {
        private readonly WebApplication _app;
        private readonly List<(string Method, Regex Path, Func<RequestContext, Task> Handler)> _routes = new();

        public ServerData Data { get; } = new ServerData();

        public string BaseUrl { get; }

        /// <summary>
        /// Cancelled when the web host is told to stop (Ctrl+C or SIGTERM).
        /// </summary>
        public System.Threading.CancellationToken Stopping => _app.Lifetime.ApplicationStopping;

        private MonitoredServerHost(int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseKestrel(o => o.Listen(IPAddress.Loopback, port));
            _app = builder.Build();
            _app.Run(DispatchAsync);
            new RestRoutes(this).Register();
            new WgRoutes(this).Register();
            _app.StartAsync().GetAwaiter().GetResult();
            var address = _app.Urls.First();
            BaseUrl = address.Replace("0.0.0.0", "127.0.0.1", StringComparison.Ordinal).TrimEnd('/');
        }

        /// <summary>
        /// Starts listening on 127.0.0.1; port 0 picks a free port (see <see cref="BaseUrl"/>).
        /// </summary>
        public static MonitoredServerHost Start(int port = 0) => new MonitoredServerHost(port);

        internal void Map(string method, string pattern, Func<RequestContext, Task> handler)
        {
            var regex = "^" + Regex.Replace(pattern, @"\{(\w+)\}", "(?<$1>[^/]+)") + "/?$";
            _routes.Add((method, new Regex(regex, RegexOptions.IgnoreCase), handler));
        }

        private async Task DispatchAsync(HttpContext context)
        {
            var path = context.Request.Path.Value ?? "/";
            foreach (var (method, regex, handler) in _routes)
            {
                var match = regex.Match(path);
                if (match.Success && string.Equals(method, context.Request.Method, StringComparison.OrdinalIgnoreCase))
                {
                    var request = new RequestContext(context, match, Data);
                    try
                    {
                        await handler(request);
                    }
                    catch (ResponseException ex) when (ex.Legacy)
                    {
                        await request.RawXmlAsync(ex.Status, new XElement("error", new XElement("code", ex.Code), new XElement("message", ex.Message)));
                    }
                    catch (ResponseException ex)
                    {
                        await request.ErrorAsync(ex.Status, ex.Code, ex.Message);
                    }

                    return;
                }
            }

            await new RequestContext(context, Match.Empty, Data).ErrorAsync(404, "404000", $"No route for {context.Request.Method} {path}");
        }

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_app).Dispose();
        }
    }

    internal sealed class ResponseException : Exception
    {
        public ResponseException(int status, string code, string message, bool legacy = false) : base(message)
        {
            Status = status;
            Code = code;
            Legacy = legacy;
        }

        /// <summary>
        /// The WgServer API answers errors as error/code/message elements, not in a tsResponse.
        /// </summary>
        public bool Legacy { get; }

        public int Status { get; }

        public string Code { get; }
    }

    internal sealed class RequestContext
    {
        private readonly Match _match;

        public RequestContext(HttpContext http, Match match, ServerData data)
        {
            Http = http;
            _match = match;
            Data = data;
        }

        public HttpContext Http { get; }

        public ServerData Data { get; }

        public string this[string name] => _match.Groups[name].Success ? Uri.UnescapeDataString(_match.Groups[name].Value) : null;

        public Guid Id(string name) => Guid.TryParse(this[name], out var id) ? id : throw new ResponseException(404, "404000", $"Unknown id {this[name]}");

        public string Query(string name)
        {
            var key = Http.Request.Query.Keys.FirstOrDefault(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
            return key == null ? null : Http.Request.Query[key].ToString();
        }

        public async Task<byte[]> BodyBytesAsync()
        {
            using var memory = new System.IO.MemoryStream();
            await Http.Request.Body.CopyToAsync(memory);
            return memory.ToArray();
        }

        public async Task<XElement> BodyXmlAsync()
        {
            var bytes = await BodyBytesAsync();
            return StripNamespaces(XElement.Parse(Encoding.UTF8.GetString(bytes)));
        }

        public static XElement StripNamespaces(XElement element)
        {
            foreach (var e in element.DescendantsAndSelf())
            {
                e.Name = e.Name.LocalName;
                e.ReplaceAttributes(e.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => new XAttribute(a.Name.LocalName, a.Value)));
            }

            return element;
        }

        public Task XmlAsync(int status, params object[] content)
        {
            return WriteAsync(status, "application/xml", new XElement("tsResponse", content).ToString(SaveOptions.DisableFormatting));
        }

        public Task RawXmlAsync(int status, XElement root)
        {
            return WriteAsync(status, "application/xml", root.ToString(SaveOptions.DisableFormatting));
        }

        public Task ErrorAsync(int status, string code, string summary)
        {
            return XmlAsync(status, new XElement("error", new XAttribute("code", code), new XElement("summary", summary), new XElement("detail", summary)));
        }

        public Task EmptyAsync(int status = 204)
        {
            Http.Response.StatusCode = status;
            return Task.CompletedTask;
        }

        public async Task BytesAsync(byte[] bytes, string contentType)
        {
            Http.Response.StatusCode = 200;
            Http.Response.ContentType = contentType;
            await Http.Response.Body.WriteAsync(bytes);
        }

        public async Task WriteAsync(int status, string contentType, string body)
        {
            Http.Response.StatusCode = status;
            Http.Response.ContentType = contentType;
            await Http.Response.WriteAsync(body);
        }
    }
}
