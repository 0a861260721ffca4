/*
 * Reads site users through the getSiteUsers web API method in parallel pages, and searches users
 * and groups and loads the lexicon through site-scoped GET requests. GetUsersAsync first asks for
 * a zero-length page to learn the total count. It then works out how many pages of pageSize are
 * needed, starts all page requests together, and fails as a whole if any page fails. Search and
 * lexicon responses are returned through their interfaces.
 */
using Seldavex.ContentMigration.Server.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Interfaces;
using Seldavex.PowerTools.Server.WgServer.Serialization;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.WgServer.Endpoints
{
    internal class UsersEndpoint : WgServerApiSiteEndpoint, IUsersEndpoint
    {
        internal UsersEndpoint(IWgServerApiSiteConnection connection, IWgServerHttpClient httpClient)
            : base(connection, httpClient)
        {
        }

        /// <summary>
        /// startIndex and maxItems go into incrementalReadOptions; the call with (0, 0) is used
        /// only to read totalCount.
        /// </summary>
        private RequestBuilder MakeBuildRequest(int startIndex, int maxItems)
        {
            return WebApiMethodRequestBuilder.FromParams(HttpClient, @"getSiteUsers", new
            {
                method = @"getSiteUsers",
                site = new { filters = new object[] {new {key = @"id", value = true}} },
                incrementalReadOptions = new {startIndex, maxItems},
            });
        }

        public async Task<IResult<IWebUser[]>> GetUsersAsync(CancellationToken cancel, int pageSize = TableauServerConnectionOptions.DefaultPageSize)
        {
            var countResult = await HttpClient.ExecuteWebApiRequestAsync<WebApiResultWrapper<WebUserPageResult>>(MakeBuildRequest(0, 0), cancel).ConfigureAwait(false);

            if (!countResult.Success)
            {
                return new Result<IWebUser[]>(countResult); // couldn't get user count 
            }

            // Ceiling division, so pageSize must be positive. A totalCount of 250 with pageSize
            // 100 gives (250+99)/100 = 3 pages starting at 0, 100 and 200. A count of 0 gives no
            // pages and an empty user array.
            var pages = (countResult.Data.Result.totalCount + pageSize - 1) / pageSize;

            // The query is lazy; Task.WhenAll enumerates it, starting every page request before
            // any is awaited.
            var pageRequests = Enumerable.Range(0, pages).Select(page => HttpClient.ExecuteWebApiRequestAsync<WebApiResultWrapper<WebUserPageResult>>(MakeBuildRequest(page * pageSize, pageSize), cancel));

            var pageResults = (await Task.WhenAll(pageRequests)).ToArray();

            // Takes the first failed page in page order, if there is one.
            var nonSuccessResult = pageResults.Where(x => !x.Success).FirstOrDefault(x => true);
            if (nonSuccessResult != null && !nonSuccessResult.Success)
            {
                return new Result<IWebUser[]>(nonSuccessResult); // one of the requests failed, regardless of how many succeeded
            }

            // Concatenates the user arrays of successful pages in page order, skipping pages whose
            // users list is null.
            var users = pageResults.Where(x => x.Success && x.Data?.Result?.users != null).SelectMany(x => (IWebUser[])x.Data.Result.users).ToArray();

            // The count call's result supplies the status of the combined result.
            return new Result<IWebUser[]>(countResult, users);
        }

        public async Task<IResult<IUsersAndGroupsSearchResult>> SearchUsersAndGroupsAsync(string userOrGroupName, CancellationToken cancel)
        {
            // The search text is wrapped in "*" on both sides, so "ann" is sent as "*ann*".
            var query = new QueryStringBuilder(new { iterator = @"*" + userOrGroupName + @"*", format = @"xml", locale = @"en" });
            // Removes the "?s=%s" template suffix so that QueryStringBuilder alone supplies the
            // parameters.
            var baseUrl = AuthInfo.Api.SearchIdentitiesUrl.Url.Replace(@"?s=%s", string.Empty, StringComparison.Ordinal);
            var builder = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = baseUrl ?? "",
                Query = query
            };
            var response = await HttpClient.ExecuteRequestAsync<Serialization.UsersAndGroups.SearchIdentitiesResponse>(builder, cancel).ConfigureAwait(false);
            return response.Transform<IUsersAndGroupsSearchResult>(x => x);
        }

        public async Task<IResult<ILexicon>> Lexicon(CancellationToken cancel)
        {
            var builder = new SiteRequestBuilder(SiteConnection, RequestTimeoutCategory.Default)
            {
                Method = HttpMethod.Get,
                Endpoint = AuthInfo.Api.LexiconUrl.Url
            };

            // The lexicon is deserialized into the type nested in the workbook permissions
            // response.
            var response = await HttpClient.ExecuteRequestAsync<Serialization.Permissions.WorkbookPermissionsResponse.LexiconType>(builder, cancel).ConfigureAwait(false);

            return response.Transform<ILexicon>(x => x);
        }
    }
}
