/*
 * Ties the generic DbContextSession to TableauDbContext, either with a context the caller supplies
 * or with one the session creates itself.
 */
using System.Data.Common;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository.Tableau_2021_1
{
    internal class TableauSession : DbContextSession<TableauDbContext>
    {
        /// <summary>
        /// The caller builds the context and so controls its options.
        /// </summary>
        public TableauSession(IDatabaseConnectionInfo connInfo, TableauDbContext context, Microsoft.Extensions.Logging.ILogger logger) : base(connInfo, context, logger)
        {
        }

        /// <summary>
        /// Uses TableauDbContext's parameterless constructor, so no options are passed in here.
        /// </summary>
        public TableauSession(IDatabaseConnectionInfo connInfo, Microsoft.Extensions.Logging.ILogger logger) : base(connInfo, new TableauDbContext(), logger)
        {
        }
    }
}
