/*
 * A data source with its name, editable caption, connections, optional extract and field sorting;
 * the single Connection property is obsolete in favor of the Connections list.
 */
using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Workbook
{
    public interface IDataSource
    {
        string Name { get; }
        string Caption { get; set; }

        [Obsolete("Use Connections instead.")]
        Connection Connection { get; }

        IReadOnlyList<Connection> Connections { get; }
        bool UsesDataExtract { get; }
        IDataExtract Extract { get; }

        void RemoveExtract();

        IFieldSorting FieldSorting { get; }
    }
}
