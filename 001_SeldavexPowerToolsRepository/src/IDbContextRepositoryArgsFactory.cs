/*
 * Declares a factory that builds DbContextRepositoryArgs over ISession from a product version,
 * connection info and Entity Framework options; these are the same inputs
 * IConnectionVerifier.CanConnect takes.
 */
using Microsoft.EntityFrameworkCore;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository
{
  public interface IDbContextRepositoryArgsFactory
  {
    DbContextRepositoryArgs<ISession> GetDbContextRepositoryArgs(TableauProductVersion tableauProductVersion, IDatabaseConnectionInfo connInfo, DbContextOptions dbContextOptions);
  }
}
