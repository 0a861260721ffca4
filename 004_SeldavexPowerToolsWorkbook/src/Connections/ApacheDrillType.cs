namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Connects directly or through ZooKeeper.
    /// </summary>
    public enum ApacheDrillType : byte
    {
        [TableauValue("Direct")]
        Direct,
        [TableauValue("ZooKeeper")]
        ZooKeeper
    }
}
