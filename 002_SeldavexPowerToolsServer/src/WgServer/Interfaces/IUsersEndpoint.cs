using System.Threading;
using System.Threading.Tasks;
using Seldavex.ContentMigration.Server.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.WgServer.Interfaces
{
    /// <summary>
    /// Users and groups of a site through the legacy API.
    /// </summary>
    public interface IUsersEndpoint
    {
        Task<IResult<IWebUser[]>> GetUsersAsync(CancellationToken cancel, int pageSize = TableauServerConnectionOptions.DefaultPageSize);

        Task<IResult<IUsersAndGroupsSearchResult>> SearchUsersAndGroupsAsync(string userOrGroupName, CancellationToken cancel);

        Task<IResult<ILexicon>> Lexicon(CancellationToken cancel);
    }
}
