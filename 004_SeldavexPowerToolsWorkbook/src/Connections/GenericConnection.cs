namespace Seldavex.PowerTools.Workbook.Connections;

/// <summary>
/// Represents a generic data connection. These generic connections are an exact copy and
/// paste of the connector into your workbook. Since these connection are not part of Tableau, PowerTools cannot
/// provide contractual support.
/// </summary>
public sealed class GenericConnection : Connection
{
    /// <summary>
    /// Carries no typed properties and registers no connection type name, so every setting is
    /// reached only through the base class.
    /// </summary>
    internal GenericConnection(Physical.IRawDataSourceConnection xml)
        : base(xml)
    {
    }
}
