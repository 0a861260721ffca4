/*
 * Names data sources and workbooks as permission targets; DataSource is the zero default.
 */
namespace Seldavex.PowerTools.Server.Interfaces
{
    public enum PermissionType
    {
        DataSource,
        Workbook
    }
}
