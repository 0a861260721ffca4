/*
 * Fetches the server's system status over the message queue and keeps the last answer, so later
 * calls can skip the round trip. GetAsync is the entry point. It returns the stored value once
 * that value reports a final status. Otherwise it builds a token that fires on application
 * shutdown or after ten seconds and passes it to GetCurrentValueAsync. That method resolves
 * settings and the queue client from a fresh service scope and sends one status request. It logs
 * the outcome through Log and falls back to Unknown on a null reply, a disabled queue or any
 * exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Mvc
{
    public class PowerToolsServerStatusRetriever : IPowerToolsServerStatusRetriever
    {


        /// <summary>
        /// Ten seconds, used both as the reply wait passed to the queue client and as the
        /// cancellation deadline set in GetAsync, so the two limits expire together.
        /// </summary>
        private static readonly TimeSpan GET_WAIT_TIMEOUT = TimeSpan.FromSeconds(10);

        private readonly IServiceScopeFactory _serviceScopeFactory;
        private readonly ILogger<PowerToolsServerStatusRetriever> _logger;
        private readonly IHostApplicationLifetime _lifetime;

        private readonly IPowerToolsStartupConfiguration _startupConfig;

        /// <summary>
        /// Starts as Unknown and is replaced after each completed query in GetAsync; no lock guards
        /// it, so concurrent callers may each query and the last assignment stands.
        /// </summary>
        private PowerToolsServerStatusInfo _cachedValue = PowerToolsServerStatusInfo.Unknown;


        public PowerToolsServerStatusRetriever(IServiceScopeFactory serviceScopeFactory, IHostApplicationLifetime lifetime, IPowerToolsStartupConfiguration startupConfig, ILogger<PowerToolsServerStatusRetriever> logger)
        {
            _serviceScopeFactory = Guard.AgainstNull(serviceScopeFactory, nameof(serviceScopeFactory));

            _lifetime = Guard.AgainstNull(lifetime, nameof(lifetime));

            _startupConfig = Guard.AgainstNull(startupConfig, nameof(startupConfig));

            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        private async Task<PowerToolsServerStatusInfo> GetCurrentValueAsync(CancellationToken cancel)
        {
            try
            {
                _logger.LogDebug("Retrieving system status...");

                //NOTE: We use a service scope so the service lifetimes are effectively request-scoped.
                //      Particularly msg broker connection, required by the message queue client. This allows us to start up and make
                //      requests even when the message broker is not initially available, before it comes up.
                using (var serviceScope = _serviceScopeFactory.CreateScope())
                {
                    var mqSettings = serviceScope.ServiceProvider.GetRequiredService<IRmtApplicationSettings>().MessageQueue;

                    // With queue connections turned off in settings, no request is sent and the
                    // status stays Unknown.
                    if (!mqSettings.Connect)
                        return PowerToolsServerStatusInfo.Unknown;


                    var response = await 
                        serviceScope.ServiceProvider.GetRequiredService<IMessageQueueClient>()
                            .GetResponseAsync<PowerToolsServerStatusRequest, PowerToolsServerStatusInfo>(new PowerToolsServerStatusRequest(), GET_WAIT_TIMEOUT, cancel)
                            .ConfigureAwait(false);

                    Log(response);

                    // A null reply is mapped to Unknown so callers never receive null; Log has
                    // already written it as an error.
                    return response ?? PowerToolsServerStatusInfo.Unknown;
                }
            }
            catch (Exception ex)
            {
                // Every exception, including cancellation through the token, ends here and yields
                // Unknown instead of propagating.
                Log(null, ex);

                return PowerToolsServerStatusInfo.Unknown;
            }
        }


        public async Task<PowerToolsServerStatusInfo> GetAsync()
        {
            // Once a final status has been stored, the queue is not contacted again for the life
            // of this instance.
            if (_cachedValue.IsFinalStatus)
            {
                return _cachedValue;
            }
            
            try
            {
                using (var cancelSource = CancellationTokenSource.CreateLinkedTokenSource(_lifetime.ApplicationStopping))
                {
                    // The linked source fires on whichever comes first: host shutdown or the
                    // ten-second deadline.
                    cancelSource.CancelAfter(GET_WAIT_TIMEOUT);

                    var result = await GetCurrentValueAsync(cancelSource.Token).ConfigureAwait(false);

                    _cachedValue = result;
                }
            }
            catch (OperationCanceledException)
            {
                //NOTE: GetCurrentValueAsync() timed out or service shutting down - don't cache result, try again next time
            }
                       

            return _cachedValue;
        }



        private void Log(PowerToolsServerStatusInfo status, Exception exception = null)
        {
            if (status == null)
            {
                _logger.LogError(exception, "System status service did not respond successfully - status will be unknown.");
            }
            else
            {
                _logger.LogDebug(PTEventId.PowerToolsServerSystemStatusResponse, "System status response: [status: {0}; run mode: {1}]", status.Status, status.RunMode);

                SeldavexRmtCommonEventSource.Instance.PowerToolsServerSystemStatusResponse(status.Status, status.RunMode);
            }
        }
    }
}
