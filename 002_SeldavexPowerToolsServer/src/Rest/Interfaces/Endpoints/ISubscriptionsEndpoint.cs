/*
 * Declares the REST operations for subscriptions: listing one page of a site's subscriptions with
 * optional sort, filter and paging, fetching one subscription by Guid, and creating one from an
 * options object.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface ISubscriptionsEndpoint
    {
        Task<IPagedResult<ISubscription>> ListPageForSiteAsync(
            CancellationToken cancel,
            SubscriptionsSorter? sortBy = null,
            SubscriptionsFilter? filter = null,
            IPagingOptions? paging = null);

        Task<IResult<ISubscription>> GetAsync(
            Guid subscriptionId, CancellationToken cancel);

        Task<IResult<ISubscription>> CreateAsync(
            SubscriptionCreateOptions options, CancellationToken cancel);
    }
}
