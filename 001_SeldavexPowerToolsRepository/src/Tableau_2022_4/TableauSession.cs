/*
 * Ties a database connection description and a logger to a TableauDbContext through the shared
 * DbContextSession base.
 */
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Repository.Tableau_2022_4
{
	internal class TableauSession : DbContextSession<TableauDbContext>
	{
		public TableauSession(IDatabaseConnectionInfo connInfo, TableauDbContext context, ILogger logger)
			: base(connInfo, context, logger)
		{
		}

		/// <summary>
		/// Creates its own TableauDbContext with the parameterless constructor, for callers that
		/// have no context to supply.
		/// </summary>
		public TableauSession(IDatabaseConnectionInfo connInfo, ILogger logger)
			: base(connInfo, new TableauDbContext(), logger)
		{
		}
	}
}
