/*
 * Binds the shared DbContextSession base to TableauDbContext, using either a caller-supplied
 * context or one created here.
 */
using Microsoft.Extensions.Logging;

using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_2
{
    internal class TableauSession : DbContextSession<TableauDbContext>
    {
        public TableauSession(IDatabaseConnectionInfo connInfo, TableauDbContext context, ILogger logger)
            : base(connInfo, context, logger)
        { }

        /// <summary>
        /// Builds a fresh TableauDbContext for callers that have none, and the base receives it
        /// just like a supplied one.
        /// </summary>
        public TableauSession(IDatabaseConnectionInfo connInfo, ILogger logger) 
            : base(connInfo, new TableauDbContext(), logger)
        { }
    }
}
