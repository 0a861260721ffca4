using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Provides ways to read and write a data source for the Apache Drill connection class.
    /// </summary>
    [SeldavexConnectionType("drill")]
    public sealed class ApacheDrillConnection : ApacheDrillConnectionBase
    {
        internal ApacheDrillConnection(IRawDataSourceConnection xml) : base(xml)
        {
        }
    }
}
