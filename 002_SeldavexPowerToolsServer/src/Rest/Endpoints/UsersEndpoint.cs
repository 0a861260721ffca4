/*
 * Wraps the site-scoped users calls of the server REST API: create, get, update, delete and list.
 * The request methods ask VerifyFeature whether the connected server supports the operation and,
 * if not, return a failed result without sending anything. Otherwise they fill a
 * SiteRequestBuilder for CurrentSite, run it through HttpClient and map the response with
 * Transform. ListAllPagesAsync drives ListPageAsync page by page with fixup turned off, then runs
 * FixupUsersAsync once over the merged array. FixupUsersAsync changes the returned list items in
 * place, filling in domains for users whose name alone is not unique.
 */
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Features;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces;
using Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints;
using static Seldavex.PowerTools.Server.Rest.Serialization.Users;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;

namespace Seldavex.PowerTools.Server.Rest.Endpoints;

/// <summary>
/// Implements endpoint methods for users
/// <see href="https://help.tableau.com/current/api/rest_api/en-us/REST/rest_api_ref_users_and_groups.htm"></see>
/// </summary>
internal class UsersEndpoint : RestApiSiteEndpoint, IUsersEndpoint
{
    /// <summary>
    /// Relative path placed after the site prefix; every request here starts from it, optionally
    /// followed by a user id.
    /// </summary>
    private const string ENDPOINT = "users";

    #region CTOR

    internal UsersEndpoint(IRestApiConnection serverConnection, IRestApiSiteConnection siteConnection, IRestHttpClient httpClient)
        : base(serverConnection, siteConnection, httpClient) { }

    #endregion

    #region CreateAsync

    public async Task<IResult<IUserCreate>> CreateAsync(string username, SiteRole siteRole, CancellationToken cancel)
    {
        // When the server lacks AddUserToSite, VerifyFeature hands back a ready failed result in
        // error, so no HTTP call is made.
        if (!VerifyFeature(s => s.UsersAndGroups, UserAndGroupFeatures.AddUserToSite, out IResult<IUserCreate>? error))
            return error;
        var request = new CreateRequest();
        request.User = new CreateRequest.UserType()
        {
            Name = username,
            SiteRole = siteRole
        };
        var builder = new SiteRequestBuilder(CurrentSite)
        {
            Method = HttpMethod.Post,
            Endpoint = $"/{ENDPOINT}",
            Content = request
        };
        var result = await HttpClient.ExecuteSiteRequestAsync<CreateResponse>(builder, cancel)
                                        .ConfigureAwait(false);
        // Projects the response onto its User element, typed as IUserCreate.
        return result.Transform<IUserCreate>(x => x.User);
    }

    #endregion

    #region DeleteAsync

    public Task<IResult> DeleteAsync(Guid userId, CancellationToken cancel)
    {
        // This method is not async, so a missing feature is wrapped with Task.FromResult and the
        // request task is otherwise returned directly.
        if (!VerifyFeature(s => s.UsersAndGroups, UserAndGroupFeatures.RemoveUserFromSite, out var ex))
            return Task.FromResult(Result.FromException(ex));
        var builder = new SiteRequestBuilder(CurrentSite)
        {
            Method = HttpMethod.Delete,
            Endpoint = $"/{ENDPOINT}/{userId.ToUrlSegment()}",
        };
        return HttpClient.ExecuteSiteRequestAsync(builder, cancel);
    }

    #endregion

    #region GetAsync

    public async Task<IResult<IUserInfo>> GetAsync(Guid userId, CancellationToken cancel)
    {
        // Same guard as in CreateAsync, here for QueryUserOnSite; the single user is then read
        // from the User element of the response.
        if (!VerifyFeature(s => s.UsersAndGroups, UserAndGroupFeatures.QueryUserOnSite, out IResult<IUserInfo>? error))
            return error;
        var builder = new SiteRequestBuilder(CurrentSite)
        {
            Method = HttpMethod.Get,
            Endpoint = $"/{ENDPOINT}/{userId.ToUrlSegment()}"
        };
        var result = await HttpClient.ExecuteSiteRequestAsync<UserResponse>(builder, cancel)
                                        .ConfigureAwait(false);
        return result.Transform<IUserInfo>(x => x.User);
    }

    #endregion

    #region ListPageAsync

    public async Task<IPagedResult<IUserListItem>> ListPageAsync(CancellationToken cancel,
                                                                UsersSorter sortBy = null,
                                                                UsersFilter filter = null,
                                                                IPagingOptions paging = null,
                                                                bool fixupUsers = true)
    {
        if (!VerifyFeature(s => s.UsersAndGroups, UserAndGroupFeatures.GetUsersOnSite, out var ex))
            return PagedResult<IUserListItem>.FromException(ex);
        var builder = new SiteRequestBuilder(CurrentSite)
        {
            Method = HttpMethod.Get,
            Endpoint = $"/{ENDPOINT}"
        };

        // build sort first and override whatever was in the options
        sortBy ??= UsersSorter.Default();
        // Because sortBy was just defaulted, every page request carries a sort expression, built
        // against ServerConnection.
        builder.Query.AddOrUpdate(sortBy.BuildSortExpression(ServerConnection));

        // add to options
        if (filter is not null)
            builder.Query.AddOrUpdate(filter.BuildFilterExpression(ServerConnection));

        // ex is reused only as an out target here; when ExcludeSsoInfo is supported the query asks
        // the server to leave out SSO details, otherwise the parameter is not sent.
        if (VerifyFeature(s => s.UsersAndGroups, UserAndGroupFeatures.ExcludeSsoInfo, out ex))
            builder.Query.AddOrUpdate("includeSSOInfo", "false");
        var result = await HttpClient.ExecuteSiteRequestAsync<UsersResponse, IUserListItem>(
                            builder,
                            paging,
                            x => x.Users.User,
                            cancel);
        // Callers that merge pages pass false, so that ambiguity is judged across all pages
        // instead of one page at a time.
        if (!fixupUsers)
            return result;
        // The fixup edits the items inside result, so the same result object is returned
        // afterwards.
        await FixupUsersAsync(cancel, result);
        return result;
    }

    #endregion

    #region ListAllPagesAsync

    public async Task<IResult<IUserListItem[]>> ListAllPagesAsync(CancellationToken cancel,
                                                                UsersSorter sortBy = null,
                                                                UsersFilter filter = null,
                                                                int pageSize = TableauServerConnectionOptions.DefaultPageSize,
                                                                bool fixupUsers = true)
    {
        if (!VerifyFeature(s => s.UsersAndGroups, UserAndGroupFeatures.GetUsersOnSite, out IResult<IUserListItem[]>? error))
            return error;
        // Each page is fetched with fixupUsers false, and fixup runs once below on the merged
        // array, so a duplicate name split across two pages is still found.
        var result = await Pager.GetAllAsync<IUserListItem>(
                            pageSize,
                            (pageCancel, paging) => ListPageAsync(pageCancel, sortBy, filter, paging, false),
                            cancel);
        if (!fixupUsers)
            return result;
        await FixupUsersAsync(cancel, result);
        return result;
    }

    #endregion

    #region FixupDomainAsync

    /// <summary>
    /// IUserListItem does not contain domain, but there are times when the domain is needed.
    /// The result is a list of users on a site and it refers to objects that we can alter,
    /// without changing the actual consistency of the result.
    ///
    /// As part of this fixup, we find users where the domain was not defined, and then
    /// check to see if the user name is ambiguous within the site. If so, the domain is fetched
    /// by a call to GetAsync
    /// </summary>
    /// <param name="cancel"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    public async Task FixupUsersAsync(CancellationToken cancel, IResult<IUserListItem[]?> result)
    {
        // Failed results and results without data are left untouched.
        if (!result.Success || result.Data is null)
            return;

        // Only users whose TableauUsername has no domain can need fixing; if every user already
        // has one, nothing is fetched.
        var nousers = result.Data.Where(u => !u.TableauUsername.HasDomain);
        if (!nousers.Any())
            return;

        // get a list of users with ambiguous username
        var userByName = new Dictionary<string, List<IUserListItem>>(SeldavexConstants.UsernameComparer);
        var usersMap = new Dictionary<Guid, IUserListItem>();
        var toFixUp = new HashSet<Guid>();
        foreach (var user in nousers)
        {
            // Example: names ann, bob, ann arrive in that order; the first ann and bob get new
            // lists and are set to false below, then the second ann finds its list, so both anns
            // become true and enter usersMap while bob does not.
            if (userByName.TryGetValue(user.Name, out var users))
            {
                // this name is ambiguous, mark all as such
                user.HasAmbiguousName = true;
                toFixUp.Add(user.Id);
                if (!usersMap.ContainsKey(user.Id))
                    usersMap.Add(user.Id, user);
                foreach (var u in users)
                {
                    u.HasAmbiguousName = true;
                    toFixUp.Add(u.Id);  // for later
                    if (!usersMap.ContainsKey(u.Id))
                        usersMap.Add(u.Id,u);
                }
                // The newcomer joins the list, so a later user with the same name marks it too;
                // the ContainsKey checks keep usersMap free of repeats.
                userByName[user.Name].Add(user);
            }
            else
                userByName.Add(user.Name, new List<IUserListItem>() { user });

            // tested, not ambiguous
            if (user.HasAmbiguousName is null)
                user.HasAmbiguousName = false;

            // freebie find, see if the name is access later as domain\name
            if (!usersMap.ContainsKey(user.Id))
            {
                // A user whose Name itself parses with a domain is queued as well, even when that
                // name is not ambiguous.
                if (TableauUsername.Parse(user.Name).HasDomain)
                    usersMap.Add(user.Id, user);
            }
        }

        // now fetch and replace domain for users with ambiguous name
        foreach (var user in usersMap)
        {
            // One GetAsync per queued user, awaited one after another and each under its own
            // feature check; a failed lookup leaves that user's domain as it was.
            var r = await GetAsync(user.Key, cancel);
            if (r.Success)
                user.Value.UpdateDomain(r.Data.TableauUsername.Domain);
        }
    }
    #endregion

    #region UpdateAsync

    public async Task<IResult<IUserUpdate>> UpdateAsync(Guid userId, UserUpdateOptions options, CancellationToken cancel)
    {
        // The empty check runs before the feature check, so options with nothing set throw
        // ArgumentException instead of returning a failed result.
        if (options.IsEmpty)
            throw new ArgumentException("options has no values to update");
        if (!VerifyFeature(s => s.UsersAndGroups, UserAndGroupFeatures.UpdateUser, out IResult<IUserUpdate>? error))
            return error;
        // Each option is turned into a string only when it is set; unset ones stay null in the
        // request body.
        var request = new UpdateRequest
        {
            User = new UpdateRequest.UserType()
            {
                FullName = options.FullName?.ToString(),
                Password = options.Password?.ToString(),
                Email = options.Email?.ToString(),
                SiteRole = options.SiteRole?.ToString()
            }
        };
        var builder = new SiteRequestBuilder(CurrentSite)
        {
            Method = HttpMethod.Put,
            Endpoint = $"/{ENDPOINT}/{userId.ToUrlSegment()}",
            Content = request
        };
        var result = await HttpClient.ExecuteSiteRequestAsync<UpdateResponse>(builder, cancel)
                                        .ConfigureAwait(false);
        return result.Transform<IUserUpdate>(x => x.User);
    }

    #endregion
}
