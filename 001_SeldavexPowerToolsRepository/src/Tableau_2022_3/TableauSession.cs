/*
 * Binds the shared DbContext session to TableauDbContext; callers either supply their own context
 * or use the second constructor, which creates a new one, with connection info and logger passed
 * through unchanged.
 */
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data;
using Microsoft.Extensions.Logging;
namespace Seldavex.PowerTools.Repository.Tableau_2022_3
{
    internal class TableauSession : DbContextSession<TableauDbContext>
    {
        public TableauSession(IDatabaseConnectionInfo connInfo, TableauDbContext context, ILogger logger) 
            : base(connInfo, context, logger)
        { }
        public TableauSession(IDatabaseConnectionInfo connInfo, ILogger logger) 
            : base(connInfo, new TableauDbContext(), logger)
        {
        }
    }
}
