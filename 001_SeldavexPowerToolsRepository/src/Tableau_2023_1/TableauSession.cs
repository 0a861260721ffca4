/*
 * Wraps TableauDbContext in the shared DbContextSession base with connection info and a logger.
 * One constructor takes a context from the caller; the other builds a new TableauDbContext itself.
 */
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_1
{
    internal class TableauSession
        : DbContextSession<TableauDbContext>
    {
        public TableauSession(IDatabaseConnectionInfo connInfo,
            TableauDbContext context,
            ILogger logger)
            : base(connInfo, context, logger)
        {
        }

        public TableauSession(IDatabaseConnectionInfo connInfo,
            ILogger logger)
            : base(connInfo, new TableauDbContext(), logger)
        {
        }
    }
}
