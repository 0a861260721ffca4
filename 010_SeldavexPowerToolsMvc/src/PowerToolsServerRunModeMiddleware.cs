/*
 * Middleware that checks the app server's status on each request. It redirects when the state is
 * unknown or the run mode is disabled, database incompatible or upgrading the database. Redirect
 * and BuildRedirectBackQueryString come from RedirectMiddleware, which also receives the options
 * and the allowlist flag. When Redirect returns false, the request continues to the next delegate.
 * A null retriever leaves the status unknown, and a null next delegate ends the pipeline here.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Messaging.Director;

namespace Seldavex.PowerTools.Mvc
{
    public class PowerToolsServerRunModeMiddleware : RedirectMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly PowerToolsServerRunModeMiddlewareOptions _options;
        private readonly IPowerToolsServerStatusRetriever _statusRetriever;
        private readonly ITaskDelayer _delayer;

        public PowerToolsServerRunModeMiddleware(RequestDelegate next, IPowerToolsServerStatusRetriever statusRetriever, PowerToolsServerRunModeMiddlewareOptions options, ITaskDelayer delayer) : this(next, statusRetriever, options, delayer, false)
        {
        }

        /// <summary>
        /// Subclasses use this constructor to choose skipUrlAllowlists; the public constructor
        /// always passes false.
        /// </summary>
        protected PowerToolsServerRunModeMiddleware(RequestDelegate next, IPowerToolsServerStatusRetriever statusRetriever, PowerToolsServerRunModeMiddlewareOptions options, ITaskDelayer delayer, bool skipUrlAllowlists) : base(options, skipUrlAllowlists)
        {
            _next = next;
            _statusRetriever = statusRetriever;
            _options = options;
            _delayer = delayer;
        }

        /// <summary>
        /// These modes can clear within seconds after boot, so they trigger one delayed recheck.
        /// </summary>
        private static bool IsQuickResolvingInitialRunMode(PowerToolsServerRunMode runMode)
            => runMode == PowerToolsServerRunMode.UpgradingDatabase || runMode == PowerToolsServerRunMode.DatabaseIncompatible;

        public async Task Invoke(HttpContext context)
        {
            var serverStatus = default(PowerToolsServerStatusInfo);
            if (_statusRetriever is not null)
            {
                serverStatus = await _statusRetriever.GetAsync();

                // Sometimes, the fresh check of the server status will return one of the quickly resolving run modes because of how
                // the server status check is set to execute in the Web Server boot process.  We give the app server
                // a chance to update its status before we actually re-retrieve that status, which happens here
                if (_delayer is not null && IsQuickResolvingInitialRunMode(serverStatus.RunMode))
                {
                    // A single 5-second wait and one re-read, with no further retries. A mode
                    // still reported after that is acted on, and the request takes 5 seconds
                    // longer.
                    await _delayer.Delay(TimeSpan.FromSeconds(5));
                    serverStatus = await _statusRetriever.GetAsync();
                }
            }

            // A null status becomes Unknown with run mode Disabled. The Unknown branch wins, so
            // that run mode is then not used.
            var serverState = serverStatus?.Status ?? PowerToolsServerStatus.Unknown;
            var runMode = serverStatus?.RunMode ?? PowerToolsServerRunMode.Disabled;

            if (serverState == PowerToolsServerStatus.Unknown)
            {
                if (Redirect(context, "/status/unknown"))
                {
                    return;
                }
            }
            else
            {
                // Any other run mode gets no redirect and falls through to the next delegate.
                switch (runMode)
                {
                    case PowerToolsServerRunMode.Disabled:
                        if (Redirect(context, "/status/disabled"))
                        {
                            return;
                        }

                        break;
                    case PowerToolsServerRunMode.DatabaseIncompatible:
                        // The extra argument is a query string built under the name redirectTo.
                        if (Redirect(context, "/error/db-incompatible", BuildRedirectBackQueryString(context, "redirectTo")))
                        {
                            return;
                        }

                        break;
                    case PowerToolsServerRunMode.UpgradingDatabase:
                        if (Redirect(context, "/status/upgrading-database", BuildRedirectBackQueryString(context, "redirectTo")))
                        {
                            return;
                        }

                        break;
                }
            }

            // A null next delegate, as the parameterless subclass constructor leaves it, ends the
            // pipeline here.
            if (_next is not null)
            {
                await _next(context);
            }
        }
    }
}
