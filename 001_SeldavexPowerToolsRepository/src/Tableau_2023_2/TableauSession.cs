/*
 * Session over TableauDbContext that hands connection info, the context and a logger to
 * DbContextSession and adds no behaviour of its own.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2023_2
{
    internal class TableauSession : DbContextSession<TableauDbContext> 
    {
        public TableauSession(IDatabaseConnectionInfo connInfo, TableauDbContext context, ILogger logger) : base(connInfo, context, logger)
        {   }
        /// <summary>
        /// Builds its own TableauDbContext with the parameterless constructor, whereas the overload
        /// above uses a context the caller supplies.
        /// </summary>
        public TableauSession(IDatabaseConnectionInfo connInfo, ILogger logger) : base(connInfo, new TableauDbContext(),logger)
        {   }
    }
}
