// Stands in for the project's central server, which commands agents: the part of its web site the agent's register and
// rotate-mq-certificate commands call (sign-in form, then admin/agents/validate-bootstrap-token), over HTTP on 127.0.0.1.
using System.Net;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace CentralServer
{
    /// <summary>
    /// Signs in the administrator of the settings (a session cookie) and answers a known bootstrap token with the message queue
    /// connection agents use.
    /// </summary>
    public sealed class RegistrationWebApi : IDisposable
    {
        private const string ANTIFORGERY_TOKEN_NAME = "__RequestVerificationToken";
        private readonly CentralServerSettings _settings;
        private readonly ILogger _logger;
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _antiForgeryToken = Guid.NewGuid().ToString("N");
        private readonly HashSet<string> _sessions = new HashSet<string>();

        public RegistrationWebApi(CentralServerSettings settings, ILogger logger)
        {
            _settings = settings;
            _logger = logger;
            _listener.Prefixes.Add($"http://127.0.0.1:{settings.HttpPort}/");
        }

        public void Start()
        {
            _listener.Start();
            _ = Task.Run(ServeAsync);
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Answering {method} {url} failed.", context.Request.HttpMethod, context.Request.Url);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            var path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var form = request.HttpMethod == "POST" ? ReadForm(request) : new Dictionary<string, string>();
            _logger.LogInformation("{method} {path}", request.HttpMethod, path);
            switch (request.HttpMethod, path)
            {
                case ("GET", "/account/login"):
                    response.AppendHeader("Set-Cookie", $".AspNetCore.Antiforgery={_antiForgeryToken}; path=/");
                    Write(response, "text/html", $"<form method=\"post\"><input name=\"{ANTIFORGERY_TOKEN_NAME}\" type=\"hidden\" value=\"{_antiForgeryToken}\" /></form>");
                    return;
                case ("POST", "/account/login"):
                    if (form.GetValueOrDefault(ANTIFORGERY_TOKEN_NAME) != _antiForgeryToken
                        || form.GetValueOrDefault("Username") != _settings.AdminUsername || form.GetValueOrDefault("Password") != _settings.AdminPassword)
                    {
                        response.StatusCode = 401;
                        return;
                    }
                    var session = Guid.NewGuid().ToString("N");
                    lock (_sessions)
                    {
                        _sessions.Add(session);
                    }
                    response.AppendHeader("Set-Cookie", $".AspNetCore.Session={session}; path=/; httponly");
                    return;
                case ("POST", "/admin/agents/validate-bootstrap-token"):
                    if (!IsSignedIn(request))
                    {
                        response.StatusCode = 401;
                        return;
                    }
                    if (string.IsNullOrEmpty(_settings.BootstrapToken) || form.GetValueOrDefault("tokenValue") != _settings.BootstrapToken)
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    Write(response, "application/json", JsonSerializer.Serialize(new
                    {
                        Server = _settings.MqServer,
                        Port = _settings.MqPort,
                        VirtualHost = _settings.MqVirtualHost,
                        Username = _settings.MqUsername,
                        Password = _settings.MqPassword,
                        EnableTls = _settings.EnableTls,
                        CertificateHostName = _settings.CertificateHostName,
                    }));
                    return;
                default:
                    response.StatusCode = 404;
                    return;
            }
        }

        private bool IsSignedIn(HttpListenerRequest request)
        {
            var cookies = (request.Headers["Cookie"] ?? string.Empty).Split(';', StringSplitOptions.TrimEntries);
            lock (_sessions)
            {
                return request.Headers[ANTIFORGERY_TOKEN_NAME] == _antiForgeryToken
                    && cookies.Any(c => c.StartsWith(".AspNetCore.Session=", StringComparison.Ordinal) && _sessions.Contains(c.Substring(".AspNetCore.Session=".Length)));
            }
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            using var reader = new StreamReader(request.InputStream, request.ContentEncoding);
            return reader.ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('=', 2))
                .ToDictionary(x => WebUtility.UrlDecode(x[0]), x => x.Length > 1 ? WebUtility.UrlDecode(x[1]) : string.Empty);
        }

        private static void Write(HttpListenerResponse response, string contentType, string content)
        {
            var bytes = Encoding.UTF8.GetBytes(content);
            response.ContentType = contentType + "; charset=utf-8";
            response.OutputStream.Write(bytes);
        }

        public void Dispose() => ((IDisposable)_listener).Dispose();
    }
}
