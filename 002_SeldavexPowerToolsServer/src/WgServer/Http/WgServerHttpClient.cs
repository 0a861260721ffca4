using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// HTTP client of the WgServer API. The session lives in the cookie container, so no header
    /// is added for authentication.
    /// </summary>
    internal class WgServerHttpClient : BaseHttpClient, IWgServerHttpClient
    {
        public WgServerHttpClient(Uri baseUrl, TableauServerConnectionOptions options) : base(baseUrl, options)
        {
        }

        public async Task<IResult<T>> ExecuteRequestAsync<T>(RequestBuilder builder, CancellationToken cancel)
        {
            return new Result<T>(await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false));
        }

        /// <summary>
        /// Asks for the page in <paramref name="paging"/> (query <c>page</c> and <c>page_size</c>)
        /// and takes the page position and total from the reply's attributes.
        /// </summary>
        public async Task<IPagedResult<TData>> ExecutePagedRequestAsync<TResponse, TData>(RequestBuilder builder, IPagingOptions paging,
            Func<TResponse, IEnumerable<TData>> getData, CancellationToken cancel)
            where TResponse : Pageable
        {
            if (paging != null)
            {
                builder.Query.AddOrUpdate(new { page = paging.PageNumber, page_size = paging.PageSize });
            }

            var result = await ExecuteRequestAsync<TResponse>(builder, cancel).ConfigureAwait(false);
            if (!result.Success || result.Data == null)
            {
                return new WgPagedResult<TData>(result, Array.Empty<TData>(), 0, 0, 0);
            }

            var response = result.Data;
            var data = getData(response)?.ToArray() ?? Array.Empty<TData>();
            return new WgPagedResult<TData>(result, data, response.PageNumber, response.PageSize, response.TotalCount);
        }

        /// <summary>
        /// Web API replies are JSON; a reply with an <c>errors</c> list fails with the first error.
        /// </summary>
        public async Task<WebApiResult<T>> ExecuteWebApiRequestAsync<T>(RequestBuilder builder, CancellationToken cancel)
        {
            builder.AcceptContentType = "application/json";
            return new WebApiResult<T>(await base.ExecuteRequestAsync(builder, cancel).ConfigureAwait(false));
        }

        private sealed class WgPagedResult<TData> : PagedResult<TData>, IPagedResult<TData>
        {
            public WgPagedResult(IResult result, IEnumerable<TData> data, int pageNumber, int pageSize, int totalAvailable)
                : base(result, data)
            {
                PageNumber = pageNumber;
                PageSize = pageSize;
                TotalAvailable = totalAvailable;
            }

            public new int PageNumber { get; }

            public new int PageSize { get; }

            public new int TotalAvailable { get; }
        }
    }
}
