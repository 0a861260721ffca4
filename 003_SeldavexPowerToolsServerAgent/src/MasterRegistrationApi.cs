/*
 * Posts agent registration requests to the master server: a form-encoded bootstrap-token check and
 * a JSON request for registration options. Both posts attach identity headers from the base
 * class's auth token and anti-forgery setting. Each is sent through a new HttpClient whose handler
 * validates the master certificate against the stored thumbprint and does not follow redirects.
 * The auth token is guarded as non-blank before either post is built.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Seldavex.PowerTools.Server.Common.MasterHttpClient;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Mvc.ViewModels;

namespace Seldavex.PowerTools.Server.Agent
{
    public class MasterRegistrationApi : MasterServerBase, IMasterRegistrationApi
    {
        private readonly string? _certThumbprint;
        private readonly ILogger _logger;

        public MasterRegistrationApi(Uri baseServerUri, string? certThumbprint, ILogger logger) : base(baseServerUri)
        {
            // BuildHttpClient is handed to the base class as its client factory; it reads the
            // thumbprint and logger only when called, after this constructor has set them.
            _clientFactory = BuildHttpClient;
            _certThumbprint = certThumbprint;
            _logger = logger;
        }

        /// <summary>
        /// POSTs a message queue bootstrap token to the master server for validation.
        /// </summary>
        public async Task<HttpResponseMessage> ValidateBootstrapToken(MessageQueueBootstrapParameters args, CancellationToken cancel)
            => await ValidateBootstrapToken(
                args.MessageQueueBootstrapToken,
                args.EnvironmentId,
                cancel
            );

        public async Task<HttpResponseMessage> ValidateBootstrapToken(
            string tokenValue,
            int environmentId,
            CancellationToken cancel
        )
        {
            Guard.AgainstNullEmptyOrWhiteSpace(_authToken, nameof(_authToken));

            var parameters = new Dictionary<string, string>
            {
                ["tokenValue"] = tokenValue,
                ["environmentId"] = environmentId.ToString()
            };

            // The relative path resolves against the base URI by standard Uri rules: a base path
            // of /pt resolves to /admin/agents/..., but a base path of /pt/ keeps the prefix as
            // /pt/admin/agents/....
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(_baseServerUri, $"admin/agents/validate-bootstrap-token"));

            request.Content = new FormUrlEncodedContent(parameters);
            AddIdentityHeaders(request, this._antiForgerySetting, this._authToken);

            using HttpClient client = BuildHttpClient(allowRedirect: false);

            // SendAsync buffers the response body by default, so the returned message stays
            // readable after the using declaration disposes the client.
            return await client.SendAsync(request, cancel);
        }

        /// <summary>
        /// POSTs agent machine info as JSON to get the registration options for an agent.
        /// </summary>
        public async Task<HttpResponseMessage> BuildRegistrationOptions(
            AgentMachineInfo machineInfo,
            CancellationToken cancel
        )
        {
            Guard.AgainstNullEmptyOrWhiteSpace(_authToken, nameof(_authToken));

            var content = new StringContent(
                JsonConvert.SerializeObject(machineInfo),
                Encoding.UTF8,
                "application/json"
            );

            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(_baseServerUri, $"admin/agents/build-registration-options"));

            request.Content = content;
            AddIdentityHeaders(request, this._antiForgerySetting, this._authToken);

            using HttpClient client = BuildHttpClient(allowRedirect: false);

            return await client.SendAsync(request, cancel);
        }

        /// <summary>
        /// Returns:
        /// - An HttpClient that validates the server certificate against the configured thumbprint
        /// </summary>
        private HttpClient BuildHttpClient(bool allowRedirect)
        {
            var handler = MasterCertificateAllowList.BuildHandler(_certThumbprint, _logger);
            // With false, which both posts pass, a redirect status is returned to the caller
            // instead of being followed.
            handler.AllowAutoRedirect = allowRedirect;

            return new HttpClient(handler);
        }

        /// <summary>
        /// As an explicit interface member, this Login is reachable only through an
        /// IMasterRegistrationApi reference, and it forwards to the base class's Login.
        /// </summary>
        Task<HttpResponseMessage> IMasterRegistrationApi.Login(string user, string password)
            => base.Login(user, password);
    }
}
