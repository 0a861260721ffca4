using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.StyleThemes;

namespace Seldavex.PowerTools.Workbook.V2
{
    /// <summary>
    /// Represents a workbook file (TWB/TWBX).
    /// </summary>
    public interface IWorkbookFile : IPackagedFileContainer, IDisposable
    {
        ITableauFileVersion Version { get; }

        SourcePlatform SourcePlatform { get; }

        WorkbookTheme StyleTheme { get; set; }

        IWorkbookCapabilities Capabilities { get; }

        ISheetCollection Sheets { get; }

        Workbook.Physical.Workbook Raw { get; }

        IDataSourceCollection DataSources { get; }

        IParameterCollection Parameters { get; }

        void Save(string fileName, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions));

        void Save(Stream stream, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions));

        void Save(Func<Stream> streamFunc, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions));

        Task SaveAsync(string fileName, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions), CancellationToken cancellationToken = default(CancellationToken));

        Task SaveAsync(Stream stream, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions), CancellationToken cancellationToken = default(CancellationToken));

        Task SaveAsync(Func<Stream> streamFunc, WorkbookFileSaveOptions options = default(WorkbookFileSaveOptions), CancellationToken cancellationToken = default(CancellationToken));

        WorkbookFileFormat GetPreferredFormat();

        IWorkbookFile Copy();
    }
}
