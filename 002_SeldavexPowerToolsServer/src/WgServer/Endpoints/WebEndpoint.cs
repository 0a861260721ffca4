/*
 * Calls two named web API methods, one returning server information and one returning the status
 * of a given worker process, both through the web API request path of the shared HTTP client. Each
 * unwraps the method's Result into the interface type and keeps the response's status.
 */
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    /// <summary>
    /// Server endpoint for calling Trusted Web Methods only accessible using an auth cookie from a trusted server
    /// </summary>
    internal sealed class WebEndpoint : WgServerApiSiteEndpoint, IWebEndpoint
    {
        /// <summary>
        /// Method names sent in the web API requests below.
        /// </summary>
        internal const string GET_SERVER_INFO_METHOD = @"getServerInfo";
        internal const string GET_WORKER_PROCESS_STATUS_METHOD = @"getWorkerProcessStatus";

        public WebEndpoint(IWgServerApiSiteConnection siteConnection, IWgServerHttpClient httpClient)
            : base(siteConnection, httpClient)
        { }

        public async Task<IResult<IWebServerInfo>> GetServerInfoAsync(CancellationToken cancel)
        {
            // getServerInfo takes no parameters, so the builder is created directly rather than
            // through FromParams.
            var builder = new WebApiMethodRequestBuilder(HttpClient, GET_SERVER_INFO_METHOD);
            var response = await HttpClient.ExecuteWebApiRequestAsync<WebApiResultWrapper<WebServerInfo>>(builder, cancel);

            // When Data is null the result holds null, but the status still comes from the
            // response.
            return new Result<IWebServerInfo>(response, response.Data?.Result);
        }

        public async Task<IResult<IWorkerProcessStatus>> GetWorkerProcessStatusAsync(IWebServerInfoProcess process, CancellationToken cancel)
        {
            // A null process is rejected before any request is built.
            Guard.AgainstNull(process, nameof(process));

            // The process description is wrapped into the request body sent as the method's
            // parameters.
            var body = new WebWorkerProcessStatusRequest(process);
            var builder = WebApiMethodRequestBuilder.FromParams(HttpClient, GET_WORKER_PROCESS_STATUS_METHOD, body);
            var response = await HttpClient.ExecuteWebApiRequestAsync<WebApiResultWrapper<WorkerProcessStatus>>(builder, cancel);

            return new Result<IWorkerProcessStatus>(response, response.Data?.Result);
        }
    }
}
