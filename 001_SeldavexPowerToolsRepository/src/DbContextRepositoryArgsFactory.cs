using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Opens a session on the DbContext of the given repository version; the version's
    /// repositories take their context from that session.
    /// </summary>
    public class DbContextRepositoryArgsFactory : IDbContextRepositoryArgsFactory
    {
        private readonly ILogger<DbContextRepositoryArgsFactory> _log;

        public DbContextRepositoryArgsFactory(ILogger<DbContextRepositoryArgsFactory> log)
        {
            _log = Guard.AgainstNull(log, nameof(log));
        }

        public DbContextRepositoryArgs<ISession> GetDbContextRepositoryArgs(TableauProductVersion tableauProductVersion, IDatabaseConnectionInfo connInfo, DbContextOptions dbContextOptions)
        {
            ISession session = tableauProductVersion switch
            {
                TableauProductVersion.v2021p1 => new Tableau_2021_1.TableauSession(connInfo, new Tableau_2021_1.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2021p2 => new Tableau_2021_2.TableauSession(connInfo, new Tableau_2021_2.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2021p3 => new Tableau_2021_3.TableauSession(connInfo, new Tableau_2021_3.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2021p4 => new Tableau_2021_4.TableauSession(connInfo, new Tableau_2021_4.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2022p1 => new Tableau_2022_1.TableauSession(connInfo, new Tableau_2022_1.TableauDbContext(dbContextOptions), _log),
                // The 2022.2 repository factory hands out the 2022.1 repositories, which read the 2022.1 model.
                TableauProductVersion.v2022p2 => new Tableau_2022_1.TableauSession(connInfo, new Tableau_2022_1.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2022p3 => new Tableau_2022_3.TableauSession(connInfo, new Tableau_2022_3.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2022p4 => new Tableau_2022_4.TableauSession(connInfo, new Tableau_2022_4.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2023p1 => new Tableau_2023_1.TableauSession(connInfo, new Tableau_2023_1.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2023p2 => new Tableau_2023_2.TableauSession(connInfo, new Tableau_2023_2.TableauDbContext(dbContextOptions), _log),
                TableauProductVersion.v2023p3 => new Tableau_2023_3.TableauSession(connInfo, new Tableau_2023_3.TableauDbContext(dbContextOptions), _log),
                _ => throw new ArgumentOutOfRangeException(nameof(tableauProductVersion), tableauProductVersion, "The repository of this version is not supported."),
            };

            return new DbContextRepositoryArgs<ISession>(session, _log);
        }
    }
}
