/*
 * Reads the server's system status after checking that the server supports the SystemStatus
 * feature, and retries the request while it keeps ending in a gateway timeout.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using static Seldavex.PowerTools.Server.WgServer.Serialization.System;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    internal class SystemEndpoint : WgServerApiSiteEndpoint, ISystemEndpoint
    {
        /// <summary>
        /// Defaults for GetSystemStatusAsync: at most 3 tries, with 5 seconds between them.
        /// </summary>
        internal const int SYSTEM_INFO_MAX_ATTEMPTS = 3;
        internal const int SYSTEM_INFO_WAIT_SECONDS = 5;

        internal SystemEndpoint(IWgServerApiSiteConnection siteConnection, IWgServerHttpClient httpClient)
            : base(siteConnection, httpClient)
        {
        }

        /// <summary>
        /// With the defaults, a 504 waits 5 seconds and tries again, up to 3 requests in all; any
        /// other status stops the retries at once.
        /// </summary>
        public async Task<IResult<ISystemInfo>> GetSystemStatusAsync(CancellationToken cancel, int maxAttempts = SYSTEM_INFO_MAX_ATTEMPTS, int retryWaitSeconds = SYSTEM_INFO_WAIT_SECONDS)
        {
            // When the feature is missing, VerifyFeature supplies a failed result, and no request
            // is sent.
            if (!VerifyFeature(x => x.Server, ServerFeatures.SystemStatus, out IResult<ISystemInfo> result))
            {
                return result;
            }

            var builder = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.SystemInfoUrl.Url,
            };

            // When we get a 504, we'll retry this endpoint.
            var response = await (RetryHelper.RetryAsync(
                    action: () => HttpClient.ExecuteRequestAsync<SystemInfo>(builder, cancel),
                    stop: r => r.StatusCode != HttpStatusCode.GatewayTimeout, // retry if the system info request times out
                    maxTries: maxAttempts,
                    waitTime: TimeSpan.FromSeconds(retryWaitSeconds),
                    cancel: cancel)).ConfigureAwait(false);
            
            // The final response of the retry loop is exposed as ISystemInfo.
            return response.Transform<ISystemInfo>(x => x);
        }
    }
}
