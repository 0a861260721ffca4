/*
 * Lists, reads and creates subscriptions on the current site through the REST API. Each method
 * first asks VerifyFeature whether its subscription feature is available and, if not, returns a
 * failed result without any HTTP call. Requests are site-scoped SiteRequestBuilder instances sent
 * through the shared HttpClient, and responses are reduced to subscription values with Transform
 * or an item selector.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using Seldavex.PowerTools.Server.Rest.Serialization;
using static Seldavex.PowerTools.Server.Rest.Serialization.Subscriptions;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Rest.Endpoints
{
    internal class SubscriptionsEndpoint : RestApiSiteEndpoint, ISubscriptionsEndpoint
    {
        private const string ENDPOINT = "subscriptions";

        internal SubscriptionsEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient)
            : base(serverConnection, siteConnection, httpClient)
        {

        }

        /// <summary>
        /// Not async: it returns the client's task directly and wraps the early failure in
        /// Task.FromResult so both paths return the same task type.
        /// </summary>
        public Task<IPagedResult<ISubscription>> ListPageForSiteAsync(CancellationToken cancel, SubscriptionsSorter sortBy = null, SubscriptionsFilter filter = null, IPagingOptions paging = null)
        {
            if (!VerifyFeature<SubscriptionFeatures>(x => x.Subscriptions, SubscriptionFeatures.QuerySubscriptionsForSite, out var exception))
            {
                return Task.FromResult(PagedResult<ISubscription>.FromException(exception));
            }

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = "/subscriptions"
            };

            // A sort expression is always added, falling back to SubscriptionsSorter.Default when
            // the caller passes none, while a filter expression goes into the query only when a
            // filter is given; both are built from ServerConnection and added with AddOrUpdate.
            sortBy = sortBy ?? SubscriptionsSorter.Default();
            request.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

            if (filter != null)
            {
                request.Query.AddOrUpdate(filter.BuildFilterExpression(ServerConnection));
            }

            // Page items are read from Subscriptions.Subscription of the response; paging may be
            // null.
            return HttpClient.ExecuteSiteRequestAsync<SubscriptionsResponse, ISubscription>(request, paging, x => x.Subscriptions.Subscription, cancel);
        }

        public async Task<IResult<ISubscription>> GetAsync(Guid subscriptionId, CancellationToken cancel)
        {
            if (!VerifyFeature<SubscriptionFeatures, ISubscription>(x => x.Subscriptions, SubscriptionFeatures.GetSubscription, out var result))
            {
                return result;
            }

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = $"/subscriptions/{subscriptionId.ToUrlSegment()}"
            };

            // GET of /subscriptions/{id}; Transform yields the single Subscription element.
            return (await HttpClient.ExecuteSiteRequestAsync<SubscriptionResponse>(request, cancel).ConfigureAwait(false))
                       .Transform(x => x.Subscription);
        }

        public async Task<IResult<ISubscription>> CreateAsync(SubscriptionCreateOptions options, CancellationToken cancel)
        {
            if (!VerifyFeature<SubscriptionFeatures, ISubscription>(x => x.Subscriptions, SubscriptionFeatures.CreateSubscription, out var result))
            {
                return result;
            }

            // Copies the options into a nested PublishRequest: subject, content id and type,
            // schedule id and user id. options must not be null, since its members are read
            // directly.
            var requestContent = new PublishRequest
            {
                Subscription = new SubscriptionType
                {
                    Subject = options.Subject, 
                    Content = new SubscriptionType.ContentInfo
                    {
                        Id = options.ContentId,
                        Type = options.ContentType
                    },
                    Schedule = new SubscriptionType.ScheduleInfo
                    {
                        Id = options.ScheduleId
                    },
                    User = new SubscriptionType.UserInfo
                    {
                        Id = options.UserId
                    }
                }
            };

            var request = new SiteRequestBuilder(CurrentSite, RequestTimeoutCategory.Default)
                {
                    Method = HttpMethod.Post,
                    Endpoint = $"/{ENDPOINT}",
                    Content = requestContent
                };

            // POST to /subscriptions; the created subscription is taken from the Subscription
            // element of CreateResponse.
            return (await HttpClient.ExecuteSiteRequestAsync<CreateResponse>(request, cancel).ConfigureAwait(false))
                       .Transform(x => x.Subscription);
        }
    }
}
