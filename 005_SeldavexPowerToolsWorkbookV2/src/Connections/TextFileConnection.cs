/*
 * Declares a text file connection that adds no members beyond passing its context to the
 * directory-based base class.
 */
namespace Seldavex.PowerTools.Workbook.V2.Connections;

using Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Text file connection.
/// </summary>
[SeldavexConnectionType("textscan")]
public sealed class TextFileConnection : DirectoryBasedConnection
{
    internal TextFileConnection(IDataSourceConnectionContext context)
        : base(context)
    {
    }
}
