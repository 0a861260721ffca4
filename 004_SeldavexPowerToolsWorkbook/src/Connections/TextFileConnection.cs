/*
 * Registers the textscan connection type as a directory-based connection that adds nothing beyond
 * its base class.
 */
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    [SeldavexConnectionType("textscan")]
    public sealed class TextFileConnection : DirectoryBasedConnection
    {
        internal TextFileConnection(IRawDataSourceConnection xml) : base(xml) {}
    }
}
