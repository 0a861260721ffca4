/*
 * Names the two ways an extract refresh can run: full or incremental.
 */
namespace Seldavex.PowerTools.Server
{
    public enum ExtractRefreshType
    {
        FullRefresh,
        IncrementalRefresh
    }
}
