namespace Seldavex.PowerTools.Versioning
{
    /// <summary>
    /// The XML storage format versions of workbook and data source files (the root "version"
    /// attribute), in order.
    /// </summary>
    public enum TableauDocumentVersion
    {
        Unknown = 0,
        Empty = Unknown,
        TS83,
        TS90,
        TS91,
        TS92,
        TS93,
        TS100,
        TS101,
        TS102,
        TS103,
        TS104,
        TS105,
        TS181,
        TS203,
    }
}
