using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;

namespace Seldavex.PowerTools.Server.WgServer
{
    /// <summary>
    /// Transport of the WgServer API: XML requests on the session cookie, paged lists, and the
    /// JSON web API methods.
    /// </summary>
    internal interface IWgServerHttpClient : IHttpClient
    {
        Task<IResult<T>> ExecuteRequestAsync<T>(RequestBuilder builder, CancellationToken cancel);

        Task<IPagedResult<TData>> ExecutePagedRequestAsync<TResponse, TData>(RequestBuilder builder, IPagingOptions paging, Func<TResponse, IEnumerable<TData>> getData, CancellationToken cancel)
            where TResponse : Pageable;

        Task<WebApiResult<T>> ExecuteWebApiRequestAsync<T>(RequestBuilder builder, CancellationToken cancel);
    }
}
