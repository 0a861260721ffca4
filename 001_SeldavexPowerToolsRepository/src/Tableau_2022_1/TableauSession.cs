/*
 * Adapts the generic DbContext session to TableauDbContext; one constructor wraps a context
 * supplied by the caller, the other creates a new TableauDbContext itself.
 */
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository.Tableau_2022_1 {
	class TableauSession : DbContextSession<TableauDbContext> {
		public TableauSession( IDatabaseConnectionInfo connInfo, TableauDbContext context, ILogger logger ) : 
			base( connInfo, context, logger ) {
		}

		public TableauSession( IDatabaseConnectionInfo connInfo, ILogger logger ) : 
			base( connInfo, new TableauDbContext(), logger ) {
		}
	}
}
