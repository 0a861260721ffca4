/*
 * Internal HTTP layer for REST calls, extending IHttpClient. Each request method comes in a plain
 * form taking a RequestBuilder and a site form taking a SiteRequestBuilder. Each returns an
 * untyped result, a binary result, a typed result or a paged result. Every method except SetToken
 * takes a builder or file path plus a cancellation token; SetToken only takes a token string and
 * sends nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    internal interface IRestHttpClient : IHttpClient
    {
        void SetToken(string token);
        Task<IDownloadResponse> DownloadAsync(string filePath, SiteRequestBuilder builder, ProgressDelegate progress, CancellationToken cancel);
        Task<IResult> ExecuteRequestAsync(RequestBuilder builder, CancellationToken cancel);
        Task<IBinaryResult> ExecuteBinaryRequestAsync(RequestBuilder builder, CancellationToken cancel);
        /// <summary>
        /// For paged calls, getData pulls the item sequence out of the deserialized TResponse, and
        /// the paging options choose which page is fetched.
        /// </summary>
        Task<IPagedResult<TData>> ExecuteRequestAsync<TResponse, TData>(RequestBuilder builder, IPagingOptions paging, Func<TResponse, IEnumerable<TData>> getData, CancellationToken cancel);
        Task<IResult<TResponse>> ExecuteRequestAsync<TResponse>(RequestBuilder builder, CancellationToken cancel);
        Task<IResult> ExecuteSiteRequestAsync(SiteRequestBuilder builder, CancellationToken cancel);
        Task<IPagedResult<TData>> ExecuteSiteRequestAsync<TResponse, TData>(SiteRequestBuilder builder, IPagingOptions paging, Func<TResponse, IEnumerable<TData>> getData, CancellationToken cancel);
        Task<IBinaryResult> ExecuteSiteBinaryRequestAsync(SiteRequestBuilder builder, CancellationToken cancel);
        Task<IResult<TResponse>> ExecuteSiteRequestAsync<TResponse>(SiteRequestBuilder builder, CancellationToken cancel);
    }
}
