using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public class SeldavexServerClient : ISeldavexServerClient
    {
        public const int CONNECTION_LIMIT_DEFAULT = 10;

        /// <summary>
        /// Shared by every instance. The setter applies the TLS change before storing the mode, so
        /// an unsupported mode throws and the stored value stays as it was.
        /// </summary>
        public static HttpsSupportMode HttpsSupportMode
        {
            get { return _httpsSupportMode; }
            set
            {
                SetHttpsSupportMode(value);
                _httpsSupportMode = value;
            }
        }

        /// <summary>
        /// Setting only allowed via default to support integration testing
        /// </summary>
        internal Func<Uri, ApiConnector<ISeldavexServerConnection>> SeldavexServerConnectorFactory { get; set; }
            = seldavexServerUrl => new SeldavexServerConnector(seldavexServerUrl);

        /// <summary>
        /// Holds the enum's default value until the setter is first used. Reading the property
        /// never touches ServicePointManager.
        /// </summary>
        private static HttpsSupportMode _httpsSupportMode;

        public Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(Uri seldavexServerUrl, CancellationToken cancel)
        {
            return ConnectAsync(seldavexServerUrl, default(TableauServerConnectionOptions), cancel);
        }

        public Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(string seldavexServerUrl, CancellationToken cancel)
        {
            return ConnectAsync(seldavexServerUrl, default(TableauServerConnectionOptions), cancel);
        }

        public async Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(
            string seldavexServerUrl,
            TableauServerConnectionOptions options,
            CancellationToken cancel)
        {
            if (SeldavexServerUrlHelper.IsMissingScheme(seldavexServerUrl))
            {
                var urlHttps = SeldavexServerUrlHelper.PrependHttpsScheme(seldavexServerUrl);
                var result = await BuildUriAndConnectAsync(urlHttps, options, cancel);
                // If cancellation arrived during the HTTPS attempt, this throws
                // OperationCanceledException before the HTTP fallback, so a failure caused by
                // cancelling is not retried over HTTP.
                cancel.ThrowIfCancellationRequested();
                if (result.Success)
                {
                    return result;
                }

                var urlHttp = SeldavexServerUrlHelper.PrependHttpScheme(seldavexServerUrl);
                var resultHttp = BuildUriAndConnectAsync(urlHttp, options, cancel);
                cancel.ThrowIfCancellationRequested();
                return await resultHttp;
            }

            // A string that already has a scheme is used once, with no fallback.
            return await BuildUriAndConnectAsync(seldavexServerUrl, options, cancel);
        }

        /// <summary>
        /// Attempts to parse the provided string into a Seldavex Server URL
        /// </summary>
        private Task<ConnectResult<ISeldavexServerConnection>> BuildUriAndConnectAsync(string seldavexServerUrl, TableauServerConnectionOptions options, CancellationToken cancel)
        {
            Uri uri;
            try
            {
                uri = new Uri(seldavexServerUrl);
            }
            catch (Exception ex)
            {
                // Any parse error, including one from a null or empty string, is wrapped in an
                // ArgumentException inside a failed result, and the original text is kept in the
                // ConnectResult.
                IResult result = Result.FromException(new ArgumentException("Failed to parse the URL", nameof(seldavexServerUrl), ex));
                return Task.FromResult<ConnectResult<ISeldavexServerConnection>>(new ConnectResult<ISeldavexServerConnection>(seldavexServerUrl, result, null));
            }

            return ConnectAsync(uri, options, cancel);
        }

        public Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(
            Uri seldavexServerUrl,
            TableauServerConnectionOptions options,
            CancellationToken cancel)
        {
            if (seldavexServerUrl == null)
            {
                throw new ArgumentNullException(nameof(seldavexServerUrl));
            }

            seldavexServerUrl.AssertValueSeldavexServerUrl();

            // The connector receives the URL returned by GetBaseSeldavexServerUrl, not the Uri as
            // it was passed in.
            return ConnectAsync(
                SeldavexServerConnectorFactory(seldavexServerUrl.GetBaseSeldavexServerUrl()),
                options,
                cancel);
        }

        /// <summary>
        /// Used by tests
        /// </summary>
        internal Task<ConnectResult<ISeldavexServerConnection>> ConnectAsync(
            ApiConnector<ISeldavexServerConnection> serverConnector,
            TableauServerConnectionOptions options,
            CancellationToken cancel)
        {
            if (serverConnector == null)
            {
                throw new ArgumentNullException(nameof(serverConnector));
            }

            // Checked before handing off, so an already cancelled token throws here and the
            // connector is never called.
            cancel.ThrowIfCancellationRequested();

            return serverConnector.ConnectAsync(options, cancel);
        }

        /// <summary>
        /// Changes ServicePointManager.SecurityProtocol, which applies to the whole process. Secure
        /// allows TLS 1.2 and 1.3, Legacy allows TLS 1.0, 1.1 and 1.2, and any other value throws
        /// ArgumentException.
        /// </summary>
        private static void SetHttpsSupportMode(HttpsSupportMode newMode)
        {
            switch (newMode)
            {
                case HttpsSupportMode.Secure:
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12
                        | System.Net.SecurityProtocolType.Tls13;
                    return;

                case HttpsSupportMode.Legacy:
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
#pragma warning disable CA5364 // Do Not Use Deprecated Security Protocols
                        | System.Net.SecurityProtocolType.Tls11
#pragma warning restore CA5364 // Do Not Use Deprecated Security Protocols
                        | System.Net.SecurityProtocolType.Tls12;
                    return;

                default:
                    throw new ArgumentException($"Cannot set HTTPS support mode to {nameof(HttpsSupportMode)}.{newMode} - not supported.");
            }
        }

        /// <summary>
        /// Shared instance that uses the default connector factory.
        /// </summary>
        public static readonly SeldavexServerClient Default = new SeldavexServerClient();
    }
}
