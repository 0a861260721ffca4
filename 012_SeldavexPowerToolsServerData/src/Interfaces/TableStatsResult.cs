/*
 * Immutable per-table statistics: the row count, total, table and index sizes in bytes, and
 * nullable UTC times of the last analyze and vacuum.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.Interfaces;

public class TableStatsResult
{
    public string TableName { get; }

    public long TotalRows { get; }

    public long TotalBytes { get; }

    public long TableBytes { get; }

    public long IndexBytes { get; }

    public DateTime? LastAnalyzedAtUtc { get; }

    public DateTime? LastVacuumedAtUtc { get; }

    /// <summary>
    /// Stores each argument as given, with no validation or derived values.
    /// </summary>
    public TableStatsResult(string tableName, long totalRows, long totalBytes, long tableBytes, long indexBytes, DateTime? lastAnalyzedAtUtc, DateTime? lastVacuumedAtUtc)
    {
        this.TableName = tableName;
        this.TotalRows = totalRows;
        this.TotalBytes = totalBytes;
        this.TableBytes = tableBytes;
        this.IndexBytes = indexBytes;
        this.LastAnalyzedAtUtc = lastAnalyzedAtUtc;
        this.LastVacuumedAtUtc = lastVacuumedAtUtc;
    }
}
