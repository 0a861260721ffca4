using System;
using System.Collections.Generic;

using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Internals.Http;
using Seldavex.PowerTools.Server.Logging;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Throttling;

namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Represents a set of custom options that are applied to Tableau Server requests.
    /// </summary>
    public struct TableauServerConnectionOptions
    {
        /// <summary>
        /// The default page size.
        /// </summary>
        public const int DefaultPageSize = 1000;

        /// <summary>
        /// The default network logging option.
        /// </summary>
        public const NetworkLogging DefaultNetworkLogging = NetworkLogging.None;

        /// <summary>
        /// The default request timeout (seconds).
        /// </summary>
        public static readonly TimeSpan DefaultRequestTimeout = TimeSpan.FromSeconds(100);

        /// <summary>
        /// The default request timeout for downloading (seconds).
        /// </summary>

        public static readonly TimeSpan DefaultDownloadTimeout = TimeSpan.FromSeconds(300);

        /// <summary>
        /// The default request timeout for uploading (seconds).
        /// </summary>
        public static readonly TimeSpan DefaultUploadTimeout = TimeSpan.FromSeconds(300);

        /// <summary>
        /// The default request timeout for licensing (seconds).
        /// </summary>
        public static readonly TimeSpan DefaultLicensingTimeout = TimeSpan.FromSeconds(200);

        /// <summary>
        /// Whether concurrent request throttling is enabled by default.
        /// </summary>
        public static readonly bool DefaultConcurrentRequestThrottlingEnabled = true;

        /// <summary>
        /// The default maximum number of concurrent requests.
        /// </summary>
        public static readonly int DefaultMaxConcurrentRequest = 128;

        /// <summary>
        /// Creates a new set of options with default values.
        /// </summary>
        public TableauServerConnectionOptions()
        {
        }

        /// <summary>
        /// Invoked when an unhandled exception occurs on a request.
        /// </summary>
        public event EventHandler<TableauServerRequestErrorEventArgs> UnhandledRequestError;

        private NetworkLogging? _networkLogging;

        /// <summary>
        /// Gets or sets the request network logging option.
        /// </summary>
        public NetworkLogging NetworkLogging
        {
            // Read at each get, so setting CI=true in the process while running forces None at
            // once.
            get
            {
                // Network logging is not valid in a CI environment
                bool isCIEnvironment = false;
                // bool.TryParse only accepts "true" or "false" in any case; any other value, such
                // as "1", or an unset variable leaves this false.
                bool.TryParse(Environment.GetEnvironmentVariable("CI", EnvironmentVariableTarget.Process), out isCIEnvironment);
                if (isCIEnvironment)
                {
                    return NetworkLogging.None;
                }
                // An unset value falls back to None, which matches DefaultNetworkLogging.
                return _networkLogging ?? NetworkLogging.None;
            }
            set => _networkLogging = value;
        }

        private TimeSpan? _requestTimeout;

        /// <summary>
        /// Request timeout allows you to control how long your REST API call waits before error.
        /// The default is 100 seconds and it can be increased by the admin. 
        /// Restart of Tableau Server is needed for the change to take effect.
        /// https://www.tableau.com/support/knowledgebase/timeout-options-rest-api
        /// </summary>
        public TimeSpan RequestTimeout
        {
            // Each timeout keeps null for "not set", so a default-constructed struct still reports
            // the default, here 100 seconds, not zero.
            get => _requestTimeout ?? DefaultRequestTimeout;
            set => _requestTimeout = value;
        }

        private TimeSpan? _downloadTimeout;

        /// <summary>
        /// Request timeout for downloading is 300 seconds by default.
        /// Restart of Tableau Server is needed for the change to take effect.
        /// https://www.tableau.com/support/knowledgebase/timeout-options-rest-api
        /// </summary>
        public TimeSpan DownloadTimeout
        {
            get => _downloadTimeout ?? DefaultDownloadTimeout;
            set => _downloadTimeout = value;
        }

        private TimeSpan? _uploadTimeout;

        /// <summary>
        /// Request timeout for uploading is 300 seconds by default.
        /// Restart of Tableau Server is needed for the change to take effect.
        /// https://www.tableau.com/support/knowledgebase/timeout-options-rest-api
        /// </summary>
        public TimeSpan UploadTimeout
        {
            get => _uploadTimeout ?? DefaultUploadTimeout;
            set => _uploadTimeout = value;
        }

        private TimeSpan? _licensingTimeout;

        /// <summary>
        /// Request timeout for licensing is 200 seconds by default.
        /// Restart of Tableau Server is needed for the change to take effect.
        /// https://www.tableau.com/support/knowledgebase/timeout-options-rest-api
        /// </summary>
        public TimeSpan LicensingTimeout
        {
            get => _licensingTimeout ?? DefaultLicensingTimeout;
            set => _licensingTimeout = value;
        }

        private int? _maxConcurrentRequest;

        /// <summary>
        /// Max concurrent request is 128 by default. This prevents SocketException On "Only one usage of each socket address is normally permitted".
        /// </summary>
        public int MaxConcurrentRequest
        {
            // An unset value gives 128; no range check is made, so zero or negative values pass
            // through.
            get => _maxConcurrentRequest ?? DefaultMaxConcurrentRequest;
            set => _maxConcurrentRequest = value;
        }

        private bool? _concurrentRequestThrottlingEnabled;

        /// <summary>
        /// Whether the concurrent request throttling is enabled or not. This is controlled by the over-all <see cref="MaxConcurrentRequest"/>
        /// and any entries specified in the <see cref="UrlThrottlingPatterns"/> list.
        /// </summary>
        public bool ConcurrentRequestThrottlingEnabled
        {
            // An unset value counts as enabled, so throttling is on unless turned off explicitly.
            get => _concurrentRequestThrottlingEnabled ?? DefaultConcurrentRequestThrottlingEnabled;
            set => _concurrentRequestThrottlingEnabled = value;
        }

        /// <summary>
        /// Optional throttling separately for connections. This can be useful in applications that now will maintain multiple upper
        /// limits for event processing.
        /// </summary>
        public List<UrlPatternThrottlingConfiguration> UrlThrottlingPatterns { get; init; } = new List<UrlPatternThrottlingConfiguration>();

        private ILogger _logger = null;

        /// <summary>
        /// Gets or sets the logging utility to use.
        /// </summary>
        public ILogger Logger
        {
            // Never returns null; an unset or null logger falls back to the no-op logger, so
            // callers need no null check.
            get => _logger ?? NullLogger.Default;
            set => _logger = value;
        }

        private DelegatingHttpHandlerFactory _httpHandlerFactory = null;

        /// <summary>
        /// Deprecated. Allows you to customize the HTTP request pipeline.
        /// - The <see cref="DecompressionMethods"/> by default is <see cref="DecompressionMethods.Deflate | DecompressionMethods.GZip | DecompressionMethods.None"/>.
        /// </summary>
        [Obsolete("Support is lost closing Generic HttpClient (accepting ServicePoint) in favor of SeldavexServerClient (rely on HttpClient pooling); no longer used for anything with HttpRequestMessage. Use 'CustomHttpClientHandlerConfigurationCallback' for things like Manual Decompression")]
        public DelegatingHttpHandlerFactory HttpHandlerFactory
        {
            get => _httpHandlerFactory;
            set => _httpHandlerFactory = value;
        }

        private Action<System.Net.Http.HttpClientHandler> _customHttpClientHandlerConfigurationCallback = null;

        /// <summary>
        /// Allows you to customize the HTTP request pipeline.
        /// </summary>
        public Action<System.Net.Http.HttpClientHandler> CustomHttpClientHandlerConfigurationCallback
        {
            get => _customHttpClientHandlerConfigurationCallback;
            set => _customHttpClientHandlerConfigurationCallback = value;
        }

        private ICookieJar _cookieJarOverride = null;

        /// <summary>
        /// Replaces the default CookieContainer/CookieJar used when creating the HttpClientHandler.
        /// </summary>
        /// <remarks>
        /// Note: This is intended to be used to enable [Key-bound cookies in Tableau Server](https://help.tableau.com/current/server/en-us/workgroup_connect_aws_saml.htm#use-key-bound-cookies).
        /// </remarks>
        public ICookieJar CookieJarOverride
        {
            get => _cookieJarOverride;
            set => _cookieJarOverride = value;
        }

        private RestApiVersion? _restApiVersionOverride = null;

        /// <summary>
        /// Override the RestApiVersion instead of pulling from ServerInfo.
        /// <para>RestApiVersion</para>
        /// </summary>
        public RestApiVersion? RestApiVersionOverride
        {
            get => _restApiVersionOverride;
            set => _restApiVersionOverride = value;
        }

        /// <summary>
        /// Gets the request timeout for the specified request category.
        /// </summary>
        /// <param name="category">The category of the request.</param>
        /// <returns>The request timeout.</returns>
        internal TimeSpan GetTimeout(RequestTimeoutCategory category)
        {
            // An unknown category throws instead of falling back to RequestTimeout.
            return category switch
            {
                RequestTimeoutCategory.Default      => RequestTimeout,
                RequestTimeoutCategory.Download     => DownloadTimeout,
                RequestTimeoutCategory.Upload       => UploadTimeout,
                RequestTimeoutCategory.Licensing    => LicensingTimeout,
                _ => throw new ArgumentOutOfRangeException(nameof(category), category, "Category not supported"),
            };
        }

        internal void InvokeUnhandledRequestError(TableauServerRequestErrorEventArgs args)
        {
            // The sender is always null. Since the options are a struct, the handlers are those on
            // the copy this method runs on.
            UnhandledRequestError?.Invoke(null, args);
        }
    }
}
