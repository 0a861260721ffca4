/*
 * Fetches server information from the /serverinfo REST path. The instance method first checks the
 * ServerInfo feature and, if that check fails, returns its failed result; otherwise it delegates
 * to a static overload that needs only an IRestHttpClient, so the same request can be sent where
 * no endpoint instance exists.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using static Seldavex.PowerTools.Server.Rest.Serialization.Server;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    internal class ServerEndpoint : RestApiEndpoint, IServerEndpoint
    {
        internal static readonly RestApiVersion MIN_REST_API_VERISON_FOR_SERVER_INFO_FEATURE = RestApiVersion.V2_4;

        internal ServerEndpoint(IRestApiConnection connection, IRestHttpClient httpClient) : base(connection, httpClient)
        {

        }

        public async Task<IResult<ServerInfoType>> GetInfoAsync(CancellationToken cancel)
        {
            if (!VerifyFeature<ServerFeatures, ServerInfoType>(x => x.Server, ServerFeatures.ServerInfo, out var result))
            {
                return result;
            }

            return await GetInfoAsync(HttpClient, cancel);
        }

        /// <summary>
        /// Plain GET with the default timeout category; the client is checked with
        /// Guard.AgainstNull before the request is built, and Transform exposes the ServerInfo
        /// element as the result value.
        /// </summary>
        internal static async Task<IResult<ServerInfoType>> GetInfoAsync(IRestHttpClient httpClient, CancellationToken cancel)
        {
            Guard.AgainstNull(httpClient, nameof(httpClient));

            var request = new RequestBuilder(RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,                   
                Endpoint = "/serverinfo"
            };

            return (await httpClient.ExecuteRequestAsync<ServerInfoResponse>(request, cancel).ConfigureAwait(false))
                       .Transform(x => x.ServerInfo);
        }
    } 
}
