/*
 * How packaged files are loaded: on demand, or kept as temporary files.
 */
namespace Seldavex.PowerTools.Workbook
{
    public enum PackagedFileLoadMode
    {
        OnDemand,
        PersistTempFiles
    }
}
