using System;
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSource
    {
        /// <summary>
        /// A data source may be backed by several raw elements.
        /// </summary>
        IEnumerable<DataSourceLocalType> Raw { get; }

        /// <summary>
        /// The name is assigned by the system and stays fixed; Caption is the editable display
        /// name.
        /// </summary>
        string Name { get; }

        string Caption { get; set; }

        IDataSourceVersion Version { get; }

        IFieldInfoCollection FieldInfo { get; }

        /// <summary>
        /// Gets a collection of all fields, where the count of the collection will
        /// be the count of all the first-level fields in the datasource.
        /// </summary>
        IDataSourceFieldCollection Fields { get; }

        /// <summary>
        /// Instances are fields with an aggregation or derivation applied, kept apart from Fields.
        /// </summary>
        IDataSourceFieldInstanceCollection FieldInstances { get; }

        /// <summary>
        /// Gets information about physical fields, provides more details into the underlying data of the fields we carry around.
        /// </summary>
        IConnectionMetadata ConnectionMetadata { get; }

        /// <summary>
        /// Sets are stored as raw groups.
        /// </summary>
        IDataSourceSetCollection Sets { get; }

        // GetConnections() is preferred
        [Obsolete("Use GetConnections() instead.")]
        /// <summary>
        /// Gets the connection associated with this datasource.
        /// Returns null if there is no connection matching the expected values. 
        /// </summary>
        IDataSourceConnection GetConnection();

        /// <summary>
        /// The attribute placed before the doc comment keeps the warning for callers.
        /// </summary>
        [Obsolete("Use GetConnections<T>() instead.")]
        /// <summary>
        /// Gets the typed connection associated with this datasource. Returns null if there is no connection matching the expected values.
        /// </summary>
        /// <typeparam name="T">The connection type to return.</typeparam>
        T GetConnection<T>() where T : IDataSourceConnection;

        /// <summary>
        /// Yields every typed connection; use this rather than GetConnection when there may be more
        /// than one.
        /// </summary>
        IEnumerable<IDataSourceConnection> GetConnections();

        IEnumerable<T> GetConnections<T>() where T : IDataSourceConnection;

        /// <summary>
        /// True when the data source reads from an extract rather than a live connection.
        /// </summary>
        bool UsesDataExtract();

        /// <summary>
        /// Extract settings; check UsesDataExtract to tell whether it is in use.
        /// </summary>
        IDataSourceExtract GetExtract();

        /// <summary>
        /// At most one of ParentWorkbookFile and ParentDataSourceFile is expected to be set,
        /// depending on the file the data source was loaded from.
        /// </summary>
        IWorkbookFile ParentWorkbookFile { get; }

        IDataSourceFile ParentDataSourceFile { get; }

        /// <summary>
        /// Gets all ad-hoc calculations that are directly referenced by at least one worksheet in this datasource.
        /// </summary>
        IEnumerable<IAdHocCalculationInfo> GetAdHocCalculations();

        /// <summary>
        /// Gets the default field sorting options for this datasource.
        /// </summary>
        IFieldSorting FieldSorting { get; }
    }
}
