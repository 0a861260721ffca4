/*
 * Holds one extract refresh success entry: a TableauContentId paired with its job's creation time.
 */
using System;
using System.Linq.Expressions;
using Dapper;
using Serilog;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
	/// <summary>
	/// As a positional record, equality compares both ContentId and JobCreatedAt.
	/// </summary>
	public record ExtractRefreshSuccessHistoryItem(TableauContentId ContentId, DateTime JobCreatedAt);
}
