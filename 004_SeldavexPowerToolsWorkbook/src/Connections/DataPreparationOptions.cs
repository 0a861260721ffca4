namespace Seldavex.PowerTools.Workbook.Connections;

using System.Collections.Generic;
using System.Linq;
using Physical;
using Xml;

/// <summary>
///   Abstrcts the corretness of named connections at the correct DOM level.
/// </summary>
/// <remarks>
///   If named connections, the properties mentioned below exist on the named connections, not the
///   whole connection object; so any actions on those properties need to act on the named connections,
///   hence this separate class.
/// </remarks>
internal sealed class DataPreparationOptions : IDataPreparationOptions
{
    private readonly IEnumerable<DataConnection> _xmlConnections;

    public DataPreparationOptions(IRawDataSourceConnection xml)
    {
        Guard.AgainstNull(xml, nameof(xml));

        // Named connections take precedence. The plain connections are used only when there are no
        // named connections.
        if (!xml.NamedConnections.IsNullOrEmpty())
        {
            _xmlConnections = xml.NamedConnections;
            return;
        }

        _xmlConnections = xml.Connections;
    }

    // Gets and sets whether the 'cleaning" option is enabled for the connection.
    // Reference: http://onlinehelp.tableau.com/current/pro/online/mac/en-us/data_connectionoptions.html
    public bool Cleaning
    {
        // True if any connection has cleaning set to true.
        get => _xmlConnections.Any(c => c.Cleaning.DefaultNonEmptyValue() == true);
        set
        {
            foreach (DataConnection conn in _xmlConnections)
            {
                // Disabling removes the attribute rather than writing false.
                if (value is false)
                {
                    conn.Cleaning = null;
                }
                else
                {
                    conn.Cleaning.SetAllOrCreateSingle(true);
                }
            }
        }
    }

    // Gets and sets whether the data interperation options are enabled for the connection.
    public bool InterpretationMode
    {
        // Only the value 1 reads as enabled. Disabling removes the attribute rather than writing
        // 0.
        get => _xmlConnections.Any(c => c.InterpretationMode.DefaultNonEmptyValue() == 1);
        set
        {
            foreach (DataConnection conn in _xmlConnections)
            {
                if (value is true)
                {
                    conn.InterpretationMode.SetAllOrCreateSingle(1);
                }
                else
                {
                    conn.InterpretationMode = null;
                }
            }
        }
    }
}
