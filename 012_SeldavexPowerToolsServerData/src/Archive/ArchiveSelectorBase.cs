using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Data.Archive;

/// <summary>
///   A cleanup data selector selects data to be cleaned up and retains the data to be moved
///   to the data archive layer.
/// </summary>
public abstract class ArchiveSelectorBase : IArchiveDataSelector
{
    private readonly IMasterServiceSession _dbSession;
    private readonly IQueryHelper _queryHelper;

    public abstract ArchiveDataSet DataSet { get; }

    /// <summary>
    ///   Selects the rows in a data set up to the indicated maximum age.
    ///   The result holds the rows that were selected.
    /// </summary>
    /// <param name="olderThan"> 
    ///   The maximum age (at UTC) of a row.  Rows with creation timestamps <em><strong>older</strong></em> than <paramref name="olderThan" />
    ///   are selected; rows with timestamps matching that parameter or those set <em><strong>after</strong></em> that value are not selected.
    /// </param>
    /// <param name="cancellationToken"> 
    ///   The token used to cancel the selection.
    /// </param>
    /// <returns> The selection results. </returns>
    public abstract Task<IArchiveDataSelectorResult> SelectDataAsync(
        DateTime olderThan,
        CancellationToken cancellationToken);

    protected ArchiveSelectorBase(IMasterServiceSession dbSession, IQueryHelper queryHelper)
    {
        _dbSession = dbSession ?? throw new ArgumentNullException(nameof(dbSession));
        _queryHelper = queryHelper ?? throw new ArgumentNullException(nameof(queryHelper));
    }

    /// <summary>
    /// Stamps ArchivedTimestampUtc on the given ids in the table named after TEntity's type.
    /// </summary>
    protected async Task MarkDataAsArchivedAsync<TEntity>(
        IEnumerable<long> ids,
        DateTime now,
        CancellationToken cancellationToken)
        where TEntity : IRootArchiveModel
    {
        string tableName = _queryHelper.QuoteTable(typeof(TEntity).Name);
        string idColumnName = _queryHelper.QuoteColumn(nameof(IRootArchiveModel.Id));
        string arhivedTimestampColumnName = _queryHelper.QuoteColumn(nameof(IRootArchiveModel.ArchivedTimestampUtc));

        // Ids are grouped into contiguous ranges to keep the statement short. For ids
        // {1,2,3,7,9,10} this gives "(Id >= 1 and Id <= 3) or Id = 7 or Id = 9 or Id = 10".
        string whereClause = string.Join(" or ", ids
            .SortAndGroupIntoContiguousRanges()
            .SelectMany<(long start, long end), string>(x =>
            {
                // A single id gives one equality, a pair gives two equalities, and three or more
                // give a range.
                if (x.start == x.end)
                {
                    return new string[] { $"{idColumnName} = {x.start}" };
                }
                else if (x.start == x.end - 1)
                {
                    return new string[] { $"{idColumnName} = {x.start}", $"{idColumnName} = {x.end}" };
                }
                else
                {
                    return new string[] { $"({idColumnName} >= {x.start} and {idColumnName} <= {x.end})" };
                }
            }));

        // An empty selection has nothing to mark (an empty WHERE would not parse).
        if (whereClause.Length == 0)
        {
            return;
        }

        using var cmd = _dbSession.CreateCommand();

        cmd.CommandType = System.Data.CommandType.Text;
        cmd.CommandText = $"UPDATE {tableName} SET {arhivedTimestampColumnName} = @now WHERE {whereClause}";
        // Only the timestamp is a parameter; the ids are long values written into the SQL text.
        cmd.AddParameter("now", now.EnsureUtcKind());

        await _dbSession.ExecuteResultCountCommandAsync(cmd, cancellationToken);
    }
}
