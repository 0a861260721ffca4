using System.Collections.Generic;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
    public interface IDataSourceCollection : IEnumerable<IDataSource>
    {
        /// <summary>
        /// Searches by caption, then by name, as ByCaption does.
        /// </summary>
        IDataSource this[string caption] { get; }

        /// <summary>
        /// Gets the first workbook datasource matching the <paramref name="name"/> given.
        /// Searches by both name and caption.
        /// </summary>
        IDataSource ByName(string name);

        /// <summary>
        /// Gets the first workbook datasource matching the <paramref name="caption"/> given.
        /// Searches by both caption and name.
        /// </summary>
        IDataSource ByCaption(string caption);

        /// <summary>
        /// Imports a new datasource, creating a new Id for all items in the datasource.
        /// Returns the equivalent datasource belonging to this collection.
        /// </summary>
        /// <param name="dataSource">Datasource to import.</param>
        IDataSource Import(IDataSource dataSource);

        /// <summary>
        /// Imports a new datasource, creating a new Id for all items in the datasource.
        /// Returns the equivalent datasource belonging to this collection.
        /// </summary>
        /// <param name="dataSource">Raw datasource XML to import.</param>
        IDataSource ImportRaw(DataSourceLocalType dataSource);
    }
}
