using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Represents the datasource file (TDS/TDSX).
    /// </summary>
    public interface IDataSourceFile : IPackagedFileContainer, IDisposable
    {
        /// <summary>
        /// Gets the Tableau version of this file, if any. Legacy data source files will not have version information.
        /// </summary>
        ITableauFileVersion Version { get; }

        /// <summary>
        /// Gets the datasource interface (or the only datasource) contained in this file.
        /// </summary>
        IDataSource DataSource { get; }

        /// <summary>
        /// The default options let the format follow the file name or GetPreferredFormat.
        /// </summary>
        void Save(string fileName, DataSourceFileSaveOptions options = default);

        void Save(Stream stream, DataSourceFileSaveOptions options = default);

        /// <summary>
        /// The stream is obtained from streamFunc only when it is needed.
        /// </summary>
        void Save(Func<Stream> streamFunc, DataSourceFileSaveOptions options = default);

        Task SaveAsync(string fileName, DataSourceFileSaveOptions options = default, CancellationToken cancellationToken = default);

        Task SaveAsync(Stream stream, DataSourceFileSaveOptions options = default, CancellationToken cancellationToken = default);

        Task SaveAsync(Func<Stream> streamFunc, DataSourceFileSaveOptions options = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the parameter collection.
        /// </summary>
        IParameterCollection Parameters { get; }

        /// <summary>
        /// Tdsx when packaged content exists, Tds otherwise, based on how the file was loaded.
        /// </summary>
        DataSourceFileFormat GetPreferredFormat();
    }
}
