/*
 * Passed to DownloadAsync; it reports the completed and total counts as longs.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public delegate void ProgressDelegate(long completed, long total);
}
