using System;

namespace Seldavex.PowerTools.Workbook.Connections.Relations
{
    /// <summary>
    /// Flags enum, so parts combine; TableName | SchemaPrefix is 3.
    /// </summary>
    [Flags]
    public enum RelationParts : byte
    {
        None = 0,
        TableName = 1,
        SchemaPrefix = 2,
        // schema-qualified table names
        Extended = TableName | SchemaPrefix,
        // database-, schema- and table-qualified names
        Full = Extended | 4
    }
}
