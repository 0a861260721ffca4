/*
 * Declares the asynchronous REST operations for users: creating, deleting, fetching, listing and
 * updating users. Listing comes in two forms, a single page or all pages gathered into one array.
 * Both list methods take a fixupUsers flag that defaults to true. FixupUsersAsync is exposed
 * separately and takes an all-pages result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Rest.SortingFiltering;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest.Interfaces.Endpoints
{
    public interface IUsersEndpoint
    {
        /// <summary>
        /// A new user needs only a username and a SiteRole. The result type is IUserCreate, not the
        /// IUserInfo that GetAsync returns.
        /// </summary>
        Task<IResult<IUserCreate>> CreateAsync(
            string username, 
            SiteRole siteRole, 
            CancellationToken cancel);

        Task<IResult> DeleteAsync(Guid userId, CancellationToken cancel);

        /// <summary>
        ///  Retrives the user details. 
        ///  NOTE: it the user ID is to be obtained by ListPageAsync or
        ///        ListAllPagesAsync it will be mised the full name.
        /// </summary>
        Task<IResult<IUserInfo>> GetAsync(Guid userId, CancellationToken cancel);

        /// <summary>
        /// fixupUsers is true unless the caller passes false.
        /// </summary>
        Task<IPagedResult<IUserListItem>> ListPageAsync(
            CancellationToken cancel,
            UsersSorter? sortBy = null, 
            UsersFilter? filter = null,
            IPagingOptions? paging = null, 
            bool fixupUsers = true);

        Task<IResult<IUserListItem[]>> ListAllPagesAsync(
            CancellationToken cancel,
            UsersSorter? sortBy = null, 
            UsersFilter? filter = null,
            int pageSize = TableauServerConnectionOptions.DefaultPageSize, 
            bool fixupUsers = true);

        /// <summary>
        /// Takes the same IResult&lt;IUserListItem[]&gt; shape that ListAllPagesAsync returns. It
        /// yields a plain Task with no result of its own.
        /// </summary>
        Task FixupUsersAsync(
            CancellationToken cancel, 
            IResult<IUserListItem[]> result);

        /// <summary>
        /// Updates go through a UserUpdateOptions object and return an IUserUpdate.
        /// </summary>
        Task<IResult<IUserUpdate>> UpdateAsync(
            Guid userId, UserUpdateOptions options, CancellationToken cancel);
    }
}
