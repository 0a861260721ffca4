/*
 * Pairs a data set's selected rows with a callback that marks them archived. The row count is
 * fixed when the object is built, and ConfirmArchivedAsync runs the callback on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Server.Data.Archive;

public class ArchiveDataSelectorResult : IArchiveDataSelectorResult
{
    private readonly Func<CancellationToken, Task> _confirmArchivedAsync;

    public ArchiveDataSelectorResult(
        ArchiveDataSet dataSet,
        IEnumerable<IArchiveDataRow> rows,
        Func<CancellationToken, Task> confirmArchivedAsync)
    {
        DataSet = dataSet;
        Rows = rows;
        // Count() enumerates rows here, so a deferred query runs once at construction and again
        // each time Rows is enumerated.
        RowCount = rows.Count();

        _confirmArchivedAsync = confirmArchivedAsync;
    }

    public ArchiveDataSet DataSet { get; }

    public int RowCount { get; }

    public IEnumerable<IArchiveDataRow> Rows { get; }

    public async Task ConfirmArchivedAsync(CancellationToken cancellationToken)
    {
        // A null callback makes confirmation a no-op.
        if (_confirmArchivedAsync != null)
        {
            await _confirmArchivedAsync.Invoke(cancellationToken);
        }
    }
}
