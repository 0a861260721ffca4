/*
 * Immutable holder for a database's total size in bytes.
 */
namespace Seldavex.PowerTools.Server.Data.Interfaces;

public class DatabaseStatsResult
{
    public long TotalBytes { get; }

    public DatabaseStatsResult(long totalBytes)
    {
        this.TotalBytes = totalBytes;
    }
}
