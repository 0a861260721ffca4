/*
 * Reads the Tableau domain rows of an environment and reports whether it has more than one
 * distinct domain.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Server.Data.Models;
namespace Seldavex.PowerTools.Server.Data.Repositories;

public class TableauDomainRepository : DbContextRepository<TableauDomain, int>, ITableauDomainRepository
{
    public TableauDomainRepository(Seldavex.PowerTools.Data.EntityFramework.IDbContextRepositoryArgs args)
        : base(args)
    {
    }

    public IList<TableauDomain> GetByEnvironment(int environmentId)
    {
        return BuildQuery()
            .Where(x => x.EnvironmentId == environmentId)
            .ToList();
    }

    /// <summary>
    /// True only for two or more distinct Domain values, so zero or one domain gives false, and
    /// several rows sharing one domain count once.
    /// </summary>
    public bool IsMultiDomainEnvironment(int environmentId)
    {
        return BuildQuery()
            .Where(x => x.EnvironmentId == environmentId)
            .Select(x => x.Domain)
            .Distinct()
            .Count() > 1;
    }
}
