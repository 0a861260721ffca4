/*
 * Opens a DbContextSession over a TableauDbContext. The primary constructor accepts a context from
 * the caller, while the two-argument constructor creates a new TableauDbContext itself.
 */
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Repository.Tableau_2021_2;

namespace Seldavex.PowerTools.Repository.Tableau_2021_3;

internal class TableauSession(IDatabaseConnectionInfo connInfo,
							  TableauDbContext context,
							  ILogger logger)
	: DbContextSession<TableauDbContext>(connInfo, context, logger)
{
	public TableauSession(IDatabaseConnectionInfo connInfo, ILogger logger)
		: this(connInfo, new TableauDbContext(), logger)
	{
	}
}
