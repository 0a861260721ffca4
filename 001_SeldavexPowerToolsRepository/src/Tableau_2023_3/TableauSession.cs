using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_3
{
    /// <summary>
    /// A database session that represents the scope of a repository session over the database context.
    /// </summary>
    internal class TableauSession : DbContextSession<TableauDbContext>
    {   
        public TableauSession(IDatabaseConnectionInfo connInfo, TableauDbContext context, ILogger logger) : base(connInfo, context, logger) { }
        /// <summary>
        /// Creates a fresh TableauDbContext for this session instead of taking one from the caller.
        /// </summary>
        public TableauSession(IDatabaseConnectionInfo connInfo, ILogger logger) : base(connInfo, new TableauDbContext(), logger)
        {
        }
    }
}
