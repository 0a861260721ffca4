using System;
using System.Linq.Expressions;
using Dapper;
using Serilog;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Helpers;
using Seldavex.PowerTools.Server.Common.Helpers.Caching;
using Seldavex.PowerTools.Server.Common.Helpers.Extensions;
using Seldavex.PowerTools.Server.Data.Entities;
using Seldavex.PowerTools.Server.Data.Helpers;
using Seldavex.PowerTools.Server.Data.Helpers.Sql;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
	/// <summary>
	/// One extract refresh success per entry; as a positional record, entries with equal content
	/// and creation time compare equal.
	/// </summary>
	public record ExtractRefreshSuccessHistoryItem(TableauContentId ContentId, DateTime JobCreatedAt);
}
