/*
 * Fetches one page, with the same shape as a site page listing; for example, (c, p) =>
 * site.ListSitePageAsync(c, p) fits it.
 */
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    public delegate Task<IPagedResult<TData>> PageSelectorAsync<TData>(CancellationToken cancel, IPagingOptions pagingOptions);
}
