using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Provides all the context needed for creation of a <see cref="IDataSourceConnection"/> instance and all of its configuring dependencies.
    /// </summary>
    public interface IDataSourceConnectionContext
    {
        /// <summary>
        /// The raw connection elements the typed connection wraps and edits.
        /// </summary>
        IRawDataSourceConnection RawConnectionFfsXmlSet { get; }

        /// <summary>
        /// Used to find packaged or relative files that the connection refers to.
        /// </summary>
        IFileResolver FileResolver { get; }

        IDataSource DataSource { get; }
    }
}
