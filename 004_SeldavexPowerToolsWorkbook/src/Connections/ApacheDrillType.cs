/*
 * Two ways to reach the server, each stored under its member name.
 */
namespace Seldavex.PowerTools.Workbook.Connections
{
    public enum ApacheDrillType : byte
    {
        [SeldavexValue("Direct")]
        Direct,
        [SeldavexValue("ZooKeeper")]
        ZooKeeper
    }
}
