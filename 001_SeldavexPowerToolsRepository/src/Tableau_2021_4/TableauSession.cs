/*
 * Wraps a TableauDbContext in the shared DbContextSession base. Callers either pass in a context
 * they built or use the second constructor, which creates one with TableauDbContext's
 * parameterless constructor.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2021_4
{
    internal class TableauSession : DbContextSession<TableauDbContext>
    {
        public TableauSession(IDatabaseConnectionInfo connInfo, TableauDbContext context, Microsoft.Extensions.Logging.ILogger logger) : base(connInfo, context, logger)
        {
        }

        public TableauSession(IDatabaseConnectionInfo connInfo, Microsoft.Extensions.Logging.ILogger logger)
            : base(connInfo, new TableauDbContext(), logger)
        {
        }
    }
}
